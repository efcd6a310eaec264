/*
 * Presents a thin-wall extrusion design state as an IADThinWallExtrusionFeature on top of
 * RenvonixPartFeature. It fixes the feature type, returns the stored state as its source and gives
 * null text.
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
	public class RenvonixThinWallExtrusionFeature : RenvonixPartFeature, com.ms.com.IUnknown, IADThinWallExtrusionFeature, IAdapter {
		private com.renvonix.design.IDesignState state = null;

		public RenvonixThinWallExtrusionFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state) 
			: base(root, session, state) {
				this.state = state;
		}

		public override ValreVo.ADPartFeatureType get_FeatureType() {
			return ValreVo.ADPartFeatureType.ADThinWallExtrusionFeatureType;
		}

		public override object getSource() {
			return state;
		}

		public override string getText() {
			return null;
		}
		/// <summary>
		/// The interface property forwards to the override, so COM clients and callers of the base
		/// type see the same constant.
		/// </summary>
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	}
}
