/*
 * Presents a spherical face as a COM-visible sphere surface. Center and radius come from the
 * sphere geometry of the wrapped face, and each is read fresh on every call once the validity
 * check passes.
 */
using System;

namespace com.renvonix.automation {
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSphere;com/ms/vjsharp/com/ICOMAccessable;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixSphericalSurface : com.renvonix.automation.RenvonixSurface, com.ms.com.IUnknown, ValreVo.IADSphere, com.ms.vjsharp.com.ICOMAccessable {
		public RenvonixSphericalSurface(RenvonixFace face) : 
				base(face) {
			this.face = face;
		}
		
		public override ValreVo.ADGeometryType get_SurfaceType() {
			// Fixed geometry-type enum value 10.
			return ((ValreVo.ADGeometryType)(10));
		}
		
		/// <summary>
		/// Returns null both for an invalid object and for a sphere with no center. Otherwise it
		/// wraps the center in a new RenvonixPoint on each call.
		/// </summary>
		public virtual ValreVo.IADPoint get_Center() {
			if (this.isObjectValid()) {
				com.renvonix.geometry.SphereXYZ sphere = this.face.getFace().getSphere();
				com.renvonix.geometry.PointXYZ cen = sphere.center;
				return cen == null ? null : new RenvonixPoint(cen);
			}
			else
				return null;
		}
		
		/// <summary>
		/// Returns -1 for an invalid object, which no radius can equal. This getter has no
		/// try/catch, so exceptions from the face propagate.
		/// </summary>
		public virtual double get_Radius() {
			if (this.isObjectValid()) {
				com.renvonix.geometry.SphereXYZ sphere = this.face.getFace().getSphere();
				return sphere.radius;
			}
			else
				return -1;
		}
		
		RenvonixFace face;
		
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private object _ncw_obj;
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override object getNETCallableWrapper() {
			// The callable wrapper is created on first request and cached for reuse.
			if (this._ncw_obj == null)
				this._ncw_obj = new RenvonixSphericalSurface_NCW(this);
			return this._ncw_obj;
		}
		ValreVo.IADPoint ValreVo.IADSphere.Center { get { return get_Center(); } }
		double ValreVo.IADSphere.Radius { get { return get_Radius(); } }
		ValreVo.ADGeometryType ValreVo.IADSurface.SurfaceType { get { return get_SurfaceType(); } }
	}
}
