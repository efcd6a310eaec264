/*
 * Presents a design state to automation callers as a boolean part feature. It reuses
 * RenvonixPartFeature for the shared behaviour and overrides only the feature kind, the adapter
 * source and the text.
 */
namespace com.renvonix.automation
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Automation wrapper for a boolean part feature.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ObnoFenBooleanFeature : RenvonixPartFeature, com.ms.com.IUnknown, ValreVo.IADDesignBooleanFeature, com.renvonix.utils.IAdapter
	{
		/// <summary>
		/// Kept here as well so that getSource can return the same state the base was built with.
		/// </summary>
		private com.renvonix.design.IDesignState state;

		public ObnoFenBooleanFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state)
			: base(root, session, state)
		{
			this.state = state;
		}

		public override ValreVo.ADPartFeatureType get_FeatureType()
		{
			return ValreVo.ADPartFeatureType.AD_BOOLEAN_FEATURE;
		}

		public override object getSource()
		{
			return state;
		}

		public override string getText()
		{
			// No text is offered, so callers receive null.
			return null;
		}
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	}
}
