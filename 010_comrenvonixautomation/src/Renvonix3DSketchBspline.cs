/*
 * Exposes a B-spline figure of a 3D sketch through COM. The definition and data getters read the
 * curve got by casting the wrapped primitive's figure to BSplineCurveXYZ, and the start and end
 * getters wrap its endpoints in RenvonixPoint objects. GetDefinition stores the rational flag in a
 * field that GetData reads later, so weights come back only after a GetDefinition call on the same
 * object has reported a rational curve. Each getter first checks the inherited isObjectValid.
 */
using System;
using System.Collections.Generic;

using ValreVo;

using com.renvonix.design.sketchXYZ;
using com.renvonix.utils;
using com.renvonix.constraint;
using com.renvonix.geometry;

namespace com.renvonix.automation
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Renvonix3DSketchBspline : com.renvonix.automation.Renvonix3DSketchFigure, ValreVo.IAD3DSketchBspline
	{
		/// <summary>
		/// The constructor arguments are kept again here because the base class holds its own
		/// copies in private fields this class cannot reach.
		/// </summary>
		private RenvonixSession session;
		private RenvonixRoot root;
		private Renvonix3DSketch sketch;
		private IFigurePrimitiveXYZ sketchBspline;
		/// <summary>
		/// Only GetDefinition sets this, and only on a valid object. Until then it stays false and
		/// GetData skips the weights.
		/// </summary>
		private bool isRational = false;
		
		public Renvonix3DSketchBspline(RenvonixRoot root,
								   RenvonixSession session, 
								   Renvonix3DSketch sketch, 
								   IFigurePrimitiveXYZ sketchBspline) 
			: base(root, session, sketch, sketchBspline)
		{
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			this.sketchBspline = sketchBspline;
		}
		
		/// <summary>
		/// Retrieve the definition of a Bspline with respect to the sketch coordinate system
		/// </summary>
		public virtual void GetDefinition(ref int order, ref int numControlPoints, ref int numNots, ref bool isRational, ref bool isClosed, ref bool isPeriodic)
		{
			Renvonix3DSketchBspline obj = this;
			if (isObjectValid())
			{
				// Order is degree plus one, so a cubic curve of degree 3 reports order 4. The
				// control point array holds flat x, y, z triples, so 12 doubles give 4 points.
				// When the object is invalid the ref arguments are left as the caller passed them.
				order = obj.getBspline().getDegree() + 1;
				numControlPoints = obj.getBspline().getControlPoints().Length / 3;
				numNots = obj.getBspline().getKnotVectorSize();
				isRational = obj.getBspline().getRational();
				isClosed = obj.getBspline().isClosed();
				isPeriodic = obj.getBspline().getPeriodic();
				//save this for later...
				this.isRational = isRational;
			}
		}

		/// <summary>
		/// Retrieve the data of the Bspline with respect to the sketch coordiante system
		/// </summary>
		public virtual void GetData(ref System.Array pCtlPoints, ref System.Array pKnotVector, ref System.Array pWeights)
		{
			// member initialization
			bool SATRUE = true;
			// end...
			Renvonix3DSketchBspline obj = this;
			try
			{
				double[] ctlPoints = obj.getBspline().getControlPoints();
				double[] knotVector = obj.getBspline().getKnotVector();
				double[] weights = obj.getBspline().getWeights();
				int numCtlPoints = 0;
				if (pCtlPoints != null && ctlPoints != null)
				{
					numCtlPoints = ctlPoints.Length;
					// The caller's array needs one slot per double, not per point: 4 control
					// points need 12 entries (upper bound 11), or a custom error is raised.
					if (numCtlPoints - 1 == pCtlPoints.GetUpperBound(0))
					{
						for (int i = 0; i < numCtlPoints; i++)
						{
							((System.Collections.IList) pCtlPoints)[i] = ctlPoints[i];
						}
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x8004024F)));
					}
				}
				if (pKnotVector != null && knotVector != null)
				{
					// The counter is reused for the knot and weight lengths. Each array is filled
					// only when both the caller's array and the curve's array are non-null.
					numCtlPoints = knotVector.Length;
					if (numCtlPoints - 1 == pKnotVector.GetUpperBound(0))
					{
						for (int j = 0; j < numCtlPoints; j++)
						{
							((System.Collections.IList) pKnotVector)[j] = knotVector[j];
						}
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x80040250)));
					}
				}
				// isRational here is the field cached by GetDefinition, not a fresh read from the
				// curve.
				if (isRational == SATRUE && pWeights != null && weights != null)
				{
					numCtlPoints = weights.Length;
					if (numCtlPoints - 1 == pWeights.GetUpperBound(0))
					{
						for (int k = 0; k < numCtlPoints; k++)
						{
							((System.Collections.IList) pWeights)[k] = weights[k];
						}
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x80040252)));
					}
				}
			}
			catch (System.Exception wrappedException)
			{
				{
					// Any failure inside the try is wrapped as a Java throwable and passed to the
					// ExceptionMap handler. That includes the size-mismatch errors above and the
					// failure that follows when getBspline returns null for an invalid object.
					java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(wrappedException);
					ExceptionMap.getSingleton().handleException(jle);
				};
			}
		}
		
		/// <summary>
		/// Get the start position of the spline with respect to the sketch coordinate system
		/// </summary>
		public virtual ValreVo.IADPoint get_StartPoint()
		{
			Renvonix3DSketchBspline obj = this;
			if (isObjectValid())
			{
				com.renvonix.geometry.PointXYZ start = obj.getBspline().getStart();
				return new RenvonixPoint(start);
			}
			return null;
		}
		
		/// <summary>
		/// Get the end position of the spline with respect to the sketch coordinate system
		/// </summary>
		public virtual ValreVo.IADPoint get_EndPoint()
		{
			Renvonix3DSketchBspline obj = this;
			if (isObjectValid())
			{
				com.renvonix.geometry.PointXYZ end = obj.getBspline().getEnd();
				return new RenvonixPoint(end);
			}
			return null;
		}
		
		/// <summary>
		/// Type of this geometry. Renvonix extension property.
		/// </summary>
		public override ValreVo.ADGeometryType get_FigureType()
		{
			return ValreVo.ADGeometryType.GT_Renvonix_3DSketchFigure_Bspline;
		}

		/// <summary>
		/// Returns null when the object is invalid. Otherwise it casts the primitive's figure,
		/// which requires the wrapped primitive to hold a B-spline curve.
		/// </summary>
		private BSplineCurveXYZ getBspline()
		{
			if (isObjectValid())
			{
				return (BSplineCurveXYZ)sketchBspline.getFigure();
			}
			return null;
		}
		ValreVo.IADPoint ValreVo.IAD3DSketchBspline.EndPoint { get { return get_EndPoint(); } }
		ValreVo.IADPoint ValreVo.IAD3DSketchBspline.StartPoint { get { return get_StartPoint(); } }
		ValreVo.ADGeometryType ValreVo.IAD3DSketchFigure.FigureType { get { return get_FigureType(); } }
		/// <summary>
		/// The COM out parameters are set to defaults first, so they are assigned even when
		/// GetDefinition finds the object invalid and writes nothing. The sixth one receives the
		/// periodic flag.
		/// </summary>
		void ValreVo.IAD3DSketchBspline.GetDefinition(out int pOrder, out int pNumCtlPoints, out int pNumKnots, out bool pIsRational, out bool pIsClosed, out bool pIsPlanar) { pOrder = default; pNumCtlPoints = default; pNumKnots = default; pIsRational = default; pIsClosed = default; pIsPlanar = default; GetDefinition(ref pOrder, ref pNumCtlPoints, ref pNumKnots, ref pIsRational, ref pIsClosed, ref pIsPlanar); }
	}
}
