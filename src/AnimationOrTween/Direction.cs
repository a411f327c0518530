namespace AnimationOrTween
{
	/// <summary>
	/// Used by tween playback functions.
	/// </summary>

	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1, }
}
