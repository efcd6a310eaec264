/*
 * Expands a source figure into a uNumber × vNumber grid of translated copies, laid out along
 * patternAngle and its perpendicular, and exposes the grid as one composite. The grid is built
 * lazily by getArrayedFigure and cached in a non-serialized field. modifyArray, setSourceFigure,
 * applyTransform and resetCachedData drop the cache, and the next delegated call rebuilds it; the
 * delegated calls are centroid, offset, degeneracy, primitives and mesh.
 */
using System;

namespace com.renvonix.geometry
{
  public sealed class ArrayFigureUV : ComplexFigureUV
  {
    private AngleUV patternAngle;
    private int uNumber;
    private int vNumber;
    private double uSpacing;
    private double vSpacing;
    private FigureUV sourceFigure;
    private PointUV patternOrigin;
    private PointUV sourceOrigin;
    [NonSerialized] private CompositeFigureUV arrayedFigure;
    
    public ArrayFigureUV(FigureUV sourceFigure, PointUV sourceOrigin, PointUV patternOrigin, double uSpacing, double vSpacing, int uNumber, int vNumber, AngleUV patternAngle)
    {
      modifyArray(sourceFigure, sourceOrigin, patternOrigin, uSpacing, vSpacing, uNumber, vNumber, patternAngle);
    }
    
    public override void applyTransform(TransformUV transform)
    {
      // Only the cached grid is dropped; the stored origins, spacings and angle stay as they were,
      // so the rebuilt grid uses them unchanged.
      resetCachedData();
    }
    
    public override FigureUV copy()
    {
      // The copy is the expanded composite, not another ArrayFigureUV.
      return getArrayedFigure().copy();
    }
    
    public override double getLength()
    {
      // Computed from the parameters, without building the grid.
      return uNumber * vNumber * sourceFigure.getLength();
    }
    
    public FigureUV getArrayedFigure()
    {
      FigureUV figureCopy;
      AngleUV rowAngle;
      double uStepU;
      double uStepV;
      double vStepU;
      double vStepV;
      TransformUV transformUV;
      double offsetU;
      double offsetV;
      int rowIndex;
      int column;
      if (arrayedFigure == null)
      {
        arrayedFigure = new CompositeFigureUV();
        // Rows step along patternAngle + π/2.
        rowAngle = patternAngle.add(AngleUV.HALF_PI);
        uStepU = patternAngle.getCosine() * uSpacing;
        uStepV = patternAngle.getSine() * uSpacing;
        vStepU = rowAngle.getCosine() * vSpacing;
        vStepV = rowAngle.getSine() * vSpacing;
        // The starting offset carries sourceOrigin onto patternOrigin; every copy is only
        // translated, never rotated.
        offsetU = patternOrigin.u - sourceOrigin.u;
        offsetV = patternOrigin.v - sourceOrigin.v;
        // A zero or negative count skips the loops and leaves an empty composite.
        for (rowIndex = 0; rowIndex < vNumber; ++rowIndex)
        {
          for (column = 0; column < uNumber; ++column)
          {
            transformUV = new TransformUV(1.0, 0.0, 0.0, 1.0, offsetU, offsetV);
            figureCopy = sourceFigure.copy();
            figureCopy.applyTransform(transformUV);
            arrayedFigure.addFigure(figureCopy);
            offsetU += uStepU;
            offsetV += uStepV;
          }
          // Each row restarts from the base offset plus (rowIndex + 1) row steps, not from where
          // the previous row ended. Example: angle 0, uSpacing 10, vSpacing 5, a 2 × 2 grid and
          // equal origins give offsets (0,0), (10,0), about (0,5), about (10,5).
          offsetU = patternOrigin.u - sourceOrigin.u + vStepU * (rowIndex + 1);
          offsetV = patternOrigin.v - sourceOrigin.v + vStepV * (rowIndex + 1);
        }
      }
      return arrayedFigure;
    }
    
    public override PointUV getCentroid()
    {
      return getArrayedFigure().getCentroid();
    }
    
    public override FigureUV getOffsetFigure(double distance, bool isOutside)
    {
      return getArrayedFigure().getOffsetFigure(distance, isOutside);
    }
    
    public FigureUV getSourceFigure()
    {
      return sourceFigure;
    }
    
    public override bool isDegenerate()
    {
      return getArrayedFigure().isDegenerate();
    }
    
    public void modifyArray(FigureUV sourceFigure, PointUV sourceOrigin, PointUV patternOrigin, double uSpacing, double vSpacing, int uNumber, int vNumber, AngleUV patternAngle)
    {
      this.uSpacing = uSpacing;
      this.vSpacing = vSpacing;
      this.uNumber = uNumber;
      this.vNumber = vNumber;
      this.patternAngle = patternAngle;
      this.sourceOrigin = sourceOrigin;
      this.patternOrigin = patternOrigin;
      this.sourceFigure = sourceFigure;
      // The cache is reset after every field is set, so the next access rebuilds from the new
      // values.
      resetCachedData();
    }
    
    public override void processPrimitives(IFigureFunctionUV function)
    {
      getArrayedFigure().processPrimitives(function);
    }
    
    public override void resetCachedData()
    {
      base.resetCachedData();
      arrayedFigure = null;
    }
    
    public void setSourceFigure(FigureUV sourceFigure)
    {
      this.sourceFigure = sourceFigure;
      resetCachedData();
    }
    
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public override void generateMeshData()
    {
      // getArrayedFigure builds the grid if needed before its vertex and face data are read.
      setMeshData(getArrayedFigure().getVertexData().get(), getArrayedFigure().getFaceData().get());
    }
  }
}
