/*
 * Holds a full circle as a center and a radius kept by the circular base type, plus the start
 * point it was last defined from. It answers geometric queries (extents, offset, length, area,
 * containment) and maps itself to a 3D circle on a plane. It also builds two meshes: a vertex ring
 * as a polyline, and a triangle fan for solid fill.
 */
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
   public sealed class CircleUV : CircularFigureUV
   {
      /// <summary>
      /// Set only by the center-and-start form of modifyCircle; the radius-only form leaves it
      /// unchanged.
      /// </summary>
      private PointUV startReferencePt;

      public CircleUV()
      {
      }

      public CircleUV(PointUV center, PointUV start)
      {
         modifyCircle(center, start);
      }

      public CircleUV(PointUV center, double radius)
      {
         modifyCircle(center, radius);
      }

      public override FigureUV copy()
      {
         // A copy built from center and the current start point, so it carries the same radius.
         return new CircleUV(getCenter(), getStart());
      }

      public override void dump()
      {
         java.lang.System.@out.println("CircleUV.dump()");
         java.lang.System.@out.println("===============");
         java.lang.System.@out.println(new StringBuffer().append("      getCenterHolder().getPoint() = ").append(getCenterHolder().getPoint()).ToString());
         java.lang.System.@out.println(new StringBuffer().append("      getRadiusHolder().getValue() = ").append(getRadiusHolder().getValue()).ToString());
      }

      public override PointUV getCentroid()
      {
         return getCenter();
      }

      public override Sequence getClosedFigures()
      {
         return new Array(1, this);
      }

      public override ExtentUV getExtents()
      {
         PointUV center = getCenter();
         double radius = getRadius();
         // Axis-aligned box of center plus or minus radius on each axis.
         return new ExtentUV(center.u - radius, center.v - radius, center.u + radius, center.v + radius);
      }

      public override ExtentUV getExtentsFromAnalyticalData()
      {
         return getExtents();
      }

      public override FigureUV getOffsetFigure(double distance, bool isOutside)
      {
         PointUV center = getCenter();
         PointUV start = getStart();

         // Inside offsets shrink the circle. For example, radius 5 with distance 2 gives 3 inside
         // and 7 outside.
         if (!isOutside)
         {
            distance = -distance;
         }

         distance += center.distance(start);

         // The new start point is placed along the same angle from the center as the old one, at
         // the new radius.
         AngleUV angle = center.findAngle(start);
         double dU = distance * angle.getCosine();
         double dV = distance * angle.getSine();
         return new CircleUV(center, new PointUV(center.u + dU, center.v + dV));
      }

      public override Sequence getReferencePoints()
      {
         return new Array(1, getCenter());
      }

      public override PointUV getStart()
      {
         return getRadiusPoint();
      }

      public PointUV getStartReferencePt()
      {
         return startReferencePt;
      }

      public override FigureXYZ mapToFigureXYZ(PlaneXYZ figurePlane)
      {
         // The plane is moved to the mapped center and keeps the normal of the given plane.
         PlaneXYZ plane = new PlaneXYZ(figurePlane.mapUVtoXYZ(getCenter()), figurePlane.normal);
         return new CircleXYZ(plane, getRadius());
      }

      public void modifyCircle(PointUV center, PointUV start)
      {
         startReferencePt = start;
         modifyCircularFigure(center, start);
      }

      public void modifyCircle(PointUV center, double radius)
      {
         modifyCircularFigure(center, radius);
      }

      public override void modifyFigure(PointUV referencePoint)
      {
         // Moving the figure recenters it at the reference point and keeps the radius.
         modifyCircle(referencePoint, getRadius());
      }

      public sealed override double getLength()
      {
         return 6.2831853071795862D * getRadius();
      }

      public sealed override double getArea()
      {
         double radius = getRadius();
         return 3.1415926535897931D * radius * radius;
      }

      public override void generateMeshData()
      {
         PointUV center = getCenter();
         PointUV start = getStart();
         double radius = getRadius();
         // The start angle comes from the arctangent of the slope from center to start. A vertical
         // radius gives an infinite slope, for which atan returns plus or minus pi/2.
         double angle = Math.atan((start.v - center.v) / (start.u - center.u));
         double dAngle = 6.2831853071795862D / getSegmentCount();
         // One more vertex than segments, so after a full turn the last vertex lands on the first
         // and the ring closes.
         int vertexCount = getSegmentCount() + 1;
         float[] vertices = new float[vertexCount * 3];
         int i = 0;

         for (int j = 0; i < vertexCount; i++)
         {
            vertices[j] = (float)(center.u + (float)Math.cos(angle) * radius); j++;
            vertices[j] = (float)(center.v + (float)Math.sin(angle) * radius); j++;
            vertices[j] = 0.0F; j++;
            angle += dAngle;
         }

         buildSingleFaceMesh(vertices);
      }

      public override void generateSolidMeshData()
      {
         PointUV center = getCenter();
         PointUV start = getStart();
         double radius = getRadius();
         double angle = Math.atan((start.v - center.v) / (start.u - center.u));
         double dAngle = 6.2831853071795862D / getSegmentCount();
         // Vertex 0 is the center, followed by segment count plus one rim points.
         int vertexCount = getSegmentCount() + 2;
         float[] vertices = new float[vertexCount * 3];
         int j = 0;
         vertices[(j++)] = (float)center.u;
         vertices[(j++)] = (float)center.v;
         vertices[(j++)] = 0.0F;

         for (int i = 1; i < vertexCount; i++)
         {
            vertices[(j++)] = (float)(center.u + (float)Math.cos(angle) * radius);
            vertices[(j++)] = (float)(center.v + (float)Math.sin(angle) * radius);
            vertices[(j++)] = 0.0F;
            angle += dAngle;
         }

         int vertexArrayCount = vertices.Length;
         // Each fan triangle takes seven ints: the count 3, then each corner index written twice.
         // For example, with 4 segments the triangles are (0,1,2) up to (0,4,5), where vertex 5
         // meets vertex 1.
         int[] polyListArray = new int[(vertexCount - 1) * 7 + 1];
         int k = 0;

         for (int i = 1; i < vertexCount - 1; i++)
         {
            polyListArray[(k++)] = 3;
            polyListArray[(k++)] = 0;
            polyListArray[(k++)] = 0;
            polyListArray[(k++)] = i;
            polyListArray[(k++)] = i;
            polyListArray[(k++)] = (i + 1);
            polyListArray[(k++)] = (i + 1);
         }

         // A 0 is written into the last slot of the poly list.
         polyListArray[((vertexCount - 1) * 7)] = 0;
         vertexArrayCount = vertices.Length;
         float[] faceList = new float[vertexArrayCount];

         for (int i = 0; i < vertices.Length; i++)
         {
            // Sets positions 2, 5, 8 and so on, the third of each triple, to 1, and every other
            // entry to 0.
            faceList[i] = (((i + 1) % 3 == 0) ? 1 : 0);
         }

         setSolidMeshData(vertices, faceList, polyListArray);
      }

      public override bool isPointInFigure(PointUV point, bool isClosed, ExtentUV extents)
      {
         bool inside;

         VectorUV delta;
         double radius;
         // An open figure contains no points.
         if (!isClosed)
         {
            inside = false;
         }
         else
         {
            radius = getRadius();
            delta = new VectorUV(point, getCenter());
            // Squared lengths avoid a square root. Points exactly on the circle count as inside.
            inside = (delta.getLengthSquared() <= radius * radius) ? true : false;
         }

         return inside;
      }
   }
}
