/*
 * Presents the figure primitives of one 3D sketch as a COM collection, and creates new points,
 * lines, circular arcs and interpolated B-splines in that sketch. Count, Item and the enumerators
 * read the sequence given to the constructor, and turn each primitive into its automation object
 * through the owning sketch's getAutomationWrapper. The Add methods share one pattern. Each finds
 * the design session's current 3D sketch session and the session belonging to this sketch, creates
 * the primitive only when these are the same non-null object, and returns its wrapper. Errors
 * raised inside an Add method's try go to the ExceptionMap handler, and the method then returns
 * null.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

using com.renvonix.design;
using com.renvonix.design.sketchXYZ;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.constraint;
using com.renvonix.engineering;
using com.ms.com;

using ValreVo;

namespace com.renvonix.automation
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Renvonix3DSketchFigures : ValreVo.IAD3DSketchFigures
	{
		private RenvonixRoot root = null;
		private RenvonixSession session = null;
		private com.fenvovio.jgl.Sequence displayPrimitives = null;
		private Renvonix3DSketch sketch;
		
		/// <summary>
		/// The sketch supplies both the validity check and the wrappers, so it must be non-null for
		/// Item, the enumerators and the Add methods.
		/// </summary>
		public Renvonix3DSketchFigures(RenvonixRoot root,
									 RenvonixSession session, 
									 Renvonix3DSketch sketch, 
									 com.fenvovio.jgl.Sequence displayPrimitives)
		{
			this.root = root;
			this.session = session;
			this.displayPrimitives = displayPrimitives;
			this.sketch = sketch;
		}
		
		/// <summary>
		/// Get enumerator over all the figures.
		/// </summary>
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			// Builds a fresh list of wrappers at call time, so figures added later are not seen by
			// this enumerator. Unlike Item, it makes no validity check.
			ArrayList autoFigures = new ArrayList(displayPrimitives.size());
			java.util.Enumeration enum_figures = displayPrimitives.elements();
			{
				while (enum_figures.hasMoreElements())
				{
					com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive = ((com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) enum_figures.nextElement());
					autoFigures.Add(sketch.getAutomationWrapper(primitive));
				}
			}
			return autoFigures.GetEnumerator();
		}
		
		/// <summary>
		/// Gets the figure with the specified index.
		/// </summary>
		public virtual ValreVo.IAD3DSketchFigure Item(int index)
		{
			// An invalid session or sketch gives null, with no error.
			if (session.isSessionValid() && isObjectValid())
			{
				// Indexes are zero-based: with 3 figures, 0 to 2 are accepted and 3 raises a
				// custom exception. That exception is thrown outside the try, so it does not pass
				// through the handler below.
				if (index < 0 || index >= displayPrimitives.size())
				{
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x80040206)));
				}
				try
				{
					com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive = ((com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) displayPrimitives.at(index));
					return (Renvonix3DSketchFigure) sketch.getAutomationWrapper(primitive);
				}
				catch (System.Exception wrappedException)
				{
					{
						java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(wrappedException);
						ExceptionMap.getSingleton().handleException(jle);
					};
				}
			}
			return null;
		}
		
		/// <summary>
		/// Gets the number of figures.
		/// </summary>
		public virtual int get_Count()
		{
			// Reads the sequence size at call time and does not consult isObjectValid.
			return displayPrimitives.size();
		}
		
		/// <summary>
		/// Creates an enumeration object.
		/// </summary>
		public virtual ValreVo.DIEnum get_Enum()
		{
			return getAutoEnum();
		}
		
		/// <summary>
		/// Returns the IAD3DSketch object that contains this object.
		/// </summary>
		public virtual ValreVo.IAD3DSketch get_Sketch()
		{
			return sketch;
		}
		
		/// <summary>
		/// Create an Renvonix3DSketchPoint.  Does not persist until the figures are stored.
		/// </summary>
		public virtual ValreVo.IAD3DSketchPoint AddPoint(ValreVo.IADPoint point)
		{
			// Only forwards the coordinates. A null point fails here, before any session check.
			return AddPoint(point.X, point.Y, point.Z);
		}

		public virtual ValreVo.IAD3DSketchPoint AddPoint(double x, double y, double z)
		{
			Renvonix3DSketchFigures obj = this;
			Renvonix3DSketchPoint result = null;
			try
			{
				// The current sketch session is read before the validity check. When the sketch is
				// invalid, nothing is created and null is returned.
				ISketchXYZSession current = ((IDesignSession) session.getEngineeringSession()).getCurrentSketchXYZSession();
				if (obj.isObjectValid())
				{
					ISketchXYZSession sketchSession = ((IDesignSession) session.getEngineeringSession()).getSketchXYZSessionForSketch((IDesignSketchXYZ) sketch.getSource());
					// Creation is allowed only while this sketch's own session is the current one.
					// A missing session and a different current session raise distinct custom
					// errors.
					if (current == sketchSession && sketchSession != null)
					{
						NodeXYZ newNode = new NodeXYZ(new PointXYZ(x, y, z));
						IFigurePrimitiveXYZ primitive = sketchSession.newPrimitive(newNode, true, false, new EntityHeaderProperties(0, null));
						// The wrapper is cast to the point class, so getAutomationWrapper must map
						// a node primitive to Renvonix3DSketchPoint.
						result = (Renvonix3DSketchPoint) sketch.getAutomationWrapper(primitive);
					}
					else
					{
						if (sketchSession == null)
						{
							throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x80040224)));
						}
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x8004022E)));
					}
				}
			}
			catch (System.Exception wrappedException)
			{
				{
					java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(wrappedException);
					ExceptionMap.getSingleton().handleException(jle);
				};
			}
			return result;
		}
		
		/// <summary>
		/// Create an Renvonix3DSketchLine.  Does not persist until the figures are stored.
		/// </summary>
		public virtual ValreVo.IAD3DSketchLine AddLine(ValreVo.IADPoint start, ValreVo.IADPoint end)
		{
			return AddLine(start.X, start.Y, start.Z, end.X, end.Y, end.Z);
		}
		
		public virtual ValreVo.IAD3DSketchLine AddLine(double x1, double y1, double z1, double x2, double y2, double z2)
		{
			Renvonix3DSketchFigures obj = this;
			Renvonix3DSketchLine result = null;
			try
			{
				// Rejects a zero-length line by exact comparison: (0,0,0) to (0,0,0) fails, but
				// (0,0,0) to (0,0,1e-12) is accepted.
				if (x1 != x2 || y1 != y2 || z1 != z2)
				{
					ISketchXYZSession current = ((IDesignSession) session.getEngineeringSession()).getCurrentSketchXYZSession();
					if (obj.isObjectValid())
					{
						ISketchXYZSession sketchSession = ((IDesignSession) session.getEngineeringSession()).getSketchXYZSessionForSketch((IDesignSketchXYZ) sketch.getSource());
						if (current == sketchSession && sketchSession != null)
						{
							LineXYZ newLine = new LineXYZ(new PointXYZ(x1, y1, z1), new PointXYZ(x2, y2, z2));
							IFigurePrimitiveXYZ primitive = sketchSession.newPrimitive(newLine, true, false, new EntityHeaderProperties(0, null));
							result = (Renvonix3DSketchLine) sketch.getAutomationWrapper(primitive);
						}
						else
						{
							if (sketchSession == null)
							{
								throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x80040224)));
							}
							throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x8004022E)));
						}
					}
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x8004032E)));
				}
			}
			catch (System.Exception wrappedException)
			{
				{
					java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(wrappedException);
					ExceptionMap.getSingleton().handleException(jle);
				};
			}
			return result;
		}

		/// <summary>
		/// Create an Renvonix.IAAD3DSketchCircularArc.  Does not persist until the figures are stored.
		/// </summary>
		public virtual ValreVo.IAD3DSketchCircularArc AddCircularArcByCenterStartEnd(ValreVo.IADPoint center, ValreVo.IADPoint start, ValreVo.IADPoint end)
		{
			ValreVo.IAD3DSketchCircularArc result = AddCircularArcByCenterStartEnd(center.X, center.Y, center.Z, start.X, start.Y, start.Z, end.X, end.Y, end.Z);
		return result;
		}
		
		public virtual ValreVo.IAD3DSketchCircularArc AddCircularArcByCenterStartEnd(double XCenter, double YCenter, double ZCenter, double XStartPt, double YStartPt, double ZStartPt, double XEndPt, double YEndPt, double ZEndPt)
		{
			Renvonix3DSketchFigures obj = this;
			Renvonix3DSketchCircularArc result = null;
			try
			{
				// The centre must differ exactly from both the start and the end point. A start
				// equal to the end is not rejected here.
				if (XCenter != XStartPt || YCenter != YStartPt || ZCenter != ZStartPt)
				{
					if (XCenter != XEndPt || YCenter != YEndPt || ZCenter != ZEndPt)
					{
						ISketchXYZSession current = ((IDesignSession) session.getEngineeringSession()).getCurrentSketchXYZSession();
						if (obj.isObjectValid())
						{
							ISketchXYZSession sketchSession = ((IDesignSession) session.getEngineeringSession()).getSketchXYZSessionForSketch((IDesignSketchXYZ) sketch.getSource());
							if (current == sketchSession && sketchSession != null)
							{
								CircularArcXYZ newArc = new CircularArcXYZ(new PointXYZ(XCenter, YCenter, ZCenter), new PointXYZ(XStartPt, YStartPt, ZStartPt), new PointXYZ(XEndPt, YEndPt, ZEndPt), true);
								IFigurePrimitiveXYZ primitive = sketchSession.newPrimitive(newArc, true, false, new EntityHeaderProperties(0, null));
								result = (Renvonix3DSketchCircularArc) sketch.getAutomationWrapper(primitive);
							}
							else
							{
								if (sketchSession == null)
								{
									throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x80040224)));
								}
								throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x8004022E)));
							}
						}
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x8004032E)));
					}
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x8004032E)));
				}
			}
			catch (System.Exception wrappedException)
			{
				{
					java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(wrappedException);
					ExceptionMap.getSingleton().handleException(jle);
				};
			}
			return result;
		}

		/// <summary>
		/// Create an Renvonix.IAD3DSketchBspline.  Does not persist until the figures are stored.
		/// </summary>
		public virtual ValreVo.IAD3DSketchBspline AddBsplineByInterpolation(ref System.Array pInterpolationPoints)
		{
			Renvonix3DSketchFigures obj = this;
			Renvonix3DSketchBspline result = null;
			try
			{
				ISketchXYZSession current = ((IDesignSession) session.getEngineeringSession()).getCurrentSketchXYZSession();
				if (obj.isObjectValid())
				{
					ISketchXYZSession sketchSession = ((IDesignSession) session.getEngineeringSession()).getSketchXYZSessionForSketch((IDesignSketchXYZ) sketch.getSource());
					if (current == sketchSession && sketchSession != null)
					{
						// The COM array must be a flat double array of x, y, z triples. Any other
						// element type fails this cast, and the failure goes to the handler.
						double[] points = (double[]) pInterpolationPoints;
						// Whole triples and at least two points are required. With 9 values,
						// entries 0-2, 3-5 and 6-8 become three points. 3 or 7 values raise a
						// custom error.
						if (points != null && points.Length >= 6 && points.Length % 3 == 0)
						{
							com.fenvovio.jgl.Sequence pointArray = new com.fenvovio.jgl.Array();
							for (int k = 0; k < points.Length; k += 3)
							{
								pointArray.add(new PointXYZ(points[k], points[k + 1], points[k + 2]));
							}
							// Only the first primitive in the returned sequence is wrapped and
							// returned.
							IFigurePrimitiveXYZ primitive = (IFigurePrimitiveXYZ)sketchSession.newFigurePrimitivesFromPoints(pointArray, 2, true, false, new EntityHeaderProperties(0, null)).at(0);
							result = (Renvonix3DSketchBspline) sketch.getAutomationWrapper(primitive);
						}
						else
						{
							throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x8004032D)));
						}
					}
					else
					{
						if (sketchSession == null)
						{
							throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x80040224)));
						}
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int)(0x8004022E)));
					}
				}
			}
			catch (System.Exception wrappedException)
			{
				{
					java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(wrappedException);
					ExceptionMap.getSingleton().handleException(jle);
				};
			}
			return result;
		}
		
		private EnumVariant getAutoEnum()
		{
			try
			{
				// Builds the same set of wrappers as GetEnumerator, but in a jgl Array wrapped as
				// an EnumVariant for the COM Enum property. A failure gives null after the handler
				// runs.
				com.fenvovio.jgl.Array v_temp = new com.fenvovio.jgl.Array();
				java.util.Enumeration enum_comps = displayPrimitives.elements();
				{
					while (enum_comps.hasMoreElements())
					{
						com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive = ((com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) enum_comps.nextElement());
						v_temp.add(sketch.getAutomationWrapper(primitive));
					}
				}
				return new EnumVariant(v_temp);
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
		/// Determine whether the object is valid.
		/// </summary>
		private bool isObjectValid()
		{
			// The collection is valid exactly when its sketch is. The figures themselves are not
			// checked.
			return sketch.isObjectValid();
		}

		private bool isClosed(System.Array controlPoints)
		{
			double[] ctlPoints = (double[]) controlPoints;
			// need to have at least two (x, y, z) points.
			if (ctlPoints.Length > 3 && ctlPoints[0] == ctlPoints[ctlPoints.Length - 3] && ctlPoints[1] == ctlPoints[ctlPoints.Length - 2] && ctlPoints[2] == ctlPoints[ctlPoints.Length - 1])
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Explicit COM property accessors that forward to the get_ methods above.
		/// </summary>
		int ValreVo.IAD3DSketchFigures.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IAD3DSketchFigures.Enum { get { return get_Enum(); } }
		ValreVo.IAD3DSketch ValreVo.IAD3DSketchFigures.Sketch { get { return get_Sketch(); } }
	}
}
