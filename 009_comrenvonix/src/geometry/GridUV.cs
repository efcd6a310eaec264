/*
 * Rectangular snap grid in a UV plane that also produces mesh data for display. Origin, per-axis
 * spacings, width and height define it. The setters of geometry and scale call resetCachedData,
 * which rescales the spacings by adjustedScaleForDesign and drops the face data, so the next mesh
 * getter regenerates through checkMeshData. The active plane picks which of the u, v and w
 * spacings serve as the displayed axes, both for generated vertices and for snapping pick points.
 * Generated vertex counts are held to MAX_GRID_DIMENSION per axis by coarsening the spacing in
 * powers of two.
 */
using System;

namespace com.renvonix.geometry 
{
    [Serializable]
    public class GridUV : com.renvonix.utils.IDataMeshProducer 
    {
        public const int XY_PLANE = 1;
        public const int YZ_PLANE = 2;
        public const int ZX_PLANE = 3;
        /// <summary>
        /// Each vertex occupies x, y and z floats in vertexData; generateMeshData writes only x and
        /// y, leaving z at 0.
        /// </summary>
        private const int FLOATS_PER_VERTEX = 3;
        /// <summary>
        /// Upper bound on vertices along either axis of the generated mesh; larger counts are
        /// divided by growing powers of two.
        /// </summary>
        private const int MAX_GRID_DIMENSION = 40;

        private PointUV origin;
        private double uSpacing;
        private double vSpacing;
        private double wSpacing;
        private int activePlane;
        private double width;
        private double height;
        /// <summary>
        /// Multiplier applied to the raw spacings in resetCachedData to give the adjusted spacings
        /// used for meshing and snapping.
        /// </summary>
        private double adjustedScaleForDesign;
        private double scaleFactor;
        /// <summary>
        /// Raw spacing times adjustedScaleForDesign, kept current by resetCachedData; for example
        /// uSpacing 0.5 with a scale of 2 gives 1.0.
        /// </summary>
        private double adjustedUSpacing;
        private double adjustedVSpacing;
        private double adjustedWSpacing;
        [NonSerialized]
        private int vertexCount;
        [NonSerialized]
        private int faceDataSize;
        [NonSerialized]
        private float[] vertexData;
        [NonSerialized]
        private int[] faceData;
        [NonSerialized]
        private float[] normalData;
        [NonSerialized]
        private ExtentUV meshExtents;

        /// <summary>
        /// Plane and scales are set before modifyGrid because it calls resetCachedData, which
        /// multiplies by adjustedScaleForDesign; left at its default of 0, the adjusted spacings
        /// would all be 0. The w spacing is passed as 0.0.
        /// </summary>
        public GridUV(PointUV origin, double uSpacing, double vSpacing, double width, double height) 
        {
            this.activePlane = XY_PLANE;
            this.adjustedScaleForDesign = 1.0;
            this.scaleFactor = 1.0;
            modifyGrid(origin, uSpacing, vSpacing, 0.0, width, height);
        }

        public GridUV(PointUV origin, double uSpacing, double vSpacing, double wSpacing, double width, double height) 
        {
            this.activePlane = XY_PLANE;
            this.adjustedScaleForDesign = 1.0;
            this.scaleFactor = 1.0;
            modifyGrid(origin, uSpacing, vSpacing, wSpacing, width, height);
        }

        public virtual com.fenvovio.jgl.adapters.IntArray getFaceData() {
            // Each mesh getter first runs checkMeshData so the arrays match the current grid, then
            // wraps the array in an adapter.
            checkMeshData();
            return new com.fenvovio.jgl.adapters.IntArray(faceData);
        }

        public virtual int getFaceDataSize() {
            checkMeshData();
            return faceDataSize;
        }

        public virtual int getNormalCount() {
            checkMeshData();
            // Always reports zero normals, but the call still triggers mesh generation like the
            // other getters.
            return 0;
        }

        public virtual com.fenvovio.jgl.adapters.FloatArray getNormalData() {
            checkMeshData();
            return new com.fenvovio.jgl.adapters.FloatArray(normalData);
        }

        public virtual int getVertexCount() {
            checkMeshData();
            return vertexCount;
        }

        public virtual com.fenvovio.jgl.adapters.FloatArray getVertexData() {
            checkMeshData();
            return new com.fenvovio.jgl.adapters.FloatArray(vertexData);
        }

        /// <summary>
        /// No native mesh handle exists; callers get false here and 0 from getMeshHandle.
        /// </summary>
        public virtual bool hasMeshHandle() {
            return false;
        }

        public virtual int getMeshHandle() {
            return 0;
        }

        public virtual PointUV findClosestGridPoint(PointUV pickPoint) {
            // Counts whole spacings to the pick coordinate by adding half a spacing to the
            // absolute offset and truncating, which rounds to the nearest grid line: with origin u
            // 0, adjusted spacing 2 and pick u -3.2, (3.2 + 1) / 2 = 2.1 gives 2 intervals,
            // negated below to -2, so u snaps to -4. These use the adjusted u and v spacings
            // whatever the active plane.
            int numberOfUIntervals = com.ms.vjsharp.util.Utilities.doubleToInt((Math.Abs(pickPoint.u - origin.u) + adjustedUSpacing / 2) / adjustedUSpacing);
            int numberOfVIntervals = com.ms.vjsharp.util.Utilities.doubleToInt((Math.Abs(pickPoint.v - origin.v) + adjustedVSpacing / 2) / adjustedVSpacing);
            // The sign is taken from the offset of the pick coordinate to the origin, and the
            // returned point is measured from the origin.
            if (pickPoint.u - origin.u < 0.0)
                numberOfUIntervals = -numberOfUIntervals;
            if (pickPoint.v - origin.v < 0.0)
                numberOfVIntervals = -numberOfVIntervals;
            return new PointUV(origin.u + numberOfUIntervals * adjustedUSpacing, origin.v + numberOfVIntervals * adjustedVSpacing);
        }

        public virtual PointXYZ findClosestGridPoint(PointXYZ pickPoint) 
        {
            // Same rounding as the UV version, but the spacings follow the active plane, and x, y
            // and z are measured from origin u, origin v and 0; with XY active, w spacing 1 and z
            // 2.6, (2.6 + 0.5) / 1 gives 3 intervals, so z snaps to 3.
            int numberOfUIntervals = com.ms.vjsharp.util.Utilities.doubleToInt((Math.Abs(pickPoint.x - getOrigin().u) + getAdjustedDisplayedUSpacing() / 2) / getAdjustedDisplayedUSpacing());
            int numberOfVIntervals = com.ms.vjsharp.util.Utilities.doubleToInt((Math.Abs(pickPoint.y - getOrigin().v) + getAdjustedDisplayedVSpacing() / 2) / getAdjustedDisplayedVSpacing());
            int numberOfWIntervals = com.ms.vjsharp.util.Utilities.doubleToInt((Math.Abs(pickPoint.z) + getAdjustedDisplayedWSpacing() / 2) / getAdjustedDisplayedWSpacing());
            if (pickPoint.x - getOrigin().u < 0.0)
                numberOfUIntervals = -numberOfUIntervals;
            if (pickPoint.y - getOrigin().v < 0.0)
                numberOfVIntervals = -numberOfVIntervals;
            if (pickPoint.z < 0.0)
                numberOfWIntervals = -numberOfWIntervals;
            return new PointXYZ(getOrigin().u + numberOfUIntervals * getAdjustedDisplayedUSpacing(), getOrigin().v + numberOfVIntervals * getAdjustedDisplayedVSpacing(), numberOfWIntervals * getAdjustedDisplayedWSpacing());
        }

        public virtual double getHeight() {
            return height;
        }

        public virtual ExtentUV getMeshExtents() {
            // Computed only when null, so a value stored by setMeshExtents is returned as is.
            // Example: origin (10, 10), width 4 and height 2 give corners (8, 9) and (12, 11).
            if (meshExtents == null) 
            {
                // The corners of this extent lie at origin minus and plus half the width and
                // height.
                meshExtents = new ExtentUV(origin.subtract(new PointUV(width / 2, height / 2)), origin.add(new PointUV(width / 2, height / 2)));
            }
            return meshExtents;
        }

        public virtual PointUV getOrigin() {
            return origin;
        }

        public virtual double getScaleFactor() {
            return scaleFactor;
        }

        public virtual double getUSpacing() {
            return uSpacing;
        }

        public virtual double getVSpacing() {
            return vSpacing;
        }

        public virtual double getWSpacing() {
            return wSpacing;
        }

        public virtual double getWidth() {
            return width;
        }

        /// <summary>
        /// Leaves wSpacing as it was; only the six-argument overload replaces it.
        /// </summary>
        public virtual void modifyGrid(PointUV origin, double uSpacing, double vSpacing, double width, double height) 
        {
            this.origin = origin;
            this.uSpacing = uSpacing;
            this.vSpacing = vSpacing;
            this.width = width;
            this.height = height;
            resetCachedData();
        }

        public virtual void modifyGrid(PointUV origin, double uSpacing, double vSpacing, double wSpacing, double width, double height) 
        {
            this.origin = origin;
            this.uSpacing = uSpacing;
            this.vSpacing = vSpacing;
            this.wSpacing = wSpacing;
            this.width = width;
            this.height = height;
            resetCachedData();
        }

        /// <summary>
        /// Does not call resetCachedData, so mesh data already generated keeps the spacing of the
        /// previous plane until another setter clears it.
        /// </summary>
        public virtual void setActivePlane(int targetPlane) {
            this.activePlane = targetPlane;
        }

        /// <summary>
        /// resetCachedData does not touch meshExtents, so the stored extent is what
        /// generateMeshData sizes the next mesh from.
        /// </summary>
        public virtual void setMeshExtents(ExtentUV meshExtents) {
            this.meshExtents = meshExtents;
            resetCachedData();
        }

        public virtual void setHeight(double height) {
            this.height = height;
            resetCachedData();
        }

        public virtual void setOrigin(PointUV origin) {
            this.origin = origin;
            resetCachedData();
        }

        /// <summary>
        /// Only adjustedScaleForDesign feeds the adjusted spacings; scaleFactor is stored for
        /// getScaleFactor.
        /// </summary>
        public virtual void setScaleFactor(double scaleFactor, double adjustedScaleForDesign) 
        {
            this.scaleFactor = scaleFactor;
            this.adjustedScaleForDesign = adjustedScaleForDesign;
            resetCachedData();
        }

        public virtual void setUSpacing(double uSpacing) {
            this.uSpacing = uSpacing;
            resetCachedData();
        }

        public virtual void setVSpacing(double vSpacing) {
            this.vSpacing = vSpacing;
            resetCachedData();
        }

        public virtual void setWSpacing(double wSpacing) {
            this.wSpacing = wSpacing;
            resetCachedData();
        }

        /// <summary>
        /// Maps the raw spacings by active plane: XY shows u, YZ shows v, ZX shows w; any other
        /// plane value falls back to the adjusted u spacing.
        /// </summary>
        public virtual double getDisplayedUSpacing() 
        {
            double displayedUSpacing;
            switch (activePlane) 
            {
                case XY_PLANE:
                    displayedUSpacing = uSpacing;
                    break;
                case YZ_PLANE:
                    displayedUSpacing = vSpacing;
                    break;
                case ZX_PLANE:
                    displayedUSpacing = wSpacing;
                    break;
                default:
                    displayedUSpacing = adjustedUSpacing;
                    break;
            }
            return displayedUSpacing;
        }
        /// <summary>
        /// Raw v-axis spacing per plane: XY uses v, YZ uses w, ZX uses u; unknown planes fall back
        /// to the adjusted v spacing.
        /// </summary>
        public virtual double getDisplayedVSpacing() 
        {
            double displayedVSpacing;
            switch (activePlane) 
            {
                case XY_PLANE:
                    displayedVSpacing = vSpacing;
                    break;
                case YZ_PLANE:
                    displayedVSpacing = wSpacing;
                    break;
                case ZX_PLANE:
                    displayedVSpacing = uSpacing;
                    break;
                default:
                    displayedVSpacing = adjustedVSpacing;
                    break;
            }
            return displayedVSpacing;
        }

        public virtual void setWidth(double width) {
            this.width = width;
            resetCachedData();
        }

        private void checkMeshData() {
            // Generation is keyed on faceData being null, which resetCachedData sets.
            if (this.faceData == null) {
                generateMeshData();
            }
        }

        /// <summary>
        /// Adjusted counterparts of the displayed spacings; across the three methods XY keeps u, v,
        /// w, YZ uses v, w, u and ZX uses w, u, v.
        /// </summary>
        private double getAdjustedDisplayedUSpacing() 
        {
            double displayedUSpacing;
            switch (activePlane) 
            {
                case XY_PLANE:
                    displayedUSpacing = adjustedUSpacing;
                    break;
                case YZ_PLANE:
                    displayedUSpacing = adjustedVSpacing;
                    break;
                case ZX_PLANE:
                    displayedUSpacing = adjustedWSpacing;
                    break;
                default:
                    displayedUSpacing = adjustedUSpacing;
                    break;
            }
            return displayedUSpacing;
        }
        private double getAdjustedDisplayedVSpacing() 
        {
            double displayedVSpacing;
            switch (activePlane) 
            {
                case XY_PLANE:
                    displayedVSpacing = adjustedVSpacing;
                    break;
                case YZ_PLANE:
                    displayedVSpacing = adjustedWSpacing;
                    break;
                case ZX_PLANE:
                    displayedVSpacing = adjustedUSpacing;
                    break;
                default:
                    displayedVSpacing = adjustedVSpacing;
                    break;
            }
            return displayedVSpacing;
        }

        private double getAdjustedDisplayedWSpacing() 
        {
            double displayedWSpacing;
            switch (activePlane) 
            {
                case XY_PLANE:
                    displayedWSpacing = adjustedWSpacing;
                    break;
                case YZ_PLANE:
                    displayedWSpacing = adjustedUSpacing;
                    break;
                case ZX_PLANE:
                    displayedWSpacing = adjustedVSpacing;
                    break;
                default:
                    displayedWSpacing = adjustedWSpacing;
                    break;
            }
            return displayedWSpacing;
        }

        private void generateMeshData() 
        {
            // Extents are read first so the counts reflect the current, or explicitly set, extent
            // size.
            double newWidth = getMeshExtents().getWidth();
            double newHeight = getMeshExtents().getHeight();
            int adjuster = 1;
            int adjusterB = 1;
            double displayedUSpacing = getAdjustedDisplayedUSpacing();
            double displayedVSpacing = getAdjustedDisplayedVSpacing();
            int uCount = com.ms.vjsharp.util.Utilities.doubleToInt(newWidth / displayedUSpacing);
            int vCount = com.ms.vjsharp.util.Utilities.doubleToInt(newHeight / displayedVSpacing);
            // Shrinks the count by doubling the divisor until it fits: width 100 at spacing 1
            // gives 100, then 50 at adjuster 2, then 25 at adjuster 4. Each pass recomputes from
            // the full quotient, not from the previous count.
            while (uCount > MAX_GRID_DIMENSION) {
                uCount = com.ms.vjsharp.util.Utilities.doubleToInt(newWidth / displayedUSpacing) / (adjuster *= 2);
            }
            while (vCount > MAX_GRID_DIMENSION) {
                vCount = com.ms.vjsharp.util.Utilities.doubleToInt(newHeight / displayedVSpacing) / (adjusterB *= 2);
            }

            // Spacing grows by the same factor so the coarser grid still spans the extent; in the
            // example the spacing becomes 4.
            double adjustedDisplayedUSpacing = displayedUSpacing * adjuster;
            double adjustedDisplayedVSpacing = displayedVSpacing * adjusterB;
            vertexCount = uCount * vCount;
            vertexData = new float[vertexCount * FLOATS_PER_VERTEX];
            // Starts about half the grid before the origin; with 25 columns,
            // java.lang.Math.round(12.5) is 13, so the first u is origin.u minus 52 at spacing 4.
            double startU = origin.u - java.lang.Math.round((double)uCount / 2) * adjustedDisplayedUSpacing;
            double startV = origin.v - java.lang.Math.round((double)vCount / 2) * adjustedDisplayedVSpacing;

            for (int v = 0; v < vCount; v++)
            {
                for (int u = 0; u < uCount; u++)
                {
                    // Vertices are stored row by row with u varying fastest, so vertex (u, v)
                    // starts at float (u + v * uCount) * 3.
                    int vertexOffset = (u + v * uCount) * FLOATS_PER_VERTEX;
                    vertexData[vertexOffset + 0] = (float)(startU + u * adjustedDisplayedUSpacing);
                    vertexData[vertexOffset + 1] = (float)(startV + v * adjustedDisplayedVSpacing);
                }
            }
        }

        private void resetCachedData() 
        {
            // Dropping faceData makes checkMeshData regenerate on next access; the adjusted
            // spacings are recomputed here so every caller leaves them consistent with the current
            // scale.
            this.faceData = null;
            this.adjustedUSpacing = this.uSpacing * this.adjustedScaleForDesign;
            this.adjustedVSpacing = this.vSpacing * this.adjustedScaleForDesign;
            this.adjustedWSpacing = this.wSpacing * this.adjustedScaleForDesign;
        }

        #region Java class Object

        #region Method MemberwiseClone
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        #endregion

        #region Method ToString
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        #endregion

        #endregion
    }
}
