namespace AnimationOrTween
{
	/// <summary>
	/// Animation enable conditions.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Chooses what playback does when its target is disabled.
		/// </summary>
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}
}
