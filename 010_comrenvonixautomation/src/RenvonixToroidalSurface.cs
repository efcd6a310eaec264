/*
 * Reports the torus parameters of a face to COM as an IADTorus. Each getter checks isObjectValid
 * from the base class, then asks the face for a fresh ToroidXYZ and reads one value from it.
 * Results therefore follow the face's current geometry and are never cached here.
 */
using System.Runtime.InteropServices;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.automation;
using com.renvonix.utils;
using com.ms.com;
using com.ms.lang;
using com.ms.win32;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.fenvovio.jgl.predicates;

using ValreVo;

namespace com.renvonix.automation {
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class RenvonixToroidalSurface : RenvonixSurface, IADTorus {
		private RenvonixFace face = null;

		public RenvonixToroidalSurface(RenvonixFace face) : base(face) 
		{
			this.face = face;
		}

		public override ADGeometryType get_SurfaceType() {
			return ADGeometryType.ADToroidalSurfaceType;
		}

		public virtual IADPoint get_Center() {
			if(isObjectValid()) {
				ToroidXYZ ax = face.getFace().getToroid();
				PointXYZ c = ax.getCenter();
				// A null center from the toroid, like an invalid object, becomes a null COM point
				// rather than an exception.
				return (c == null) ? null : new RenvonixPoint(c);
			}
			return null;
		}

		public virtual IADVector get_Axis() {
			if(isObjectValid()) {
				ToroidXYZ ax = face.getFace().getToroid();
				// The axis reported to COM is the toroid's normal vector.
				VectorXYZ v = ax.getNormal();
				return (v == null) ? null : new RenvonixVector(v);
			}
			return null;
		}

		public virtual double get_MajorRadius() {
			if(isObjectValid()) {
				ToroidXYZ ax = face.getFace().getToroid();
				return ax.getMajorRadius();
			}
			// Returns -1 when the object is invalid; get_MinorRadius does the same.
			return -1;
		}

		public virtual double get_MinorRadius() {
			if(isObjectValid()) {
				ToroidXYZ ax = face.getFace().getToroid();
				return ax.getMinorRadius();
			}
			return -1;
		}
		ValreVo.IADVector ValreVo.IADTorus.Axis { get { return get_Axis(); } }
		ValreVo.IADPoint ValreVo.IADTorus.Center { get { return get_Center(); } }
		double ValreVo.IADTorus.MajorRadius { get { return get_MajorRadius(); } }
		double ValreVo.IADTorus.MinorRadius { get { return get_MinorRadius(); } }
		ValreVo.ADGeometryType ValreVo.IADSurface.SurfaceType { get { return get_SurfaceType(); } }
	}
}
