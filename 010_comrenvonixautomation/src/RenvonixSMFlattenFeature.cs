/*
 * Sheet-metal feature wrapper that declares no feature-specific interface and does not override
 * get_FeatureType. It instead adds a separate virtual getFeatureType that returns 0.
 */
namespace com.renvonix.automation {
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixSMFlattenFeature : com.renvonix.automation.RenvonixSMFeature {
		public RenvonixSMFlattenFeature(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixPartSession session, com.renvonix.design.IDesignState state) : 
				base(root, session, state) {
		}
		
		public virtual int getFeatureType() {
			return 0;
		}
	}
}
