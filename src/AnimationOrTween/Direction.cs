namespace AnimationOrTween
{
	/// <summary>
	/// How the animations are supposed to play.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the play direction, and zero toggles it.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
