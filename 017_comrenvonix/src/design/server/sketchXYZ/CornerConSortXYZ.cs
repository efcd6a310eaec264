/*
 * Base for corner operations on a 3D sketch, holding the session they work through.
 * prepareEndPoint decides how a point is detached from a figure primitive by comparing it with the
 * start and end holders of every sketch dimension. If no dimension uses the point, the point and
 * its constraints are removed as dependents; otherwise only the dependent point is removed, via
 * the primitive's local reference point at that position.
 */
using System;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.server.sketchXYZ
{
	/// <summary>
	/// Common logic for corner operations on a 3D sketch.
	/// </summary>
	public abstract class CornerConSortXYZ
	{
		private SketchXYZSession session;

		[JavaFlags(0)]
		public CornerConSortXYZ(SketchXYZSession session)
		{
			this.session = session;
		}

		[JavaFlags(0x4)]
		virtual public SketchXYZSession getSession()
		{
			return session;
		}

		[JavaFlags(0x4)]
		virtual public void prepareEndPoint(IPointHolderXYZ pointHolder, FigurePrimitiveXYZ pointPrimitive)
		{
			bool pointNotInAnyDims = true;
			Sequence dims = session.getSketch().getDimensions();
			ForwardIterator dimsIter = dims.start();
			while (!dimsIter.atEnd())
			{
                DimensionXYZ tempDim = (DimensionXYZ) ((DimensionPrimitiveXYZ) dimsIter.nextElement()).getDimensionXYZ();

                // Dimension holders keep UV points, so the XYZ point is mapped into each
                // dimension's plane before comparing.
                PointUV uvPt = tempDim.getPlane().mapXYZtoUV(pointHolder.getPoint());

                if (tempDim.getDimension().getStartHolder() != null && tempDim.getDimension().getStartHolder().getPoint().Equals(uvPt))
                {
                    pointNotInAnyDims = false;
                    break;
                }
                if (tempDim.getDimension().getEndHolder() != null && tempDim.getDimension().getEndHolder().getPoint().Equals(uvPt))
                {
                    pointNotInAnyDims = false;
                    break;
                }
			}
			if (pointNotInAnyDims)
			{
				session.recordRemoveDependentPointAndConstraints(pointHolder, pointPrimitive);
			}
			else
			{
				session.recordRemoveDependentPoint(pointPrimitive.getReferencePointLocal(pointHolder.getPoint()), pointHolder);
			}
		}

		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		virtual public object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
