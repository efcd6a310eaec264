namespace com.renvonix.automation
{
	/// <summary>
	/// A trim-model feature. ValreVo has no interface of its own for it, so it is a plain part
	/// feature (ADPartFeatureType names no trim type either).
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixTrimModelFeature : RenvonixPartFeature
	{
		public RenvonixTrimModelFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state)
			: base(root, session, state)
		{
		}
	}
}
