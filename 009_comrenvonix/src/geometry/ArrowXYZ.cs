using System;

namespace com.renvonix.geometry
{
  public class ArrowXYZ : FigureXYZ
  {
    /// <summary>
    /// The shared template mesh for every arrow; the fields are not serialized.
    /// </summary>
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
    
    /// <summary>
    /// The direction vector and the arrowhead point are transformed in place, then the current mesh
    /// is transformed and replaced, so the transform accumulates.
    /// </summary>
    public override void applyTransform(TransformXYZ transform)
    {
      ArrowXYZ arrowXYZ = this;
      directionVector = transform.transform(directionVector);
      arrowheadPoint.setPoint(transform.transform(arrowheadPoint.getPoint()));
      arrowXYZ.transformMeshData(transform);
    }
    
    public virtual OwnedPointHolderXYZ getArrowheadPoint()
    {
      OwnedPointHolderXYZ ownedPointHolderXYZ = arrowheadPoint;
      return ownedPointHolderXYZ;
    }
    
    public override PointXYZ getCentroid()
    {
      PointXYZ pointXYZ = arrowheadPoint.getPoint();
      return pointXYZ;
    }
    
    public virtual VectorXYZ getDirectionVector()
    {
      VectorXYZ vectorXYZ = directionVector;
      return vectorXYZ;
    }
    
    public override PointXYZ getEnd()
    {
      PointXYZ pointXYZ = endPoint;
      return pointXYZ;
    }
    
    public virtual double getScale()
    {
      double num = scale;
      return num;
    }
    
    public override PointXYZ getStart()
    {
      PointXYZ pointXYZ = arrowheadPoint.getPoint();
      return pointXYZ;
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
      // Sets the end point to a fixed point regardless of the arrowhead point, scale or direction.
      endPoint = new PointXYZ(0.0, 7.0, 0.0);
      setMeshData(vertexData, normalData, faceData);
    }
    
    private void transformMeshData(TransformXYZ transform)
    {
      float[] floatArray1 = getVertexData().get();
      float[] floatArray2 = getNormalData().get();
      float[] floatArray3;
      float[] floatArray4;
      int num;
      PointXYZ pointXYZ;
      VectorXYZ vectorXYZ1;
      PointXYZ pointXYZ1;
      VectorXYZ vectorXYZ2;
      int num1 = floatArray1.Length;
      floatArray3 = new float[num1];
      num1 = floatArray2.Length;
      floatArray4 = new float[num1];
      // Walks the arrays in steps of three floats per vertex; a trailing partial triple is skipped
      // and left at zero.
      for (num = 0; num + 2 < floatArray1.Length; num += 3)
      {
        pointXYZ = new PointXYZ((double) floatArray1[num], (double) floatArray1[num + 1], (double) floatArray1[num + 2]);
        // Normals are read at the same indices as vertices, so both arrays are expected to match
        // in layout.
        vectorXYZ1 = new VectorXYZ((double) floatArray2[num], (double) floatArray2[num + 1], (double) floatArray2[num + 2]);
        pointXYZ1 = transform.transform(pointXYZ);
        // Normalizing after the transform restores unit length when the transform scales.
        vectorXYZ2 = transform.transform(vectorXYZ1.normalize()).normalize();
        floatArray3[num] = (float) pointXYZ1.x;
        floatArray3[num + 1] = (float) pointXYZ1.y;
        floatArray3[num + 2] = (float) pointXYZ1.z;
        floatArray4[num] = (float) vectorXYZ2.x;
        floatArray4[num + 1] = (float) vectorXYZ2.y;
        floatArray4[num + 2] = (float) vectorXYZ2.z;
      }
      // Face indices are reused unchanged because only positions and normals move.
      setMeshData(floatArray3, floatArray4, getFaceData().get());
    }
  }
}
