/*
 * A full circle in 3D, defined by a base plane and a radius. The center is set separately, as copy
 * does after construction. The mesh is built in the plane's UV coordinates and mapped back to XYZ.
 * The start point lies on the plane's U axis, and the end point is that same start point.
 */
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
   public class CircleXYZ : CircularFigureXYZ
   {
      public CircleXYZ(PlaneXYZ basePlane, double radius)
         : base(basePlane, radius)
      {
      }

      public override FigureXYZ copy()
      {
         CircleXYZ circle = new CircleXYZ(getBasePlane(), getRadius());
         circle.setCenter(getCenter());
         return circle;
      }

      public override Sequence getClosedFigures()
      {
         return new Array(1, this);
      }

      public override void generateMeshData()
      {
         // One extra vertex repeats the starting point after a full turn, closing the ring.
         int vertexCount = getSegmentCount() + 1;
         float[] vertices = new float[vertexCount * 3];
         PlaneXYZ basePlane = getBasePlane();
         // Points are generated in plane coordinates around the mapped center, then each one is
         // mapped back to XYZ.
         PointUV center = basePlane.mapXYZtoUV(getCenter());
         double radius = getRadius();
         AngleUV angle = AngleUV.ZERO;
         AngleUV dAngle = AngleUV.TWO_PI.divideBy(getSegmentCount());
         int i = 0;

         int j = 0;

         while (i < vertexCount)
         {
            PointUV point = new PointUV(center.u + angle.getCosine() * radius, center.v + angle.getSine() * radius);
            PointXYZ pointXYZ = basePlane.mapUVtoXYZ(point);
            vertices[(j++)] = (float)pointXYZ.x;
            vertices[(j++)] = (float)pointXYZ.y;
            vertices[(j++)] = (float)pointXYZ.z;
            angle = angle.add(dAngle);
            i++;
         }

         buildSingleFaceMesh(vertices);
      }

      public override PointXYZ getEnd()
      {
         // A closed circle ends where it starts.
         return getStart();
      }

      public override PointXYZ getStart()
      {
         PointXYZ center = getCenter();
         PlaneXYZ basePlane = getBasePlane();
         double radius = getRadius();
         // The start point is one radius from the center along the normalized U vector of the base
         // plane.
         VectorXYZ offsetVector = basePlane.getUvector().normalize().scale(radius);
         return center.add(offsetVector.asPoint());
      }
   }
}
