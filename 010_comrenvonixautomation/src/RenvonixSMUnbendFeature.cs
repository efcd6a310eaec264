/*
 * Sheet-metal unbend feature wrapper that reports feature-type code 19. Beyond its siblings, it
 * also implements IUnknown and ICOMAccessable. It hands out a single callable wrapper object,
 * created on first request and cached in a field.
 */
using System;

namespace com.renvonix.automation {
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSMUnbendFeature;com/ms/vjsharp/com/ICOMAccessable;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixSMUnbendFeature : com.renvonix.automation.RenvonixSMFeature, com.ms.com.IUnknown, ValreVo.IADSMUnbendFeature, com.ms.vjsharp.com.ICOMAccessable {
		
		/// <summary>
		/// Cache for the object returned by getNETCallableWrapper. Because the field is
		/// non-serialized, it is null after deserialization and gets rebuilt on the next request.
		/// </summary>
		[System.NonSerialized]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		private object _ncw_obj;
		
		public RenvonixSMUnbendFeature(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixPartSession session, com.renvonix.design.IDesignState state) : 
				base(root, session, state) {
		}
		
		public override ValreVo.ADPartFeatureType get_FeatureType() {
			return ((ValreVo.ADPartFeatureType)(19));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override object getNETCallableWrapper() {
			// Lazy creation means the first call builds the wrapper around this instance, and
			// later calls on the same object return that same wrapper.
			if (this._ncw_obj == null)
				this._ncw_obj = new RenvonixSMUnbendFeature_NCW(this);
			return this._ncw_obj;
		}
		bool ValreVo.IADPartFeature.IsSheetMetalFeature { get { return get_IsSheetMetalFeature(); } }
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	}
}
