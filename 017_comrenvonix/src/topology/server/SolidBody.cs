/*
 * Declares the server-side contract a solid body fulfils on top of ISolidBody: Boolean
 * combination, import healing, face edits and patterns, sheet-metal bend operations and a large
 * set of geometry and topology queries, all abstract. Apart from the clone and string helpers, the
 * only member with logic of its own is getMember, which resolves the body's member Guid against a
 * design assembly. The editing operations that take a TopologyTransaction return void, so their
 * effect shows up in the body itself or through the transaction. SolidBodyFactory produces and
 * wraps instances of this type.
 */
using System;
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
    
    
    [JavaInterfaces("1;com/renvonix/topology/ISolidBody;")]
    public abstract class SolidBody : com.renvonix.topology.ISolidBody
    {
        /// <summary>
        /// The tool must be this server-side SolidBody type rather than any ISolidBody, and with a
        /// void result the outcome can only appear in the receiver, the tool or the transaction.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void applyBoolean(TopologyTransaction transaction, BooleanOperator @operator, com.renvonix.topology.server.SolidBody toolSolid);
        /// <summary>
        /// Same shape as applyBoolean plus an ISpecialBooleanContext; SolidBodyFactory.createDimple
        /// and createFlange take arrays of this context type.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void applySpecialBoolean(TopologyTransaction transaction, BooleanOperator @operator, com.renvonix.topology.server.SolidBody toolSolid, ACISUTILSLib.ISpecialBooleanContext booleanContext);
        /// <summary>
        /// Takes no TopologyTransaction, unlike applyBoolean and applySpecialBoolean.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void trimBodyWithSurface(com.renvonix.topology.server.SolidBody toolBody, bool reverseFaceNormalsOfTool, int options);
        /// <summary>
        /// Returns a new SolidBody instead of editing in place, and takes separate transforms for
        /// the blank and for the cavity body.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.server.SolidBody buildMoldCavityBody(TopologyTransaction transaction, com.renvonix.geometry.TransformXYZ blankTransform, com.renvonix.topology.server.SolidBody cavityBody, com.renvonix.geometry.TransformXYZ cavityTransform);
        /// <summary>
        /// Returns the server SolidBody type, so the copy can be passed where applyBoolean or the
        /// factory builders require one.
        /// </summary>
        public abstract com.renvonix.topology.server.SolidBody copy();
        public abstract TopologyContext getContext();
        /// <summary>
        /// Receives each import switch as its own boolean plus a check level, together with the
        /// report type that healAnalyze and generateImportAdvice also take.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void applyImportOptions(bool healOnImport, bool makeTolerantOnImport, bool stitchSurfacesOnImport, bool unstitchSolidsOnImport, bool discardNonSolidFaces, bool createCheckBodyReport, int checkBodyLevel, bool createHealingReport, com.renvonix.engineering.ImportFileOperationReport importFileReport);
        public abstract void generateImportAdvice(com.renvonix.engineering.ImportFileOperationOptions importFileOptions, com.renvonix.engineering.ImportFileOperationReport importFileReport);
        /// <summary>
        /// heal takes the tolerance choice as a flag, while makeTolerant below requests tolerance
        /// on its own.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void heal(bool makeTolerant);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void makeTolerant();
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void unstitch();
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void healAnalyze(com.renvonix.engineering.ImportFileOperationReport importFileReport);
        /// <summary>
        /// Declares no TopologyException, unlike the face-editing methods around it.
        /// </summary>
        public abstract void removeScrap(TopologyTransaction transaction, com.fenvovio.jgl.Sequence scrap);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void shellBody(TopologyTransaction transaction, com.renvonix.topology.server.TopologyContainer faces, double thickness, com.renvonix.topology.server.TopologyContainer multithickFaces, double[] thicknesses, bool shellInside);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void taperFaces(TopologyTransaction transaction, com.renvonix.topology.server.TopologyContainer faces, com.renvonix.geometry.PointXYZ point, com.renvonix.geometry.VectorXYZ vector, com.renvonix.geometry.AngleUV draftAngle);
        /// <summary>
        /// checkResults is shared with circularPatternFaces, which replaces the two direction and
        /// count pairs by a rotation axis, an angular spacing and a single count.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void linearPatternFaces(TopologyTransaction transaction, com.renvonix.topology.server.TopologyContainer faces, bool checkResults, com.renvonix.geometry.VectorXYZ direction_1, com.renvonix.geometry.VectorXYZ direction_2, int count_1, int count_2);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void circularPatternFaces(TopologyTransaction transaction, com.renvonix.topology.server.TopologyContainer faces, bool checkResults, double spacingRadians, com.renvonix.geometry.AxisXYZ rotationAxis, int count);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void taperEdgeFaces(TopologyTransaction transaction, com.renvonix.topology.server.TopologyContainer faces, com.renvonix.topology.server.TopologyContainer edges, com.renvonix.geometry.VectorXYZ vector, com.renvonix.geometry.AngleUV draftAngle);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void removeFaces(TopologyTransaction transaction, com.fenvovio.jgl.Sequence faces);
        /// <summary>
        /// Edits through a transaction; offsetFacesWithSheetBody runs without one and returns a
        /// Sequence instead.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void offsetFaces(TopologyTransaction tansaction, com.fenvovio.jgl.Sequence faces, double offset);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.fenvovio.jgl.Sequence offsetFacesWithSheetBody(com.fenvovio.jgl.Sequence faces, double offset);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void moveFaces(TopologyTransaction transaction, com.fenvovio.jgl.Sequence faces, com.renvonix.geometry.TransformXYZ transform);
        /// <summary>
        /// Of the three bend operations only unbend takes a fixed face; rebend takes faces without
        /// one and flatten takes only the thickness.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void unbend(TopologyTransaction transaction, double sheetThickness, com.renvonix.topology.IFace fixedFace, com.fenvovio.jgl.Sequence faces);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void rebend(TopologyTransaction transaction, double sheetThickness, com.fenvovio.jgl.Sequence faces);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void flatten(TopologyTransaction transaction, double sheetThickness);
        /// <summary>
        /// May throw TopologyException, which getMember passes on; a null result means getMember
        /// finds no member.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.utils.Guid getMemberGuid();
        public abstract com.fenvovio.jgl.Sequence makeLumpsToSolidBodies();
        public abstract com.fenvovio.jgl.Sequence getExternalCosmeticThreadTopology(com.fenvovio.jgl.Sequence chamferCreatingStateIds, com.fenvovio.jgl.Sequence chamferCreatingThreadInfoBags, com.fenvovio.jgl.Sequence nonChamferCreatingStateIds, com.fenvovio.jgl.Sequence nonChamferCreatingThreadInfoBags);
        public abstract bool belongsToSurface();
        /// <summary>
        /// check and checkPhysicalAndMassProperties share the same int, Sequence and
        /// CheckTopologyDescription parameters, while checkIntegrity reports through
        /// IntegrityException.
        /// </summary>
        public abstract void check(int p0, com.fenvovio.jgl.Sequence p1, CheckTopologyDescription p2);
        [JavaThrownExceptions("1;com/renvonix/topology/IntegrityException;")]
        public abstract void checkIntegrity();
        public abstract void checkPhysicalAndMassProperties(int p0, com.fenvovio.jgl.Sequence p1, CheckTopologyDescription p2);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.utils.DataMeshHolder createMesh();
        public abstract void debugDump();
        public abstract void deleteSource();
        public abstract string getAutograph();
        public abstract com.fenvovio.jgl.Sequence getBendFaces();
        public abstract double getDistance(com.renvonix.geometry.TransformXYZ p0, com.renvonix.topology.ITopologyObject p1, com.renvonix.geometry.TransformXYZ p2, com.renvonix.geometry.PointXYZ[] p3, com.renvonix.geometry.PointXYZ[] p4);
        /// <summary>
        /// The getEdges, getFaces and getFacesByGeometry overloads differ only by extra flags or a
        /// direction vector.
        /// </summary>
        public abstract com.fenvovio.jgl.Sequence getEdges(bool p0);
        public abstract com.fenvovio.jgl.Sequence getEdges();
        public abstract com.renvonix.geometry.ExtentXYZ getExtents();
        public abstract com.fenvovio.jgl.Sequence getFHLSilhouetteEdges(com.renvonix.geometry.TransformXYZ p0, com.renvonix.geometry.PointXYZ p1, com.renvonix.geometry.PointXYZ p2, bool p3);
        public abstract com.fenvovio.jgl.Sequence getFaces(bool p0);
        public abstract com.fenvovio.jgl.Sequence getFaces(bool p0, bool p1);
        public abstract com.fenvovio.jgl.Sequence getFaces();
        public abstract com.fenvovio.jgl.Sequence getFacesAndEgesForStateIDs(com.fenvovio.jgl.Sequence p0, bool p1);
        public abstract com.fenvovio.jgl.Sequence getFacesByGeometry(int p0);
        public abstract com.fenvovio.jgl.Sequence getFacesByGeometry(int p0, com.renvonix.geometry.VectorXYZ p1);
        public abstract com.fenvovio.jgl.Sequence getFacesForStateIDs(com.fenvovio.jgl.Sequence p0);
        public abstract string getFullAutograph();
        public abstract com.fenvovio.jgl.Sequence getInsides();
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract InterferenceData getInterferenceData(com.renvonix.geometry.TransformXYZ p0, com.renvonix.topology.ISolidBody p1, com.renvonix.geometry.TransformXYZ p2);
        /// <summary>
        /// Takes a PointHolderXYZ, the same holder type Surface.getIntersectionPoint takes.
        /// </summary>
        public abstract com.renvonix.topology.IFace getIntersectedFace(com.renvonix.geometry.PointXYZ p0, com.renvonix.geometry.VectorXYZ p1, bool p2, com.renvonix.geometry.PointHolderXYZ p3);
        public abstract com.fenvovio.jgl.Sequence getLumps();
        public abstract void getMeshData(com.fenvovio.jgl.adapters.IntArray[] p0, com.fenvovio.jgl.adapters.FloatArray[] p1, com.fenvovio.jgl.adapters.FloatArray[] p2);
        public abstract com.renvonix.topology.IShell getOutside();
        public abstract string getPersistantAttributes();
        public abstract int getPersistentID();
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.fenvovio.jgl.Sequence getSectionViewEdgeData();
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.fenvovio.jgl.Sequence getSectionViewFaceData();
        public abstract com.fenvovio.jgl.Sequence getShells();
        public abstract com.fenvovio.jgl.Sequence getSilhouetteEdges(com.renvonix.geometry.TransformXYZ p0, com.renvonix.geometry.PointXYZ p1, com.renvonix.geometry.PointXYZ p2, bool p3);
        /// <summary>
        /// Returned as a boxed java.lang.Integer, a reference that can be null, unlike the int IDs
        /// beside it; SolidBodyFactory.wrapBodyHandle takes a handle of this type.
        /// </summary>
        public abstract java.lang.Integer getSourceHandle();
        public abstract int getStateID();
        public abstract int getSubStateID();
        public abstract com.fenvovio.jgl.HashSet getTangentEdges();
        public abstract int getTimeStamp();
        public abstract void getTopologyData(int[] p0, int[] p1, int[] p2);
        public abstract TopologySummary getTopologySummary(int p0);
        public abstract string getTopologyTables();
        public abstract com.renvonix.geometry.TransformXYZ getTransform();
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract float[] getTriangleMeshCoordinates();
        public abstract com.fenvovio.jgl.Sequence getVertices();
        public abstract bool hasInsides();
        public abstract bool hasScrap();
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract bool isInterfering(com.renvonix.geometry.TransformXYZ p0, com.renvonix.topology.ISolidBody p1, com.renvonix.geometry.TransformXYZ p2);
        public abstract bool isSectioned();
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract com.renvonix.topology.ISolidBody makeSingleSidedSurfaceBody(bool p0, int p1);
        public abstract void onPostWrapperUpdateState();
        public abstract string rememberAutograph();
        public abstract string rememberAutograph(com.renvonix.topology.ISolidBody p0);
        public abstract void resetTimeStamp();
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void scale(double p0);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void scale(double p0, double p1, double p2, bool p3);
        public abstract com.renvonix.topology.ISolidBody sectionView(com.renvonix.geometry.PlaneXYZ p0, int[] p1, int[] p2);
        public abstract void setIsSectioned(bool p0);
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void setPersistantAttributes(string p0);
        /// <summary>
        /// A null Guid returns null without touching design, so a null design only throws when a
        /// Guid exists; the true argument is passed to getMemberByGuid unchanged.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public virtual com.renvonix.design.IDesignMember getMember(com.renvonix.design.IDesignAssembly design)
        {
            com.renvonix.utils.Guid memberGuid = this.getMemberGuid();
            return (memberGuid != null ? design.getMemberByGuid(memberGuid, true) : null);
        }
        
        public SolidBody()
        {
        }
        
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            // base.MemberwiseClone copies every field of the runtime subclass shallowly, so
            // reference fields end up shared between original and copy.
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
