/*
 * Wraps a design-state feature as a COM-visible punch sheet-metal feature. All construction is
 * delegated to the sheet-metal base, and the class reports a single fixed feature-type code.
 */
namespace com.renvonix.automation {
	[com.ms.vjsharp.cor.JavaInterfaces("1;ValreVo/IADSMPunchFeature;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixSMPunchFeature : com.renvonix.automation.RenvonixSMFeature, ValreVo.IADSMPunchFeature {
		public RenvonixSMPunchFeature(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixPartSession session, com.renvonix.design.IDesignState state) : 
				base(root, session, state) {
		}
		
		public override ValreVo.ADPartFeatureType get_FeatureType() {
			// Fixed enum value 17, which no other sheet-metal wrapper shown here uses.
			return ((ValreVo.ADPartFeatureType)(17));
		}
		/// <summary>
		/// These explicit properties route interface calls through the virtual getters.
		/// </summary>
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
		bool ValreVo.IADPartFeature.IsSheetMetalFeature { get { return get_IsSheetMetalFeature(); } }
	}
}
