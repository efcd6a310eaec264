/*
 * Exposes a sketch point through a COM-visible interface. It can be backed by either a constraint
 * reference point or a block primitive, and whichever constructor is used decides which field is
 * set. getPoint reads the coordinates from that source, and getSource and IsSketchNode report
 * which kind backs the object. Validity is delegated to the session.
 */
using System;

namespace com.renvonix.automation {
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADSketchPoint;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixSketchPoint : com.renvonix.automation.RenvonixSketchFigure, com.ms.com.IUnknown, ValreVo.IADSketchPoint, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable {
		/// <summary>
		/// Reference-point form. It does not pass arguments to a base constructor, so the base's
		/// parameterless constructor runs, and sketchPrimitive and sketch stay null.
		/// </summary>
		public RenvonixSketchPoint(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixSession session, com.renvonix.constraint.IReferencePointUV sketchPoint) {
			this.root = null;
			this.session = null;
			this.sketchPoint = null;
			this.sketchPrimitive = null;
			this.sketch = null;
			this.root = root;
			this.session = session;
			this.sketchPoint = sketchPoint;
		}
		
		/// <summary>
		/// Primitive form. It registers with the sketch-figure base, and sketchPoint stays null, so
		/// getPoint and getSource use the primitive.
		/// </summary>
		public RenvonixSketchPoint(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixSession session, com.renvonix.automation.RenvonixSketch sketch, com.renvonix.engineering.IBlockPrimitive sketchPrimitive) : 
				base(root, session, sketch, sketchPrimitive) {
			this.root = null;
			this.session = null;
			this.sketchPoint = null;
			this.sketchPrimitive = null;
			this.sketch = null;
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			this.sketchPrimitive = sketchPrimitive;
		}
		
		public override ValreVo.ADObjectType get_Type() {
			// Fixed object-type enum value 17.
			return ((ValreVo.ADObjectType)(17));
		}
		
		public virtual double get_X() {
			// X maps to the u coordinate and Y to the v coordinate of the UV point from getPoint.
			return this.getPoint().u;
		}
		
		public virtual double get_Y() {
			return this.getPoint().v;
		}
		
		public virtual bool get_IsSketchNode() {
			// True only for points built from a primitive, that is, through the four-argument
			// constructor.
			return this.sketchPrimitive != null;
		}
		
		public override ValreVo.ADGeometryType get_FigureType() {
			// Fixed geometry-type enum value 12.
			return ((ValreVo.ADGeometryType)(12));
		}
		
		com.renvonix.automation.RenvonixRoot root;
		
		com.renvonix.automation.RenvonixSession session;
		
		com.renvonix.constraint.IReferencePointUV sketchPoint;
		
		com.renvonix.engineering.IBlockPrimitive sketchPrimitive;
		
		com.renvonix.automation.RenvonixSketch sketch;
		
		[System.NonSerialized]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		private object _ncw_obj;
		
		public override object getSource() {
			// Returns the primitive when one is present; otherwise it falls back to the reference
			// point. Exactly one of the two is set by each constructor.
			return this.sketchPrimitive != null ? (object)this.sketchPrimitive : (object)this.sketchPoint;
		}
		
		public override string getText() {
			return null;
		}
		
		/// <summary>
		/// For a primitive, it reads the point held by the first point holder of the figure.
		/// Otherwise it asks the reference point directly. It returns null if the object is invalid
		/// or if handleException returns after an exception.
		/// </summary>
		private com.renvonix.geometry.PointUV getPoint() {
			try {
				if (this.isObjectValid()) {
					com.renvonix.geometry.PointUV pt = null;
					if (this.sketchPrimitive != null)
						pt = ((com.renvonix.geometry.OwnedPointHolderUV)((com.renvonix.engineering.IBlockComponent)this.sketchPrimitive).getFigure().getPointHolders().at(0)).getPoint();
					else
						pt = this.sketchPoint.getPoint();
					return pt;
				}
			}
			catch (System.Exception __e) {
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e));
			}
			return null;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override bool isObjectValid() {
			// Validity is decided by the session from this wrapper. This depends on session having
			// been assigned, which both constructors do.
			return this.session.isObjectValid(this);
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override object getNETCallableWrapper() {
			// Lazily creates and then reuses the callable wrapper for this point.
			if (this._ncw_obj == null)
				this._ncw_obj = new RenvonixSketchPoint_NCW(this);
			return this._ncw_obj;
		}
		bool ValreVo.IADSketchPoint.IsSketchNode { get { return get_IsSketchNode(); } }
		double ValreVo.IADSketchPoint.X { get { return get_X(); } }
		double ValreVo.IADSketchPoint.Y { get { return get_Y(); } }
		ValreVo.ADObjectType ValreVo.IADSketchFigure.Type { get { return get_Type(); } }
		ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
	}
}
