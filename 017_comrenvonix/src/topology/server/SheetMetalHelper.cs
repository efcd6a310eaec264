/*
 * Abstract holder for two sheet-metal edge computations, reached through one static instance that
 * initializeClass installs and getSingleton hands out. getSingleton returns null until
 * initializeClass has run, and a later call replaces the instance. Both computations take the edge
 * as an int handle and return void, so any values they produce can come back only through their
 * double[] arguments or the implementation's own state.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using DCMUTILSLib;
using com.renvonix.topology;
using com.fenvovio.jgl;
using com.renvonix.utils;
using ACISUTILSLib;
using CheckTopologyDescription=com.renvonix.topology.CheckTopologyDescription;
namespace com.renvonix.topology.server 
{
    public abstract class SheetMetalHelper
    {
        /// <summary>
        /// Shared by all callers; stays null until initializeClass stores an instance.
        /// </summary>
        private static com.renvonix.topology.server.SheetMetalHelper singleton;
        /// <summary>
        /// Most of its bend, leg, unfold and relief parameters match those of
        /// SolidBodyFactory.createFlange, which takes the edge as an IEdge instead of an int
        /// handle.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void computeCoolPointsAndEndPoints(int hEdgeForFlange, double dThickness, double dLegLength, int nLengthType, double dBendRadius, double dBendAngle, int bendAlignmentType, bool bReversed, bool bMatchTaper, bool bUseUnfoldLength, double dKFactor, double dUnfoldLength, int BendReliefType, double dBendReliefDepth, double dBendReliefWidth, bool bTrimSidebends, double[] pCoolStart, double[] pCoolEnd, double[] pSkEndStart, double[] pSkEndEnd, bool isFlangePreV91);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void GetCoolLineEndPts(int hEdge, int nBendAlignment, double dblBendAngle, double dblBendRadius, double dblThickness, bool bUseUnFoldLength, double dblKfactor, double dblUnFoldLength, bool bIsMatchTaper, bool bIsTrimSideBends, bool bIsCoolPoint, double[] pStartPoint, double[] pEndPoint);
        
        [JavaFlags(4)]
        public SheetMetalHelper()
        {
        }
        
        public static com.renvonix.topology.server.SheetMetalHelper getSingleton()
        {
            return com.renvonix.topology.server.SheetMetalHelper.singleton;
        }
        
        [JavaFlags(12)]
        public static void initializeClass(com.renvonix.topology.server.SheetMetalHelper singleton)
        {
            // Passing null clears the instance, after which getSingleton returns null again.
            com.renvonix.topology.server.SheetMetalHelper.singleton = singleton;
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
