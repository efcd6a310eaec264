/*
 * Supplies the sheet-metal geometry helper backed by the ACIS kernel. Calling the empty
 * forceClassInitialization method makes sure the static constructor has run and the single private
 * instance is registered. Each computation forwards its arguments to the sheet-metal context of
 * the process-wide ACIS package. It unpacks the returned coordinates into arrays the caller
 * supplies, and any failure is rethrown as ACISException.
 */
using System;
using com.renvonix.topology;
using com.renvonix.topology.server;
using SMACISCONTEXTSERVERLib;

namespace com.renvonix.acis
{
    public sealed class ACISSheetMetalHelper : SheetMetalHelper
    {
        /// <summary>
        /// Registers the kernel's implementation when the class is first used (forceClassInitialization).
        /// </summary>
        static ACISSheetMetalHelper()
        {
            com.renvonix.topology.server.SheetMetalHelper.initializeClass(new ACISSheetMetalHelper());
        }

        private ACISSheetMetalHelper()
        {
        }

        /// <summary>
        /// pCoolStart, pCoolEnd, pSkEndStart and pSkEndEnd must each hold at least three elements,
        /// and elements 0, 1 and 2 receive x, y and z through out arguments. A null array, or one
        /// shorter than three, fails inside the try and so reaches the caller as ACISException.
        /// </summary>
        public override void computeCoolPointsAndEndPoints(int hEdgeForFlange, double dThickness, double dLegLength, 
            int nLengthType, double dBendRadius, double dBendAngle, int bendAlignmentType, bool bReversed, bool bMatchTaper, 
            bool bUseUnfoldLength, double dKFactor, double dUnfoldLength, int BendReliefType, double 
            dBendReliefDepth, double dBendReliefWidth, bool bTrimSidebends, double[] pCoolStart, 
            double[] pCoolEnd, double[] pSkEndStart, double[] pSkEndEnd, bool isFlangePreV91)
        {

            try
            {
                getSheetMetalContext().computeCoolPointsAndEndPoints(
                    hEdgeForFlange, dThickness, dLegLength, nLengthType, dBendRadius, 
                    dBendAngle, bendAlignmentType, bReversed, bMatchTaper, 
                    bUseUnfoldLength, dKFactor, dUnfoldLength, BendReliefType, 
                    dBendReliefDepth, dBendReliefWidth, bTrimSidebends, out pCoolStart [ 0 ], out pCoolStart [ 1 ], out pCoolStart [ 2 ], 
                    out pCoolEnd [ 0 ], out pCoolEnd [ 1 ], out pCoolEnd [ 2 ], 
                    out pSkEndStart [ 0 ], out pSkEndStart [ 1 ], out pSkEndStart [ 2 ], 
                    out pSkEndEnd [ 0 ], out pSkEndEnd [ 1 ], out pSkEndEnd [ 2 ], isFlangePreV91);
            }
            catch (System.Exception exception)
            {
                // Every failure, whether from the kernel or from array indexing, becomes
                // ACISException, so callers need to handle only that one type.
                throw new ACISException(exception);
            }
        }

        /// <summary>
        /// pStartPoint and pEndPoint each receive x, y and z in elements 0 to 2. They need the same
        /// three-element minimum as in computeCoolPointsAndEndPoints.
        /// </summary>
        public override void GetCoolLineEndPts(int hEdge, int nBendAlignment, double dblBendAngle, double dblBendRadius, double dblThickness, bool bUseUnFoldLength, double dblKfactor, 
            double dblUnFoldLength, bool bIsMatchTaper, bool bIsTrimSideBends, bool bIsCoolPoint, double[] pStartPoint, double[] pEndPoint)
        {
            try
            {
                getSheetMetalContext().GetCoolLineEndPts(hEdge, nBendAlignment, dblBendAngle, dblBendRadius, dblThickness, bUseUnFoldLength, dblKfactor, dblUnFoldLength, 
                    bIsMatchTaper, bIsTrimSideBends, bIsCoolPoint, out pStartPoint [ 0 ], out pStartPoint [ 1 ], out pStartPoint [ 2 ], out pEndPoint [ 0 ], out pEndPoint [ 1 ],
                    out pEndPoint [ 2 ]);
            }
            catch (System.Exception exception)
            {
                throw new ACISException(exception);
            }
        }

        /// <summary>
        /// The context is looked up on each call and not cached in this class.
        /// </summary>
        private static ISMACISContext getSheetMetalContext()
        {
            return ACISPackage.getSingleton().getSheetMetalContext();
        }

        public static void forceClassInitialization()
        {
        }
    }
}
