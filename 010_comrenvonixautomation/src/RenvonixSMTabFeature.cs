/*
 * Wraps a design-state feature as a COM-visible tab sheet-metal feature. Its constructor passes
 * the arguments to the sheet-metal base, and it reports a fixed feature-type code.
 */
namespace com.renvonix.automation {
	[com.ms.vjsharp.cor.JavaInterfaces("1;ValreVo/IADSMTabFeature;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixSMTabFeature : com.renvonix.automation.RenvonixSMFeature, ValreVo.IADSMTabFeature {
		public RenvonixSMTabFeature(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixPartSession session, com.renvonix.design.IDesignState state) : 
				base(root, session, state) {
		}
		
		public override ValreVo.ADPartFeatureType get_FeatureType() {
			// Fixed enum value 21. Of the codes shown, 12 through 19 and 21 are taken.
			return ((ValreVo.ADPartFeatureType)(21));
		}
		/// <summary>
		/// Explicit properties expose the virtual getters to interface callers.
		/// </summary>
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
		bool ValreVo.IADPartFeature.IsSheetMetalFeature { get { return get_IsSheetMetalFeature(); } }
	}
}
