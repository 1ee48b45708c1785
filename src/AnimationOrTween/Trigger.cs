namespace AnimationOrTween
{
	/// <summary>
	/// What triggers the animations.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The values are explicit so that stored enum integers keep their meaning.
		/// </summary>
		OnClick = 0,
		OnHover = 1,
		OnPress = 2,
		OnHoverTrue = 3,
		OnHoverFalse = 4,
		OnPressTrue = 5,
		OnPressFalse = 6,
	}
}
