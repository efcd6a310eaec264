/*
 * Abstract base for three-dimensional figures that builds shared behaviour on a few abstract
 * members: start, end, centroid and applyTransform. Copies are made by a member-wise clone whose
 * mesh data is cloned separately, and transformed or mirrored results are produced by transforming
 * such a copy. Closure and extents are derived from the flat vertex array returned by
 * getVertexData, read as x, y, z triples. The extents are cached until resetCachedData clears
 * them. Tangents, radius points and end holders default to null for subclasses to override.
 */
using System;

namespace com.renvonix.geometry {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/geometry/IGeometryXYZ;")]
    public abstract class FigureXYZ : Figure, IGeometryXYZ {
        [NonSerialized]
        private ExtentXYZ meshExtents;
        private String signature;
        public abstract void applyTransform(TransformXYZ transform);
        /// <summary>
        /// Clears the base class caches first, then drops the cached extent so the next getExtents
        /// call rebuilds it from the current vertex data.
        /// </summary>
        public override void resetCachedData() {
            base.resetCachedData();
            meshExtents = null;
        }
        public abstract PointXYZ getCentroid();
        public abstract PointXYZ getEnd();
        /// <summary>
        /// Moves from the start along the vector built from start and end, scaled by param; with
        /// that vector spanning start to end, param 0 gives the start, 1 the end and 0.5 the
        /// midpoint.
        /// </summary>
        public virtual PointXYZ getParametricPoint(double param) {
            VectorXYZ vector = new VectorXYZ(getStart(), getEnd());
            return getStart().asVector().add(vector.scale(param)).asPoint();
        }
        public virtual AxisXYZ getEndTangent() {
            return null;
        }
        public virtual AxisXYZ getStartTangent() {
            return null;
        }
        public abstract PointXYZ getStart();
        public virtual FigureXYZ copy() {
            try {
            	FigureXYZ original = this;
            	com.ms.vjsharp.lang.ObjectImpl.clone(original);
            	FigureXYZ newFigure = (FigureXYZ)original.MemberwiseClone();
            	// The clone copies fields member-wise, so the mesh data is handed to cloneMeshData
            	// for the new figure, and the cached extent object is then shared with the copy
            	// rather than recomputed.
            	cloneMeshData(newFigure);
                newFigure.meshExtents = meshExtents;
                return newFigure;
            } 
		    catch (java.lang.CloneNotSupportedException cnse) {
			    throw new com.renvonix.executive.locale.LRuntimeException(cnse);
		    }
        }
        /// <summary>
        /// Transforms a copy, so applyTransform is never called on the receiver itself.
        /// </summary>
        public virtual FigureXYZ copyTransform(TransformXYZ transform) {
            FigureXYZ theCopy = copy();
            theCopy.applyTransform(transform);
            return theCopy;
        }
        public virtual FigureXYZ mirror(PlaneXYZ plane) {
            TransformXYZ transform = plane.mirrorAbout();
            return copyTransform(transform);
        }
        public virtual String getSignature() {
            return signature;
        }
        public virtual bool isClosed() {
            float[] vertexData = getVertexData().get();
            // Compares the first vertex with the last x, y, z triple of the flat array, coordinate
            // by coordinate within 1e-06; an empty array counts as not closed.
            if (vertexData.Length > 0 && System.Math.Abs((double)(vertexData[0]-vertexData[vertexData.Length-3]))<=1e-06 && System.Math.Abs((double)(vertexData[1]-vertexData[vertexData.Length-3+1]))<=1e-06 && System.Math.Abs((double)(vertexData[2]-vertexData[vertexData.Length-3+2]))<=1e-06)
                return true;
            else
                return false;
        }
        public virtual bool isOpen() {
            bool isOpen = true;
            // XOR with true negates, so this returns the opposite of isClosed.
            isOpen = isClosed()^isOpen;
            return isOpen;
        }
        public virtual void processPrimitives(IFigureFunctionXYZ function) {
            function.execute(this);
        }
        public virtual void setSignature(String signature) {
            this.signature = signature;
        }
        public virtual com.fenvovio.jgl.Sequence getClosedFigures() {
            return new com.fenvovio.jgl.Array();
        }
        public virtual com.fenvovio.jgl.Sequence getOpenFigures() {
            return new com.fenvovio.jgl.Array();
        }
        /// <summary>
        /// Builds the extent from getVertexCount points, reading vertex i from floats 3i, 3i+1 and
        /// 3i+2, and caches it; the empty result for fewer than two floats is not cached, so that
        /// test repeats on each call.
        /// </summary>
        public virtual ExtentXYZ getExtents() {
            if (meshExtents == null) {
                int vertexCount = getVertexCount();
                float[] vertexData = getVertexData().get();
                if (vertexData.Length < 2) {
                    return ExtentXYZ.EMPTY_XYZ;
                }
                PointXYZ[] vertices = new PointXYZ[vertexCount];
                for (int index = 0; index < vertexCount; index++)
                    vertices [index] = new PointXYZ (vertexData [index * 3], vertexData [index * 3 + 1], vertexData [index * 3 + 2]);
                meshExtents = new ExtentXYZ (vertices);
            }
            return meshExtents;
        }
        public virtual IPointHolderXYZ getEndHolder() {
            return null;
        }
        public virtual PointXYZ getMinorRadiusPoint() {
            return null;
        }
        public virtual IPointHolderXYZ getNearestEndHolder(PointXYZ testPoint) {
            IPointHolderXYZ startHolder = getStartHolder();
            IPointHolderXYZ endHolder = getEndHolder();
            IPointHolderXYZ resultHolder = null;
            // Returns null unless both end holders exist; otherwise the nearer one wins and a tie
            // goes to the end holder because the comparison is strict, so distances 2.0 and 2.0
            // return the end holder.
            if (startHolder == null)
                resultHolder = null;
            else if (endHolder == null)
                resultHolder = null;
            else {
                double startDistance = testPoint.distance (startHolder.getPoint ());
                double endDistance = testPoint.distance (endHolder.getPoint ());
                if (startDistance < endDistance)
                    resultHolder = startHolder;
                else
                    resultHolder = endHolder;
            }
            return resultHolder;
        }
        public virtual IPointHolderXYZ getStartHolder() {
            return null;
        }
        public virtual PointXYZ getMajorRadiusPoint() {
            return null;
        }
    }
}
