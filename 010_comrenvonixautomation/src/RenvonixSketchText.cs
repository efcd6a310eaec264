/*
 * Exposes a sketch text primitive through a COM-visible interface. Its rendered outline is
 * available as a composite figure gathered from the text figure's actual geometry.
 */
using System;

namespace com.renvonix.automation {
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSketchText;com/ms/vjsharp/com/ICOMAccessable;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixSketchText : com.renvonix.automation.RenvonixSketchFigure, com.ms.com.IUnknown, ValreVo.IADSketchText, com.ms.vjsharp.com.ICOMAccessable {
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RenvonixSketchText(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixSession session, com.renvonix.automation.RenvonixSketch sketch, com.renvonix.engineering.IBlockPrimitive textPrimitive) : 
				base(root, session, sketch, textPrimitive) {
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			// The primitive must be an ITextPrimitive, or this cast makes construction throw.
			this.textPrimitive = (com.renvonix.engineering.ITextPrimitive)textPrimitive;
		}
		
		public virtual ValreVo.IADCompositeFigure get_CompositeFigure() {
			try {
				// Uses the actual figure behind the text rather than the text object itself, so
				// the result is the outline geometry.
				com.renvonix.geometry.CompositeFigureUV cf = this.textPrimitive.getTextFigure().getActualFigure();
				com.fenvovio.jgl.Array usubfs = new com.fenvovio.jgl.Array();
				// Every nested sub-figure is gathered recursively into the array that backs the
				// new composite wrapper. A fresh wrapper is returned on each call.
				cf.getRecursiveFigures(usubfs);
				return new com.renvonix.automation.RenvonixCompositeFigure(this, usubfs);
			}
			catch (System.Exception __e) {
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e));
			}
			// Reached only when handleException returns after a failure in the block above.
			return null;
		}
		
		public override ValreVo.ADGeometryType get_FigureType() {
			// Fixed geometry-type enum value 15.
			return ((ValreVo.ADGeometryType)(15));
		}
		
		RenvonixSession session;
		
		RenvonixRoot root;
		
		RenvonixSketch sketch;
		
		com.renvonix.engineering.ITextPrimitive textPrimitive;
		
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private object _ncw_obj;
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override object getNETCallableWrapper() {
			// Lazily builds the callable wrapper once and reuses it afterwards.
			if (this._ncw_obj == null)
				this._ncw_obj = new RenvonixSketchText_NCW(this);
			return this._ncw_obj;
		}
		ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
	}
}
