/*
 * Exposes a sketch line primitive through a COM-visible interface. Start, End and Length read the
 * primitive's geometric figure, and the endpoints are mapped back to the sketch's automation point
 * wrappers. The validity check and the exception handler decide when a getter yields null or -1
 * instead of a value.
 */
using System;

namespace com.renvonix.automation {
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSketchLine;com/ms/vjsharp/com/ICOMAccessable;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixSketchLine : com.renvonix.automation.RenvonixSketchFigure, com.ms.com.IUnknown, ValreVo.IADSketchLine, com.ms.vjsharp.com.ICOMAccessable {
		public RenvonixSketchLine(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixSession session, com.renvonix.automation.RenvonixSketch sketch, com.renvonix.engineering.IBlockPrimitive sketchLine) : 
				base(root, session, sketch, sketchLine) {
			// Keeps its own references to the constructor arguments; the getters below read
			// sketchLine from this class's field.
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			this.sketchLine = sketchLine;
		}
		
		/// <summary>
		/// Takes the figure's start coordinates, asks the primitive for the reference point at that
		/// location, and returns the local sketch's automation wrapper for it. The result is null
		/// if the object is invalid, if there is no reference point there, or if handleException
		/// returns after an exception.
		/// </summary>
		public virtual ValreVo.IADSketchPoint get_Start() {
			try {
				if (this.isObjectValid()) {
					com.renvonix.geometry.PointUV pt = ((com.renvonix.engineering.IBlockComponent)this.sketchLine).getFigure().getStart();
					com.renvonix.constraint.IReferencePointUV rfPt = ((com.renvonix.engineering.IPrimitive)this.sketchLine).getReferencePoint(pt);
					// The cast requires the sketch's wrapper for a reference point to be a
					// RenvonixSketchPoint; any other type raises an exception that the catch below
					// handles.
					return rfPt == null ? null : (com.renvonix.automation.RenvonixSketchPoint)this.getLocalSketch().getAutomationWrapper(rfPt);
				}
			}
			catch (System.Exception __e) {
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e));
			}
			return null;
		}
		
		/// <summary>
		/// Same lookup as get_Start, but it uses the figure's end point, so both ends resolve
		/// through the same sketch wrapper map.
		/// </summary>
		public virtual ValreVo.IADSketchPoint get_End() {
			try {
				if (this.isObjectValid()) {
					com.renvonix.geometry.PointUV pt = ((com.renvonix.engineering.IBlockComponent)this.sketchLine).getFigure().getEnd();
					com.renvonix.constraint.IReferencePointUV rfPt = ((com.renvonix.engineering.IPrimitive)this.sketchLine).getReferencePoint(pt);
					return rfPt == null ? null : (com.renvonix.automation.RenvonixSketchPoint)this.getLocalSketch().getAutomationWrapper(rfPt);
				}
			}
			catch (System.Exception __e) {
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e));
			}
			return null;
		}
		
		/// <summary>
		/// Returns -1 for an invalid object so callers can tell it apart from a real length. This
		/// getter has no try/catch, so an exception from the figure propagates to the caller.
		/// </summary>
		public virtual double get_Length() {
			if (this.isObjectValid())
				return ((com.renvonix.engineering.IBlockComponent)this.sketchLine).getFigure().getLength();
			else
				return -1;
		}
		
		/// <summary>
		/// Reports the fixed enum value 0 as this figure's geometry type.
		/// </summary>
		public override ValreVo.ADGeometryType get_FigureType() {
			return 0;
		}
		
		RenvonixSession session;
		
		RenvonixRoot root;
		
		RenvonixSketch sketch;
		
		com.renvonix.engineering.IBlockPrimitive sketchLine;
		
		com.renvonix.engineering.IBlockDimension dimension;
		
		[System.NonSerialized]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		private object _ncw_obj;
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override object getNETCallableWrapper() {
			// The wrapper is built on first request and reused afterwards.
			if (this._ncw_obj == null)
				this._ncw_obj = new RenvonixSketchLine_NCW(this);
			return this._ncw_obj;
		}
		ValreVo.IADSketchPoint ValreVo.IADSketchLine.End { get { return get_End(); } }
		double ValreVo.IADSketchLine.Length { get { return get_Length(); } }
		ValreVo.IADSketchPoint ValreVo.IADSketchLine.Start { get { return get_Start(); } }
		ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
	}
}
