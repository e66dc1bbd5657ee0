/*
 * Serializable pairing of a screen number with slot ID strings; SlotIDs starts empty and its
 * setter replaces the whole list.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class IAS_Grouping
{
    private int _ScreenID;

    private List<string> _SlotIDs = new List<string>();

    public int ScreenID
    {
        set { _ScreenID = value; }
        get { return _ScreenID; }
    }

    public List<string> SlotIDs
    {
        set { _SlotIDs = value; }
        get { return _SlotIDs; }
    }
}
