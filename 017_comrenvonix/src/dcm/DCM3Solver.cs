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

        private ConstraintContextXYZ context;

        private const double MACHINE_DELTA_ERROR = 0.000001;

        public DCM3Solver(DimensionSystemAdapterXYZ context) {
            this.context = context;
        }

        public DCM3Solver() {
            context = ConstraintContextFactory.getSingleton().newInstanceXYZ();
        }

        public virtual BSplineCurveXYZ createBSplineByInterpolation(double[] points, int degree, VectorXYZ slopeAtStart, VectorXYZ slopeAtEnd, VectorXYZ curvatureAtStart, VectorXYZ curvatureAtEnd, java.lang.Double startDerivMagnitude, java.lang.Double endDerviMagnitude) {
            // Returns null when the coordinates cannot be turned into interpolation data.
            DCM3BSplineData BSplineData = DCM3BSplineData.fromInterpolatedCoordinates(points, degree, slopeAtStart, slopeAtEnd, startDerivMagnitude, endDerviMagnitude);
            if (BSplineData==null)
                return null;
            BSplineCurveXYZ bSpline = createBSplineByInterpolation(BSplineData.ipDegree, BSplineData.ipPeriodicity, BSplineData.ipRationality, BSplineData.ipRigidity, BSplineData.ipVectors, BSplineData.ipParameters, BSplineData.ipTypes, BSplineData.ipWeights, BSplineData.ipDurations);
            // The interpolation data is cleared after the solver call, so it cannot be reused.
            BSplineData.clear();
            return bSpline;
        }

        public virtual bool changeBSplineSlopeAtParameter(BSplineCurveXYZ bSpline, double parameter, VectorXYZ slope) {
            // The solver works on a copy, so the caller's curve changes only after the
            // modification succeeds. On an early false return, bSpline is left untouched.
            ApplicationBSplineCurveXYZ applicationBSpline = (ApplicationBSplineCurveXYZ)context.newReferenceControlPointBSpline((BSplineCurveXYZ)bSpline.copy());
            applicationBSpline.includeInSolution();
            // A zero reference means the solver did not register the curve, so there is nothing to
            // modify. In that case the figure is not removed from the solution.
            if (applicationBSpline.getReference()==0)
                return false;
            bool modified = context.modifyBSplineGeometry(applicationBSpline, parameter, slope);
            if (!modified)
                return false;
            BSplineCurveXYZ bSpline1 = (BSplineCurveXYZ)applicationBSpline.getBSpline().copy();
            applicationBSpline.removeFromSolution();
            applicationBSpline.setBSpline(null);
            applicationBSpline = null;
            // Only the control points and knot vector are copied back. Degree and other flags keep
            // the caller's values.
            bSpline.setControlPoints(bSpline1.getControlPoints());
            bSpline.setKnotVector(bSpline1.getKnotVector());
            bSpline1 = null;
            return true;
        }

        public virtual bool evaluateBSplineAtParameter(BSplineCurveXYZ bSpline, double parameter, int numDerivatives, bool evaluateAtUpperSide, double[] results) {
            // Unlike the slope change, this wraps the caller's curve directly, without a copy.
            ApplicationBSplineCurveXYZ applicationBSplineCurveXYZ = (ApplicationBSplineCurveXYZ)context.newReferenceControlPointBSpline(bSpline);
            applicationBSplineCurveXYZ.includeInSolution();
            if (applicationBSplineCurveXYZ.getReference()==0)
                return false;
            // The solver expects the side flag as an integer, with 1 for the upper side and 0 for
            // the lower.
            int num = evaluateAtUpperSide?1:0;
            System.Array splineDerivatives = new double[0];
            int num1 = context.getSystem().getSplineDerivatives(ApplicationGeometryXYZCallback.newInstance(applicationBSplineCurveXYZ), parameter, numDerivatives, num, ref splineDerivatives);
            double[] dArray = (double[])splineDerivatives;
            // Results are copied only on a zero status. results must hold at least as many entries
            // as the solver returns, or an index error is raised.
            if (num1==0) {
                for (int i = 0; i<dArray.Length; i++)
                    results[i] = dArray[i];
            }
            dArray = null;
            splineDerivatives = null;
            // The figure is detached and its curve reference cleared before returning, so the
            // caller's curve is no longer held by the solver.
            applicationBSplineCurveXYZ.removeFromSolution();
            applicationBSplineCurveXYZ.setBSpline(null);
            applicationBSplineCurveXYZ = null;
            return num1==0;
        }

        public virtual void evaluateAll() {
            context.evaluateAll(null);
        }

        public virtual ConstraintContextXYZ getContext() {
            return context;
        }

        public virtual void terminate() {
            context.terminate();
        }

        public virtual void writeJournal(string filename) {
            context.writeJournal(filename, 1);
        }

        public virtual void writeDebugFile(string str) {
            context.writeDebugFile(str);
        }

        public virtual BSplineCurveXYZ createBSplineByInterpolation(int ipDegree, int ipPeriodicity, int ipRationality, int ipRigidity, double[] ipVectors, double[] ipParameters, int[] ipTypes, double[] ipWeights, int[] ipDurations) {
            int num = 0;
            int num2 = 0;
            ApplicationBSplineCurveXYZ applicationBSplineCurveXYZ = (ApplicationBSplineCurveXYZ)context.newReferenceInterpolatedBSpline(null, null);
            // ipVectors is a flat xyz array, so the point count is its length divided by 3; for
            // example, 12 doubles give 4 points.
            int length = ipVectors.Length / 3;
            int[] numArray = new int[1];
            System.Array dArray = ipVectors;
            System.Array dArray1 = ipParameters;
            System.Array numArray1 = ipTypes;
            System.Array numArray2 = numArray;
            System.Array numArray3 = ipDurations;
            System.Array dArray2 = ipWeights;
            // The arrays are passed by ref as System.Array because the COM interop signature takes
            // SAFEARRAY references. A nonzero status means the spline was not built, and null is
            // returned.
            int num3 = context.getSystem().addSplineFromInterpolationPoints(ApplicationGeometryXYZCallback.newInstance(applicationBSplineCurveXYZ), length, ipDegree, ipPeriodicity, ipRationality, ipRigidity, ref dArray, ref dArray1, ref numArray1, ref numArray2, ref dArray2, ref numArray3);
            if (num3!=0) {
                ApplicationContext.logVerbose(new StringBuffer().append("DCM3Solver:createBSplineByInterpolation () - Failed to create interpolated spline : DCM3_BS_STATUS = ").append(num3).ToString());
                return null;
            }
            int[] numArray4 = new int[1];
            int[] numArray5 = new int[1];
            int[] numArray6 = new int[1];
            int[] numArray7 = new int[1];
            int[] numArray8 = new int[1];
            // The five out values are read in this order: degree, control point count,
            // periodicity, rationality and knot count. They are then passed to enquireSplineData
            // in that same order.
            num3 = context.getSystem().enquireSplineProperties(ApplicationGeometryXYZCallback.newInstance(applicationBSplineCurveXYZ), ref numArray4[0], ref numArray5[0], ref numArray6[0], ref numArray7[0], ref numArray8[0]);
            if (num3!=0) {
                ApplicationContext.logVerbose(new StringBuffer().append("DCM3Solver:createBSplineByInterpolation () - Failed to enquire spline properties : DCM3_BS_STATUS = ").append(num3).ToString());
                return null;
            }
            System.Array dArray3 = new double[0];
            System.Array dArray4 = new double[0];
            System.Array dArray5 = new double[0];
            System.Array numArray9 = new int[0];
            num = 0;
            num2 = 0;
            // num and num2 are always zero when this call is made.
            num3 = context.getSystem().enquireSplineData(ApplicationGeometryXYZCallback.newInstance(applicationBSplineCurveXYZ), numArray4[0], num, num2, numArray5[0], numArray6[0], numArray7[0], numArray8[0], ref dArray3, ref dArray4, ref dArray5, ref numArray9);
            if (num3!=0) {
                ApplicationContext.logVerbose(new StringBuffer().append("DCM3Solver:createBSplineByInterpolation () - Failed to enquire spline data : DCM3_BS_STATUS = ").append(num3).ToString());
                return null;
            }
            double[] dArray6 = (double[])dArray3;
            double[] dArray7 = (double[])dArray4;
            double[] dArray8 = (double[])dArray5;
            // A periodicity value of 1 is taken as periodic.
            bool flag = numArray6[0]==1;
            PointXYZ pointXYZ = new PointXYZ((double)dArray7[0], (double)dArray7[1], (double)dArray7[2]);
            // The last control point is read from the final three doubles of the flat array, so at
            // least one xyz triple must be present. An empty result would fail with an index
            // error.
            PointXYZ pointXYZ1 = new PointXYZ((double)dArray7[dArray7.Length - 3], (double)dArray7[dArray7.Length - 2], (double)dArray7[dArray7.Length - 1]);
            // The curve is marked closed only when the first and last control points compare
            // equal.
            bool flag2 = pointXYZ.Equals(pointXYZ1);
            BSplineCurveXYZ bSplineCurveXYZ = new BSplineCurveXYZ(numArray5[0], flag, flag2, numArray4[0], dArray7, dArray8, dArray6);
            numArray4 = null;
            numArray5 = null;
            numArray6 = null;
            numArray7 = null;
            numArray8 = null;
            dArray6 = null;
            dArray7 = null;
            dArray8 = null;
            // The temporary reference figure is removed only on success. On the early null returns
            // it is left in the context.
            context.removeReferenceFigure(applicationBSplineCurveXYZ);
            applicationBSplineCurveXYZ = null;
            return bSplineCurveXYZ;
        }

        private void evaluateAllMinimum() {
            context.evaluateAll(null);
        }

        private void evaluateAll(IReferenceGeometryList softReferenceList) {
            context.evaluateAll(null);
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual object MemberwiseClone() {
            // The Java clone hook is called first, so an object that does not support cloning
            // fails before the memberwise copy is made.
            ObjectImpl.clone(this);
            object obj = base.MemberwiseClone();
            return obj;
        }

        [JavaFlags(4227073)]
        public override string ToString() {
            string jloToString = ObjectImpl.jloToString(this);
            return jloToString;
        }
    }
}
