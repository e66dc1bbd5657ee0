// Stand-in for the third-party tween library iTween: only the ease-type enum that Button declares a
// field of. Nothing tweens.
public class iTween
{
	public enum EaseType { linear }
}
