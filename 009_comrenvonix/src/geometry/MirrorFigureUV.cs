namespace com.renvonix.geometry
{
/// <summary>
/// A figure drawn as the reflection of a source figure across an axis; the reflected copy is built
/// lazily and dropped whenever axis or source change.
/// </summary>
public class MirrorFigureUV : ComplexFigureUV
{
   /** Create the mirror figure. */
   public MirrorFigureUV(AxisUV axis, FigureUV sourceFigure)
   {
      // replace axis
      this.axis = axis;

      modifyMirror(axis, sourceFigure);
   }

   /// <summary>
   /// The mirror follows its source and axis, so a transform only discards the cached copy instead
   /// of moving anything.
   /// </summary>
   public override void applyTransform(TransformUV transform)
   {
      resetCachedData();
   }

   public virtual AxisUV getAxis()
   {       
      var retVal = this.axis;

      return retVal;
   }

   public virtual FigureUV getSourceFigure()
   {
      var retVal = this.sourceFigure;

   	return retVal;
   }

   /** Return the curve length: */
   public override double getLength()
   {
      var retVal = sourceFigure.getLength();

      return retVal;
   }

   /** Return the centroid of the underlying figure: */
   public override PointUV getCentroid()
   {
      var retVal = this.getMirroredFigure().getCentroid();

      return retVal;
   }

   public override PointUV getEnd()
   {
      var retVal = this.getMirroredFigure().getEnd();

      return retVal;
   }

   public override IPointHolderUV getEndHolder()
   {
      var retVal = this.getMirroredFigure().getEndHolder();

      return retVal;
   }

   public override IPointHolderUV getStartHolder()
   {
      var retVal = this.getMirroredFigure().getStartHolder();

      return retVal;
   }

   public virtual FigureUV getMirroredFigure()
   {
      // The reflected copy is rebuilt on first use after any reset and reused until the next
      // reset.
      if(mirroredFigure == null)
      {
         // get the angle for the axis of mirroring
         var origTransform = TransformUV.IDENTITY_TRANSFORM;
         var axisAngle     = axis.findAngle();

         // first translate object to origin (relative to the axis)
         var transform1    = new TransformUV(1.0d, 0.0d, 0.0d, 1.0d, -axis.origin.u, -axis.origin.v);

         // rotate the object back into an x-axis parallel
         var transform2    = new TransformUV(axisAngle.getCosine(), -axisAngle.getSine(), axisAngle.getSine(), axisAngle.getCosine(), 0.0d, 0.0d);

         // reverse the figure in the x-direction
         var transform3    = new TransformUV(1.0,  0.0,  0.0, -1.0,  0.0,  0.0);

         // rotate the object back into the original position
         var transform4    = new TransformUV(axisAngle.getCosine(), axisAngle.getSine(), -axisAngle.getSine(), axisAngle.getCosine(), 0.0d, 0.0d);

         // translate the object back into the original position
         var transform5    = new TransformUV(1.0d, 0.0d, 0.0d, 1.0d, axis.origin.u, axis.origin.v);

         // multiple all the transforms together
         origTransform     = origTransform.multiply(transform1);
         origTransform     = origTransform.multiply(transform2);
         origTransform     = origTransform.multiply(transform3);
         origTransform     = origTransform.multiply(transform4);
         origTransform     = origTransform.multiply(transform5);

         // copy the underlying figure and apply this transform
         var copiedFigure = sourceFigure.copy();
         copiedFigure.applyTransform(origTransform);

         // construct a new composite figure with this modified figure
         mirroredFigure = new CompositeFigureUV();
         mirroredFigure.addFigure(copiedFigure);
      }

      FigureUV retVal = mirroredFigure;

      return retVal;
   }

   public override FigureUV getOffsetFigure(double distance, bool isOutside)
   {
      var retVal = this.getMirroredFigure().getOffsetFigure(distance, isOutside);

      return retVal;
   }

   public override PointUV getStart()
   {
      var retVal = this.getMirroredFigure().getStart();

      return retVal;
    }

   /** Return the degenerate boolean: */
    public override bool isDegenerate()
   {
      var retVal = sourceFigure.isDegenerate();

      return retVal;
   }

   /** If the mirrored figure is dependent on its source figure, then
    *  its meshes ''may'' have changed because the source figure has changed.
    *  In such a case, the meshes of the mirrored figure needs modification
    *  i.e. its ''meshModfied'' flag must be set to true. */
   public virtual void modifyMirror(AxisUV axis, FigureUV sourceFigure)
   {
      // replace axis
      this.axis = axis;

      // replace the underlying figure
      this.sourceFigure = sourceFigure;

      // reset cached data
      resetCachedData();
   }

   /** Apply function to all primitives in the list */
   public override void processPrimitives(IFigureFunctionUV function)
   {        
      // get the underlying composite figure and call process primitives on it
      getMirroredFigure().processPrimitives(function);
   }

   /** Overriden to unset mirroredFigure: */
   public override void resetCachedData()
   {
      // call parent
      base.resetCachedData();

      // reset
      mirroredFigure = null;
   }

   public virtual void setAxis (AxisUV axis)
   {
      this.axis = axis;
      resetCachedData();
   }

   public virtual void setSourceFigure(FigureUV sourceFigure)
   {
      this.sourceFigure = sourceFigure;
      resetCachedData();
   }
	
   private AxisUV axis;

   private FigureUV sourceFigure;
    
   /// <summary>
   /// The cached copy is not serialized; it is rebuilt from axis and source after loading.
   /// </summary>
   [System.NonSerialized]
   private CompositeFigureUV mirroredFigure;

   public override void generateMeshData()
   {
      this.buildSingleFaceMesh(getMirroredFigure().getVertexData().get());
   }
};
}
