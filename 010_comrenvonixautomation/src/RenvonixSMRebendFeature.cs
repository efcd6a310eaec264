/*
 * Wraps a design-state feature as a COM-visible rebend sheet-metal feature. Like its siblings, it
 * takes the sheet-metal flag from the shared base and overrides only the feature-type code.
 */
namespace com.renvonix.automation {
	[com.ms.vjsharp.cor.JavaInterfaces("1;ValreVo/IADSMRebendFeature;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixSMRebendFeature : com.renvonix.automation.RenvonixSMFeature, ValreVo.IADSMRebendFeature {
		public RenvonixSMRebendFeature(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixPartSession session, com.renvonix.design.IDesignState state) : 
				base(root, session, state) {
		}
		
		public override ValreVo.ADPartFeatureType get_FeatureType() {
			// Fixed enum value 18, which is different from the unbend wrapper's 19.
			return ((ValreVo.ADPartFeatureType)(18));
		}
		/// <summary>
		/// Interface properties call the virtual getters, so the override above is what COM clients
		/// read.
		/// </summary>
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
		bool ValreVo.IADPartFeature.IsSheetMetalFeature { get { return get_IsSheetMetalFeature(); } }
	}
}
