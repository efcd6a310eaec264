/*
 * Holds an interpolated B-spline's ordered list of interpolation points and its optional start and
 * end derivative magnitudes. The point list is the data behind the coordinate, insert, check and
 * remove methods. Insert and check both turn the current point positions into parameters through
 * DCM3BSplineData.interpParametersFromPnts and then search them by parameter. When the solver asks
 * for an update, implementSetUpdateSpline reads the solver's interpolation data from the context,
 * recomputes the parameters from the solver's point positions and writes them back through the
 * context.
 */
namespace com.renvonix.dcm
{
	using PointXYZ = com.renvonix.geometry.PointXYZ;
	using BSplineCurveXYZ = com.renvonix.geometry.BSplineCurveXYZ;
	using IReferenceInterpolatedBSplineCurveXYZ = com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ;
	using IReferencePointXYZ = com.renvonix.constraint.IReferencePointXYZ;
	using Array = com.fenvovio.jgl.Array;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using Sequence = com.fenvovio.jgl.Sequence;
	using Copying = com.fenvovio.jgl.algorithms.Copying;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;

	/// <seealso cref= com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ </seealso>
	public class ApplicationInterpolatedBSplineCurveXYZ : ApplicationBSplineCurveXYZ, IReferenceInterpolatedBSplineCurveXYZ
	{
        /// <summary>
        /// Ordered interpolation point objects; their order is the order in which the spline passes
        /// through them.
        /// </summary>
        private Array interpolatedAppGeometry;
		/// <summary>
		/// A null magnitude means none has been set; the constructor starts both as null.
		/// </summary>
		private java.lang.Double startDerivMagnitude;
		private java.lang.Double endDerivMagnitude;

		public ApplicationInterpolatedBSplineCurveXYZ(DimensionSystemAdapterXYZ context, BSplineCurveXYZ curve, Sequence interpolatedAppGeometry) : base(context, curve)
		{
            this.interpolatedAppGeometry = new Array();
			this.startDerivMagnitude = null;
			this.endDerivMagnitude = null;

			// Copies the given sequence's elements into the fresh array, so later changes to the
			// caller's sequence do not alter this list.
			setInterpolatedAppGeometry(interpolatedAppGeometry);
		}

		/// <seealso cref= com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ#getInterpolatedCoords() </seealso>
		public virtual double[] getInterpolatedCoords()
		{
			// Three entries per point in list order, so two points give x0,y0,z0,x1,y1,z1. The
			// cast below throws if an element is not an ApplicationPointXYZ.
			double[] retVal = new double[interpolatedAppGeometry.size() * 3];
			int counter = 0;
			for (ForwardIterator iter = interpolatedAppGeometry.start(); iter.hasMoreElements(); )
			{
				ApplicationPointXYZ appPoint = (ApplicationPointXYZ) iter.get();
				PointXYZ curPnt = appPoint.getPoint();
                retVal[counter++] = curPnt.x;
                retVal[counter++] = curPnt.y;
                retVal[counter++] = curPnt.z;
				iter.advance();
			}
			return retVal;
		}

		/// <seealso cref= com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ#getMagnitudeAtStart() </seealso>
		public virtual java.lang.Double getMagnitudeAtStart()
		{
			return startDerivMagnitude;
		}

		/// <seealso cref= com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ#getMagnitudeAtEnd() </seealso>
		public virtual java.lang.Double getMagnitudeAtEnd()
		{
			return endDerivMagnitude;
		}

		/// <seealso cref= com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ#setDerivMagnitudes(Double, Double) </seealso>
		public virtual void setDerivMagnitudes(java.lang.Double startMagnitude, java.lang.Double endMagnitude)
		{
			this.startDerivMagnitude = startMagnitude;
			this.endDerivMagnitude = endMagnitude;
		}
        
		/// <seealso cref= com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ#insertInterpolationPoint(com.renvonix.constraint.IReferencePointXYZ, double) </seealso>
		public virtual void insertInterpolationPoint(IReferencePointXYZ insertedRefPoint, double insertedParameter)
		{
            Sequence curInterpPnts = getInterpolatedPointXYZs();
			// The parameters are recomputed from the points' current positions on every call.
			double[] interpPntParams = DCM3BSplineData.interpParametersFromPnts(curInterpPnts, true, true);

			for (int i = 0; i < interpPntParams.Length; i++)
			{
                // The strict comparison puts the new point before the first point whose parameter
                // is larger. With parameters 0, 0.5 and 1, an inserted parameter of 0.3 lands at
                // index 1 and 0.5 lands at index 2. If no parameter is larger, the loop ends and
                // the point is not added.
                if (interpPntParams[i] > insertedParameter)
                {
                    interpolatedAppGeometry.insert(i, insertedRefPoint);
                    break;
                }
			}
		}

		/// <seealso cref= com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ#isAcceptableInterpolationPoint(com.renvonix.geometry.PointXYZ,
		/// double) </seealso>
		public virtual bool isAcceptableInterpolationPoint(PointXYZ targetPoint, double targetParameter)
		{
            Sequence curInterpPnts = getInterpolatedPointXYZs();
			double[] curInterpParams = DCM3BSplineData.interpParametersFromPnts(curInterpPnts, true, true);

            // If the target parameter is beyond every current parameter, the last point is used
            // for the comparison.
            int insertionIndex = curInterpParams.Length - 1;
            for (int i = 0; i < curInterpParams.Length; i++)
            {
                // Unlike the insert search, this uses <=. With parameters 0, 0.5 and 1, a target
                // of 0.5 picks index 1.
                if (targetParameter <= curInterpParams[i])
                {
                    insertionIndex = i;
                    break;
                }
            }

            // The point is rejected if it equals the neighbour at the chosen index or the one
            // before it.
            if (targetPoint.Equals(curInterpPnts.at(insertionIndex)))
            {
                return false;
            }
            else if ((insertionIndex > 0) && (targetPoint.Equals(curInterpPnts.at(insertionIndex - 1))))
            {
                // Eliminate duplication
                return false;
            }

            return true;
		}

		/// <seealso cref= com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ#removeInterpolationPoint(com.renvonix.constraint.IReferencePointXYZ) </seealso>
		public virtual void removeInterpolationPoint(IReferencePointXYZ removedRefPoint)
		{
			interpolatedAppGeometry.remove(removedRefPoint);
		}

		/// <summary>
		/// Processes a request to update the spline from the solution.
		/// </summary>
		/// <param name="dataMask"> the data mask to pass to the setUpdateSpline(). </param>
		/// <seealso cref= com.renvonix.dcm.ApplicationGeometryXYZ#implementSetUpdateSpline(int) </seealso>
		public override void implementSetUpdateSpline(int dataMask)
		{
			// The context supplies the solver's current interpolation definition for this curve.
			DCM3BSplineData targetSplineData = getConstraintContext().enquireBSplineInterpolationDefinition(this);

			int inpoints;
			int start;
			inpoints = targetSplineData.getNumInterpPnts();
			start = targetSplineData.getInterpPntStartIndex();
            Array interpPts = new Array();
			for (int i = 0; i < inpoints; i++)
			{
                
                // ipVectors holds flattened xyz triples, and this curve's points begin at start.
                // With start = 2 and i = 0, entries 6, 7 and 8 are read.
                double x = targetSplineData.ipVectors[(i + start) * 3 + 0];
                double y = targetSplineData.ipVectors[(i + start) * 3 + 1];
                double z = targetSplineData.ipVectors[(i + start) * 3 + 2];
                interpPts.add(new PointXYZ(x, y, z));
			}
			double[] parameters = DCM3BSplineData.interpParametersFromPnts(interpPts, true, true);

			// Writes the new parameters into the same index range that the points were read from.
			for (int i = 0; i < inpoints; i++)
			{
				targetSplineData.ipParameters[i + start] = parameters[i];
			}
			// Any slots after this curve's block, up to ipNumber, get the last parameter. With
			// start 0, three points and ipNumber 5, slots 3 and 4 receive parameters[2].
			for (int i = start + inpoints; i < targetSplineData.ipNumber; i++)
			{
				targetSplineData.ipParameters[i] = parameters[inpoints - 1];
			}

			// Sends the updated data back to the solver together with the caller's mask.
			getConstraintContext().modifyInterpolatedBSplineGeometry(this, dataMask, targetSplineData);
		}

		private void setInterpolatedAppGeometry(Sequence targetAppGeometry)
		{
            // Clearing first means a null argument leaves the list empty.
            interpolatedAppGeometry.clear();
            if (targetAppGeometry != null)
            {
                Copying.copy(targetAppGeometry, interpolatedAppGeometry);
            }
		}

		/// <seealso cref= com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ#getInterpolatedAppGeometry() </seealso>
		public virtual Sequence getInterpolatedAppGeometry()
		{
            // Returns the live internal array rather than a copy, so edits made through it change
            // this curve.
            return interpolatedAppGeometry;
		}

		/// <seealso cref= com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ#getInterpolatedReferencePoints() </seealso>
		public virtual Sequence getInterpolatedReferencePoints()
		{
			return interpolatedAppGeometry;
		}
		
		public virtual Sequence getInterpolatedPointXYZs()
		{
            // Builds a new sequence of point values in list order. This is the input used for
            // parameter computation.
            Sequence retVal = new Array();
			for (ForwardIterator iter = interpolatedAppGeometry.start(); iter.hasMoreElements(); )
			{
				IReferencePointXYZ refPnt = (IReferencePointXYZ) iter.get();
                retVal.pushBack(refPnt.getPoint());
				iter.advance();
			}
			return retVal;
		}
		
		public override string ToString()
		{
			string retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			retVal += "\n";
			retVal += "identityHashCode = " + java.lang.System.identityHashCode(this) + "\n";
            // A null magnitude adds nothing here, because C# concatenation turns null into an
            // empty string.
            retVal += "start magnitude  = " + startDerivMagnitude + "\n";
            retVal += "end   magnitude  = " + endDerivMagnitude + "\n";
			return retVal;
		}
	}
}
