/*
 * Arrow figure whose mesh is one template shared by all instances and built once in the static
 * constructor: a pyramid head and a box shaft with flat faces. generateMeshData installs that
 * template and sets the end point. applyTransform moves the direction vector, the arrowhead point
 * and the mesh vertices and normals with the same transform, so they stay consistent. Each face
 * record is a corner count followed by that many vertex indices.
 */
using System;

namespace com.renvonix.geometry
{
  public class ArrowXYZ : FigureXYZ
  {
    [NonSerialized] public static readonly float[] vertexData;
    [NonSerialized] public static readonly float[] normalData;
    [NonSerialized] public static readonly int[] faceData;
    private OwnedPointHolderXYZ arrowheadPoint;
    private PointXYZ endPoint;
    private VectorXYZ directionVector = VectorXYZ.UNIT_NORMAL_X;
    private double scale;
    private double headLength = 1.0;
    private double headWidth = 1.0;
    private double tailLength = 1.0;
    private double tailWidth = 1.0;
    
    static ArrowXYZ()
    {
      // The template arrow points along -Y with its tip at the origin: a square head 3 long and 3
      // wide, then a square shaft 1 wide up to the end point (0, 7, 0). Flat faces, so each face
      // has its own vertices and normals.
      System.Collections.Generic.List<float> v = new System.Collections.Generic.List<float>(), n = new System.Collections.Generic.List<float>();
      System.Collections.Generic.List<int> f = new System.Collections.Generic.List<int>();
      float[] sx = { -1f, 1f, 1f, -1f }, sz = { -1f, -1f, 1f, 1f };
      // j is always the corner after k around the square, wrapping 3 to 0. Each pass adds one head
      // triangle and one shaft side between neighbouring corners, giving 10 faces and 36 vertices
      // in all.
      for (int k = 0, j = 1; k < 4; k++, j = (k + 1) % 4)
      {
        addFace(v, n, f, new float[] { 0f, 0f, 0f, 1.5f * sx[k], 3f, 1.5f * sz[k], 1.5f * sx[j], 3f, 1.5f * sz[j] });
        addFace(v, n, f, new float[] { 0.5f * sx[k], 3f, 0.5f * sz[k], 0.5f * sx[k], 7f, 0.5f * sz[k], 0.5f * sx[j], 7f, 0.5f * sz[j], 0.5f * sx[j], 3f, 0.5f * sz[j] });
      }
      // The back of the head at y = 3 and the end of the shaft at y = 7.
      addFace(v, n, f, new float[] { -1.5f, 3f, -1.5f, 1.5f, 3f, -1.5f, 1.5f, 3f, 1.5f, -1.5f, 3f, 1.5f });
      addFace(v, n, f, new float[] { -0.5f, 7f, -0.5f, 0.5f, 7f, -0.5f, 0.5f, 7f, 0.5f, -0.5f, 7f, 0.5f });
      // A 0 is appended after the last face record.
      f.Add(0);
      vertexData = v.ToArray();
      normalData = n.ToArray();
      faceData = f.ToArray();
    }

    private static void addFace(System.Collections.Generic.List<float> v, System.Collections.Generic.List<float> n, System.Collections.Generic.List<int> f, float[] p)
    {
      // The normal of the first three corners, turned away from the Y axis (caps face +Y).
      double ax = p[3] - p[0], ay = p[4] - p[1], az = p[5] - p[2], bx = p[6] - p[0], by = p[7] - p[1], bz = p[8] - p[2];
      // Cross product of the edges from corner 0 to corners 1 and 2; it is divided by len only
      // when written.
      double nx = ay * bz - az * by, ny = az * bx - ax * bz, nz = ax * by - ay * bx, len = Math.Sqrt(nx * nx + ny * ny + nz * nz);
      double cx = 0.0, cz = 0.0;
      int count = p.Length / 3, first = v.Count / 3;
      for (int i = 0; i < count; i++) { cx += p[i * 3]; cz += p[i * 3 + 2]; }
      // For side faces the sign comes from the dot product of the normal's XZ part with the corner
      // sum, which points away from the Y axis; caps fall back to the normal's Y. Example: the
      // first head triangle (0,0,0), (-1.5,3,-1.5), (1.5,3,-1.5) gives n = (0, -4.5, -9) and an XZ
      // corner sum of (0, -3). The product is 27, so s = 1 and the unit normal is about (0,
      // -0.447, -0.894).
      double s = (Math.Abs(nx) + Math.Abs(nz) < 1E-9 ? ny : nx * cx + nz * cz) < 0.0 ? -1.0 : 1.0;
      f.Add(count);
      for (int i = 0; i < count; i++)
      {
        v.Add(p[i * 3]); v.Add(p[i * 3 + 1]); v.Add(p[i * 3 + 2]);
        n.Add((float) (s * nx / len)); n.Add((float) (s * ny / len)); n.Add((float) (s * nz / len));
        // When the normal is flipped the corner order is reversed too, so the winding agrees with
        // it; indices are offset by the vertices already written.
        f.Add(first + (s > 0.0 ? i : count - 1 - i));
      }
    }
    
    public ArrowXYZ(OwnedPointHolderXYZ arrowheadPoint, VectorXYZ directionVector, double scale, double headLength, double headWidth, double tailLength, double tailWidth)
    {
      this.arrowheadPoint = arrowheadPoint;
      this.directionVector = directionVector;
      this.scale = scale;
      this.headLength = headLength;
      this.headWidth = headWidth;
      this.tailLength = tailLength;
      this.tailWidth = tailWidth;
    }
    
    public override void applyTransform(TransformXYZ transform)
    {
      ArrowXYZ arrowXYZ = this;
      directionVector = transform.transform(directionVector);
      arrowheadPoint.setPoint(transform.transform(arrowheadPoint.getPoint()));
      // The mesh is moved by the same transform as the point and direction.
      arrowXYZ.transformMeshData(transform);
    }
    
    public virtual OwnedPointHolderXYZ getArrowheadPoint()
    {
      return arrowheadPoint;
    }
    
    public override PointXYZ getCentroid()
    {
      // The centroid is the arrowhead point, the same as getStart.
      return arrowheadPoint.getPoint();
    }
    
    public virtual VectorXYZ getDirectionVector()
    {
      return directionVector;
    }
    
    public override PointXYZ getEnd()
    {
      return endPoint;
    }
    
    public virtual double getScale()
    {
      return scale;
    }
    
    public override PointXYZ getStart()
    {
      return arrowheadPoint.getPoint();
    }
    
    public virtual void setArrowheadPoint(OwnedPointHolderXYZ arrowheadPoint)
    {
      this.arrowheadPoint = arrowheadPoint;
      resetCachedData();
    }
    
    public virtual void setDirectionVector(VectorXYZ directionVector)
    {
      this.directionVector = directionVector;
      resetCachedData();
    }
    
    public virtual void setScale(double scale)
    {
      this.scale = scale;
      resetCachedData();
    }
    
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public override void generateMeshData()
    {
      // The end point is the template shaft end, not derived from the arrowhead point or the
      // scale.
      endPoint = new PointXYZ(0.0, 7.0, 0.0);
      setMeshData(vertexData, normalData, faceData);
    }
    
    private void transformMeshData(TransformXYZ transform)
    {
      float[] oldVertices = getVertexData().get();
      float[] oldNormals = getNormalData().get();
      float[] newVertices;
      float[] newNormals;
      int vertexOffset;
      PointXYZ oldVertex;
      VectorXYZ oldNormal;
      PointXYZ transformedVertex;
      VectorXYZ transformedNormal;
      int arrayLength = oldVertices.Length;
      newVertices = new float[arrayLength];
      arrayLength = oldNormals.Length;
      newNormals = new float[arrayLength];
      // Normals are read at the same offsets as vertices, so the two arrays run in parallel; the
      // +2 bound stops before a partial triple.
      for (vertexOffset = 0; vertexOffset + 2 < oldVertices.Length; vertexOffset += 3)
      {
        oldVertex = new PointXYZ(oldVertices[vertexOffset], oldVertices[vertexOffset + 1], oldVertices[vertexOffset + 2]);
        oldNormal = new VectorXYZ(oldNormals[vertexOffset], oldNormals[vertexOffset + 1], oldNormals[vertexOffset + 2]);
        transformedVertex = transform.transform(oldVertex);
        // Normalizing before and after the transform keeps every stored normal at unit length even
        // under scaling.
        transformedNormal = transform.transform(oldNormal.normalize()).normalize();
        newVertices[vertexOffset] = (float) transformedVertex.x;
        newVertices[vertexOffset + 1] = (float) transformedVertex.y;
        newVertices[vertexOffset + 2] = (float) transformedVertex.z;
        newNormals[vertexOffset] = (float) transformedNormal.x;
        newNormals[vertexOffset + 1] = (float) transformedNormal.y;
        newNormals[vertexOffset + 2] = (float) transformedNormal.z;
      }
      // Face indices are reused, since vertex count and order are unchanged.
      setMeshData(newVertices, newNormals, getFaceData().get());
    }
  }
}
