/*
 * Converts 2D B-spline curves between BSplineCurveUV objects and Rose entities. On export,
 * getNurbCurveUV repackages the curve as a NurbCurveUV: flat coordinates become PointUV objects,
 * missing weights become all ones, and the knot vector is split into distinct knots plus
 * multiplicities. The knot type comes from the uniform and quasi-uniform checks, which share the
 * static tolerance tol. Import is handed to ArcImportHelper, and the IReferenceDependent methods
 * are empty, so no dependent index is written or read.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.rose;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using NurbCurveUV = com.renvonix.rose.RoseUtility.NurbCurveUV;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Exports/imports B-spline curves in 2D.
    /// </summary>
    [JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependent;")]
    public sealed class BSplineCurveSponsorUV : ConversionSponsor, IReferenceDependent
    {
        // Constructor
        [JavaFlags(0)]
        public BSplineCurveSponsorUV(STEPConverter converter)
         : 
            base(converter, 
                 java.lang.Class.FromType(typeof(BSplineCurveUV)), 
                 "b_spline_curve_with_knots" + "_and_" + "rational_b_spline_curve")
        {
        }

        //Interface to IReferenceDependent
        public void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
        { }
        
        public void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref)
        { }

        // Protocol.
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, Object source)
        {
            BSplineCurveUV bSpline = (BSplineCurveUV)source;
            RoseUtility.fillNurBCurve2D(getConverter().getRoseDesign(), entity, getNurbCurveUV(bSpline));
        }

        [JavaFlags(4)]
        public override Object importObject(RoseObject entity)
        {
            // No BSplineCurveUV is rebuilt here; whatever a fresh ArcImportHelper returns for the
            // entity is returned as is.
            return new ArcImportHelper().importObject(entity);
        }

        // help functions
        private static double tol = PointXYZ.EPSILON;
        
        /// <summary>
        /// Boxes each double as a java.lang.Double in input order; an empty array gives an empty
        /// Sequence.
        /// </summary>
        private static Sequence getArrayFromDoubles(double[] doubles) 
        {
            Sequence elements = new Array();
            for (int i = 0; i < doubles.Length; i++)
              elements.add(new java.lang.Double(doubles[i]));
            return elements;
        }
        
        /// <summary>
        /// Reads the flat array as consecutive (u, v) pairs, so [1, 2, 3, 4] becomes PointUV(1, 2)
        /// and PointUV(3, 4); each pass consumes two entries, so the length is expected to be even.
        /// </summary>
        private static Sequence getArrayPointUVFromDoubles(double[] doubles) 
        {
            Sequence elements = new Array();
            int ji = 0;
            double x, y;
            while (ji < doubles.Length) {
                x = doubles[ji++]; 
                y = doubles[ji++];
                elements.add(new PointUV(x, y));
            }
            return elements;
        }
        
        private static String getCurveForm(BSplineCurveUV bSpline) 
        {
            return NurbCurveUV.UNSPECIFIED;
        }
        
        /// <summary>
        /// The uniform test runs first, so evenly spaced periodic knots are reported as
        /// UNIFORM_KNOTS even though they would also pass the quasi-uniform test; knots that fail
        /// both stay UNSPECIFIED.
        /// </summary>
        private static String getKnotType(BSplineCurveUV bSpline) 
        {
            String knotType = NurbCurveUV.UNSPECIFIED;        
            if (isUniformKnots(bSpline)) {
                knotType = NurbCurveUV.UNIFORM_KNOTS;
            } else if (isQuasiUniformKnots(bSpline)) {
                knotType = NurbCurveUV.QUASI_UNIFORM_KNOTS;
            }
            return knotType;
        }
        
        private static NurbCurveUV getNurbCurveUV(BSplineCurveUV bSpline) 
        {
            int degree = bSpline.getDegree();
            String curveForm = getCurveForm(bSpline);
            String knotType = getKnotType(bSpline);

            Sequence controlPointsArray = getArrayPointUVFromDoubles(bSpline.getControlPoints());
            Sequence weightsArray =  null;
            // A null or empty weight array is written as weight 1.0 for every control point, which
            // keeps the weight list as long as the point list.
            if ((bSpline.getWeights() == null) || (bSpline.getWeights().Length == 0)) 
            {
                weightsArray = new Array();
                for (int i=0; i < controlPointsArray.size(); i++)
                    weightsArray.add(new java.lang.Double(1.0));
            } 
            else
                weightsArray = getArrayFromDoubles(bSpline.getWeights());

            Sequence multiplicitiesArray = new Array();
            Sequence knotsArray = new Array();
            double[] knotVector = bSpline.getKnotVector();        
            // count starts at 0 because index 0 is compared with itself and counted inside the
            // loop. Example: knots [0, 0, 0, 0.5, 1, 1, 1] give knotsArray [0, 0.5, 1] and
            // multiplicitiesArray [3, 1, 3]. A knot joins the current run when it lies within tol
            // of that run's first value. An empty knot vector makes knotVector[0] throw.
            double precedent = knotVector[0];
            int count = 0;
            knotsArray.add(new java.lang.Double(precedent));
            for (int i = 0; i < knotVector.Length; i++) 
            {
                if (java.lang.Math.abs(precedent - knotVector[i]) > tol) 
                {
                    precedent = knotVector[i];
                    knotsArray.add(new java.lang.Double(precedent));
                    multiplicitiesArray.add(new java.lang.Integer(count));
                    count = 1;
                } 
                else 
                    count++;
            }
            // Flushes the last run, because the loop only flushes a run when a new distinct knot
            // begins.
            multiplicitiesArray.add(new java.lang.Integer(count));

            NurbCurveUV nurbCurve = new NurbCurveUV(degree, curveForm, knotType, 
                                                    multiplicitiesArray, knotsArray, 
                                                    controlPointsArray, weightsArray);
            nurbCurve.setClosed(bSpline.getClosed());
            nurbCurve.setSelfInterected(isSelfInterected(bSpline));
            return nurbCurve;
        }

        /// <summary>
        /// Only periodic curves are tested, so a non-periodic curve is never classed as uniform
        /// here, whatever its spacing.
        /// </summary>
        private static bool isUniformKnots(BSplineCurveUV bSpline) 
        {
            bool result = false; 
            if (bSpline.getPeriodic()) 
            { 
                double[] knotVector = bSpline.getKnotVector();
                return isUniform(knotVector, 0, knotVector.Length);
            }
            return result;
        }
        
        /// <summary>
        /// Compares every gap between neighbouring entries in [start, endPlusOne) with the first
        /// gap, within tol. For example, [0, 1, 2, 3] passes and [0, 1, 3] fails. At least two
        /// entries must lie from start onward.
        /// </summary>
        private static bool isUniform(double[] sets, int start, int endPlusOne) 
        {
            double delta = sets[start + 1] - sets[start];
            for (int i = start + 1; i < endPlusOne; i++) 
            {
                double deltai = sets[i] - sets[i - 1];
                if (java.lang.Math.abs(deltai - delta) > tol) 
                    return false;
            }
            return true;
        }
        
        /// <summary>
        /// Requires q[1] for both the first and the last knot to equal degree + 1, then checks
        /// spacing over the interior only. Example with degree 2 and knots [0, 0, 0, 1, 2, 3, 3,
        /// 3]: start is 3, isUniform scans indices 2 to 6 exclusive, every gap is 1, and the result
        /// is true.
        /// </summary>
        private static bool isQuasiUniformKnots(BSplineCurveUV bSpline) 
        {
            if (isUniformKnots(bSpline))
              return true;
            double[] knotVector = bSpline.getKnotVector();
        
            int start = 0;
            int[] q = bSpline.findSpanAndMultiplicity(knotVector[0]);
            start = q[1];
            if (start != bSpline.getDegree() + 1)
                return false;
            q = bSpline.findSpanAndMultiplicity(knotVector[knotVector.Length - 1]);
            int end = q[1];
            if (end != bSpline.getDegree() + 1)
                return false;
            
            if (!isUniform(knotVector, start - 1, knotVector.Length - start + 1))
                return false;
            else
                return true;
        }
        
        /// <summary>
        /// Always returns false, so every exported curve is marked as not self-intersecting.
        /// </summary>
        private static bool isSelfInterected(BSplineCurveUV bSpline) 
        {
            return false;
        }
    }
}
