/*
 * Abstract base for the sheet-metal feature wrappers. It forwards construction to the part-feature
 * base and fixes the sheet-metal flag to true, which the subclasses' explicit IsSheetMetalFeature
 * properties return.
 */
namespace com.renvonix.automation {
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class RenvonixSMFeature : com.renvonix.automation.RenvonixPartFeature {
		public RenvonixSMFeature(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixPartSession session, com.renvonix.design.IDesignState state) : 
				base(root, session, state) {
		}
		
		public override bool get_IsSheetMetalFeature() {
			return true;
		}
	}
}
