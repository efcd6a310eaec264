/*
 * Wraps a 3D constraint context to build, reshape and evaluate B-spline curves through the
 * context's solver system. Each spline operation registers a temporary application spline with the
 * context and calls the solver through a geometry callback. It then copies the results into a
 * plain BSplineCurveXYZ and detaches the temporary spline. Interpolated curves need three solver
 * calls in this order: add the spline from interpolation points, enquire its properties, then
 * enquire its data using those properties. The context is the only state the methods share; the
 * remaining public methods pass evaluation, journaling, debug output and termination straight to
 * it.
 */
using System;
using com.renvonix.constraint;
using COMCallbackWrappers.dcm;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.dcm {
    [Serializable]
    public class DCM3Solver: IDCM3Constants
    {

        /// <summary>
        /// Set once by a constructor and used by every method below.
        /// </summary>
        private ConstraintContextXYZ context;

        private const double MACHINE_DELTA_ERROR = 0.000001;

        /// <summary>
        /// Wraps a context the caller already holds, so calling terminate on this solver also
        /// terminates that context.
        /// </summary>
        public DCM3Solver(DimensionSystemAdapterXYZ context) {
            this.context = context;
        }

        /// <summary>
        /// Obtains a new XYZ context from the factory singleton.
        /// </summary>
        public DCM3Solver() {
            context = ConstraintContextFactory.getSingleton().newInstanceXYZ();
        }

        /// <summary>
        /// Converts raw coordinates and end conditions into the solver's interpolation arrays
        /// through DCM3BSplineData, then hands them to the array overload. It returns null when the
        /// conversion yields nothing or when the overload fails.
        /// </summary>
        public virtual BSplineCurveXYZ createBSplineByInterpolation(double[] points, int degree, VectorXYZ slopeAtStart, VectorXYZ slopeAtEnd, VectorXYZ curvatureAtStart, VectorXYZ curvatureAtEnd, java.lang.Double startDerivMagnitude, java.lang.Double endDerviMagnitude) {
            DCM3BSplineData BSplineData = DCM3BSplineData.fromInterpolatedCoordinates(points, degree, slopeAtStart, slopeAtEnd, startDerivMagnitude, endDerviMagnitude);
            if (BSplineData==null)
                return null;
            BSplineCurveXYZ bSpline = createBSplineByInterpolation(BSplineData.ipDegree, BSplineData.ipPeriodicity, BSplineData.ipRationality, BSplineData.ipRigidity, BSplineData.ipVectors, BSplineData.ipParameters, BSplineData.ipTypes, BSplineData.ipWeights, BSplineData.ipDurations);
            // Cleared only after the overload has returned, because the overload passes these
            // arrays directly to the solver.
            BSplineData.clear();
            return bSpline;
        }

        public virtual bool changeBSplineSlopeAtParameter(BSplineCurveXYZ bSpline, double parameter, VectorXYZ slope) {
            // Works on a copy, so the caller's curve is left unchanged when registration or
            // modification fails. Only on success are its control points and knot vector replaced.
            ApplicationBSplineCurveXYZ applicationBSpline = (ApplicationBSplineCurveXYZ)context.newReferenceControlPointBSpline((BSplineCurveXYZ)bSpline.copy());
            applicationBSpline.includeInSolution();
            // A reference of zero is treated as failure before any solver call is made.
            if (applicationBSpline.getReference()==0)
                return false;
            bool modified = context.modifyBSplineGeometry(applicationBSpline, parameter, slope);
            if (!modified)
                return false;
            // Copied before detaching, because setBSpline(null) below drops the spline held by the
            // application object.
            BSplineCurveXYZ modifiedSpline = (BSplineCurveXYZ)applicationBSpline.getBSpline().copy();
            applicationBSpline.removeFromSolution();
            applicationBSpline.setBSpline(null);
            applicationBSpline = null;
            // Only control points and knots are carried back; degree, periodicity and the other
            // fields of the caller's curve keep their values.
            bSpline.setControlPoints(modifiedSpline.getControlPoints());
            bSpline.setKnotVector(modifiedSpline.getKnotVector());
            modifiedSpline = null;
            return true;
        }

        /// <summary>
        /// Registers the caller's curve itself rather than a copy, then asks the solver for the
        /// position and derivatives at the parameter. results is filled only when the status is 0,
        /// and it must be at least as long as the array the solver returns.
        /// </summary>
        public virtual bool evaluateBSplineAtParameter(BSplineCurveXYZ bSpline, double parameter, int numDerivatives, bool evaluateAtUpperSide, double[] results) {
            ApplicationBSplineCurveXYZ applicationBSplineCurveXYZ = (ApplicationBSplineCurveXYZ)context.newReferenceControlPointBSpline(bSpline);
            applicationBSplineCurveXYZ.includeInSolution();
            if (applicationBSplineCurveXYZ.getReference()==0)
                return false;
            // 1 selects the upper side of the parameter and 0 the lower side; this matters at a
            // knot, where derivatives can differ between sides.
            int side = evaluateAtUpperSide?1:0;
            // Empty placeholder that the solver replaces through the ref argument.
            System.Array splineDerivatives = new double[0];
            int status = context.getSystem().getSplineDerivatives(ApplicationGeometryXYZCallback.newInstance(applicationBSplineCurveXYZ), parameter, numDerivatives, side, ref splineDerivatives);
            double[] derivativeValues = (double[])splineDerivatives;
            if (status==0) {
                for (int i = 0; i<derivativeValues.Length; i++)
                    results[i] = derivativeValues[i];
            }
            derivativeValues = null;
            splineDerivatives = null;
            applicationBSplineCurveXYZ.removeFromSolution();
            applicationBSplineCurveXYZ.setBSpline(null);
            applicationBSplineCurveXYZ = null;
            return status==0;
        }

        /// <summary>
        /// Re-evaluates the whole context with no soft reference list.
        /// </summary>
        public virtual void evaluateAll() {
            context.evaluateAll(null);
        }

        public virtual ConstraintContextXYZ getContext() {
            return context;
        }

        public virtual void terminate() {
            context.terminate();
        }

        /// <summary>
        /// Writes the context journal to filename with a fixed second argument of 1.
        /// </summary>
        public virtual void writeJournal(string filename) {
            context.writeJournal(filename, 1);
        }

        public virtual void writeDebugFile(string fileName) {
            context.writeDebugFile(fileName);
        }

        /// <summary>
        /// Builds a curve from solver interpolation arrays. ipVectors holds x, y, z triples, so the
        /// point count is its length divided by three; for example, 12 values give 4 points. Any
        /// non-zero solver status is logged and the method returns null.
        /// </summary>
        public virtual BSplineCurveXYZ createBSplineByInterpolation(int ipDegree, int ipPeriodicity, int ipRationality, int ipRigidity, double[] ipVectors, double[] ipParameters, int[] ipTypes, double[] ipWeights, int[] ipDurations) {
            int startIndex = 0;
            int endIndex = 0;
            // Created with no geometry; its callback is the handle that the three solver calls
            // below use to refer to the same spline.
            ApplicationBSplineCurveXYZ applicationBSplineCurveXYZ = (ApplicationBSplineCurveXYZ)context.newReferenceInterpolatedBSpline(null, null);
            int length = ipVectors.Length / 3;
            // One-element handle array, passed by reference like the other inputs.
            int[] handles = new int[1];
            System.Array vectorArray = ipVectors;
            System.Array parameterArray = ipParameters;
            System.Array typeArray = ipTypes;
            System.Array handleArray = handles;
            System.Array durationArray = ipDurations;
            System.Array weightArray = ipWeights;
            int status = context.getSystem().addSplineFromInterpolationPoints(ApplicationGeometryXYZCallback.newInstance(applicationBSplineCurveXYZ), length, ipDegree, ipPeriodicity, ipRationality, ipRigidity, ref vectorArray, ref parameterArray, ref typeArray, ref handleArray, ref weightArray, ref durationArray);
            if (status!=0) {
                ApplicationContext.logVerbose(new StringBuffer().append("DCM3Solver:createBSplineByInterpolation () - Failed to create interpolated spline : DCM3_BS_STATUS = ").append(status).ToString());
                return null;
            }
            int[] controlPointCount = new int[1];
            int[] degree = new int[1];
            int[] periodicity = new int[1];
            int[] rationality = new int[1];
            int[] rigidity = new int[1];
            // The five out values are read in this order: control point count, degree,
            // periodicity, rationality and rigidity. They are then passed to enquireSplineData
            // in that same order.
            status = context.getSystem().enquireSplineProperties(ApplicationGeometryXYZCallback.newInstance(applicationBSplineCurveXYZ), ref controlPointCount[0], ref degree[0], ref periodicity[0], ref rationality[0], ref rigidity[0]);
            if (status!=0) {
                ApplicationContext.logVerbose(new StringBuffer().append("DCM3Solver:createBSplineByInterpolation () - Failed to enquire spline properties : DCM3_BS_STATUS = ").append(status).ToString());
                return null;
            }
            System.Array knotData = new double[0];
            System.Array controlPointData = new double[0];
            System.Array weightData = new double[0];
            System.Array controlHandleData = new int[0];
            startIndex = 0;
            endIndex = 0;
            // startIndex and endIndex are always zero when this call is made.
            status = context.getSystem().enquireSplineData(ApplicationGeometryXYZCallback.newInstance(applicationBSplineCurveXYZ), controlPointCount[0], startIndex, endIndex, degree[0], periodicity[0], rationality[0], rigidity[0], ref knotData, ref controlPointData, ref weightData, ref controlHandleData);
            if (status!=0) {
                ApplicationContext.logVerbose(new StringBuffer().append("DCM3Solver:createBSplineByInterpolation () - Failed to enquire spline data : DCM3_BS_STATUS = ").append(status).ToString());
                return null;
            }
            double[] knotVector = (double[])knotData;
            double[] controlPoints = (double[])controlPointData;
            double[] weights = (double[])weightData;
            // A periodicity value of 1 is read as periodic; any other value is not.
            bool periodic = periodicity[0]==1;
            // Closedness comes from geometry rather than from the solver: the curve counts as
            // closed when the first and last x, y, z triples compare equal, for example when both
            // are (0, 0, 0). At least one point, which is three values, is required.
            PointXYZ firstControlPoint = new PointXYZ(controlPoints[0], controlPoints[1], controlPoints[2]);
            PointXYZ lastControlPoint = new PointXYZ(controlPoints[controlPoints.Length - 3], controlPoints[controlPoints.Length - 2], controlPoints[controlPoints.Length - 1]);
            bool closed = firstControlPoint.Equals(lastControlPoint);
            BSplineCurveXYZ bSplineCurveXYZ = new BSplineCurveXYZ(degree[0], periodic, closed, controlPointCount[0], controlPoints, weights, knotVector);
            controlPointCount = null;
            degree = null;
            periodicity = null;
            rationality = null;
            rigidity = null;
            knotVector = null;
            controlPoints = null;
            weights = null;
            // The temporary reference figure is removed only after its data has been copied into
            // the new curve.
            context.removeReferenceFigure(applicationBSplineCurveXYZ);
            applicationBSplineCurveXYZ = null;
            return bSplineCurveXYZ;
        }

        /// <summary>
        /// Runs the same full evaluation as evaluateAll, with null as the soft reference list.
        /// </summary>
        private void evaluateAllMinimum() {
            context.evaluateAll(null);
        }

        private void evaluateAll(IReferenceGeometryList softReferenceList) {
            context.evaluateAll(null);
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual object MemberwiseClone() {
            // ObjectImpl.clone is called first, then a shallow copy is returned, so the copy
            // shares the original's context.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Text comes from the shared ObjectImpl helper rather than from any field of this class.
        /// </summary>
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
