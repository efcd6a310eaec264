/*
 * Represents a circular arc as a center and radius held by the base type, plus owned start and end
 * point holders and a handedness flag. The flag says which way the arc runs from start to end.
 * Every change goes through modifyCircularArc, which updates the base circle, both holders and the
 * flag together. Queries derive angles from the center toward the two points. Transforms, reversal
 * and the handedness flag all interact, so swapping ends without flipping the flag would describe
 * the complementary arc.
 */
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
   public sealed class CircularArcUV : CircularFigureUV, IHandedness
   {
      private OwnedPointHolderUV startHolder;
      private OwnedPointHolderUV endHolder;
      /// <summary>
      /// true selects right-hand travel from start to end, false the opposite direction.
      /// </summary>
      private bool rightHandRule;

      public CircularArcUV()
      {
         startHolder   = new OwnedPointHolderUV(this);
         endHolder     = new OwnedPointHolderUV(this);
         rightHandRule = true;
      }

      public CircularArcUV(PointUV center, PointUV start, PointUV end, bool rightHandRule)
      {
         startHolder         = new OwnedPointHolderUV(this);
         endHolder           = new OwnedPointHolderUV(this);
         // Immediately replaced by the argument inside modifyCircularArc.
         this.rightHandRule  = true;
         modifyCircularArc(center, start, end, rightHandRule);
      }

      public CircularArcUV(PointUV center, PointUV start, PointUV end)
      {
         startHolder = new OwnedPointHolderUV(this);
         endHolder = new OwnedPointHolderUV(this);
         rightHandRule = true;
         VectorUV delta1 = start.subtract(center).asVector();
         VectorUV delta2 = end.subtract(center).asVector();
         // The cross product sign of center-to-start and center-to-end chooses handedness. For
         // example, center (0,0), start (1,0) and end (0,1) give 1 > 0, so the arc is
         // right-handed.
         double vectorProduct = delta1.u * delta2.v - delta1.v * delta2.u;
         modifyCircularArc(center, start, end, (vectorProduct > 0.0D) ? true : false);
      }

      public override bool isRightHandRule()
      {
         return rightHandRule;
      }

      public void setRightHandRule(bool direction)
      {
         rightHandRule = direction;
      }

      public override void applyTransform(TransformUV transform)
      {
         bool flip = true;

         bool isRight;

         // A positive determinant keeps the handedness. Mirrors such as m00 = -1, m11 =
         // 1 reverse the travel direction, so the flag flips.
         if (transform.determinant() > 0.0D)
         {
            isRight = rightHandRule;
         }
         else
         {
            isRight = rightHandRule ^ flip;
         }

         // All three points are transformed and the arc is rebuilt, so the radius is recomputed
         // from the transformed center and start.
         modifyCircularArc(transform.transform(getCenter()), transform.transform(getStart()), transform.transform(getEnd()), isRight);
      }

      public CircleUV asCircle()
      {
         return new CircleUV(getCenter(), getRadius());
      }

      public CircularArcXYZ asXYZ()
      {
         return new CircularArcXYZ(getCenter().asXYZ(), getStart().asXYZ(), getEnd().asXYZ(), rightHandRule);
      }

      public override FigureUV copy()
      {
         return new CircularArcUV(getCenter(), getStart(), getEnd(), rightHandRule);
      }

      public override void dump()
      {
         java.lang.System.@out.println("CircularArcUV.dump()");
         java.lang.System.@out.println("====================");
         java.lang.System.@out.println(new StringBuffer().append("      rightHandRule = ").append(rightHandRule).ToString());
         java.lang.System.@out.println(new StringBuffer().append("      startHolder.getPoint() = ").append(startHolder.getPoint()).ToString());
         java.lang.System.@out.println(new StringBuffer().append("      endHolder.getPoint()   = ").append(endHolder.getPoint()).ToString());
         java.lang.System.@out.println(new StringBuffer().append("      getCenterHolder().getPoint() = ").append(getCenterHolder().getPoint()).ToString());
         java.lang.System.@out.println(new StringBuffer().append("      getRadiusHolder().getValue() = ").append(getRadiusHolder().getValue()).ToString());
      }

      public override PointUV getCentroid()
      {
         return getCenter();
      }

      public override Sequence getClosedFigures()
      {
         Sequence closedFigures = new Array();

         // The arc counts as closed only when its included angle equals a full turn;
         // getOpenFigures uses the inverse test, so each arc lands in exactly one list.
         if (getIncludedAngle().Equals(AngleUV.TWO_PI))
         {
            closedFigures.add(this);
         }

         return closedFigures;
      }

      public override PointUV getEnd()
      {
         return endHolder.getPoint();
      }

      public override IPointHolderUV getEndHolder()
      {
         return endHolder;
      }

      public AngleUV getEndAngle()
      {
         PointUV center = getCenter();
         PointUV end = getEnd();
         return center.findAngle(end);
      }

      public override Sequence getEndPoints()
      {
         Sequence endPoints = new Array();
         endPoints.add(getStart());
         endPoints.add(getEnd());
         return endPoints;
      }

      public override ExtentUV getExtentsFromAnalyticalData()
      {
         PointUV center = getCenter();
         PointUV start = getStart();
         PointUV end = getEnd();
         double radius = getRadius();
         double xMin1;
         // Each bound comes from the full circle when the named quadrant angle lies within the
         // arc, and otherwise from the nearer endpoint. QUADRANT_III sets the minimum u,
         // QUADRANT_IV the minimum v, QUADRANT_I the maximum u and QUADRANT_II the maximum v.
         if (AngleUV.QUADRANT_III.isWithinArc(this))
         {
            xMin1 = center.u - radius;
         }
         else
         {
            xMin1 = Math.min(start.u, end.u);
         }
         double xMin = xMin1;

         double yMin;
         if (AngleUV.QUADRANT_IV.isWithinArc(this))
         {
            yMin = center.v - radius;
         }
         else
         {
            yMin = Math.min(start.v, end.v);
         }
         double xMax1;
         if (AngleUV.QUADRANT_I.isWithinArc(this))
         {
            xMax1 = center.u + radius;
         }
         else
         {
            xMax1 = Math.max(start.u, end.u);
         }
         double xMax = xMax1;

         double yMax1;
         if (AngleUV.QUADRANT_II.isWithinArc(this))
         {
            yMax1 = center.v + radius;
         }
         else
         {
            yMax1 = Math.max(start.v, end.v);
         }
         double yMax = yMax1;
         return new ExtentUV(xMin, yMin, xMax, yMax);
      }

      public override AngleUV getIncludedAngle()
      {
         AngleUV endAngle = getCenter().findAngle(getEnd());
         AngleUV startAngle = getCenter().findAngle(getStart());
         // The end angle minus the start angle, then shifted by a full turn: added for
         // right-handed arcs and subtracted for left-handed ones.
         AngleUV deltaAngle = endAngle.subtract(startAngle);
         AngleUV adjustedAngle;
		  if (rightHandRule)
		  {
			  adjustedAngle = deltaAngle.add(AngleUV.TWO_PI);
		  }
		  else
		  {
			  adjustedAngle = deltaAngle.subtract(AngleUV.TWO_PI);
		  }
		  return adjustedAngle;
      }

      public sealed override double getLength()
      {
         AngleUV includedAngle = getIncludedAngle();

         // For left-handed arcs the included angle is taken from a full turn before it is
         // converted to length.
         if (!rightHandRule)
         {
            includedAngle = AngleUV.TWO_PI.subtract(includedAngle);
         }

         return includedAngle.getRadians() * getRadius();
      }

      public override PointUV getMidpoint()
      {
         return getMidpoint(false);
      }

      public PointUV getMidpoint(bool adjustForRightHandRule)
      {
         AngleUV includedAngle = getIncludedAngle();

		  // When asked, this removes the full-turn shift that getIncludedAngle applied.
		  if (adjustForRightHandRule)
		  {
			  if (rightHandRule)
			{
				  includedAngle = includedAngle.subtract(AngleUV.TWO_PI);
			}
			else
			{
				  includedAngle = includedAngle.add(AngleUV.TWO_PI);
			}
		  }

         PointUV center = getCenter();
         // The midpoint angle is half the included angle past the start angle, placed at the arc's
         // radius.
         AngleUV midAngle = includedAngle.divideBy(2.0D).add(getStartAngle());
         return new PointUV(center.u + midAngle.getCosine() * getRadius(), center.v + midAngle.getSine() * getRadius());
      }

      public override Sequence getOpenFigures()
      {
         Sequence openFigures = new Array();

         if (!getIncludedAngle().Equals(AngleUV.TWO_PI))
         {
            openFigures.add(this);
         }

         return openFigures;
      }

      public override Sequence getPointHolders()
      {
         Sequence pointHolders = base.getPointHolders();
         pointHolders.add(startHolder);
         pointHolders.add(endHolder);
         return pointHolders;
      }

      public override Sequence getReferencePoints()
      {
         Array referencePoints = new Array();
         referencePoints.add(getStart());
         referencePoints.add(getEnd());
         referencePoints.add(getCenter());
         return referencePoints;
      }

      public override PointUV getStart()
      {
         return startHolder.getPoint();
      }

      public override AngleUV getStartAngle()
      {
         PointUV center = getCenter();
         PointUV start = getStart();
         return center.findAngle(start);
      }

      public override IPointHolderUV getStartHolder()
      {
         return startHolder;
      }

      public override bool hasMidpoint()
      {
         return true;
      }

      public bool isPointOnArc(PointUV point)
      {
         PointUV start = getStart();
         PointUV end = getEnd();
         VectorUV pointVector = point.subtract(start).asVector();
         VectorUV endVector = end.subtract(start).asVector();
         // Cross product of start-to-point with the chord start-to-end. Its sign tells which side
         // of the chord the point lies on, and that side must match the handedness. Points exactly
         // on the chord line fail the test.
         double vectorProduct = pointVector.u * endVector.v - pointVector.v * endVector.u;
         bool onArc;

         if (((rightHandRule) && (vectorProduct > 0.0D)) || ((!rightHandRule) && (vectorProduct < 0.0D)))
         {
            onArc = true;
         }
         else
         {
            onArc = false;
         }

         return onArc;
      }

      public override bool isEquivalent(FigureUV figure)
      {
         if (!(figure is CircularArcUV))
         {
			  return false;
         }
         
		  CircularArcUV arc = (CircularArcUV)figure;
         PointUV center = getCenter();
         PointUV start = getStart();
         PointUV end = getEnd();
         PointUV otherCenter = arc.getCenter();
         PointUV otherStart = arc.getStart();
         PointUV otherEnd = arc.getEnd();
         bool centersMatch = center.Equals(otherCenter);

         // Same center and the same two endpoints in either order; handedness is not compared.
         return ((start.Equals(otherStart)) && (end.Equals(otherEnd)) && (centersMatch)) || ((start.Equals(otherEnd)) && (end.Equals(otherStart)) && (centersMatch));
      }

      public override FigureXYZ mapToFigureXYZ(PlaneXYZ figurePlane)
      {
         PointXYZ center = figurePlane.mapUVtoXYZ(getCenter());
         PointXYZ start = figurePlane.mapUVtoXYZ(startHolder.getPoint());
         PointXYZ end = figurePlane.mapUVtoXYZ(endHolder.getPoint());
         return new CircularArcXYZ(center, start, end, rightHandRule);
      }

      public void modifyCircularArc(PointUV center, PointUV start, PointUV end, bool rightHandRule)
      {
         // The base circle's center and radius come from the center and start point. The end is
         // stored as given, with no check that it lies at the same radius.
         modifyCircularFigure(center, start);
         getStartHolder().setPoint(start);
         getEndHolder().setPoint(end);
         this.rightHandRule = rightHandRule;
      }

      public override void modifyFigure(PointUV referencePoint)
      {
         // Moving the arc keeps the start and end offsets from the center and applies them around
         // the new center.
         VectorUV deltaStart = new VectorUV(getCenter(), getStart());
         VectorUV deltaEnd = new VectorUV(getCenter(), getEnd());
         modifyCircularArc(referencePoint, referencePoint.offset(deltaStart), referencePoint.offset(deltaEnd), rightHandRule);
      }

      public override void reverse()
      {
         bool flip = true;
         OwnedPointHolderUV tempHolder = startHolder;
         startHolder = endHolder;
         endHolder = tempHolder;
         // Swapping the holders and flipping the flag keeps the same set of points, traced in the
         // other direction.
         rightHandRule ^= flip;
      }

      public void setEndHolder(OwnedPointHolderUV endHolder)
      {
         this.endHolder = endHolder;
         // The holder is taken over by this arc, and cached data is reset because an endpoint
         // changed.
         endHolder.setOwner(this);
         resetCachedData();
      }

      public void setStartHolder(OwnedPointHolderUV startHolder)
      {
         this.startHolder = startHolder;
         startHolder.setOwner(this);
         resetCachedData();
      }

      public override void generateMeshData()
      {
         // Segment count plus one vertices, stepping from the start angle by an equal share of the
         // included angle so the last vertex lands at the end of the span.
         int vertexCount = getSegmentCount() + 1;
         float[] vertices = new float[vertexCount * 3];
         PointUV center = getCenter();
         PointUV start = getStart();
         double radius = center.distance(start);
         AngleUV angle = center.findAngle(start);
         AngleUV angleIncrement = AngleUV.fromRadians(getIncludedAngle().getRadians() / getSegmentCount());
         int i = 0;
         
		  int j = 0;
		  
		  while (i < vertexCount)
		  {
			  vertices[j] = (float)(center.u + angle.getCosine() * radius); j++;
			  vertices[j] = (float)(center.v + angle.getSine() * radius); j++;
			  vertices[j] = 0.0F; j++;
			  angle = angle.add(angleIncrement);
			  i++;
		  }

		  buildSingleFaceMesh(vertices);
      }
   }
}
