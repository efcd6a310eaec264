/*
 * Builds a UV parametric curve out of segments joined at discontinuities and answers the solver's
 * queries about it. Discontinuities are appended one at a time, each with the figure before and
 * after it, its t value, its position, and the 1st and 2nd points for each side. Each append moves
 * the upper limit to one past its t. The evaluator finds the segment holding a given t by scanning
 * the stored t values in order, so discontinuities are expected in increasing t. It then hands a
 * segment-local t to that segment's figure.
 */
namespace com.renvonix.dcm {
    using System;
    using com.renvonix.constraint;
    using com.renvonix.constraint.server;
    using com.renvonix.geometry;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using Array = com.fenvovio.jgl.Array;

    [JavaInterfaces("1;com/renvonix/constraint/IReferenceParametricUV;")]
    public class ApplicationParametricUV : ApplicationGeometryUV, IReferenceParametricUV {
        /// <summary>
        /// The eight sequences are parallel: index i holds the data added by the i-th call to
        /// addNextParametricDiscontinuity.
        /// </summary>
        private Sequence lower1st;

        private Sequence lower2nd;

        private Sequence lowerfigures;

        private Sequence pos;

        /// <summary>
        /// Holds TParameter objects, which the evaluator reads in index order.
        /// </summary>
        private Sequence tValue;

        private Sequence upper1st;

        private Sequence upper2nd;

        private Sequence upperfigures;

        /// <summary>
        /// Stays 0.0 in this class, so the first segment starts at t = 0.
        /// </summary>
        private double lowerBound;

        private double period;

        private double upperBound;

        /// <summary>
        /// Equals the number of discontinuities appended.
        /// </summary>
        private int nDiscons;

        public ApplicationParametricUV(DimensionSystemAdapterUV context) : 
                base(context, null, 4) {
            this.lower1st = new Array();
            this.lower2nd = new Array();
            this.lowerfigures = new Array();
            this.pos = new Array();
            this.tValue = new Array();
            this.upper1st = new Array();
            this.upper2nd = new Array();
            this.upperfigures = new Array();
            this.nDiscons = 0;
            this.lowerBound = 0.0;
            this.upperBound = 0.0;
            this.period = 0.0;
        }

        public virtual void addNextParametricDiscontinuity(
                IReferenceFigureUV figureA, IReferenceFigureUV figureB, 
                double tValue, PointUV pos, PointUV lower1ST, 
                PointUV lower2ND, PointUV upper1ST, PointUV upper2ND) {
            TParameter t = new TParameter(this, tValue);
            this.lowerfigures.@add(figureA);
            this.upperfigures.@add(figureB);
            ++(this.nDiscons);
            this.pos.@add(pos);
            this.lower1st.@add(lower1ST);
            this.lower2nd.@add(lower2ND);
            this.upper1st.@add(upper1ST);
            this.upper2nd.@add(upper2ND);
            this.tValue.@add(t);
            // The last segment is taken to end one unit past the newest t. With discontinuities at
            // 1.0 then 2.0, the limits become 0.0 and 3.0 and the period 3.0.
            this.upperBound = (tValue + 1.0);
            this.period = (this.upperBound - this.lowerBound);
        }

        [JavaFlags(4)]
        public override void implementGetParametricNDiscon(int[] n) {
            n[0] = this.nDiscons;
        }

        [JavaFlags(4)]
        public override void implementGetParametricDirection(double[] u, 
                double[] v) {
            java.lang.System.@out.println("Todo: implementGetParametricDirection().");
            u[0] = 1.0;
            v[0] = 0.0;
        }

        [JavaFlags(4)]
        public override void implementGetParametricDisconData(int n, int side, 
                double[] t, double[] u, double[] v, double[] u1, double[] v1, 
                double[] u2, double[] v2) {
            // n counts from 1, so n = 1 reads index 0. Side 1 reports the upper data and any other
            // side the lower data; a null stored point leaves its output slots unchanged.
            int nb = (n - 1);
            PointUV point = new PointUV(0.0, 0.0);
            if ((side == 1)) {
                TParameter param = ((TParameter)(this.tValue.at(nb)));
                t[0] = param.getTValue();
                point = ((PointUV)(this.pos.at(nb)));
                if ((point != null)) {
                    u[0] = point.u;
                    v[0] = point.v;
                }
                point = ((PointUV)(this.upper1st.at(nb)));
                if ((point != null)) {
                    u1[0] = point.u;
                    v1[0] = point.v;
                }
                point = ((PointUV)(this.upper2nd.at(nb)));
                if ((point != null)) {
                    u2[0] = point.u;
                    v2[0] = point.v;
                }
            }
            else {
                TParameter param = ((TParameter)(this.tValue.at(nb)));
                t[0] = param.getTValue();
                point = ((PointUV)(this.pos.at(nb)));
                if ((point != null)) {
                    u[0] = point.u;
                    v[0] = point.v;
                }
                point = ((PointUV)(this.lower1st.at(nb)));
                if ((point != null)) {
                    u1[0] = point.u;
                    v1[0] = point.v;
                }
                point = ((PointUV)(this.lower2nd.at(nb)));
                if ((point != null)) {
                    u2[0] = point.u;
                    v2[0] = point.v;
                }
            }
        }

        [JavaFlags(4)]
        public override void implementGetParametricLimits(double[] upper, 
                double[] lower) {
            upper[0] = this.upperBound;
            lower[0] = this.lowerBound;
        }

        [JavaFlags(4)]
        public override void implementGetParametricPeriod(double[] period) {
            period[0] = this.period;
        }

        [JavaFlags(4)]
        public override void implementParametricEvaluator(double t, double[] u, 
                double[] v, double[] u1, double[] v1, double[] u2, double[] v2) {
            int whichFigure = 0;
            int totalNSegs = 0;
            double left;
            double right;
            double paramRightBound;
            TParameter param = new TParameter(this);
            left = this.lowerBound;
            right = this.upperBound;
            // Walk the t values in order: the first one at or above t ends the segment, and each
            // one passed becomes the segment's left end. With t values 1.0 and 2.0, t = 1.5 stops
            // at i = 1 with left = 1.0 and totalNSegs = 1. t = 2.5 passes both, leaving left = 2.0
            // and totalNSegs = 2.
            for (int i = 0; (i < this.tValue.size()); i++) {
                param = ((TParameter)(this.tValue.at(i)));
                paramRightBound = param.getTValue();
                // A t within 1e-9 of a discontinuity counts as lying before it, so it goes to that
                // discontinuity's lower figure.
                if (((t < paramRightBound) 
                            || (java.lang.Math.abs((t - paramRightBound)) < 1e-09))) {
                    right = paramRightBound;
                    totalNSegs = i;
                    break;
                }
                left = paramRightBound;
                totalNSegs = (i + 1);
            }
            // Figures get t measured from the start of their own segment, so 1.5 becomes 0.5.
            t = (t - left);
            // Segment i is the lower figure of discontinuity i. Past the last discontinuity the
            // upper figure of the final one is used, so t = 2.5 with two discontinuities goes to
            // upperfigures index 1 with local t 0.5.
            if ((totalNSegs < this.lowerfigures.size())) {
                ApplicationGeometryUV figure = ((ApplicationGeometryUV)(this.
                            lowerfigures.at(totalNSegs)));
                figure.evaluator(t, u, v, u1, v1, u2, v2);
            }
            else {
                ApplicationGeometryUV figure = ((ApplicationGeometryUV)(this.
                            upperfigures.at((totalNSegs - 1))));
                figure.evaluator(t, u, v, u1, v1, u2, v2);
            }
        }

        /// <summary>
        /// The transform is not applied to any stored data.
        /// </summary>
        [JavaFlags(4)]
        public override void implementTransform(TransformUV transform) {
        }

        /// <summary>
        /// Wraps one discontinuity's t value together with the owning curve.
        /// </summary>
        [JavaFlags(34)]
        private class TParameter {
            private ApplicationParametricUV outer;

            private double value;

            public TParameter(ApplicationParametricUV a) {
                if ((a == null)) {
                    ObjectImpl.getClass(a);
                }
                this.outer = a;
                this.value = 0.0;
            }

            public TParameter(ApplicationParametricUV a, double t) {
                if ((a == null)) {
                    ObjectImpl.getClass(a);
                }
                this.outer = a;
                this.value = t;
            }

            public virtual double getTValue() {
                return this.value;
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
