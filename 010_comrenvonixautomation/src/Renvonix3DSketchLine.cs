/*
 * Exposes a line figure of a 3D sketch through COM, reading its endpoints and length from the
 * LineXYZ held by the wrapped primitive. The start and end getters map an endpoint coordinate back
 * to the primitive's reference point at that position. They then return the sketch's automation
 * wrapper for that point, so callers get sketch point objects rather than bare coordinates. Each
 * getter checks the inherited isObjectValid first and passes failures to the ExceptionMap handler.
 */
using System;

using ValreVo;
using com.renvonix.design.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.constraint;

namespace com.renvonix.automation
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Renvonix3DSketchLine : com.renvonix.automation.Renvonix3DSketchFigure, ValreVo.IAD3DSketchLine
	{
		/// <summary>
		/// The constructor arguments are kept again here because the base class holds its own
		/// copies in private fields this class cannot reach.
		/// </summary>
		private RenvonixSession session;
		private RenvonixRoot root;
		private Renvonix3DSketch sketch;
		private com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ sketchLine;
		
		public Renvonix3DSketchLine(RenvonixRoot root,
								  RenvonixSession session,
								  Renvonix3DSketch sketch,
								  com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ sketchLine) 
			: base(root, session, sketch, sketchLine)
		{
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			this.sketchLine = sketchLine;
		}
		
		/// <summary>
		/// Get the start position of the line with respect to the sketch coordinate system
		/// </summary>
		public virtual ValreVo.IAD3DSketchPoint get_Start()
		{
			try
			{
				if (isObjectValid())
				{
					com.renvonix.geometry.PointXYZ start = this.getLineFigure().getStart();
					// The primitive resolves the coordinate to its reference point. When it finds
					// none, null is returned instead of a wrapper.
					com.renvonix.constraint.IReferencePointXYZ point = sketchLine.getReferencePoint(start);
					return point == null ? null : (Renvonix3DSketchPoint) this.getLocalSketch().getAutomationWrapper(point);
				}
			}
			catch (System.Exception wrappedException)
			{
				{
					java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(wrappedException);
					ExceptionMap.getSingleton().handleException(jle);
				};
			}
			return null;
		}

		/// <summary>
		/// Get the end position of the line with respect to the sketch coordinate system
		/// </summary>
		public virtual ValreVo.IAD3DSketchPoint get_End()
		{
			try
			{
				if (isObjectValid())
				{
					com.renvonix.geometry.PointXYZ end = this.getLineFigure().getEnd();
					com.renvonix.constraint.IReferencePointXYZ point = sketchLine.getReferencePoint(end);
					return point == null ? null : (Renvonix3DSketchPoint) this.getLocalSketch().getAutomationWrapper(point);
				}
			}
			catch (System.Exception wrappedException)
			{
				{
					java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(wrappedException);
					ExceptionMap.getSingleton().handleException(jle);
				};
			}
			return null;
		}
		
		/// <summary>
		/// Returns the length of the line.
		/// </summary>
		public virtual double get_Length()
		{
			try
			{
				if (isObjectValid())
				{
					return this.getLineFigure().getLength();
				}
			}
			catch (System.Exception wrappedException)
			{
				{
					java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(wrappedException);
					ExceptionMap.getSingleton().handleException(jle);
				};
			}
			// Returns -1 when the object is invalid, or when the length call failed and the
			// handler returned.
			return - 1;
		}

		/// <summary>
		/// Type of this geometry. Renvonix extension property.
		/// </summary>
		public override ValreVo.ADGeometryType get_FigureType()
		{
			return ValreVo.ADGeometryType.GT_Renvonix_3DSketchFigure_Line;
		}
		
		/// <summary>
		/// Casts without any validity check, so the getters above check isObjectValid first. The
		/// primitive must hold a LineXYZ.
		/// </summary>
		public virtual LineXYZ getLineFigure()
		{
			return (LineXYZ)sketchLine.getFigure();
		}
		ValreVo.IAD3DSketchPoint ValreVo.IAD3DSketchLine.End { get { return get_End(); } }
		double ValreVo.IAD3DSketchLine.Length { get { return get_Length(); } }
		ValreVo.IAD3DSketchPoint ValreVo.IAD3DSketchLine.Start { get { return get_Start(); } }
		ValreVo.ADGeometryType ValreVo.IAD3DSketchFigure.FigureType { get { return get_FigureType(); } }
	}
}
