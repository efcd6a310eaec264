/*
 * Abstract factory for server solid bodies, reached through one static instance that
 * initializeClass installs and getSingleton returns, null until then. It wraps an existing body
 * handle as a SolidBody and builds new bodies: planar bodies from figures, extrusions, sweeps,
 * lofts, helices, primitives, combined copies, Boolean intersections and unions, and sheet-metal
 * tabs, dimples, flanges, corners and thickened sheets. All creation methods except wrapBodyHandle
 * and intersectBodies take a TopologyTransaction first. wrapBodyHandle, intersectBodies,
 * uniteBodies and getLoftedFlangeBody are the members that declare no TopologyException.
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
    public abstract class SolidBodyFactory
    {
        /// <summary>
        /// Shared by all callers; stays null until initializeClass runs, and each later call
        /// overwrites it.
        /// </summary>
        private static com.renvonix.topology.server.SolidBodyFactory singleton;
        /// <summary>
        /// Takes the handle as a boxed java.lang.Integer, the type SolidBody.getSourceHandle
        /// returns, together with the context and an addToContext flag.
        /// </summary>
        public abstract com.renvonix.topology.server.SolidBody wrapBodyHandle(java.lang.Integer bodyHandle, TopologyContext topologyContext, bool addToContext);
        /// <summary>
        /// This overload takes no TopologyContext or time-stamp flag; the longer one below makes
        /// both explicit.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody newPlanarBodyByFigures(TopologyTransaction transaction, com.renvonix.geometry.PlaneXYZ plane, com.fenvovio.jgl.Sequence figures);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody newPlanarBodyByFigures(TopologyTransaction transaction, TopologyContext topologyContext, com.renvonix.geometry.PlaneXYZ plane, com.fenvovio.jgl.Sequence figures, bool createTimeStamps);
        /// <summary>
        /// Takes a single FigureUV rather than a Sequence of figures, plus inside and outside
        /// offsets.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody newThinWallPlanarBodyByFigures(TopologyTransaction transaction, com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.FigureUV figure, double outsideOffset, double insideOffset, bool bothSides, int gapType);
        /// <summary>
        /// The second overload adds a pattern-instance transform and a loopIdMap; the same HashMap
        /// parameter recurs in extrudeAlongVectorToNext, makeHelix, sweepAroundAxis and
        /// sweepAlongPath.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody extrudeAlongVector(TopologyTransaction transaction, com.renvonix.topology.server.SolidBody planarBody, com.renvonix.geometry.VectorXYZ vector, com.renvonix.geometry.AngleUV draftAngle, com.renvonix.net.IRemote uptogeometry);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody extrudeAlongVector(TopologyTransaction transaction, com.renvonix.topology.server.SolidBody planarBody, com.renvonix.geometry.VectorXYZ vector, com.renvonix.geometry.AngleUV draftAngle, com.renvonix.net.IRemote uptogeometry, com.renvonix.geometry.TransformXYZ geometryPatternInstanceTransform, com.fenvovio.jgl.HashMap loopIdMap);
        /// <summary>
        /// Replaces the IRemote up-to target with a server Face and takes isReversed as a bool[];
        /// because arrays are passed by reference, the implementation can write into it and the
        /// caller can read it after the call.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody extrudeAlongVectorV2(TopologyTransaction transaction, com.renvonix.topology.server.SolidBody planarBody, com.renvonix.geometry.VectorXYZ vector, com.renvonix.geometry.AngleUV draftAngle, com.renvonix.topology.server.Face uptoFace, bool[] isReversed);
        /// <summary>
        /// Takes a second body and a BooleanOperator, the type SolidBody.applyBoolean also uses.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody extrudeAlongVectorToNext(TopologyTransaction transaction, com.renvonix.topology.server.SolidBody planarBody, com.renvonix.geometry.VectorXYZ vector, com.renvonix.geometry.AngleUV draftAngle, com.renvonix.topology.server.SolidBody toNextBody, BooleanOperator boolOperator, com.fenvovio.jgl.HashMap loopIdMap);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody loftProfilesWithTakeOff(TopologyTransaction transaction, com.renvonix.topology.server.TopologyContainer targetProfiles, com.renvonix.topology.server.TopologyContainer targetGuides, com.fenvovio.jgl.Sequence takeOffFactors, com.fenvovio.jgl.Sequence takeOffVectors, com.fenvovio.jgl.Sequence takeOffAngles, int intGuideCurveType, int lngSkinOptions);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody makeHelix(TopologyTransaction transaction, com.renvonix.geometry.PointXYZ axisPoint, com.renvonix.geometry.VectorXYZ axisVector, bool handedness, bool reversed, int inputType, double height, double revolutions, int pitchType, double startPitch, double endPitch, double pitchRatio, double taperAngle, int startConditionType, double startTranstionAngle, double startFlatAngle, int endConditionType, double endTranstionAngle, double endFlatAngle, com.renvonix.topology.ISolidBody planarBody, bool parallelOrientation, com.fenvovio.jgl.HashMap loopIdMap);
        /// <summary>
        /// Receives the tool entities as an int handle rather than as SolidBody objects, with
        /// transforms in a Sequence and Guids as plain strings.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody makeBodyCopiesAndCombine(TopologyTransaction transaction, int hToolEntityList, int[] bodyTransformMapping, com.fenvovio.jgl.Sequence transforms, string[] guidStringArray, int options);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody makeSolidPrimitive(TopologyTransaction transaction, com.renvonix.geometry.FigureXYZ figure);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody makeSolidCube(TopologyTransaction transaction, com.renvonix.geometry.PointXYZ upperCorner, com.renvonix.geometry.PointXYZ lowerCorner);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody sweepAroundAxis(TopologyTransaction transaction, com.renvonix.topology.server.SolidBody planarBody, com.renvonix.geometry.PointXYZ rootXYZ, com.renvonix.geometry.VectorXYZ axisVector, com.renvonix.geometry.AngleUV sweepAngle, com.fenvovio.jgl.HashMap loopIdMap);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody sweepAlongPath(TopologyTransaction transaction, com.renvonix.topology.server.SolidBody planarBody, com.renvonix.topology.ITopologyObject path, com.renvonix.geometry.AngleUV draftAngle, bool isRigid, double toGeometryOffset, com.renvonix.geometry.TransformXYZ toGeometryTransform, com.renvonix.net.IRemote toGeometryTarget, com.renvonix.geometry.TransformXYZ geometryPatternInstanceTransform, com.fenvovio.jgl.HashMap loopIdMap);
        /// <summary>
        /// Works in a TopologyContext without a transaction and accepts any ISolidBody for tool and
        /// blank, unlike the builders that require the server SolidBody type.
        /// </summary>
        public abstract com.renvonix.topology.server.SolidBody intersectBodies(TopologyContext topologyContext, com.renvonix.topology.ISolidBody toolBody, com.renvonix.topology.ISolidBody blankBody);
        /// <summary>
        /// Takes the bodies in a TopologyContainer together with a Sequence of transforms; like
        /// intersectBodies it declares no TopologyException.
        /// </summary>
        public abstract com.renvonix.topology.server.SolidBody uniteBodies(TopologyTransaction transaction, com.renvonix.topology.server.TopologyContainer bodyContainer, com.fenvovio.jgl.Sequence transforms);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody createTab(TopologyTransaction transaction, com.renvonix.topology.server.SolidBody planarBody, com.renvonix.geometry.VectorXYZ vector, com.renvonix.geometry.AngleUV draftAngle, com.renvonix.net.IRemote uptogeometry);
        /// <summary>
        /// Takes the Boolean context as an ISpecialBooleanContext array rather than a single value,
        /// which the implementation can write into; createFlange uses the same pattern.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody createDimple(TopologyTransaction transaction, com.renvonix.topology.ISolidBody planarBody, com.renvonix.topology.ISolidBody baseBody, com.renvonix.topology.IFace sketchLayerFace, double sheetThickness, double depth, double draftAngle, bool sketchAlignment, bool cutoutMaterial, bool includeRounding, double dieRadius, double punchRadius, bool roundProfileCorners, double profileCornerRadius, ACISUTILSLib.ISpecialBooleanContext[] booleanContext);
        /// <summary>
        /// Shares most of its bend, leg, unfold and relief parameters with
        /// SheetMetalHelper.computeCoolPointsAndEndPoints, but takes the edge as an IEdge plus a
        /// tab body and a sketch wire body.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody createFlange(TopologyTransaction transaction, com.renvonix.topology.ISolidBody tabBody, com.renvonix.topology.IEdge edgeForFlange, com.renvonix.topology.ISolidBody sketchWireBody, double thickness, int legLengthType, double legLength, double bendRadius, double bendAngle, int bendAlignmentType, bool reversed, bool isBendOnly, bool matchTaper, bool useUnfoldLength, double kFactor, double unfoldLength, int bendReliefType, double bendReliefDepth, double bendReliefWidth, bool trimSides, ACISUTILSLib.ISpecialBooleanContext[] booleanContext);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody createClosedCorner(TopologyTransaction transaction, com.renvonix.topology.ISolidBody tabBody, com.renvonix.topology.IEdge SeamEdge, int nJointType);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody sheetThicken(TopologyTransaction transaction, com.renvonix.topology.server.SolidBody surfaceBody, double dThickness, bool bBothSides, bool bReverse);
        /// <summary>
        /// Declares no TopologyException, and its two profiles are general ITopologyObject values
        /// rather than containers.
        /// </summary>
        public abstract com.renvonix.topology.server.SolidBody getLoftedFlangeBody(TopologyTransaction transaction, com.renvonix.topology.ITopologyObject profile1, com.renvonix.topology.ITopologyObject profile2, double thickness, bool bReverse, double kFactor);
        
        [JavaFlags(4)]
        public SolidBodyFactory()
        {
        }
        
        public static com.renvonix.topology.server.SolidBodyFactory getSingleton()
        {
            return com.renvonix.topology.server.SolidBodyFactory.singleton;
        }
        
        [JavaFlags(12)]
        public static void initializeClass(com.renvonix.topology.server.SolidBodyFactory singleton)
        {
            com.renvonix.topology.server.SolidBodyFactory.singleton = singleton;
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            // The returned object is the shallow copy from the base MemberwiseClone.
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
