/*
 * Exposes a pattern primitive in a sketch through a COM-visible interface. Its geometry is reached
 * as a composite figure built from the pattern's nested sub-figures. Both interface
 * CompositeFigure properties resolve to the same getter.
 */
using System;

namespace com.renvonix.automation {
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSketchShapePattern;com/ms/vjsharp/com/ICOMAccessable;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixSketchShapePattern : com.renvonix.automation.RenvonixSketchFigure, com.ms.com.IUnknown, ValreVo.IADSketchShapePattern, com.ms.vjsharp.com.ICOMAccessable {
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RenvonixSketchShapePattern(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixSession session, com.renvonix.automation.RenvonixSketch sketch, com.renvonix.engineering.IBlockPrimitive sketchShapePattern) : 
				base(root, session, sketch, sketchShapePattern) {
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			// The primitive must be an IBlockPatternPrimitive; any other type fails this cast and
			// the constructor throws.
			this.sketchShapePattern = (com.renvonix.engineering.IBlockPatternPrimitive)sketchShapePattern;
		}
		
		public virtual ValreVo.IADCompositeFigure get_CompositeFigure() {
			try {
				// The figure must be a CompositeFigureUV. If the cast fails, it is handled below
				// and null is returned.
				com.renvonix.geometry.CompositeFigureUV cf = (com.renvonix.geometry.CompositeFigureUV)((com.renvonix.engineering.IBlockComponent)this.sketchShapePattern).getFigure();
				com.fenvovio.jgl.Array usubfs = new com.fenvovio.jgl.Array();
				// Collects every nested sub-figure, not only the direct children, into the new
				// array, which then seeds the composite wrapper owned by this figure.
				cf.getRecursiveFigures(usubfs);
				// A new composite wrapper is built on each call, and this getter does not check
				// isObjectValid.
				return new com.renvonix.automation.RenvonixCompositeFigure(this, usubfs);
			}
			catch (System.Exception __e) {
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e));
			}
			return null;
		}
		
		public override ValreVo.ADGeometryType get_FigureType() {
			// Fixed geometry-type enum value 14.
			return ((ValreVo.ADGeometryType)(14));
		}
		
		RenvonixSession session;
		
		RenvonixRoot root;
		
		RenvonixSketch sketch;
		
		com.renvonix.engineering.IBlockPatternPrimitive sketchShapePattern;
		
		[System.NonSerialized]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		private object _ncw_obj;
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override object getNETCallableWrapper() {
			// The wrapper is created once on first call and then returned for later calls.
			if (this._ncw_obj == null)
				this._ncw_obj = new RenvonixSketchShapePattern_NCW(this);
			return this._ncw_obj;
		}
		ValreVo.IADCompositeFigure ValreVo.IADComplexSketchFigure.CompositeFigure { get { return get_CompositeFigure(); } }
		ValreVo.IADCompositeFigure ValreVo.IADSketchShapePattern.CompositeFigure { get { return get_CompositeFigure(); } }
		ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
	}
}
