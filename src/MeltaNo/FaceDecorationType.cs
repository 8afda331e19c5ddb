namespace MeltaNo
{
	/// <summary>
	/// What a face decoration lines up with.
	/// </summary>
	public enum FaceDecorationType
	{
		AlignEye = 0,
	}
}
