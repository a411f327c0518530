namespace AnimationOrTween
{
	/// <summary>
	/// Animation disable condition, such as should it disable after playing forward, in reverse, or all the time.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values line up with Direction: -1 reverse, 1 forward, 0 none.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
