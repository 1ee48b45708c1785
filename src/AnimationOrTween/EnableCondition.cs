namespace AnimationOrTween
{
	/// <summary>
	/// What happens if the animation is triggered on a disabled object.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// The values are explicit so that stored enum integers keep their meaning.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
