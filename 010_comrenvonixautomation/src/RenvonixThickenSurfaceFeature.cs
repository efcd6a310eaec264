/*
 * Presents a thicken-surface design state as an IADThickenSurfaceFeature, with RenvonixPartFeature
 * supplying the shared feature behavior. This subclass only fixes the feature type, returns the
 * stored state as its source and gives null text.
 */
using System.Runtime.InteropServices;
using com.renvonix.automation;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.com;
using com.ms.lang;
using com.ms.win32;
using com.renvonix.utils;

using ValreVo;

namespace com.renvonix.automation {
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixThickenSurfaceFeature : RenvonixPartFeature, com.ms.com.IUnknown, IADThickenSurfaceFeature, IAdapter {
		private com.renvonix.design.IDesignState state = null;

		public RenvonixThickenSurfaceFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state) 
			: base(root, session, state) 
		{
			// Keeps the same reference that was passed to the base constructor, so getSource can
			// return it.
			this.state = state;
		}

		public override ValreVo.ADPartFeatureType get_FeatureType() {
			return ValreVo.ADPartFeatureType.ADThickenSurfaceFeatureType;
		}

		public override object getSource() {
			return state;
		}

		public override string getText() {
			return null;
		}
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	}
}
