using UnityEngine;

public class CoinScript : MonoBehaviour 
{
	/* Private Variables */
	private Timer coinDestroyTimer;
	public bool isDestroyMe;
	private int coinLaneType;
	private float rotationSpeed;
	private bool collided;

	private AudioClip sound_coinGrab;
	public bool IsRotate;

	/* Events */
	public delegate void OnClickEvent(int q); 
	public event OnClickEvent Coin_Tick;

	// Use this for initialization
	void Start () 
	{
		isDestroyMe = false;
		rotationSpeed = 2.0f;
		collided = false;

		// An AudioSource is added at runtime because Play in this class needs one on this object.
		sound_coinGrab = (AudioClip)Resources.Load("Sounds/CoinGrab", typeof(AudioClip));
		transform.gameObject.AddComponent(typeof(AudioSource));
	}


	public void SetTimer(Timer time)
	{
		time.reset();
		coinDestroyTimer = time;
	}
	
	public Timer GetTimer()
	{
		return coinDestroyTimer;
	}
	
	
	public int GetLaneType()
	{
		return coinLaneType;
	}

	
	public void SetLaneType(int t)
	{
		coinLaneType = t;

	}

	/// <summary>
	/// Only the first call takes effect. It also switches rotationSpeed to 7, which Update uses as
	/// the cue to shrink the coin.
	/// </summary>
	public void SetCollided(bool v)
	{
		if(!IsCollided())
		{
			collided = v;
			rotationSpeed = 7.0f;
			if(v && PlayerPrefs.GetInt("sound") == 1)
				audio.Play();
		}
	}

	public bool IsCollided()
	{
		return collided;
	}

	// Update is called once per frame
	void Update () 
	{
		if(IsRotate)
			transform.Rotate(0, rotationSpeed, 0);

		// The coin shrinks by 0.009 per frame until its x scale drops below 0, then it is hidden.
		// Example: a scale of 1 takes about 112 frames.
		if(transform.localScale.x > 0 && rotationSpeed == 7.0f)
		{
			transform.localScale = new Vector3(transform.localScale.x - 0.009f, transform.localScale.y - 0.009f, transform.localScale.z - 0.009f);
		}
		else if(transform.localScale.x < 0)
		{
			transform.gameObject.SetActive(false);
		}

		// A coin that was never collected is hidden along with its parent once its timer fires; a
		// collected coin ignores the timer.
		if(!IsCollided() && coinDestroyTimer && coinDestroyTimer.Toggle())
		{
			isDestroyMe = true;
			transform.gameObject.SetActive(false);
			transform.parent.gameObject.SetActive(false);
		}
	}

	void ToggleDestroy(int t)
	{
		isDestroyMe = true;
	}

	void OnTriggerEnter(Collider collider) 
	{	
		// The first trigger contact alone plays the grab animation and the sound, if it is on in the
		// preferences, so later overlaps do nothing.
		if(!IsCollided())
		{
			transform.parent.animation.Play("CoinCollisionAnimation");
			audio.clip = sound_coinGrab;
			SetCollided(true);
		}
	}

}
