/*
 * Declares the full contract of a design session. It joins IEngineeringSession with
 * IDesignSessionReplicated and adds members for sketch sessions, workspaces, geometry producers,
 * end conditions, flattening, snapshots, preview transforms and configuration locking.
 * newSketchSession returns the same session type that getCurrentSketchSession and
 * getSketchSessionForSketch hand back, and the commitSketchSession overloads return the resulting
 * IDesignSketch; the XYZ sketch members follow the same shape. getAutoRegenerate and
 * getUpdateActivatedConfiguration are read here, but their setters are declared in
 * IDesignSessionReplicated. The ObservationAdjective fields at the end are static, so all
 * implementations share one set of values.
 */
using com.renvonix;
using com.renvonix.design;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.renvonix.constraint;
using com.renvonix.repository;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Integer = java.lang.Integer;

namespace com.renvonix.design
{
    /// <summary>
    /// An implementer supplies every member here plus those of both base interfaces. Where the same
    /// signature is declared both here and in IDesignSessionReplicated, as with
    /// resolveLightWeightWorkspaces and newMatingsForPreview, one public method satisfies both.
    /// </summary>
    public interface IDesignSession : IEngineeringSession, IDesignSessionReplicated
    {
        bool axisHitsDesign(AxisXYZ axis);
        void cleanUpDesign();
        bool canInsertVersion(RepositoryVersionReference version);
        bool generateAssemblyBooleanFiles(Sequence fileNames, Sequence blankMembers, Sequence toolMembers, bool unionBlanks);
        IAssemblyExplodedView getCurrentAssemblyExplodedView();
        IAssemblyExplodedViewSession getCurrentAssemblyExplodedViewSession();
        bool getAutoRegenerate();
        bool getUpdateActivatedConfiguration();
        /// <summary>
        /// Both overloads return void, so any messages reach the caller only through messageArray.
        /// The second overload adds configID, a boxed Integer whose type admits null where an int
        /// would not.
        /// </summary>
        void getConstituentsMissingConfigMessages(Sequence messageArray, IDesignInclusion targetInclusion);
        void getConstituentsMissingConfigMessages(Sequence messageArray, IDesignInclusion targetInclusion, Integer configID);
        IDesignBooleanInfoHolder getCurrentDesignBooleanInfoHolder();
        IDesignSketch getLastImplementedSketch();
        void setCurrentDesignBooleanInfoHolder(IDesignBooleanInfoHolder designBooleanInfoHolder);
        void setIsDedicatedAssemblySession(bool isDedicatedAssemblySession);
        bool isDedicatedAssemblySession();
        IDesignSketchSession getCurrentSketchSession();
        ISketchXYZSession getCurrentSketchXYZSession();
        /// <summary>
        /// The two sources are passed as remote producer types, while
        /// getLastCatalogFeatureBasePlaneSource and getLastCatalogFeatureAlignmentRefSource declare
        /// IPlaneProducerXYZ and IAxisProducerXYZ as their return types.
        /// </summary>
        void setLastCatalogFeatureSources(IRemotePlaneProducerXYZ basePlaneSource, IRemoteAxisProducerXYZ alignmentRefSource);
        IPlaneProducerXYZ getLastCatalogFeatureBasePlaneSource();
        IAxisProducerXYZ getLastCatalogFeatureAlignmentRefSource();
        Sequence getCurrentClientDesignPath();
        Sequence getInclusionPath();
        Sequence getInclusionPathOfCurrentEdit();
        IDesignOperationFactory getOperationFactory();
        ISheetMetalAnchor getSheetMetalAnchor();
        ISheetMetalOperationFactory getSheetMetalOperationFactory();
        IGeometryProducer getGeometryProducer(GeometryInfoHolder geometryInfoHolder);
        ISketchFigureProducer getSketchFigureProducer(IMember sketchMember, IDesignSketch sketch, string primitiveId);
        IDesignWorkspace getWorkspace();
        void initializeLightPartWorkspace(RepositoryVersionReference version,SerializedWorkspace workspace);
        void initializeRepositoryWorkspace(RepositoryVersionReference version, SerializedWorkspace workspace);
        void insertExportedCatalogFeatureStates(Sequence exportedStates, IDesignSession sourceSession, string baseCatalogFeatureName);
        /// <summary>
        /// The @ prefix lets the C# keyword out serve as the parameter name; the parameter itself
        /// is of type Out and is not a C# out parameter.
        /// </summary>
        Sequence insertDwgSketch(IDesignSketchSession sketchSession, RemoteFile remoteFile, Out @out, int unitAs);
        bool isEditingAssemblyExplodedView(IAssemblyExplodedView inputExplodedView);
        bool isWorkspaceLightWeight();
        /// <summary>
        /// The two HashMaps match the first two parameters of loadBodiesAndResolveWorkspaces in
        /// IDesignSessionReplicated, which adds a loadFullWorkspaceAlways flag.
        /// </summary>
        bool loadLightWeightWorkspacesForDesignBooleans(HashMap replacedReferencesMap, HashMap constituentChangeMap);
        void loadLightWorkspacesInThread(bool flag);
        void lockConfiguration(object objectToLock);
        void unlockConfiguration(object objectToUnLock);
        /// <summary>
        /// The axis is named by a member plus a remote target, the same pairing that
        /// modifyLinearPatternMating uses for each of its directions. Both methods take the
        /// caller's IParameterTransaction first.
        /// </summary>
        void modifyCircularPatternMating(IParameterTransaction transaction, IMating patternMating, string name,
            IPatternable seedComponent, IMember axisMember, IRemote axisTarget, bool angleDirectionReversed,
            bool layerDirectionReversed, IAngleParameter circularAngleParam);
        /// <summary>
        /// Row, column and layer directions each come with a member, a remote target and a reversed
        /// flag, three sets in all.
        /// </summary>
        void modifyLinearPatternMating(IParameterTransaction transaction, IMating patternMating, string name,
            IPatternable seedComponent, IMember rowDirectionMember, IRemote rowDirectionTarget, IMember columnDirectionMember,
            IRemote columnDirectionTarget, IMember layerDirectionMember, IRemote layerDirectionTarget, bool rowDirectionReversed,
            bool columnDirectionReversed, bool layerDirectionReversed);
        /// <summary>
        /// Every end-condition factory here takes a root point producer, a direction producer and
        /// isDepthNegative. Blind and mid-plane add a depth parameter, offset-topology adds a
        /// member, a target and a numeric surfaceOffset, and through-all and to-next take nothing
        /// more.
        /// </summary>
        IBlindEndCondition newBlindEndCondition(IPointProducerXYZ rootPointProducer, IVectorProducerXYZ direction, IDoubleParameter depth,
                                                bool isDepthNegative);
        IMidPlaneCondition newMidPlaneCondition(IPointProducerXYZ rootPointProducer, IVectorProducerXYZ direction, IDoubleParameter depth,
                                                bool isDepthNegative);
        IOffsetTopologyEndCondition newOffsetTopologyEndCondition(IPointProducerXYZ rootPointProducer, IVectorProducerXYZ direction, IDesignMember member,
            IRemote target, double surfaceOffset, bool isDepthNegative);
        IDesignSketchSession newSketchSession(IDesignMember member, IRemotePlaneProducerXYZ planeProducer, string name);
        ISketchXYZSession newSketchXYZSession(string name, bool beginSketchMode);
        IRemoteVectorProducerXYZ newTopologyDirectionProducer(IDesignMember member, ITopologyObject topology);
        IRemoteVectorProducerXYZ newAxisDirectionProducer(IDesignMember axisMember, IRemote target, IDesignAxis designAxis);
        IRayFacePointProducerXYZ newRayFacePointProducer(RayXYZ ray, IFace face, IDesignMember member);
        IRemotePlaneProducerXYZ newEdgePlaneProducer(IEdge edge, IDesignMember edgeMember);
        IRemoteAxisProducerXYZ newSketchLineAxisProducer(IDesignSketch sketch, IBlockPrimitive primitive);
        IThroughAllEndCondition newThroughAllEndCondition(IPointProducerXYZ rootPointProducer, IVectorProducerXYZ direction,
                                                          bool isDepthNegative);
        IToNextEndCondition newToNextEndCondition(IPointProducerXYZ rootPointProducer, IVectorProducerXYZ direction,
                                                  bool isDepthNegative);
        ISerializedWorkspace newSerializedWorkspace(int meshProviderHandle, string strPrevFilePath) ;
        /// <summary>
        /// The three serialized-workspace factories share meshProviderHandle and strPrevFilePath.
        /// Only this overload adds commitSketchSession, and the autosave one is a separately named
        /// method.
        /// </summary>
        ISerializedWorkspace newSerializedWorkspace(int meshProviderHandle, string strPrevFilePath, bool commitSketchSession) ;
        ISerializedWorkspace newSerializedWorkspaceForAutosave(int meshProviderHandle, string strPrevFilePath);
        void refreshMemberConstraints();
        void resolveLightWeightWorkspaces(Sequence masters);
        void setInclusionPath(Sequence newPath);
        void setRootMember(IDesignMember rootMember);
        /// <summary>
        /// The overloads grow from no arguments to adjustSketchPlane and keepEmptySketch, then add
        /// a parent IDesignState. commitSketchXYZSession takes only keepEmptySketch and returns
        /// IDesignSketchXYZ instead.
        /// </summary>
        IDesignSketch commitSketchSession();
        IDesignSketch commitSketchSession(bool adjustSketchPlane, bool keepEmptySketch);
        IDesignSketch commitSketchSession(bool adjustSketchPlane, bool keepEmptySketch, IDesignState parent);
        IDesignSketchXYZ commitSketchXYZSession(bool keepEmptySketch);
        /// <summary>
        /// Takes the same member and plane producer as newSketchSession, plus the sketch whose
        /// plane changes, and returns the same session type.
        /// </summary>
        IDesignSketchSession modifySketchPlane(IDesignMember member, IRemotePlaneProducerXYZ planeProducer, IDesignSketch sketch);
        IDesignSketchSession getSketchSessionForSketch(IDesignSketch sketch);
        ISketchXYZSession getSketchXYZSessionForSketch(IDesignSketchXYZ sketch);
        IRemotePlaneProducerXYZ getCurrentSketchPlane() ;
        Sequence getAllStates() ;
        void setPreviewMemberTransform(IDesignMember member, TransformXYZ transform);
        void setPreviewMemberTransform(IDesignMember member, TransformXYZ transform,bool isTransformIncremental);
        void setPerformActionLocally(bool performActionLocally);
        /// <summary>
        /// Shares member, transform, flag, figure, axis, resetContext and useMinimumMove with
        /// transformMember in IDesignSessionReplicated. It adds updateMemberOnly and createNote and
        /// has no firstTime.
        /// </summary>
        void transformMemberWithoutReplication(IDesignMember member, TransformXYZ transform, int flag, IReferenceFigureXYZ figure,
            AxisXYZ rotationAxis, bool updateMemberOnly, bool resetContext, bool useMinimumMove, bool createNote);
        void updateGeometryVisibility();
        void flatten();
        void unFlatten();
        void setImportFilePath(string filepath);
        string getImportFilePath();
        void unlockLightPartLoader();
        /// <summary>
        /// unflattenWithNoChange returns an IDesignState and this method takes one, so the
        /// signatures let a caller hand that same state back.
        /// </summary>
        void reflattenWithNoChangeItem(IDesignState state);
        IDesignState unflattenWithNoChange();
        ISolidBody getBodyFromWrapperWithLogOff(IEntityStringWrapper wrapper);
        int getDependencyTreeLevel();
        void setDependencyTreeLevel(int dependencyTreeLevel);
        /// <summary>
        /// The legacy flange warning has both getter and setter here, whereas
        /// getPreservePreV91Flanges is written through setPreservePreV91Flanges in
        /// IDesignSessionReplicated.
        /// </summary>
        bool getShowLegacyFlangeWarning();
        void setShowLegacyFlangeWarning(bool value);
        bool getPreservePreV91Flanges();
        object createNewProxyObject(IMember targetMember, IRemote targetObject);
        object findTargetFromProxy(object targetProxy);
        /// <summary>
        /// Snapshots are Sequences throughout: getSnapshot returns one and restoreSnapshot takes
        /// one. The before and after pair can be recorded one at a time or together through
        /// recordSnapshots.
        /// </summary>
        void recordAssemblySnapshotAfterChange(Sequence snapshot);
        void recordAssemblySnapshotBeforeChange(Sequence snapshot);
        Sequence getSnapshot() ;
        void recordSnapshots(Sequence initalSnapshot, Sequence finalSnapshot);
        void restoreSnapshot(Sequence snapshot);
        void removeDCMAlignSpecification(IMating mating);
        void newMatingsForPreview(IMember fixedMember, IDesignMember transformedMember, TransformXYZ finalTransform, IParameterTransaction transaction,
            Sequence operations, Sequence names, int indexToInsert, bool regenerateAssembly);
        void explodeStates(Sequence states);

        /// <summary>
        /// Each static readonly field is created once, when the interface type is initialized, and
        /// is shared by every implementation. 1 &lt;&lt; 30 is 1073741824, a single set bit.
        /// </summary>
        static readonly ObservationAdjective CHANGECURRENTASSEMBLYEXPLODEDVIEW = ObservationAdjective.buildObservationAdjective(1<<30);
        /// <summary>
        /// Five adjectives here use the plain values 5 to 9, and the rest use single bits, such as
        /// 1 &lt;&lt; 18 = 262144 or 1 &lt;&lt; 27 = 134217728. Every value in this interface is
        /// distinct, so keeping them apart means a new adjective needs a number not already listed.
        /// </summary>
        static readonly ObservationAdjective BEGINSKETCHMODE = ObservationAdjective.buildObservationAdjective(5);
        static readonly ObservationAdjective ENDSKETCHMODE = ObservationAdjective.buildObservationAdjective(6);
        /// <summary>
        /// The XYZ sketch pair sits on neighbouring bits 18 and 19, that is 262144 and 524288.
        /// </summary>
        static readonly ObservationAdjective BEGINSKETCHXYZMODE = ObservationAdjective.buildObservationAdjective(1 << 18);
        static readonly ObservationAdjective ENDSKETCHXYZMODE = ObservationAdjective.buildObservationAdjective(1 << 19);
        static readonly ObservationAdjective CHANGECONTEXTOFEDIT = ObservationAdjective.buildObservationAdjective(7);
        static readonly ObservationAdjective CHANGEGEOMETRYVISIBILITY = ObservationAdjective.buildObservationAdjective(8);
        static readonly ObservationAdjective REPLACELIGHTPARTWITHPART = ObservationAdjective.buildObservationAdjective(9);
        static readonly ObservationAdjective LIGHTLOAD = ObservationAdjective.buildObservationAdjective(1 << 16);
        static readonly ObservationAdjective SAVEWORKSPACEPROPERTIES = ObservationAdjective.buildObservationAdjective(1 << 17);
        static readonly ObservationAdjective EDITDESIGNBOOLEANASSEMBLY = ObservationAdjective.buildObservationAdjective(1 << 21);
        static readonly ObservationAdjective CREATEDEPENDENCYTREE = ObservationAdjective.buildObservationAdjective(1 << 23);
        static readonly ObservationAdjective CHANGEINSTANCECONFIGURATION = ObservationAdjective.buildObservationAdjective(1 << 24);
        static readonly ObservationAdjective CHANGEACTIVECONFIGURATON = ObservationAdjective.buildObservationAdjective(1 << 25);
        static readonly ObservationAdjective CHANGEMESHREFINEMENT = ObservationAdjective.buildObservationAdjective(1 << 26);
        static readonly ObservationAdjective LOADPART = ObservationAdjective.buildObservationAdjective(1 << 27);
    }
}
