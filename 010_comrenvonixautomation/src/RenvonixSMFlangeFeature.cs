/*
 * Wraps a design-state feature as a COM-visible flange sheet-metal feature. Its construction is
 * the same as its siblings', and it differs from them only in the feature-type code it reports.
 */
namespace com.renvonix.automation {
	[com.ms.vjsharp.cor.JavaInterfaces("1;ValreVo/IADSMFlangeFeature;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixSMFlangeFeature : com.renvonix.automation.RenvonixSMFeature, ValreVo.IADSMFlangeFeature {
		public RenvonixSMFlangeFeature(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixPartSession session, com.renvonix.design.IDesignState state) : 
				base(root, session, state) {
		}
		
		public override ValreVo.ADPartFeatureType get_FeatureType() {
			// Fixed enum value 16, which is unique among the sheet-metal wrappers shown.
			return ((ValreVo.ADPartFeatureType)(16));
		}
		/// <summary>
		/// COM callers see these explicit properties, which call the virtual getters.
		/// </summary>
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
		bool ValreVo.IADPartFeature.IsSheetMetalFeature { get { return get_IsSheetMetalFeature(); } }
	}
}
