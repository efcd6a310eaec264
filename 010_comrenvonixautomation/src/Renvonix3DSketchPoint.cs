using System;
using System.Linq;

using ValreVo;

using com.renvonix.design;
using com.renvonix.design.sketchXYZ;
using com.renvonix.constraint;
using com.renvonix.geometry;

namespace com.renvonix.automation
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Renvonix3DSketchPoint : com.renvonix.automation.Renvonix3DSketchFigure, ValreVo.IAD3DSketchPoint
	{
		private RenvonixRoot root;
		private RenvonixSession session;
		private IReferencePointXYZ sketchPoint;	
		private IFigurePrimitiveXYZ sketchNode;
		private Renvonix3DSketch sketch;

		/// <summary>
		/// Used by data in an active session.
		/// </summary>
		public Renvonix3DSketchPoint(RenvonixRoot root,
								   RenvonixSession session,
								   IReferencePointXYZ sketchPoint)
		{
			// member initialization...
			this.root = null;
			this.session = null;
			this.sketchPoint = null;
			sketchNode = null;
			sketch = null;
			// end...
			this.root = root;
			this.session = session;
			this.sketchPoint = sketchPoint;
		}
		
		/// <summary>
		/// This form wraps a sketch node, and getSource then returns that node instead of a
		/// reference point.
		/// </summary>
		public Renvonix3DSketchPoint(RenvonixRoot root,
								   RenvonixSession session,
								   Renvonix3DSketch sketch,
								   IFigurePrimitiveXYZ sketchNode) 
			: base(root, session, sketch, sketchNode)
		{
			// member initialization...
			this.root = null;
			this.session = null;
			this.sketchPoint = null;
			this.sketchNode = null;
			this.sketch = null;
			// end...
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			this.sketchNode = sketchNode;
		}
		
		/// <summary>
		/// Get the X coord of this point with respect to the sketch coordinate system
		/// </summary>
		public virtual double get_X()
		{
			// getPoint returns null when the point is invalid, so reading a coordinate then raises
			// an exception that is not caught here.
			return getPoint().x;
		}
		
		/// <summary>
		/// Get the Y coord of this point with respect to the sketch coordinate system
		/// </summary>
		public virtual double get_Y()
		{
			return getPoint().y;
		}
		
		/// <summary>
		/// Get the Z coord of this point with respect to the sketch coordinate system
		/// </summary>
		public virtual double get_Z()
		{
			return getPoint().z;
		}
		
		/// <summary>
		/// Determine whether there is a well defined sketch node.
		/// </summary>
		public virtual bool get_IsSketchNode()
		{
			return sketchNode != null;
		}

		/// <summary>
		/// Type of this geometry. Renvonix extension property.
		/// </summary>
		public override ValreVo.ADGeometryType get_FigureType()
		{
			return ValreVo.ADGeometryType.GT_Renvonix_3DSketchFigure_Point;
		}

		/// <summary>
		/// Gets the value.
		/// Renvonix extension method.
		/// </summary>
		public override Object getSource()
		{
			// member initialization defaults
			Object result;

			// A sketch node takes priority whenever both are present.
			result = (sketchNode != null) ? sketchNode : sketchPoint;
			return result;
		}

		/// <summary>
		/// Gets the text value.
		/// Renvonix extension method.
		/// </summary>
		public override String getText()
		{
			// not supported at this time.
			return null;
		}
		
		/// <summary>
		/// Retrieve point from sketchPoint or sketchNode
		/// </summary>
		private PointXYZ getPoint()
		{
		try
		{
			if (isObjectValid())
			{
				com.renvonix.geometry.PointXYZ point = null;
				if (sketchNode != null)
				{
					// A node figure keeps its location in its first point holder; index 0 is taken
					// to exist.
					point = ((com.renvonix.geometry.OwnedPointHolderXYZ) ((com.renvonix.geometry.NodeXYZ) ((com.renvonix.design.sketchXYZ.ISketchXYZComponent) this.sketchNode).getFigure()).getPointHolders().at(0)).getPoint();
				}
				else
				{
					point = sketchPoint.getPoint();
				}
				return point;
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
		} //getPoint

		/// <summary>
		/// Determine whether the session is valid
		/// </summary>
		public override bool isObjectValid()
		{
			// This override leaves out the base null check on the display primitive, which is
			// always null for points built from a reference point.
			return session.isObjectValid(this);
		}
		bool ValreVo.IAD3DSketchPoint.IsSketchNode { get { return get_IsSketchNode(); } }
		double ValreVo.IAD3DSketchPoint.X { get { return get_X(); } }
		double ValreVo.IAD3DSketchPoint.Y { get { return get_Y(); } }
		double ValreVo.IAD3DSketchPoint.Z { get { return get_Z(); } }
		ValreVo.ADGeometryType ValreVo.IAD3DSketchFigure.FigureType { get { return get_FigureType(); } }
	}
}
