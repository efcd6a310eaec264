namespace com.renvonix.design.app.SM
{
	/// <summary>
	/// The type of the preview consorts that draw a lofted transition on the lofted flange page.
	/// </summary>
	public interface ILoftedTransitionPreviewConsort
	{
	}
}
