/*
 * Builds the flat entry arrays that describe a B-spline through given points, from raw coordinates
 * or from reference points, plus its end conditions. The public factories gather the points and
 * hand them to generateData. generateData sizes the arrays and gets centripetal parameters from
 * interpParametersFromPnts. It then has populateEndConditions fill condition entries from both
 * ends of the arrays inward, and writes one point entry per input point into the gap between them.
 * For closed point lists without given slopes, getClosedBplineTerminalSlope builds a temporary
 * non-periodic curve through the CalculatorXYZ singleton and averages its end slopes. The
 * remaining members read back counts, masks and type labels, or print the state for debugging.
 */
using System;
using java.lang;
using com.renvonix;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
    /// <summary>
    /// Holds one B-spline description as parallel arrays indexed by entry: entry i has a type in
    /// ipTypes, a parameter in ipParameters, three numbers at ipVectors[3*i] to ipVectors[3*i+2],
    /// and, when built from reference points, a handle in ipGNodeHandles. Fields are public and
    /// read directly by callers. Only the static factories create instances, because the
    /// constructor is private.
    /// </summary>
    [Serializable]
    public class DCM3BSplineData : ISplineData, IDCM3Constants
    {
        /// <summary>
        /// Entry type codes stored in ipTypes. COI and G_COI mark interpolated points, carried by
        /// coordinates or by a node handle. The other codes mark first-derivative,
        /// second-derivative, curvature, direction or derivative-length conditions.
        /// getBSItypeString maps each code back to a label.
        /// </summary>
        private const int IP_BS_COI        = 0;
        private const int IP_BS_G_COI      = 1;
        private const int IP_BS_DERIV1     = 2;
        private const int IP_BS_DERIV2     = 3;
        private const int IP_BS_CURVATURE  = 4;
        private const int IP_BS_DERIV1_DIR = 5;
        private const int IP_BS_DERIV1_LEN = 6;

        /// <summary>
        /// Values compared against ipPeriodicity, ipRationality and ipRigidity by debugDump; a
        /// rigidity value equal to neither rigidity constant prints as scalable.
        /// </summary>
        private const int IP_BS_PERIODICITY_PERIODIC = 1;
        private const int IP_BS_RATIONALITY_RATIONAL = 1;
        private const int IP_BS_RIGIDITY_RIGID       = 0;
        private const int IP_BS_RIGIDITY_FLEXIBLE    = 2;

        /// <summary>
        /// One bit per flag, each a distinct power of two, so flags can be OR-ed into dataMask and
        /// tested one at a time; generateData sets a fixed subset and printBSplineDataMask tests
        /// every bit separately.
        /// </summary>
        private const int IP_BS_DATA_MASK_RIGIDITY           = 1;
        private const int IP_BS_DATA_MASK_PERIODICITY        = 2;
        private const int IP_BS_DATA_MASK_RATIONALITY        = 4;
        private const int IP_BS_DATA_MASK_PLANARITY          = 8;
        private const int IP_BS_DATA_MASK_DEPENDENCE         = 16;
        private const int IP_BS_DATA_MASK_SOLVING_MODE       = 32;
        private const int IP_BS_DATA_MASK_DEGREE             = 64;
        private const int IP_BS_DATA_MASK_KNOT_VECTOR        = 128;
        private const int IP_BS_DATA_MASK_CP_N               = 256;
        private const int IP_BS_DATA_MASK_CP_G_NODES         = 512;
        private const int IP_BS_DATA_MASK_CP_VECTORS         = 1024;
        private const int IP_BS_DATA_MASK_CP_WEIGHTS         = 2048;
        private const int IP_BS_DATA_MASK_CP_FREEDOMS        = 4096;
        private const int IP_BS_DATA_MASK_INTERP_N           = 8192;
        private const int IP_BS_DATA_MASK_INTERP_G_NODES     = 16384;
        private const int IP_BS_DATA_MASK_INTERP_VECTORS     = 32768;
        private const int IP_BS_DATA_MASK_INTERP_PARAMETERS  = 65536;
        private const int IP_BS_DATA_MASK_INTERP_TYPES       = 131072;
        private const int IP_BS_DATA_MASK_INTERP_WEIGHTS     = 262144;
        private const int IP_BS_DATA_MASK_INTERP_DURATIONS   = 524288;
        private const int IP_BS_DATA_MASK_INTERP_STATUSES    = 1048576;
        private const int IP_BS_DATA_MASK_INTERP_CON_BAL     = 2097152;
        private const int IP_BS_DATA_MASK_INTERP_D_STATUSES  = 4194304;

        /// <summary>
        /// Bit set of IP_BS_DATA_MASK_* flags; it stays 0 until generateData runs, so instances
        /// made by fromData keep 0.
        /// </summary>
        public int dataMask;

        /// <summary>
        /// Number of entries in use, points plus conditions; every per-entry array is allocated
        /// with this length (ipVectors with three times it), and every reading loop stops at it.
        /// </summary>
        public int ipNumber;

        /// <summary>
        /// Per-entry arrays sharing one index. ipGNodeHandles is allocated only when the data comes
        /// from reference points and stays null otherwise; ipDurations and ipWeights are assigned
        /// only by fromData.
        /// </summary>
        public int[] ipTypes;
        public double[] ipParameters;
        public double[] ipVectors;
        public int[] ipGNodeHandles;
        public int[] ipDurations;
        public double[] ipWeights;

        /// <summary>
        /// Curve settings. generateData overwrites ipDegree with the caller's degree and sets
        /// ipClosed from the first and last points; the other settings keep the constructor's
        /// values unless a caller writes the public fields.
        /// </summary>
        public int ipDegree;
        public int ipPeriodicity;
        public int ipRationality;
        public int ipRigidity;
        public bool ipClosed;
        public int ipDependence;

        /// <summary>
        /// Being private, it is reached only through the factories below; it fixes degree 3 and
        /// leaves every array null with a count of 0.
        /// </summary>
        private DCM3BSplineData()
        {
            ipNumber = 0;
            ipTypes = null;
            ipParameters = null;
            ipVectors = null;
            ipGNodeHandles = null;
            ipDurations = null;
            ipWeights = null;
            ipDegree = 3;
            ipPeriodicity = 0;
            ipRationality = 0;		// STRUCTUAL_CURVE; non-rational
            ipRigidity = 2;			// STRUCTUAL_CURVE; flexible
            ipClosed = false;
            ipDependence = 1;		// DEPENDENCE_TYPE_DEPENDENT
        }


        /// <summary>
        /// Shortcut to the full overload with no slopes and no derivative magnitudes, so
        /// generateData picks clamped, natural or closed-curve end conditions by itself.
        /// </summary>
        public static DCM3BSplineData fromInterpolatedCoordinates(
            double[] interpPntCoords,
            int degree)
        {
            DCM3BSplineData data
                = fromInterpolatedCoordinates(interpPntCoords, degree, null, null);

            return data;
        }


        /// <summary>
        /// Passes both slopes on and leaves both derivative magnitudes null.
        /// </summary>
        public static DCM3BSplineData fromInterpolatedCoordinates(
            double[] interpPntCoords,
            int degree,
            VectorXYZ slopeAtStart,
            VectorXYZ slopeAtEnd)
        {
            DCM3BSplineData data = fromInterpolatedCoordinates(
                interpPntCoords, degree, slopeAtStart, slopeAtEnd, null, null);

            return data;
        }


        /// <summary>
        /// Returns null when fewer than two points result; otherwise a new instance is filled by
        /// generateData with plain points, no reference points and no curvature conditions. A null
        /// coordinate array throws on its Length.
        /// </summary>
        public static DCM3BSplineData fromInterpolatedCoordinates(
            double[] interpPntCoords,
            int degree,
            VectorXYZ slopeAtStart,
            VectorXYZ slopeAtEnd,
            java.lang.Double startDerivMagnitude,
            java.lang.Double endDerivMagnitude)
        {
            // Check for sanity and get the number of points from the array holding coordinates
            com.fenvovio.jgl.Array reforgedInterpPnts  = new com.fenvovio.jgl.Array();
            // Steps by three through x, y, z triples, so six numbers give two points; with seven
            // numbers i reaches 6 and reading index 7 throws, so the length must be a multiple of
            // three.
            for (int i=0; i<interpPntCoords.Length; i+=3)
            {
                PointXYZ interpPnt = new PointXYZ(interpPntCoords[i  ],
                                                  interpPntCoords[i+1],
                                                  interpPntCoords[i+2]);
                reforgedInterpPnts.add(interpPnt);
            }

            int nInterpPnts = reforgedInterpPnts.size();

            // One point gives no curve, so the caller gets null instead of an instance; an empty
            // array also ends here with zero points.
            if (nInterpPnts < 2)
                return null;

            // Now start populating the fields
            DCM3BSplineData data = new DCM3BSplineData();

            // Points go in the first sequence; references and both curvatures are null, so no node
            // handles are allocated and no curvature conditions are counted.
            data.generateData(
                reforgedInterpPnts,
                null,
                degree,
                slopeAtStart,
                slopeAtEnd,
                null,
                null,
                startDerivMagnitude,
                endDerivMagnitude);

            return data;
        }


        /// <summary>
        /// Shortcut with no slopes and no magnitudes for a sequence of reference points.
        /// </summary>
        public static DCM3BSplineData fromReferencePoints(
            com.fenvovio.jgl.Sequence interpRefPnts,
            int degree)
        {
            DCM3BSplineData data = fromReferencePoints(
                interpRefPnts, degree, null, null);

            return data;
        }


        /// <summary>
        /// Passes both slopes on and leaves both derivative magnitudes null.
        /// </summary>
        public static DCM3BSplineData fromReferencePoints(
            com.fenvovio.jgl.Sequence interpRefPnts,
            int degree,
            VectorXYZ slopeAtStart,
            VectorXYZ slopeAtEnd)
        {
            DCM3BSplineData  data
                = fromReferencePoints(
                    interpRefPnts,
                    degree,
                    slopeAtStart,
                    slopeAtEnd,
                    null,
                    null);

            return data;
        }


        /// <summary>
        /// Each element of interpRefPnts is cast by generateData to IReferencePointXYZ, for its
        /// point, and to ApplicationGeometryXYZ, for its handle, so it must be both or the cast
        /// throws InvalidCastException. Fewer than two elements gives null.
        /// </summary>
        public static DCM3BSplineData fromReferencePoints(
            com.fenvovio.jgl.Sequence interpRefPnts,
            int                          degree,
            VectorXYZ                    slopeAtStart,
            VectorXYZ                    slopeAtEnd,
            java.lang.Double             startDerivMagnitude,
            java.lang.Double             endDerivMagnitude)
        {
            // Check for sanity and get the number of points from the array holding coordinates
            if (interpRefPnts.size() < 2)
                return null;

            DCM3BSplineData
                data;

            // Now start populating the fields
            data = new DCM3BSplineData();

            // Points are passed as null; generateData builds them from the references in sequence
            // order and also stores each reference's handle.
            data.generateData(
                null,
                interpRefPnts,
                degree,
                slopeAtStart,
                slopeAtEnd,
                null,
                null,
                startDerivMagnitude,
                endDerivMagnitude);

            return data;
        }


	    // Someone else will save the user the trouble of populating this object
	    public static DCM3BSplineData fromData(
			int ipNumber
		,	int[] ipTypes
		,	double[] ipParameters
		,	double[] ipVectors
		,	int[] ipGNodeHandles
		,	int[] ipDurations
		,	double[] ipWeights)
	    {
		    // Keeps the caller's arrays by reference, so later changes to those arrays show up in
		    // this instance. ipNumber must not exceed their lengths, since readers such as
		    // debugDump index up to it; dataMask, degree and the other settings keep the
		    // constructor's values.
		    DCM3BSplineData data = new DCM3BSplineData();

		    data.ipNumber = ipNumber;
		    data.ipTypes = ipTypes;
		    data.ipParameters = ipParameters;
		    data.ipVectors = ipVectors;
		    data.ipGNodeHandles = ipGNodeHandles;
		    data.ipDurations = ipDurations;
		    data.ipWeights = ipWeights;

		    return data;
	    }


        /// <summary>
        /// Drops the entry count and the per-entry arrays; degree, closure, rigidity and dataMask
        /// are kept, so a cleared instance still reports its earlier settings.
        /// </summary>
        public virtual void clear()
        {
            ipNumber = 0;
            ipTypes = null;
            ipParameters = null;
            ipVectors = null;
            ipGNodeHandles = null;
            ipDurations = null;
        }


        /// <summary>
        /// Prints the settings, then one row per entry with its type label, parameter, three vector
        /// numbers and the node handle in hexadecimal, or null when no handles exist. ipTypes,
        /// ipParameters and ipVectors must cover ipNumber entries; a cleared instance prints no
        /// rows because ipNumber is 0.
        /// </summary>
        public virtual void debugDump(string prefix)
        {
            if(prefix!=null)
                System.Console.WriteLine(prefix);

            System.Console.WriteLine(" --- DCM3BSplineData.debugDump() --- ");
            System.Console.WriteLine("     ipDegree = "+ipDegree);
            System.Console.WriteLine("     ipClosed = "+((!ipClosed) ? "false" : "true"));
            System.Console.WriteLine("     ipPeriodicity = "+((ipPeriodicity != IP_BS_PERIODICITY_PERIODIC) ? "non-periodic" : "periodic"));
            System.Console.WriteLine("     ipRationality = "+((ipRationality != IP_BS_RATIONALITY_RATIONAL) ? "non-rational" : "rational"));

            // Rigidity 2 prints flexible, 0 prints rigid, and any other value prints scalable.
            System.Console.WriteLine("     ipRigidity = "+((ipRigidity == IP_BS_RIGIDITY_FLEXIBLE) ? "flexible" :
                                                           ((ipRigidity == IP_BS_RIGIDITY_RIGID) ? "rigid" : "scalable")));

            System.Console.WriteLine("     ipNumber = "+ipNumber);

            for (int i=0; i<ipNumber; i++)
            {
                System.Console.WriteLine("["+i+"]  "+
                                    getBSItypeString(ipTypes[i])+"  "+
                                    ipParameters[i]+" \t"+
                                    "("+ipVectors[3*i]+"," +ipVectors[3*i+1]+"," +ipVectors[3*i+2]+") \t"+
                                    ((ipGNodeHandles!=null) ? Integer.toHexString(ipGNodeHandles[i]) : "null") );
            }
        }

        /// <summary>
        /// Returns the mask as stored; printBSplineDataMask lists its bits by name.
        /// </summary>
        public virtual int getDataMask()
        {
            int bsDataMask = dataMask;

            return bsDataMask;
        }

        /// <summary>
        /// Counts entries typed COI or G_COI and skips condition entries; for the layout DERIV2,
        /// COI, COI, COI, DERIV2 it returns 3.
        /// </summary>
        public virtual int getNumInterpPnts()
        {
            int interpPntCount = 0;

            for(int i=0; i<ipNumber; i++)
                if ((ipTypes[i] == IP_BS_COI) || (ipTypes[i] == IP_BS_G_COI))
                    interpPntCount++;

            return interpPntCount;
        }


        /// <summary>
        /// Index of the first point entry, which equals the number of start conditions
        /// populateEndConditions placed before the points. For DERIV1, COI, COI, DERIV1 it returns
        /// 1; with no point entries, including ipNumber 0, it returns -1.
        /// </summary>
        public virtual int getInterpPntStartIndex()
        {
            for(int i=0; i<ipNumber; i++)
                if ((ipTypes[i] == IP_BS_COI) || (ipTypes[i] == IP_BS_G_COI))
                    return i;

            return -1;
        }

        /// <summary>
        /// Prints one line per set bit, lowest bit first, between START and END markers. For a mask
        /// from generateData with plain points, bits 1, 2, 4, 64, 8192, 32768, 65536 and 131072 are
        /// set, so eight lines appear, from RIGIDITY to INTERP_TYPES.
        /// </summary>
        public static void printBSplineDataMask(int dataMask)
        {
            System.Console.WriteLine("-- START -- bs_data_mask --");
            if ((dataMask & IP_BS_DATA_MASK_RIGIDITY) != 0)
                System.Console.WriteLine ("   DCM3_BS_RIGIDITY");

            if ((dataMask & IP_BS_DATA_MASK_PERIODICITY) != 0)
                System.Console.WriteLine ("   DCM3_BS_PERIODICITY");

            if ((dataMask & IP_BS_DATA_MASK_RATIONALITY) != 0)
                System.Console.WriteLine ("   DCM3_BS_RATIONALITY");

            if ((dataMask & IP_BS_DATA_MASK_PLANARITY) != 0)
                System.Console.WriteLine ("   DCM3_BS_PLANARITY");

            if ((dataMask & IP_BS_DATA_MASK_DEPENDENCE) != 0)
                System.Console.WriteLine ("   DCM3_BS_DEPENDENCE");

            if ((dataMask & IP_BS_DATA_MASK_SOLVING_MODE) != 0)
                System.Console.WriteLine ("   DCM3_BS_SOLVING_MODE");

            if ((dataMask & IP_BS_DATA_MASK_DEGREE) != 0)
                System.Console.WriteLine ("   DCM3_BS_DEGREE");

            if ((dataMask & IP_BS_DATA_MASK_KNOT_VECTOR) != 0)
                System.Console.WriteLine ("   DCM3_BS_KNOT_VECTOR");

            if ((dataMask & IP_BS_DATA_MASK_CP_N) != 0)
                System.Console.WriteLine ("   DCM3_BS_CP_N");

            if ((dataMask & IP_BS_DATA_MASK_CP_G_NODES) != 0)
                System.Console.WriteLine ("   DCM3_BS_CP_G_NODES");

            if ((dataMask & IP_BS_DATA_MASK_CP_VECTORS) != 0)
                System.Console.WriteLine ("   DCM3_BS_CP_VECTORS");

            if ((dataMask & IP_BS_DATA_MASK_CP_WEIGHTS) != 0)
                System.Console.WriteLine ("   DCM3_BS_CP_WEIGHTS");

            if ((dataMask & IP_BS_DATA_MASK_CP_FREEDOMS) != 0)
                System.Console.WriteLine ("   DCM3_BS_CP_FREEDOMS");

            if ((dataMask & IP_BS_DATA_MASK_INTERP_N) != 0)
                System.Console.WriteLine ("   DCM3_BS_INTERP_N");

            if ((dataMask & IP_BS_DATA_MASK_INTERP_G_NODES) != 0)
                System.Console.WriteLine ("   DCM3_BS_INTERP_G_NODES");

            if ((dataMask & IP_BS_DATA_MASK_INTERP_VECTORS) != 0)
                System.Console.WriteLine ("   DCM3_BS_INTERP_VECTORS");

            if ((dataMask & IP_BS_DATA_MASK_INTERP_PARAMETERS) != 0)
                System.Console.WriteLine ("   DCM3_BS_INTERP_PARAMETERS");

            if ((dataMask & IP_BS_DATA_MASK_INTERP_TYPES) != 0)
                System.Console.WriteLine ("   DCM3_BS_INTERP_TYPES");

            if ((dataMask & IP_BS_DATA_MASK_INTERP_WEIGHTS) != 0)
                System.Console.WriteLine ("   DCM3_BS_INTERP_WEIGHTS");

            if ((dataMask & IP_BS_DATA_MASK_INTERP_DURATIONS) != 0)
                System.Console.WriteLine ("   DCM3_BS_INTERP_DURATIONS");

            if ((dataMask & IP_BS_DATA_MASK_INTERP_STATUSES) != 0)
                System.Console.WriteLine ("   DCM3_BS_INTERP_STATUSES");

            if ((dataMask & IP_BS_DATA_MASK_INTERP_CON_BAL) != 0)
                System.Console.WriteLine ("   DCM3_BS_INTERP_CON_BAL");

            if ((dataMask & IP_BS_DATA_MASK_INTERP_D_STATUSES) != 0)
                System.Console.WriteLine ("   DCM3_BS_INTERP_D_STATUSES");

            System.Console.WriteLine("-- END ---- bs_data_mask --");
        }

        /// <summary>
        /// Labels are padded to ten characters so debugDump columns line up; a code outside 0 to 6
        /// gives the unpadded UNKNOWN.
        /// </summary>
        public static string getBSItypeString(int target)
        {
            string retValue;

                if(target == DCM3BSplineData.IP_BS_COI)
                    retValue = "COI       ";
                else if(target == DCM3BSplineData.IP_BS_G_COI)
                    retValue = "G_COI     ";
                else if(target == DCM3BSplineData.IP_BS_DERIV1)
                    retValue = "DERIV1    ";
                else if(target == DCM3BSplineData.IP_BS_DERIV2)
                    retValue = "DERIV2    ";
                else if(target == DCM3BSplineData.IP_BS_CURVATURE)
                    retValue = "CURVATURE ";
                else if(target == DCM3BSplineData.IP_BS_DERIV1_DIR)
                    retValue = "DERIV1_DIR";
                else if(target == DCM3BSplineData.IP_BS_DERIV1_LEN)
                    retValue = "DERIV1_LEN";
                else
                    retValue = "UNKNOWN";

            return retValue;
        }


        //
        // Centripetal global cubic clamped and natural splines.
        //
        // Natural conditions are best used for non-closed curves.
        // Clamped (linear) conditions are mandatory for closed curves.
        //
        private void generateData(
            com.fenvovio.jgl.Sequence interpPnts,
            com.fenvovio.jgl.Sequence interpRefPnts,
            int degree,
            VectorXYZ slopeAtStart,
            VectorXYZ slopeAtEnd,
            VectorXYZ curvatureAtStart,
            VectorXYZ curvatureAtEnd,
            java.lang.Double startDerivMagnitude,
            java.lang.Double endDerivMagnitude)
        {
            // Fills this instance in place, in three steps that depend on each other. It sizes
            // ipNumber from the point count and the given conditions. populateEndConditions then
            // writes start conditions from index 0 up and end conditions from the last index down.
            // Last, the points go into the slots between them, starting right after the index that
            // call returns.
            DCM3BSplineData data = this;

            // Marks the settings and per-entry arrays this method fills; the node-handle and
            // dependence bits are added below only for reference points.
            data.dataMask = 	IP_BS_DATA_MASK_RIGIDITY          |
                                  IP_BS_DATA_MASK_PERIODICITY       |
                                  IP_BS_DATA_MASK_RATIONALITY       |
                                  IP_BS_DATA_MASK_DEGREE            |
                                  IP_BS_DATA_MASK_INTERP_N          |
                                  IP_BS_DATA_MASK_INTERP_VECTORS    |
                                  IP_BS_DATA_MASK_INTERP_PARAMETERS |
                                  IP_BS_DATA_MASK_INTERP_TYPES;

            bool haveRefPoints = false;
            int  nInterpPnts = 0;

            // With references, the points to fit come from each reference's getPoint(), collected
            // into a new sequence that replaces the interpPnts argument; the count is taken from
            // the references.
            if (interpRefPnts != null)
            {
                haveRefPoints = true;
                nInterpPnts = interpRefPnts.size();

                // Strip reference references
                interpPnts = new com.fenvovio.jgl.Array();

                // Walks the references with the iterator: get() reads the current element and
                // advance() moves on until hasMoreElements() is false, so index i of both
                // sequences refers to the same point.
                com.fenvovio.jgl.ForwardIterator iter = interpRefPnts.start();
                while(iter.hasMoreElements())
                {
                    // Interpolated point
                    com.renvonix.constraint.IReferencePointXYZ refPnt
                        = (com.renvonix.constraint.IReferencePointXYZ)iter.get();

                    interpPnts.add(refPnt.getPoint());

                    iter.advance();
                }
            }
            else
                nInterpPnts = interpPnts.size();

            if (haveRefPoints)
            {
                dataMask |= IP_BS_DATA_MASK_INTERP_G_NODES;
                dataMask |= IP_BS_DATA_MASK_DEPENDENCE;
            }

            // With fewer than two points the method returns before any array is allocated, leaving
            // only the mask set.
            if (nInterpPnts < 2)
                return;

            // Setup degree
            data.ipDegree = degree;

            // Setup data sizes
            bool useEndConditions = ((slopeAtStart != null) ||
                                     (slopeAtEnd != null) ||
                                     (curvatureAtStart != null) ||
                                     (curvatureAtEnd != null) ||
                                     (startDerivMagnitude != null) ||
                                     (endDerivMagnitude != null));
            // Two points always get clamped conditions and three points always get natural ones;
            // any slopes or magnitudes the caller gave are then ignored by populateEndConditions.
            bool useClampedConditions = (nInterpPnts == 2);
            bool useNaturalConditions = (nInterpPnts == 3);

            PointXYZ firstPnt = (PointXYZ)interpPnts.front();
            PointXYZ lastPnt = (PointXYZ)interpPnts.back();

            // A list counts as closed when PointXYZ.Equals holds for its first and last points;
            // closure only steers which end conditions are chosen here and in
            // populateEndConditions.
            data.ipClosed = firstPnt.Equals(lastPnt);
            data.ipNumber = nInterpPnts;

            // ipNumber must match exactly what populateEndConditions writes, or point entries and
            // end entries would share slots. Five open points with only slopeAtStart give 5 + 1 =
            // 6 entries, laid out DERIV1 then five COI. A closed list with a magnitude but no
            // slopes gets 2 extra entries holding the averaged slope scaled by that magnitude.
            if (useEndConditions && !useClampedConditions && !useNaturalConditions)
            {
                // For closed curves add two end conditions by default
                if (data.ipClosed && (slopeAtStart == null) && (slopeAtEnd == null))
                    data.ipNumber += 2;
                else
                {
                    if (slopeAtStart != null)
                        data.ipNumber += 1;
                    if (slopeAtEnd != null)
                        data.ipNumber += 1;

                    if (curvatureAtStart != null)
                        data.ipNumber += 1;
                    if (curvatureAtEnd != null)
                        data.ipNumber += 1;

                    if (startDerivMagnitude != null)
                        data.ipNumber += 1;
                    if (endDerivMagnitude != null)
                        data.ipNumber += 1;
                }
            }
            else
            {
                // To derive terminal conditions for closed curves, we
                // create a temporary non perioidic BSP and derive the
                // slopes from it
                data.ipNumber += 2;
            }

            // The other path always adds exactly two entries. Those are clamped for two points and
            // natural for three. For four or more points without given conditions they are natural
            // when open and an averaged slope when closed. Arrays are then sized with three
            // doubles per entry in ipVectors.
            data.ipVectors    = new double[data.ipNumber*3];
            data.ipParameters = new double[data.ipNumber];
            data.ipTypes      = new int[data.ipNumber];

            // Handles exist only for reference points; condition entries then get handle 0.
            if (haveRefPoints)
                data.ipGNodeHandles = new int[data.ipNumber];

            // Calculate Interperlated Point parameters
            double[] interpParameters = interpParametersFromPnts(
                interpPnts, true, true);

            // Setup end conditions
            int cpIndex = populateEndConditions(
                useClampedConditions,
                useNaturalConditions,
                slopeAtStart,
                slopeAtEnd,
                curvatureAtStart,
                curvatureAtEnd,
                startDerivMagnitude,
                endDerivMagnitude,
                interpParameters,
                haveRefPoints,
                interpPnts);

            // Setup control point data
            for(int i=0; i<nInterpPnts; i++)
            {
                // cpIndex comes back as the index of the last start condition, or -1 if none, so
                // the pre-increment puts the first point right after it. With one start condition,
                // one end condition and three points, the points land at 1, 2 and 3 and the end
                // condition stays at 4.
                int cpWriteIndex = ++cpIndex;

                data.ipParameters[cpWriteIndex] = interpParameters[i];

                // Reference points write -2.0 into all three vector slots, type G_COI and the
                // handle from getReference(); plain points write their coordinates and type COI.
                // Parameters come from the centripetal list in input order.
                if (haveRefPoints)
                {
                    data.ipVectors   [3*cpWriteIndex  ] = -2.0;
                    data.ipVectors   [3*cpWriteIndex+1] = -2.0;
                    data.ipVectors   [3*cpWriteIndex+2] = -2.0;
                    data.ipTypes     [cpWriteIndex] = DCM3BSplineData.IP_BS_G_COI;
                    data.ipGNodeHandles[cpWriteIndex] = ((ApplicationGeometryXYZ)interpRefPnts.at(i)).getReference();
                }
                else
                {
                    data.ipVectors   [3*cpWriteIndex  ] = ((PointXYZ)interpPnts.at(i)).x;
                    data.ipVectors   [3*cpWriteIndex+1] = ((PointXYZ)interpPnts.at(i)).y;
                    data.ipVectors   [3*cpWriteIndex+2] = ((PointXYZ)interpPnts.at(i)).z;
                    data.ipTypes     [cpWriteIndex] = DCM3BSplineData.IP_BS_COI;
                }
            }
        }


        /// <summary>
        /// Gives each point a cumulative parameter: the running sum of distances between
        /// neighbours, or of their square roots when useCentripetal is set, then optionally divided
        /// by the last sum so values run from 0 to 1. With points (0,0,0), (4,0,0), (4,9,0) and
        /// both flags: distances 0, 4, 9, roots 0, 2, 3, sums 0, 2, 5, normalized 0, 0.4, 1.
        /// </summary>
        public static double[] interpParametersFromPnts(
            com.fenvovio.jgl.Sequence interpPnts,
            bool useCentripetal,
            bool normalize)
        {
            int nInterpPnts = interpPnts.size();
            double[] parameters = new double[nInterpPnts];
            double parameter=0.0;

            // Starting from the first point makes the first step measure that point against
            // itself, so parameters[0] is 0 whenever distance() returns 0 for a point and itself.
            PointXYZ lastPnt = (PointXYZ)interpPnts.front();

            for(int i=0; i<nInterpPnts; i++)
            {
                PointXYZ pnt = (PointXYZ)interpPnts.at(i);

                if (useCentripetal)
                    parameter += System.Math.Sqrt(System.Math.Abs(pnt.distance(lastPnt)));
                else
                    parameter += System.Math.Abs(pnt.distance(lastPnt));

                parameters[i] = parameter;

                lastPnt = pnt;
            }


            // When all points coincide the last sum is 0, the division yields infinity, and every
            // scaled value becomes NaN.
            if (normalize)
            {
                double oneOverMax = 1.0/parameters[nInterpPnts-1];

                for(int i=0; i<nInterpPnts; i++)
                {
                    parameters[i] *= oneOverMax;
                }
            }

            return parameters;
        }


        /// <summary>
        /// Writes the condition entries and returns the index of the last start condition, or -1
        /// when none is written at the start. Start conditions fill upward from 0 and end
        /// conditions fill downward from ipNumber - 1, so each side only needs its own count. It
        /// relies on generateData having sized the arrays and set ipClosed and ipDegree first.
        /// </summary>
        private int populateEndConditions(
            bool forceClampedBC,
            bool forceNaturalBC,
            VectorXYZ slopeAtStart,
            VectorXYZ slopeAtEnd,
            VectorXYZ curvatureAtStart,
            VectorXYZ curvatureAtEnd,
            java.lang.Double  startDerivMagnitude,
            java.lang.Double  endDerivMagnitude,
            double[] interpParameters,
            bool haveRefPoints,
            com.fenvovio.jgl.Sequence interpPnts)
        {
            int nInterpPnts = interpParameters.Length;

            int cpIndex = -1;
            // One past the last slot; each end condition pre-decrements, so the first one lands at
            // ipNumber - 1.
            int cpIndexEnd = ipNumber;

            bool useEndConditions = ((slopeAtStart != null) ||
                                     (slopeAtEnd != null) ||
                                     (curvatureAtStart != null) ||
                                     (curvatureAtEnd != null) ||
                                     (startDerivMagnitude != null) ||
                                     (endDerivMagnitude != null));
            bool useImplicitBC = (forceClampedBC || forceNaturalBC);

            // Two or three points take this branch even when slopes or magnitudes were given.
            if (useImplicitBC)
            {
                if (forceClampedBC)
                {
                    PointXYZ startPnt  = (PointXYZ)interpPnts.front();
                    PointXYZ   endPnt  = (PointXYZ)interpPnts.back();

                    // Both ends get a first-derivative condition equal to the normalize() result
                    // of the chord from the first to the last point, so a two-point curve leaves
                    // and arrives along that chord; for (0,0,0) and (3,4,0) the chord before
                    // normalize() is (3,4,0).
                    VectorXYZ globalChord
                        = (new VectorXYZ(startPnt, endPnt)).normalize();

                    int cpTmp;

                    // BC at start
                    cpTmp = cpIndex = ++cpIndex;

                    ipVectors[3*cpTmp  ] =  globalChord.x;
                    ipVectors[3*cpTmp+1] =  globalChord.y;
                    ipVectors[3*cpTmp+2] =  globalChord.z;
                    // Start and end parameters come from the point parameters, which are 0 and 1
                    // after normalization.
                    ipParameters[cpTmp] = interpParameters[0];
                    ipTypes[cpTmp] = IP_BS_DERIV1;

                    if (haveRefPoints)
                        ipGNodeHandles[cpTmp] = 0;

                    // BC at End
                    cpTmp = cpIndexEnd = --cpIndexEnd;

                    ipVectors[3*cpTmp  ] =  globalChord.x;
                    ipVectors[3*cpTmp+1] =  globalChord.y;
                    ipVectors[3*cpTmp+2] =  globalChord.z;
                    ipParameters[cpTmp] = interpParameters[nInterpPnts-1];
                    ipTypes[cpTmp] = IP_BS_DERIV1;

                    if (haveRefPoints)
                        ipGNodeHandles[cpTmp] = 0;
                }
                else if (forceNaturalBC)
                {
                    int cpTmp;

                                    // BC at start
                    cpTmp = cpIndex = ++cpIndex;

                    // Zero second derivatives at parameter 0 and at the last point parameter;
                    // three points give the layout DERIV2, COI, COI, COI, DERIV2.
                    ipVectors[3*cpTmp  ] =  0.0;
                    ipVectors[3*cpTmp+1] =  0.0;
                    ipVectors[3*cpTmp+2] =  0.0;
                    ipParameters[cpTmp] = 0.0f;
                    ipTypes[cpTmp] = IP_BS_DERIV2;

                    if (haveRefPoints)
                        ipGNodeHandles[cpTmp] = 0;

                                    // BC at End
                    cpTmp = cpIndexEnd = --cpIndexEnd;

                    ipVectors[3*cpTmp  ] =  0.0;
                    ipVectors[3*cpTmp+1] =  0.0;
                    ipVectors[3*cpTmp+2] =  0.0;
                    ipParameters[cpTmp] = interpParameters[nInterpPnts-1];
                    ipTypes[cpTmp] = IP_BS_DERIV2;

                    if (haveRefPoints)
                        ipGNodeHandles[cpTmp] = 0;
                }
            }
            else if (useEndConditions)
            {
                // A closed list without given slopes uses one slope from
                // getClosedBplineTerminalSlope at both ends. A given magnitude rescales that
                // slope's normalize() result, and a null magnitude keeps the slope as computed.
                // Curvatures given in this case are not written.
                if (ipClosed && (slopeAtStart == null) && (slopeAtEnd == null))
                {
                    //
                    // Closed BSPCurve slope calculation:
                    // Create non-periodic BSP-curve, extract slope, set relevant fields
                    // and create periodic BSP-curve at runtime
                    //

                    VectorXYZ commonBCSlope
                        = getClosedBplineTerminalSlope(interpPnts, interpParameters, ipDegree);

                    VectorXYZ normalSlope   = commonBCSlope.normalize();
                    VectorXYZ startDerivCalc = commonBCSlope;
                    VectorXYZ endDerivCalc   = commonBCSlope;

                    if (startDerivMagnitude != null)
                        startDerivCalc = normalSlope.scale(startDerivMagnitude.doubleValue());

                    // BC at start
                    int cpTmp = cpIndex = ++cpIndex;

                    ipVectors[3*cpTmp  ] =  startDerivCalc.x;
                    ipVectors[3*cpTmp+1] =  startDerivCalc.y;
                    ipVectors[3*cpTmp+2] =  startDerivCalc.z;
                    ipParameters[cpTmp] = 0.0;
                    ipTypes[cpTmp] = IP_BS_DERIV1;

                    if (haveRefPoints)
                        ipGNodeHandles[cpTmp] = 0;

                    if (endDerivMagnitude != null)
                        endDerivCalc = normalSlope.scale(endDerivMagnitude.doubleValue());

                    // BC at End
                    cpTmp = cpIndexEnd = --cpIndexEnd;

                    ipVectors[3*cpTmp  ] =  endDerivCalc.x;
                    ipVectors[3*cpTmp+1] =  endDerivCalc.y;
                    ipVectors[3*cpTmp+2] =  endDerivCalc.z;
                    ipParameters[cpTmp] = interpParameters[nInterpPnts-1];
                    ipTypes[cpTmp] = IP_BS_DERIV1;

                    if (haveRefPoints)
                        ipGNodeHandles[cpTmp] = 0;

                    //
                    // End of closed BSP-curve slope calculation
                    //
                }
                else
                {
                    // Open lists, or closed lists with at least one slope, get one entry per
                    // non-null value, matching how generateData counted them. Start entries go
                    // upward as slope, curvature, magnitude; end entries go downward in the same
                    // order, so the end slope is last in the arrays. slopeAtStart and
                    // endDerivMagnitude with four points give DERIV1, four COI, DERIV1_LEN.
                    int cpTmp;

                    // BC at start
                    if (slopeAtStart != null)
                    {
                        cpTmp = cpIndex = ++cpIndex;

                        ipVectors[3*cpTmp  ] =  slopeAtStart.x;
                        ipVectors[3*cpTmp+1] =  slopeAtStart.y;
                        ipVectors[3*cpTmp+2] =  slopeAtStart.z;
                        ipParameters[cpTmp] = 0.0f;
                        ipTypes[cpTmp] = IP_BS_DERIV1;

                        if (haveRefPoints)
                            ipGNodeHandles[cpTmp] = 0;
                    }

                    if (curvatureAtStart != null)
                    {
                        cpTmp = cpIndex = ++cpIndex;

                        ipVectors[3*cpTmp  ] =  curvatureAtStart.x;
                        ipVectors[3*cpTmp+1] =  curvatureAtStart.y;
                        ipVectors[3*cpTmp+2] =  curvatureAtStart.z;
                        ipParameters[cpTmp] = 0.0f;
                        ipTypes[cpTmp] = IP_BS_DERIV2;

                        if (haveRefPoints)
                            ipGNodeHandles[cpTmp] = 0;
                    }

                    if (startDerivMagnitude != null)
                    {
                        cpTmp = cpIndex = ++cpIndex;

                        // A derivative-length entry holds the magnitude in the x slot and zeros in
                        // y and z.
                        ipVectors[3*cpTmp  ] = startDerivMagnitude.doubleValue();
                        ipVectors[3*cpTmp+1] =  0.0;
                        ipVectors[3*cpTmp+2] =  0.0;
                        ipParameters[cpTmp] = 0.0f;
                        ipTypes[cpTmp] = IP_BS_DERIV1_LEN;

                        if (haveRefPoints)
                            ipGNodeHandles[cpTmp] = 0;
                    }

                    // BC at End
                    if (slopeAtEnd != null)
                    {
                        cpTmp = cpIndexEnd = --cpIndexEnd;

                        ipVectors[3*cpTmp  ] =  slopeAtEnd.x;
                        ipVectors[3*cpTmp+1] =  slopeAtEnd.y;
                        ipVectors[3*cpTmp+2] =  slopeAtEnd.z;
                        ipParameters[cpTmp] = interpParameters[nInterpPnts-1];
                        ipTypes[cpTmp] = IP_BS_DERIV1;

                        if (haveRefPoints)
                            ipGNodeHandles[cpTmp] = 0;
                    }

                    if (curvatureAtEnd != null)
                    {
                        cpTmp = cpIndexEnd = --cpIndexEnd;

                        ipVectors[3*cpTmp  ] =  curvatureAtEnd.x;
                        ipVectors[3*cpTmp+1] =  curvatureAtEnd.y;
                        ipVectors[3*cpTmp+2] =  curvatureAtEnd.z;
                        ipParameters[cpTmp] = interpParameters[nInterpPnts-1];
                        ipTypes[cpTmp] = IP_BS_DERIV2;

                        if (haveRefPoints)
                            ipGNodeHandles[cpTmp] = 0;
                    }

                    if (endDerivMagnitude != null)
                    {
                        cpTmp = cpIndexEnd = --cpIndexEnd;

                        ipVectors[3*cpTmp  ] = endDerivMagnitude.doubleValue();
                        ipVectors[3*cpTmp+1] =  0.0;
                        ipVectors[3*cpTmp+2] =  0.0;
                        ipParameters[cpTmp] = interpParameters[nInterpPnts-1];
                        ipTypes[cpTmp] = IP_BS_DERIV1_LEN;

                        if (haveRefPoints)
                            ipGNodeHandles[cpTmp] = 0;
                    }
                }
            }
            else // Natural conditions; only for non-closed curves
            {
                // With no conditions given, open lists get zero second derivatives at both ends.
                if (!ipClosed)
                {
                    int cpTmp;

                                    // BC at start
                    cpTmp = cpIndex = ++cpIndex;

                    ipVectors[3*cpTmp  ] =  0.0;
                    ipVectors[3*cpTmp+1] =  0.0;
                    ipVectors[3*cpTmp+2] =  0.0;
                    ipParameters[cpTmp] = 0.0f;
                    ipTypes[cpTmp] = IP_BS_DERIV2;

                    if (haveRefPoints)
                        ipGNodeHandles[cpTmp] = 0;

                                    // BC at End
                    cpTmp = cpIndexEnd = --cpIndexEnd;

                    ipVectors[3*cpTmp  ] =  0.0;
                    ipVectors[3*cpTmp+1] =  0.0;
                    ipVectors[3*cpTmp+2] =  0.0;
                    ipParameters[cpTmp] = interpParameters[nInterpPnts-1];
                    ipTypes[cpTmp] = IP_BS_DERIV2;

                    if (haveRefPoints)
                        ipGNodeHandles[cpTmp] = 0;
                }
                else
                {
                    //
                    // Closed BSPCurve slope calculation:
                    // Create non-periodic BSP-curve, extract slope, set relevant fields
                    // and create periodic BSP-curve at runtime
                    //

                    VectorXYZ commonBCSlope
                        = getClosedBplineTerminalSlope(interpPnts, interpParameters, ipDegree);

                    // BC at start
                    int cpTmp = cpIndex = ++cpIndex;

                    // Closed lists without given conditions use the averaged slope unscaled, at
                    // parameter 0 and at the last point parameter, as DERIV1 entries.
                    ipVectors[3*cpTmp  ] =  commonBCSlope.x;
                    ipVectors[3*cpTmp+1] =  commonBCSlope.y;
                    ipVectors[3*cpTmp+2] =  commonBCSlope.z;
                    ipParameters[cpTmp] = 0.0;
                    ipTypes[cpTmp] = IP_BS_DERIV1;

                    if (haveRefPoints)
                        ipGNodeHandles[cpTmp] = 0;

                    // BC at End
                    cpTmp = cpIndexEnd = --cpIndexEnd;

                    ipVectors[3*cpTmp  ] =  commonBCSlope.x;
                    ipVectors[3*cpTmp+1] =  commonBCSlope.y;
                    ipVectors[3*cpTmp+2] =  commonBCSlope.z;
                    ipParameters[cpTmp] = interpParameters[nInterpPnts-1];
                    ipTypes[cpTmp] = IP_BS_DERIV1;

                    if (haveRefPoints)
                        ipGNodeHandles[cpTmp] = 0;

                    //
                    // End of closed BSP-curve slope calculation
                    //
                }
            }

            // Only the start-side index is returned; generateData places the points after it, and
            // the end entries already sit at the top of the arrays.
            return cpIndex;
        }


        /// <summary>
        /// Builds a temporary non-periodic curve through the same points with zero second
        /// derivatives at both ends. It asks CalculatorXYZ for the first derivative at each end of
        /// that curve's parametric range and returns the componentwise mean of the two, so a closed
        /// curve gets one slope shared by both ends.
        /// </summary>
        private static VectorXYZ getClosedBplineTerminalSlope(
            com.fenvovio.jgl.Sequence interpPnts,
            double[] interpParameters,
            int degree)
        {
            int nInterpPnts = interpPnts.size();
            // Two extra entries hold the DERIV2 conditions before and after the points, giving
            // DERIV2, n COI, DERIV2.
            int nInterpPntsCalc = nInterpPnts+2;

            double[] cpVectors    = new double[nInterpPntsCalc*3];
            double[] cpParameters = new double[nInterpPntsCalc];
            int[]    cpTypes      = new int[nInterpPntsCalc];

            int cpWriteIndex = 0;
            cpVectors   [3*cpWriteIndex  ] = 0.0;
            cpVectors   [3*cpWriteIndex+1] = 0.0;
            cpVectors   [3*cpWriteIndex+2] = 0.0;
            cpParameters[cpWriteIndex] = 0.0;
            cpTypes     [cpWriteIndex] = DCM3BSplineData.IP_BS_DERIV2;

            for(int i=0; i<nInterpPnts; i++)
            {
                cpWriteIndex++;
                PointXYZ pnt = (PointXYZ)interpPnts.at(i);

                cpVectors   [3*cpWriteIndex  ] = pnt.x;
                cpVectors   [3*cpWriteIndex+1] = pnt.y;
                cpVectors   [3*cpWriteIndex+2] = pnt.z;
                cpParameters[cpWriteIndex] = interpParameters[i];
                cpTypes     [cpWriteIndex] = DCM3BSplineData.IP_BS_COI;
            }

            cpWriteIndex++;
            cpVectors   [3*cpWriteIndex  ] = 0.0;
            cpVectors   [3*cpWriteIndex+1] = 0.0;
            cpVectors   [3*cpWriteIndex+2] = 0.0;
            cpParameters[cpWriteIndex] = interpParameters[nInterpPnts-1];
            cpTypes     [cpWriteIndex] = DCM3BSplineData.IP_BS_DERIV2;

            // The literal codes match the non-periodic, non-rational and flexible values used
            // elsewhere in this class; the last two arguments pass no further arrays.
            BSplineCurveXYZ curveCalc
                = CalculatorXYZ.getSingleton().createBSplineByInterpolation(
                    degree,
                    0,		// non-periodic
                    0,		// non-rational
                    2,		// flexible
                    cpVectors, cpParameters, cpTypes, null, null);

            double[] parametricRange = new double[2];
            parametricRange=curveCalc.getParametricRange();
            double paramStart = parametricRange[0];
            double paramEnd = parametricRange[1];

            double[] matrixColfirst = new double[6];
            double[] matrixCollast = new double[6];

            // The call writes into a six-element array, of which entries 3 to 5 are read as the
            // slope at that end.
            CalculatorXYZ.getSingleton().evaluateBSplineAtParameter(
                curveCalc, paramStart, 1, true, matrixColfirst);

            VectorXYZ curveFirstSlope = new VectorXYZ(matrixColfirst[3], matrixColfirst[4], matrixColfirst[5]);


            CalculatorXYZ.getSingleton().evaluateBSplineAtParameter(
                curveCalc, paramEnd, 1, true, matrixCollast);

            VectorXYZ curveLastSlope = new VectorXYZ(matrixCollast[3], matrixCollast[4], matrixCollast[5]);

            cpVectors      = null;
            cpParameters   = null;
            cpTypes        = null;
            parametricRange = null;
            matrixColfirst = null;
            matrixCollast  = null;

            // Take average instead
            VectorXYZ avgCurvLastSlope = new VectorXYZ(
                (curveFirstSlope.x+curveLastSlope.x)/2,
                (curveFirstSlope.y+curveLastSlope.y)/2,
                (curveFirstSlope.z+curveLastSlope.z)/2);

            // End slopes (2,0,0) and (0,2,0) give (1,1,0).
            return avgCurvLastSlope;
        }
    }
}
