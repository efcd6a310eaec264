/*
 * Lays out a number of copies of a source figure around a center point in the UV plane, each one
 * rotated by a further step angle. The copies are not stored with the parameters; they are built
 * on demand into a composite figure that is cached in a non-serialized field. Most queries and the
 * mesh delegate to that composite. Every method that changes a parameter clears the cache so the
 * next query rebuilds it.
 */
namespace com.renvonix.geometry {
    using System;

    public sealed class CircularArrayFigureUV : ComplexFigureUV {
        private FigureUV sourceFigure;
        private PointUV sourceOrigin;
        private PointUV patternCenter;
        private PointUV patternSeed;
        private int numberCopies;
        private AngleUV includedAngle;
        /// <summary>
        /// Lazily built cache of the arrayed copies; it is not serialized, so it is rebuilt on
        /// first use after deserialization.
        /// </summary>
        [NonSerialized]
        private CompositeFigureUV arrayedFigure;
        public CircularArrayFigureUV(FigureUV sourceFigure, PointUV sourceOrigin, PointUV patternCenter, PointUV patternSeed, AngleUV includeAngle, int numberCopies) {
            this.modifyCircularArray(sourceFigure, sourceOrigin, patternCenter, patternSeed, includeAngle, numberCopies);
        }
        /// <summary>
        /// The transform argument is not applied to the stored parameters; only the cache is
        /// dropped and cached data reset.
        /// </summary>
        public override void applyTransform(TransformUV transform) {
            this.arrayedFigure = null;
            this.resetCachedData();
        }
        public override FigureUV
            copy() {
            // Returns a copy of the expanded composite, not a new circular array.
            return this.getCircularArrayedFigure().copy();
        }
        public FigureUV getSourceFigure() {
            return this.sourceFigure;
        }
        public PointUV getPatternSeed() {
            return this.patternSeed;
        }
        public override AngleUV
            getIncludedAngle() {
            return this.includedAngle;
        }
        public int getNumberCopies() {
            return this.numberCopies;
        }
        public PointUV getPatternCenter() {
            return this.patternCenter;
        }
        public override double getLength() {
            // Total length is the copy count times the source length, without building the
            // composite.
            return this.numberCopies * this.sourceFigure.getLength();
        }
        public override PointUV
            getCentroid() {
            return this.getCircularArrayedFigure().getCentroid();
        }
        /// <summary>
        /// Builds the composite only when the cache is empty. Each copy gets a transform made from
        /// a translation by patternSeed − sourceOrigin − patternCenter, a rotation by the running
        /// angle, and a translation by patternCenter. A zero or negative copy count leaves the
        /// composite empty.
        /// </summary>
        public FigureUV getCircularArrayedFigure() {
            FigureUV result;
            if (this.arrayedFigure == null) {
                this.arrayedFigure = new CompositeFigureUV();
                AngleUV runningAngle = AngleUV.ZERO;
                TransformUV toSeed = new TransformUV(1.0, 0.0, 0.0, 1.0, this.patternSeed.u - this.sourceOrigin.u - this.patternCenter.u, this.patternSeed.v - this.sourceOrigin.v - this.patternCenter.v);
                TransformUV backToCenter = new TransformUV(1.0, 0.0, 0.0, 1.0, this.patternCenter.u, this.patternCenter.v);
                // The step equals the included angle, so copy i is rotated by i × includedAngle.
                // For example, 4 copies with π/2 land at 0, π/2, π and 3π/2.
                AngleUV stepAngle = AngleUV.fromRadians(this.includedAngle.getRadians());
                for (int i = 0; i < this.numberCopies; i++) {
                    TransformUV copyTransform = toSeed;
                    TransformUV rotationTransform = new TransformUV(runningAngle.getCosine(), runningAngle.getSine(), -runningAngle.getSine(), runningAngle.getCosine(), 0.0, 0.0);
                    copyTransform = copyTransform.multiply(rotationTransform);
                    copyTransform = copyTransform.multiply(backToCenter);
                    // Each copy transforms its own copy of the source, so the source figure itself
                    // is never moved.
                    FigureUV figureCopy = this.sourceFigure.copy();
                    figureCopy.applyTransform(copyTransform);
                    this.arrayedFigure.addFigure(figureCopy);
                    runningAngle = runningAngle.add(stepAngle);
                }
            }
            result = this.arrayedFigure;
            return result;
        }
        public override PointUV
            getEnd() {
            return this.getCircularArrayedFigure().getEnd();
        }
        public override FigureUV getOffsetFigure(double distance, bool isOutside) {
            return this.getCircularArrayedFigure().getOffsetFigure(distance, isOutside);
        }
        public override PointUV
            getStart() {
            return this.getCircularArrayedFigure().getStart();
        }
        public override bool isDegenerate() {
            return this.getCircularArrayedFigure().isDegenerate();
        }
        /// <summary>
        /// Replaces every parameter at once and clears the cache so the next query rebuilds the
        /// copies.
        /// </summary>
        public void modifyCircularArray(FigureUV sourceFigure, PointUV sourceOrigin, PointUV patternCenter, PointUV patternSeed, AngleUV includedAngle, int numberCopies) {
            this.sourceFigure = sourceFigure;
            this.sourceOrigin = sourceOrigin;
            this.patternCenter = patternCenter;
            this.patternSeed = patternSeed;
            this.includedAngle = includedAngle;
            this.numberCopies = numberCopies;
            this.arrayedFigure = null;
            this.resetCachedData();
        }
        public override void processPrimitives(IFigureFunctionUV function) {
            this.getCircularArrayedFigure().processPrimitives(function);
        }
        public void setSourceFigure(FigureUV sourceFigure) {
            this.sourceFigure = sourceFigure;
            this.arrayedFigure = null;
            this.resetCachedData();
        }
        /// <summary>
        /// The second call to getCircularArrayedFigure reuses the composite cached by the first.
        /// </summary>
        public override void generateMeshData() {
            this.setMeshData(this.getCircularArrayedFigure().getVertexData().get(), this.getCircularArrayedFigure().getFaceData().get());
        }        
     
     }
}
