/*
 * Converts 3D B-spline curves between BSplineCurveXYZ objects and Rose entities of type
 * "BSplineCurveFigureXYZ". Export builds a NurbCurveXYZ in getNurbCurveXYZ from PointXYZ control
 * points, weights (defaulting to ones), distinct knots with their multiplicities, and a knot type
 * chosen by the uniform and quasi-uniform checks under the shared tolerance tol. Import is
 * delegated to ArcImportHelperXYZ. The IReferenceDependentXYZ methods do nothing, so these curves
 * record no dependence on reference figures.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.rose;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using NurbCurveXYZ = com.renvonix.rose.RoseUtility.NurbCurveXYZ;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose
{
    [JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependentXYZ;")]
    public sealed class BSplineCurveSponsorXYZ : ConversionSponsor, IReferenceDependentXYZ
    {
        // Constructor
        [JavaFlags(0)]
        public BSplineCurveSponsorXYZ(STEPConverter converter) 
         : 
            base(converter, 
                 java.lang.Class.FromType(typeof(BSplineCurveXYZ)), 
                 "BSplineCurveFigureXYZ")
        {
        }

        //Interface IReferenceDependentXYZ
        public void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
        { }
        
        public void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureXYZ @ref)
        { }

        // Protocol.
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, Object source)
        {
            BSplineCurveXYZ bSpline = (BSplineCurveXYZ)source;
            RoseUtility.fillNurBCurve3D(getConverter().getRoseDesign(), entity, getNurbCurveXYZ(bSpline));
        }

        [JavaFlags(4)]
        public override Object importObject(RoseObject entity)
        {
            // The entity goes to a new ArcImportHelperXYZ, and its result is returned without
            // conversion to BSplineCurveXYZ.
            return new ArcImportHelperXYZ().importObject(entity);
        }

        // help functions
        private static double tol = PointXYZ.EPSILON;
        
        private static Sequence getArrayFromDoubles(double[] doubles) 
        {
            Sequence elements = new Array();
            for (int i = 0; i < doubles.Length; i++)
                elements.add(new java.lang.Double(doubles[i]));
            return elements;
        }
        
        /// <summary>
        /// Reads the flat array as (x, y, z) triples, so [1, 2, 3, 4, 5, 6] yields PointXYZ(1, 2,
        /// 3) and PointXYZ(4, 5, 6); the length is expected to be a multiple of three.
        /// </summary>
        private static Sequence getArrayPointXYZFromDoubles(double[] doubles) 
        {
            Sequence elements = new Array();
            int ji = 0;
            double x, y, z;
            while (ji < doubles.Length) {
                x = doubles[ji++]; 
                y = doubles[ji++];
                z = doubles[ji++];
                elements.add(new PointXYZ(x, y, z));
            }
            return elements;
        }
        
        private static String getCurveForm(BSplineCurveXYZ bSpline) 
        {
            return NurbCurveXYZ.UNSPECIFIED;
        }
        
        /// <summary>
        /// The order matters: UNIFORM_KNOTS is tried first, then QUASI_UNIFORM_KNOTS, and
        /// UNSPECIFIED is the fallback.
        /// </summary>
        private static String getKnotType(BSplineCurveXYZ bSpline) 
        {
            String knotType = NurbCurveXYZ.UNSPECIFIED;
            if (isUniformKnots(bSpline)) 
            {
                knotType = NurbCurveXYZ.UNIFORM_KNOTS;
            } 
            else if (isQuasiUniformKnots(bSpline)) 
            {
                knotType = NurbCurveXYZ.QUASI_UNIFORM_KNOTS;
            }
            return knotType;
        }
        
        private static NurbCurveXYZ getNurbCurveXYZ(BSplineCurveXYZ bSpline) 
        {
            int degree = bSpline.getDegree();
            String curveForm = getCurveForm(bSpline);
            String knotType = getKnotType(bSpline);

            Sequence controlPointsArray = getArrayPointXYZFromDoubles(bSpline.getControlPoints());
            Sequence weightsArray =  null;
            // With no weights, the integer 1 is stored as a java.lang.Double of 1.0 for each
            // point, so the curve is exported with unit weights.
            if ((bSpline.getWeights() == null) || (bSpline.getWeights().Length == 0)) 
            {
                weightsArray = new Array();
                for (int i=0; i < controlPointsArray.size(); i++)
                  weightsArray.add(new java.lang.Double(1));
            } 
            else
                weightsArray = getArrayFromDoubles(bSpline.getWeights());

            Sequence multiplicitiesArray = new Array();
            Sequence knotsArray = new Array();
            double[] knotVector = bSpline.getKnotVector();
            // Groups equal knots into runs. Example: [0, 0, 1, 2, 2] gives knots [0, 1, 2] and
            // multiplicities [2, 1, 2]; the first entry is counted by the loop itself, which is
            // why count starts at 0. Equality means being within tol of the run's first knot.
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
            // Records the multiplicity of the final run, which no later distinct knot flushes.
            multiplicitiesArray.add(new java.lang.Integer(count));

            NurbCurveXYZ nurbCurve = new NurbCurveXYZ(degree, curveForm, knotType, 
                                                    multiplicitiesArray, knotsArray, 
                                                    controlPointsArray, weightsArray);
            nurbCurve.setClosed(bSpline.getClosed());
            nurbCurve.setSelfIntersected(isSelfInterected(bSpline));
            return nurbCurve;
        }

        /// <summary>
        /// A curve that does not report itself periodic returns false without its knots being
        /// examined.
        /// </summary>
        private static bool isUniformKnots(BSplineCurveXYZ bSpline) 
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
        /// The reference gap is sets[start + 1] - sets[start]; any later gap differing from it by
        /// more than tol ends the scan with false.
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
        /// Both end knots must report q[1] equal to degree + 1. For degree 3 and length 12, start
        /// is 4 and spacing is checked over indices 3 to 9 exclusive, skipping the repeated end
        /// knots.
        /// </summary>
        private static bool isQuasiUniformKnots(BSplineCurveXYZ bSpline) 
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
        /// Constant false; the curve geometry is not inspected.
        /// </summary>
        private static bool isSelfInterected(BSplineCurveXYZ bSpline) 
        {
            return false;
        }
    }
}
