/*
 * Exposes the figures of one sketch to COM automation clients as an indexed, enumerable
 * collection, and lets them add points, lines, circles, arcs, rectangles and B-splines to that
 * sketch. Reads go straight to the shared displayPrimitives sequence and turn each IBlockPrimitive
 * into its automation wrapper through the sketch. The Add methods map user coordinates into sketch
 * UV space and require the sketch's own sketch session to be the design session's current one.
 * They create the primitive through that session and return the sketch's wrapper for it. Failures
 * inside their try blocks are wrapped as Throwables and passed to ExceptionMap, and if that
 * returns, the method returns null.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using ValreVo;

using com.ms.com;
using com.ms.com.JCW;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using java.lang;
using java.util;

using com.renvonix.design;
using com.renvonix.constraint;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.parametrics;

using com.fenvovio.jgl;

namespace com.renvonix.automation
{
	/// <summary>
	/// Implements IADSketchFigures with no generated class interface, so COM clients reach this
	/// object through the interfaces it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[JavaInterfaces("1;ValreVo/IADSketchFigures;")]
	public class RenvonixSketchFigures : IADSketchFigures
	{
		private RenvonixRoot root;
		private RenvonixSession session;
		/// <summary>
		/// Sequence of IBlockPrimitive objects, stored as given and not copied here. Count, Item
		/// and both enumerators read it at call time, so indexes follow whatever order and size it
		/// has then.
		/// </summary>
		private Sequence displayPrimitives;
		private RenvonixSketch sketch;
		/// <summary>
		/// Both parsers are built in the constructor and resolve their measurement factories
		/// through this object's session on each getFactory call.
		/// </summary>
		private MeasurementParser distanceParser;
		private MeasurementParser angleParser;

		[JavaFlags(0)]
		public RenvonixSketchFigures(RenvonixRoot root, RenvonixSession session, RenvonixSketch sketch, Sequence displayPrimitives)
		{
			// The parsers are created before session is assigned, which works because they only
			// read owner.session later, inside getFactory.
			distanceParser = new DistanceParser(this);
			angleParser = new AngleParser(this);
			this.root = root;
			this.session = session;
			this.displayPrimitives = displayPrimitives;
			this.sketch = sketch;
		}

		/// <summary>
		/// Hands out the same kind of EnumVariant as get_Enum, passed through AttemptQI to obtain
		/// an IUnknown for COM-style enumeration.
		/// </summary>
		public virtual IUnknown get_NewEnum()
		{
			RenvonixSketchFigures renvonixSketchFigure = this;
			return __IUnknown_Helper.AttemptQI(renvonixSketchFigure.getAutoEnum());
		}

		/// <summary>
		/// Builds a new list of wrappers on every call, so an enumerator already handed out is not
		/// affected by later changes to displayPrimitives.
		/// </summary>
		public virtual IEnumerator GetEnumerator()
		{
			ArrayList arrayLists = new ArrayList(displayPrimitives.size());
			Enumeration enumeration = displayPrimitives.elements();
			while (enumeration.hasMoreElements())
			{
				IBlockPrimitive blockPrimitive = (IBlockPrimitive)enumeration.nextElement();
				arrayLists.Add(sketch.getAutomationWrapper(blockPrimitive));
			}
			return arrayLists.GetEnumerator();
		}

		/// <summary>
		/// Accepts only Int16 or Int32 indexes, zero-based: with three figures, 0 to 2 are valid
		/// and 3 raises the out-of-range code. The type and range errors are thrown outside the try
		/// block, so they reach the caller directly rather than through handleException. When the
		/// session or sketch is no longer valid, null is returned without looking at the index.
		/// </summary>
		public virtual IADSketchFigure Item(object vIndex)
		{
			RenvonixSketchFigures renvonixSketchFigure = this;
			int input = -1;
			Type type = vIndex.GetType();
			if (session.isSessionValid() && renvonixSketchFigure.isObjectValid())
			{
				switch (Type.GetTypeCode(type))
				{
					case TypeCode.Int16:
						input = (short) vIndex;
						break;
					case TypeCode.Int32:
						input = (int) vIndex;
						break;
					default:
						throw ExceptionMap.getSingleton().getCustomException(-2147220987);
				}
				if (input < 0 || input >= displayPrimitives.size())
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220986);
				}
				try
				{
					IBlockPrimitive blockPrimitive = (IBlockPrimitive)displayPrimitives.at(input);
					return (RenvonixSketchFigure)sketch.getAutomationWrapper(blockPrimitive);
				}
				catch (System.Exception exception)
				{
					Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(throwable);
				}
			}
			return null;
		}

		/// <summary>
		/// Reports the live size of the sequence without the validity checks that Item performs.
		/// </summary>
		public virtual int get_Count()
		{
			return displayPrimitives.size();
		}

		public virtual DIEnum get_Enum()
		{
			RenvonixSketchFigures renvonixSketchFigure = this;
			return renvonixSketchFigure.getAutoEnum();
		}

		public virtual IADDesignSession get_Session()
		{
			return (IADDesignSession)session;
		}

		public virtual IADSketch get_Sketch()
		{
			return sketch;
		}

		/// <summary>
		/// A point is created as a NodeUV primitive. The wrapper returned is for the node's
		/// reference point, not for the primitive itself.
		/// </summary>
		public virtual IADSketchPoint AddSketchPoint(double xCoord, double yCoord)
		{
			RenvonixSketchFigures renvonixSketchFigure = this;
			RenvonixSketchPoint renvonixSketchPoint = null;
			try
			{
				if (renvonixSketchFigure.isObjectValid())
				{
					IDesignSketchSession currentSketchSession = ((IDesignSession)session.getEngineeringSession()).getCurrentSketchSession();
					IDesignSketchSession sketchSessionForSketch = ((IDesignSession)session.getEngineeringSession()).getSketchSessionForSketch((IDesignSketch)sketch.getSource());
					// The sketch's own sketch session must exist and be the one currently active.
					// A missing session and a different active session raise two distinct codes,
					// and the other Add methods repeat this same check.
					if (currentSketchSession == sketchSessionForSketch && sketchSessionForSketch != null)
					{
						NodeUV nodeUV = new NodeUV(sketch.mapUserUVToSketchUV(new PointUV(xCoord, yCoord)));
						IBlockPrimitive blockPrimitive = sketchSessionForSketch.newPrimitive(nodeUV, true, false, new EntityHeaderProperties(0, null));
						// The reference point is looked up on the created primitive using the
						// NodeUV's first reference point, so the wrapper refers to the point the
						// primitive holds.
						PointUV pointUV = (PointUV)nodeUV.getReferencePoints().at(0);
						IReferencePointUV referencePoint = blockPrimitive.getReferencePoint(pointUV);
						renvonixSketchPoint = (RenvonixSketchPoint)sketch.getAutomationWrapper(referencePoint);
					}
					else
					{
						if (sketchSessionForSketch == null)
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220956);
						}
						throw ExceptionMap.getSingleton().getCustomException(-2147220946);
					}
				}
			}
			catch (System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			return renvonixSketchPoint;
		}

		public virtual IADSketchLine AddLine(double x1, double y1, double x2, double y2)
		{
			RenvonixSketchFigures renvonixSketchFigure = this;
			RenvonixSketchLine renvonixSketchLine = null;
			try
			{
				// Zero-length lines are rejected before any session work: (1,1)-(1,1) throws,
				// while (1,1)-(1,2) proceeds.
				if (x1 != x2 || y1 != y2)
				{
					IDesignSketchSession currentSketchSession = ((IDesignSession)session.getEngineeringSession()).getCurrentSketchSession();
					if (renvonixSketchFigure.isObjectValid())
					{
						IDesignSketchSession designSketchSession = ((IDesignSession)session.getEngineeringSession()).getSketchSessionForSketch((IDesignSketch)sketch.getSource());
						if (currentSketchSession == designSketchSession && designSketchSession != null)
						{
							LineUV lineUV = new LineUV(sketch.mapUserUVToSketchUV(new PointUV(x1, y1)), sketch.mapUserUVToSketchUV(new PointUV(x2, y2)));
							IBlockPrimitive blockPrimitive = designSketchSession.newPrimitive(lineUV, true, false, new EntityHeaderProperties(0, null));
							renvonixSketchLine = (RenvonixSketchLine)sketch.getAutomationWrapper(blockPrimitive);
						}
						else
						{
							if (designSketchSession == null)
							{
								throw ExceptionMap.getSingleton().getCustomException(-2147220956);
							}
							throw ExceptionMap.getSingleton().getCustomException(-2147220946);
						}
					}
				}
				else
				{
					// Thrown inside the try, so it goes through handleException like every other
					// failure in this method.
					throw ExceptionMap.getSingleton().getCustomException(-2147220965);
				}
			}
			catch (System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			return renvonixSketchLine;
		}

		public virtual IADSketchCircle AddCircle(double xCenter, double yCenter, object radiusVariant)
		{
			RenvonixSketchFigures renvonixSketchFigure = this;
			RenvonixSketchCircle renvonixSketchCircle = null;
			try
			{
				if (renvonixSketchFigure.isObjectValid())
				{
					double radius = 0;
					// The radius variant is converted to a double first, and only the center goes
					// through coordinate mapping; the radius is passed to CircleUV unchanged.
					radius = RenvonixPartFeatures.getdoubleValueFromVariant(radiusVariant);
					// Anything up to 0.000001 is rejected, including zero and negatives, so
					// 0.000002 passes and 0.0000005 throws.
					if (radius <= 0.000001)
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220943);
					}
					IDesignSketchSession currentSketchSession = ((IDesignSession)session.getEngineeringSession()).getCurrentSketchSession();
					IDesignSketchSession designSketchSession = ((IDesignSession)session.getEngineeringSession()).getSketchSessionForSketch((IDesignSketch)sketch.getSource());
					if (currentSketchSession == designSketchSession && designSketchSession != null)
					{
						PointUV pointUV = sketch.mapUserUVToSketchUV(new PointUV(xCenter, yCenter));
						CircleUV circleUV = new CircleUV(pointUV, radius);
						IBlockPrimitive blockPrimitive = designSketchSession.newPrimitive(circleUV, true, false, new EntityHeaderProperties(0, null));
						renvonixSketchCircle = (RenvonixSketchCircle)sketch.getAutomationWrapper(blockPrimitive);
					}
					else
					{
						if (designSketchSession == null)
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220956);
						}
						throw ExceptionMap.getSingleton().getCustomException(-2147220946);
					}
				}
			}
			catch (System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			return renvonixSketchCircle;
		}

		public virtual IADSketchCircularArc AddCircularArc(double xCenter, double yCenter, double xStart, double yStart, double angle)
		{
			// Alias that forwards unchanged to AddCircularArcByCenterStartAngle.
			return this.AddCircularArcByCenterStartAngle(xCenter, yCenter, xStart, yStart, angle);
		}

		public virtual IADSketchCircularArc AddCircularArcByCenterStartAngle(double xCenter, double yCenter, double xStart, double yStart, double angle)
		{
			RenvonixSketchFigures renvonixSketchFigure = this;
			RenvonixSketchCircularArc renvonixSketchCircularArc = null;
			try
			{
				// A center equal to the start point would give a zero radius, so it raises the
				// same code that AddLine uses for a zero-length line.
				if ((xCenter != xStart || yCenter != yStart) && renvonixSketchFigure.isObjectValid())
				{
					IDesignSketchSession currentSketchSession = ((IDesignSession)session.getEngineeringSession()).getCurrentSketchSession();
					IDesignSketchSession designSketchSession = ((IDesignSession)session.getEngineeringSession()).getSketchSessionForSketch((IDesignSketch)sketch.getSource());
					if (currentSketchSession == designSketchSession && designSketchSession != null)
					{
						PointUV centerPoint = sketch.mapUserUVToSketchUV(new PointUV(xCenter, yCenter));
						PointUV startPoint = sketch.mapUserUVToSketchUV(new PointUV(xStart, yStart));
						// The end point is derived in sketch UV space from the mapped points. The
						// radius is the center-to-start distance, the start direction is advanced
						// by the sweep in radians, and cosine and sine are scaled by the radius.
						// For center (0,0), start (1,0) and angle π/2: radius 1, start angle 0,
						// end angle π/2, end point (0,1).
						double radius = centerPoint.distance(startPoint);
						AngleUV angleUV = centerPoint.findAngle(startPoint);
						AngleUV sweepAngle = AngleUV.fromRadians(angle);
						angleUV = angleUV.add(sweepAngle);
						float cosine = (float)(centerPoint.u + angleUV.getCosine() * radius);
						float sine = (float)(centerPoint.v + angleUV.getSine() * radius);
						PointUV endPoint = new PointUV(cosine, sine);
						// A sweep of zero or more selects the right-hand rule and a negative sweep
						// does not, so angle 0 passes true.
						bool useRightHandRule = false;
						if (angle < 0)
						{
							useRightHandRule = false;
						}
						else
						{
							useRightHandRule = true;
						}
						renvonixSketchCircularArc = renvonixSketchFigure.createArc(centerPoint, startPoint, endPoint, useRightHandRule);
					}
					else
					{
						if (designSketchSession == null)
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220956);
						}
						throw ExceptionMap.getSingleton().getCustomException(-2147220946);
					}
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220965);
				}
			}
			catch (System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			return renvonixSketchCircularArc;
		}

		public virtual IADSketchCircularArc AddCircularArcBy3Points(double xCenter, double yCenter, double xStart, double yStart, double xEnd, double yEnd)
		{
			// The first coordinate pair is forwarded as the arc center, not as a point on the arc.
			return this.AddCircularArcByCenterStartEnd(xCenter, yCenter, xStart, yStart, xEnd, yEnd);
		}

		public virtual IADSketchCircularArc AddCircularArcByCenterStartEnd(double xCenter, double yCenter, double xStart, double yStart, double xEnd, double yEnd)
		{
			RenvonixSketchFigures renvonixSketchFigure = this;
			RenvonixSketchCircularArc renvonixSketchCircularArc = null;
			try
			{
				// Start and end must both differ from the center, and createArc is always called
				// with useRightHandRule true. The three points are mapped before the session check
				// runs.
				if ((xCenter != xStart || yCenter != yStart) && (xCenter != xEnd || yCenter != yEnd) && renvonixSketchFigure.isObjectValid())
				{
					PointUV centerPoint = sketch.mapUserUVToSketchUV(new PointUV(xCenter, yCenter));
					PointUV startPoint = sketch.mapUserUVToSketchUV(new PointUV(xStart, yStart));
					PointUV endPoint = sketch.mapUserUVToSketchUV(new PointUV(xEnd, yEnd));
					bool useRightHandRule = true;
					IDesignSketchSession currentSketchSession = ((IDesignSession)session.getEngineeringSession()).getCurrentSketchSession();
					IDesignSketchSession designSketchSession = ((IDesignSession)session.getEngineeringSession()).getSketchSessionForSketch((IDesignSketch)sketch.getSource());
					if (currentSketchSession == designSketchSession && designSketchSession != null)
					{
						renvonixSketchCircularArc = renvonixSketchFigure.createArc(centerPoint, startPoint, endPoint, useRightHandRule);
					}
					else
					{
						if (designSketchSession == null)
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220956);
						}
						throw ExceptionMap.getSingleton().getCustomException(-2147220946);
					}
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220965);
				}
			}
			catch (System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			return renvonixSketchCircularArc;
		}

		/// <summary>
		/// Two opposite corners become reference points in the sketch session, and addRectangle
		/// builds the figures from them. Every element of the returned sequence is wrapped and
		/// collected into an ObjectCollector. A null or empty sequence gives null, as does any
		/// handled failure.
		/// </summary>
		public virtual IObjectCollector AddRectangle(double xlow, double ylow, double xhigh, double yhigh)
		{
			RenvonixSketchFigures renvonixSketchFigure = this;
			try
			{
				if (renvonixSketchFigure.isObjectValid())
				{
					IDesignSketchSession currentSketchSession = ((IDesignSession)session.getEngineeringSession()).getCurrentSketchSession();
					IDesignSketchSession designSketchSession = ((IDesignSession)session.getEngineeringSession()).getSketchSessionForSketch((IDesignSketch)sketch.getSource());
					if (currentSketchSession == designSketchSession && designSketchSession != null)
					{
						PointUV pointUV = sketch.mapUserUVToSketchUV(new PointUV(xlow, ylow));
						PointUV pointUV1 = sketch.mapUserUVToSketchUV(new PointUV(xhigh, yhigh));
						IReferencePointUV referencePointUV = designSketchSession.newReferencePoint(pointUV);
						IReferencePointUV referencePointUV1 = designSketchSession.newReferencePoint(pointUV1);
						Sequence sequences = null;
						sequences = designSketchSession.addRectangle(referencePointUV, referencePointUV1, true, false, new EntityHeaderProperties(0, null));
						if (sequences != null && !sequences.isEmpty())
						{
							IObjectCollector objectCollector = new ObjectCollector();
							ForwardIterator forwardIterator = sequences.start();
							while (!forwardIterator.atEnd())
							{
								objectCollector.Add(sketch.getAutomationWrapper(forwardIterator.nextElement()));
							}
							return objectCollector;
						}
						return null;
					}
					else
					{
						if (designSketchSession == null)
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220956);
						}
						throw ExceptionMap.getSingleton().getCustomException(-2147220946);
					}
				}
			}
			catch (System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			return null;
		}

		/// <summary>
		/// Control points arrive as interleaved u,v doubles, so numCtlPoints 4 needs an array of
		/// exactly 8 values. order must exceed 1 and must not exceed the control point count, so
		/// order 4 with 3 points throws.
		/// </summary>
		public virtual IADSketchBspline AddBspline(int order, int numCtlPoints, ref System.Array pCtlPoints, ref System.Array pKnotVector, ref System.Array pWeights)
		{
			RenvonixSketchFigures renvonixSketchFigure = this;
			try
			{
				IDesignSketchSession currentSketchSession = ((IDesignSession)session.getEngineeringSession()).getCurrentSketchSession();
				IDesignSketchSession designSketchSession = ((IDesignSession)session.getEngineeringSession()).getSketchSessionForSketch((IDesignSketch)sketch.getSource());
				bool hasNonZeroWeight = false;
				bool hasNonZeroKnot = false;
				if (currentSketchSession == designSketchSession && designSketchSession != null)
				{
					if (numCtlPoints >= order && order > 1)
					{
						if (numCtlPoints * 2 == ((double[])pCtlPoints).Length)
						{
							double[] pCtlPoint = (double[])pCtlPoints;
							double[] pWeight = (double[])pWeights;
							double[] pKnotVector1 = (double[])pKnotVector;
							// A weight array holding only zeros, or no weight array at all, leaves
							// hasNonZeroWeight false, and the weights are then passed as null.
							if (pWeight != null)
							{
								for (int i = 0; i < pWeight.Length; i++)
								{
									if (pWeight[i] != 0)
									{
										hasNonZeroWeight = true;
									}
								}
							}
							// At least one nonzero knot is required; a null or all-zero knot
							// vector throws.
							if (pKnotVector1 != null)
							{
								for (int i = 0; i < pKnotVector1.Length; i++)
								{
									if (pKnotVector1[i] != 0)
									{
										hasNonZeroKnot = true;
									}
								}
							}
							if (!hasNonZeroWeight)
							{
								pWeight = null;
							}
							if (!hasNonZeroKnot)
							{
								throw ExceptionMap.getSingleton().getCustomException(-2147220912);
							}
							if (pCtlPoint != null)
							{
								sketch.mapUserUVToSketchUV(pCtlPoint);
								// The curve receives order - 1, so order 4 gives 3. Closure is set
								// by isClosed, which compares the first and last control point
								// pairs.
								BSplineCurveUV bSplineCurveUV = new BSplineCurveUV((order - 1), false, renvonixSketchFigure.isClosed(pCtlPoints), numCtlPoints, pCtlPoint, pWeight, pKnotVector1);
								IBlockPrimitive blockPrimitive = designSketchSession.newPrimitive(bSplineCurveUV, true, false, new EntityHeaderProperties(0, null));
								return (RenvonixSketchBspline)sketch.getAutomationWrapper(blockPrimitive);
							}
							else
							{
								throw ExceptionMap.getSingleton().getCustomException(-2147220913);
							}
						}
						else
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220913);
						}
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220948);
					}
				}
				else
				{
					if (designSketchSession == null)
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220956);
					}
					throw ExceptionMap.getSingleton().getCustomException(-2147220946);
				}
			}
			catch (System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			return null;
		}

		/// <summary>
		/// Shared by get_NewEnum and get_Enum: wraps every current primitive into a jgl Array and
		/// wraps that in an EnumVariant. On a handled failure it returns null.
		/// </summary>
		private EnumVariant getAutoEnum()
		{
			com.fenvovio.jgl.Array wrappers;
			try
			{
				wrappers = new com.fenvovio.jgl.Array();
				Enumeration enumeration = displayPrimitives.elements();
				while (enumeration.hasMoreElements())
				{
					IBlockPrimitive blockPrimitive = (IBlockPrimitive)enumeration.nextElement();
					wrappers.add(sketch.getAutomationWrapper(blockPrimitive));
				}
				return new EnumVariant(wrappers);
			}
			catch (System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			return null;
		}

		/// <summary>
		/// Writes a COM variant into a design parameter. Numeric variants become a java Double, or
		/// an AngleUV read as radians when the parameter is an IAngleParameter. Strings are parsed
		/// as a plain number first and otherwise handed to the design session's equation
		/// preprocessor. Variant types other than I2, I4, R4, R8 and BSTR throw.
		/// </summary>
		private void processVariant(Variant paramVariant, IParameter parameter, IDesignSession designSession)
		{
			MeasurementFormat measurementFormat = null;
			int vartype = paramVariant.getvt();
			int intValue = -1;
			double numericValue;
			switch (vartype)
			{
				case (int)VarEnum.VT_I2:
				case (int)VarEnum.VT_I4:
				{
					if (vartype == (int)VarEnum.VT_I2)
					{
						intValue = paramVariant.getShort();
					}
					if (vartype == (int)VarEnum.VT_I4)
					{
						intValue = paramVariant.getInt();
					}
					// Integer variants are widened to double, so for an angle parameter the value
					// 2 sets an angle of 2 radians.
					numericValue = intValue;
					if (!(parameter is IAngleParameter))
					{
						java.lang.Double doubleObject = new java.lang.Double(numericValue);
						designSession.setParameterValue(parameter, doubleObject);
					}
					else
					{
						AngleUV angleValue = AngleUV.fromRadians(numericValue);
						designSession.setParameterValue(parameter, angleValue);
					}
					break;
				}
				case (int)VarEnum.VT_R4:
				{
					float floatValue = paramVariant.getFloat();
					numericValue = (double)floatValue;
					if (!(parameter is IAngleParameter))
					{
						java.lang.Double doubleObject = new java.lang.Double(numericValue);
						designSession.setParameterValue(parameter, doubleObject);
					}
					else
					{
						AngleUV angleValue = AngleUV.fromRadians(numericValue);
						designSession.setParameterValue(parameter, angleValue);
					}
					break;
				}
				case (int)VarEnum.VT_R8:
				{
					numericValue = paramVariant.getDouble();
					if (!(parameter is IAngleParameter))
					{
						java.lang.Double doubleObject = new java.lang.Double(numericValue);
						designSession.setParameterValue(parameter, doubleObject);
					}
					else
					{
						AngleUV angleValue = AngleUV.fromRadians(numericValue);
						designSession.setParameterValue(parameter, angleValue);
					}
					break;
				}
				case (int)VarEnum.VT_BSTR:
				{
					string valueText = paramVariant.getString();
					valueText = ParametricsHelper.internalizeEquation(valueText);
					if (!(parameter is IAngleParameter))
					{
						// The format factory follows the parameter kind: angle parameters get the
						// angle factory, all others the distance factory.
						measurementFormat = distanceParser.getFactory().newFormat();
					}
					else
					{
						measurementFormat = angleParser.getFactory().newFormat();
					}
					java.lang.Double parsedValue = null;
					try
					{
						// A plain numeric string such as 2.5 parses here and is set directly. Any
						// other text leaves parsedValue null and falls through to the equation
						// preprocessor, and the parse exception is not rethrown.
						parsedValue = java.lang.Double.valueOf(valueText);
					}
					catch (System.Exception exception)
					{
						Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
					}
					if (parsedValue == null)
					{
						DelimiterSet delimiterSet = distanceParser.getDelimiters();
						IEquationPreprocessor equationPreprocessor = designSession.getEquationPreprocessor(parameter.getType(), valueText, measurementFormat, delimiterSet);
						// When the preprocessor reports illegal syntax, no value is set and
						// nothing is thrown.
						if (equationPreprocessor.isSyntaxLegal())
						{
							// The parameter receives a Pair made of the normalized model-unit form
							// and the unit-completed form of the text.
							Pair pair = new Pair(equationPreprocessor.getFinalNormalizedModelUnitForm(), equationPreprocessor.getUnitCompletedForm());
							designSession.setParameterValue(parameter, pair);
						}
					}
					else if (!(parameter is IAngleParameter))
					{
						designSession.setParameterValue(parameter, parsedValue);
					}
					else
					{
						AngleUV angleUV = null;
						angleUV = AngleUV.fromRadians(parsedValue.doubleValue());
						designSession.setParameterValue(parameter, angleUV);
					}
					break;
				}
				default:
					throw ExceptionMap.getSingleton().getCustomException(-2147220987);
			}
		}

		/// <summary>
		/// Treats the array as u,v pairs and reports closed when the first pair equals the last.
		/// For [0,0,5,0,0,0] this gives true, for [0,0,5,0] false, and any array of two or fewer
		/// values gives false.
		/// </summary>
		private bool isClosed(System.Array controlPoints)
		{
			double[] numArray = (double[])controlPoints;
			if (numArray.Length <= 2 || numArray[0] != numArray[numArray.Length - 2] || numArray[1] != numArray[numArray.Length - 1])
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Validity is taken from the sketch, so all figure operations that check it fail together
		/// once the sketch is invalid.
		/// </summary>
		private bool isObjectValid()
		{
			return sketch.isObjectValid();
		}

		/// <summary>
		/// Looks up the sketch session again instead of taking it from the caller. Failures are
		/// handled here, so the calling Add method receives null and does not handle the same
		/// exception a second time.
		/// </summary>
		private RenvonixSketchCircularArc createArc(PointUV center, PointUV start, PointUV end, bool useRightHandRule)
		{
			RenvonixSketchCircularArc automationWrapper = null;
			try
			{
				IDesignSketchSession designSketchSession = ((IDesignSession)session.getEngineeringSession()).getSketchSessionForSketch((IDesignSketch)sketch.getSource());
				CircularArcUV circularArcUV = new CircularArcUV(center, start, end, useRightHandRule);
				IBlockPrimitive blockPrimitive = designSketchSession.newPrimitive(circularArcUV, true, false, new EntityHeaderProperties(0, null));
				automationWrapper = (RenvonixSketchCircularArc)sketch.getAutomationWrapper(blockPrimitive);
			}
			catch (System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			return automationWrapper;
		}

		/// <summary>
		/// Supplies distance-unit formats for string parameter values, taking its factory from the
		/// engineering workspace of the owner's current session.
		/// </summary>
		public class DistanceParser : MeasurementParser
		{
			private RenvonixSketchFigures owner;

			public DistanceParser(RenvonixSketchFigures owner)
			{
				this.owner = owner;
			}

			public override MeasurementFactory getFactory()
			{
				return owner.session.getEngineeringSession().getEngineeringWorkspace().getDistanceFactory();
			}
		}

		/// <summary>
		/// Counterpart of DistanceParser that supplies the angle factory from the same workspace.
		/// </summary>
		public class AngleParser : MeasurementParser
		{
			private RenvonixSketchFigures owner;

			public AngleParser(RenvonixSketchFigures owner)
			{
				this.owner = owner;
			}

			public override MeasurementFactory getFactory()
			{
				return owner.session.getEngineeringSession().getEngineeringWorkspace().getAngleFactory();
			}
		}
		/// <summary>
		/// Explicit interface properties forward to the get_ methods, so both access paths return
		/// the same values.
		/// </summary>
		int ValreVo.IADSketchFigures.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADSketchFigures.Enum { get { return get_Enum(); } }
		ValreVo.IADSketch ValreVo.IADSketchFigures.Sketch { get { return get_Sketch(); } }
	}
}
