namespace AnimationOrTween
{
	/// <summary>
	/// When the item should be disabled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The values match the signs used by Direction.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
