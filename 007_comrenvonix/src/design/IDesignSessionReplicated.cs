/*
 * Declares the design-session operations grouped under IReplicatedMethods, covering states,
 * matings, inclusions, configurations, sketch sessions, section and exploded views, colours,
 * visibility, suppression and member transforms. IDesignSession extends this interface, so every
 * design session carries these members beside its own. Methods that create or modify states and
 * matings take an IParameterTransaction, usually with an operation and a name. Several have
 * preview counterparts, such as newCurrentPreviewState, modifyMatingForPreview,
 * removeMatingsForPreview and newVersionInclusionPreview. Setters such as setAutoRegenerate and
 * setPreservePreV91Flanges are declared here, while the matching getters are in IDesignSession.
 */
using System;
using com.renvonix.admin;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.renvonix.repository;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Integer = java.lang.Integer;

namespace com.renvonix.design
{
    public interface IDesignSessionReplicated : IReplicatedMethods
    {
        IMating addGeometryAssociation(IDesignAssociatedGeometry geometry);
        void addInterDesignConstraint(IDesignReferenceGeometry geometry);
        void associateSketchToGeometry(IDesignSketch sketch, Sequence sketchlessGeometry);
        /// <summary>
        /// The overloads differ by regenerate. unApplyCurrentPreviewState takes the same flag,
        /// while unApplyCurrentState takes none.
        /// </summary>
        void applyCurrentState();
        void applyCurrentState(bool regenerate);
        void changeCurrentContextOfEdit(Sequence newInclusionPath);
        void editAssemblyExplodedView(IAssemblyExplodedView inputExplodedView, bool notifyFlag);
        /// <summary>
        /// Takes the same two HashMaps as
        /// IDesignSession.loadLightWeightWorkspacesForDesignBooleans, plus loadFullWorkspaceAlways.
        /// </summary>
        void loadBodiesAndResolveWorkspaces(HashMap replacedReferencesMap, HashMap constituentChangeMap, bool loadFullWorkspaceAlways);
        void fixInclusion(IDesignInclusion inclusion, bool isFixed);
        bool fixInclusionWithoutRegenerate(IDesignInclusion inclusion, bool isFixed);
        /// <summary>
        /// createDedicatedAssemblySession returns a new IDesignSession.
        /// exitDedicatedAssemblySession and cleanupDedicatedAssemblySession both take
        /// commitOperation, and exit also takes isReturnToRoot. IDesignSession declares the
        /// isDedicatedAssemblySession flag with its setter.
        /// </summary>
        IDesignSession createDedicatedAssemblySession(Profile userProfile, string name, IDesignWorkspace workspace);
        bool editDedicatedAssemblySession(IDesignWorkspace assemblyWorkspace, IDesignOperation operation, bool editExistingSession, string name, int operationCode, bool notifyFlag);
        void exitDedicatedAssemblySession(bool commitOperation, bool isReturnToRoot);
        void cleanupDedicatedAssemblySession(bool commitOperation);
        void setDesignMemberToUniqueGuidMap(HashMap memberToUniqueGuidMap);
        /// <summary>
        /// The size is a long, so it can exceed the int limit of 2147483647, up to
        /// 9223372036854775807.
        /// </summary>
        void initializeTransfer(long size);
        bool loadFullWorkspace();
        /// <summary>
        /// Configuration IDs in these three loaders are boxed Integers, whose type admits null. The
        /// second overload adds regenerateDesign in front.
        /// </summary>
        bool loadLightPartBodies(Integer configurationID);
        bool loadLightPartBodies(bool regenerateDesign, Integer configurationID);
        bool loadBodyForLightWorkspace(Integer configurationID);
        void modifyCurrentState(IParameterTransaction transaction, IDesignOperation operation, string stateName, bool regenerate);
        /// <summary>
        /// Mirrors modifyCurrentState with one more flag, isApply.
        /// </summary>
        void modifyCurrentPreviewState(IParameterTransaction transaction, IDesignOperation operation, string stateName, bool regenerate, bool isApply);
        bool modifyCurrentSectionView(IOffsetPlaneProducer plane, bool isReversed, Sequence components);
        /// <summary>
        /// Part and assembly configuration edits take the same name, lock, colour and activate
        /// parameters, with customLocks and defaultColor as plain ints.
        /// </summary>
        void modifyDesignPartConfiguration(IDesignPartConfiguration partConfig, string modifiedName, int modifiedCustomLocks, int modifiedDefaultColor, bool activate);
        void modifyDesignAssemblyConfiguration(IDesignAssemblyConfiguration assemblyConfig, string modifiedName, int modifiedCustomLocks, int modifiedDefaultColor, bool activate);
        void modifyMating(IParameterTransaction transaction, IMating mating, IMateOperation operation, string stateName);
        /// <summary>
        /// The second overload adds the fixed member, the moved member and a transform ahead of the
        /// transaction. modifyMatingForPreview keeps the fixed member and transform but has no
        /// moved member.
        /// </summary>
        void modifyMating(IMember fixMember, IMember transformMember, TransformXYZ transform, IParameterTransaction transaction, IMating mating, IMateOperation operation, string name);
        void modifyMatingForPreview(IMember fixMember, TransformXYZ transform, IParameterTransaction transaction, IMating mating, IMateOperation operation, string name);
        IDesignSketchSession modifySketchSession(IDesignSketch sketch);
        ISketchXYZSession modifySketchXYZSession(IDesignSketchXYZ sketch);
        void moveAnnotation(IAnnotationHolder annotationHolder, IPointProducerXYZ anchorPoint,IPointProducerXYZ fromPoint,IPointProducerXYZ rootPoint, int index);
        void moveState(IDesignState sourceState, IDesignState targetState);
        IAssemblyExplodedView newAssemblyExplodedView(string name, IAssemblyExplodedView inputExplodedView);
        void newCurrentState(IParameterTransaction transaction, IDesignOperation operation, string stateName);
        /// <summary>
        /// One call takes a whole Sequence of operations under a single name, where newCurrentState
        /// takes one operation.
        /// </summary>
        void newCurrentStates(IParameterTransaction transaction, Sequence operations, string name);
        void newCurrentPreviewState(IParameterTransaction transaction, IDesignOperation operation, string name);
        /// <summary>
        /// Parameters and operations to map arrive as two separate Sequences, and the method takes
        /// a suffix root in place of a full state name.
        /// </summary>
        void newCatalogFeatureStates(Sequence parametersToMap, IParameterTransaction transaction, IGeometryProducer basePlaneProducer, IDesignSketch baseDesignSketch,
            string operationNameSuffixRoot, Sequence operationsToMap);
        void newCopyOfAssemblyExplodedView(IAssemblyExplodedView inputExplodedView);
        /// <summary>
        /// Both the configurationId argument and the returned ID are boxed Integers, and an
        /// existing IDesignConfiguration is passed as copyFromConfiguration.
        /// </summary>
        Integer newDesignConfiguration(string name, Integer configurationId, int controlSetting, int customLocks, bool isInTable, int defaultColor, bool activate, IDesignConfiguration copyFromConfiguration);
        IDesignSubAssemblyMember newDesignSubAssemblyMember(RepositoryVersionReference rvr, Sequence guidPath);
        IDesignInclusion newEmptyAssemblyInclusion(Profile userProfile, string partName, TransformXYZ transform);
        IDesignInclusion newEmptyPartInclusion(Profile userProfile, string partName, TransformXYZ transform);
        IDesignInclusion newEmptySheetMetalInclusion(Profile userProfile, string partName, TransformXYZ transform);
        void newImportedInclusion(Profile userProfile, RemoteFile remoteFile, ImportFileOperationOptions importFileOptions, Out @out);
        void newMating(IParameterTransaction transaction, IDesignAssemblyOperation operation, string stateName);
        /// <summary>
        /// Adds indexToUse to the three-argument form.
        /// </summary>
        void newMating(IParameterTransaction transaction, IDesignAssemblyOperation operation, string stateName, int indexToUse);
        void newMatings(IMember fixedMember, IDesignMember transformedMember, TransformXYZ finalTransform, IParameterTransaction transaction, Sequence operations, Sequence names, int indexToInsert, bool regenerateAssembly);
        /// <summary>
        /// This overload puts an initialSnapshot Sequence and applyFirstTime before the parameters
        /// of the first. IDesignSession.getSnapshot returns the same Sequence type.
        /// </summary>
        void newMatings(Sequence initialSnapshot, bool applyFirstTime, IMember fixedMember, IDesignMember transformedMember, TransformXYZ finalTransform,
            IParameterTransaction transaction, Sequence operations, Sequence names, int indexToInsert, bool regenerateAssembly);
        /// <summary>
        /// IDesignSession declares this exact signature too, so one implementation serves both.
        /// </summary>
        void newMatingsForPreview(IMember fixedMember, IDesignMember transformedMember, TransformXYZ finalTransform, IParameterTransaction transaction, Sequence operations, Sequence names, int indexToInsert, bool regenerateAssembly);
        void newSectionView(DesignSectionView sectionView);
        IDesignInclusion newVersionInclusion(RepositoryVersionReference version, TransformXYZ transform);
        /// <summary>
        /// Adds a boxed Integer configID between version and transform.
        /// </summary>
        IDesignInclusion newVersionInclusion(RepositoryVersionReference version, Integer configID, TransformXYZ transform);
        int nextSketchCounter();
        void removeDesignConfiguration(IDesignConfiguration configuration);
        /// <summary>
        /// Each overload adds one parameter: first invalidateAllConfigurations, then a Sequence of
        /// softGeometries.
        /// </summary>
        void regenerateDesign(bool regenerateSubSessions);
        void regenerateDesign(bool regenerateSubSessions, bool invalidateAllConfigurations);
        void regenerateDesign(bool regenerateSubSessions, bool invalidateAllConfigurations, Sequence softGeometries);
        void removeAxis(IDesignAxis axis);
        void removeAssemblyExplodedViews(Sequence ExplodedViewList);
        /// <summary>
        /// Every other remove method in this interface returns void; this one returns a Restorer to
        /// the caller.
        /// </summary>
        Restorer removeGeometryAssociation(IDesignAssociatedGeometry geometry);
        void removeInterDesignConstraint(IDesignReferenceGeometry geometry);
        void removeInclusion(IDesignInclusion inclusion);
        /// <summary>
        /// The full name com.renvonix.utils.Guid is written out because the file also imports
        /// System, which has its own Guid type.
        /// </summary>
        void removeMaster(com.renvonix.utils.Guid guid, IDesignInclusion inclusion);
        /// <summary>
        /// The overloads differ by a leading fixedMember. removeMatingsForPreview takes the same
        /// three parameters as the second.
        /// </summary>
        void removeMatings(Sequence matingList, bool resetToOldPosition);
        void removeMatings(IDesignMember fixedMember, Sequence matings, bool resetToOldPosition);
        void removeMatingsForPreview(IDesignMember fixedMember, Sequence matings, bool resetToOldPosition);
        void removePlane(IDesignPlane plane);
        void removePoint(IDesignPoint point);
        void removeSectionView(DesignSectionView sectionView);
        void removeState(IDesignState state);
        /// <summary>
        /// IDesignSession declares this same signature as well.
        /// </summary>
        void resolveLightWeightWorkspaces(Sequence masters);
        void setActiveDesignConfiguration(IDesignConfiguration configuration);
        void setAutoRegenerate(bool autoRegenerate);
        void setUpdateActivatedConfiguration(bool target);
        void setComponentConfiguration(IDesignInclusion inclusion, Integer configID);
        void setConfigurationsControlMode(int globalControlSetting, Sequence unlockedSubset);
        void setConfigurationProperties(IDesignConfiguration configuration, int localControlSetting, int customLocks);
        void setCurrentState(IDesignState state);
        void setDesignProduct(StepPDM.Product product);
        void setDesignColor(int color);
        void setDesignEdgeColor(int color);
        void setDesignReflectivity(int color);
        void setDesignHideFeatureColors(bool hideFeatureColor);
        /// <summary>
        /// The usePartColor and colour values are boxed java.lang types, so unlike the int-based
        /// colour setters they can be passed as null.
        /// </summary>
        void setDesignFeatureColors(Sequence stateIDs, java.lang.Boolean usePartColor, Integer faceColor, Integer edgeColor, Integer reflectivity);
        void setOperationColors(IDesignOperation operation, int color, int edgeColor);
        void setOperationReflectivity(IDesignOperation operation, int reflectivity);
        void setInclusionFlexibility(Sequence inclusionList, bool flexibleFlag);
        void setMemberColor(Sequence memberList, int color);
        void setMemberEdgeColor(Sequence memberList, int edgeColor);
        /// <summary>
        /// Takes an int array of colours, where setMemberColor takes a single int for the whole
        /// list.
        /// </summary>
        void setPreviewMemberColor(Sequence memberList, int[] colorList);
        void setMemberReflectivity(Sequence memberList, int reflectivity);
        void setMemberHideFeatureColors(Sequence memberList, bool hideFeatureColor);
        void setMemberUsePartColor(Sequence memberList, bool usePartColor);
        void setMemberVisibility(Sequence members, bool visibility);
        void setReferenceGeometryVisibility(Sequence refGeometry, bool visibility);
        void setVisibility(IVisible reference, bool visibility);
        void setPreviewMemberTransformReplicated(IDesignMember member, TransformXYZ transform);
        void transformMember(IDesignMember member, TransformXYZ transform, int flag, IReferenceFigureXYZ figure,
            AxisXYZ axis, bool resetContext, bool useMinimumMove, bool firstTime);
        /// <summary>
        /// Identical to the overload above except for the trailing retainSelection flag.
        /// </summary>
        void transformMember(IDesignMember member, TransformXYZ transform, int transformFlag, IReferenceFigureXYZ figure,
            AxisXYZ rotationAxis, bool resetContext, bool useMinimumMove, bool isFirstTime, bool retainSelection);
        /// <summary>
        /// Besides the bool result, the caller-owned needsRegeneration array lets the method pass
        /// more flags back, since writes to its elements are seen by the caller.
        /// </summary>
        bool transformMembersWithoutRecording(Sequence members, bool moveToPoint, TransformXYZ transform,
            PointXYZ point, PointXYZ direction, int flag, IReferenceFigureXYZ figure, AxisXYZ rotationAxis,
            bool updateMemberOnly, bool transformFromOrigin, bool useMinimumMove, bool firstTime, bool createNote,
            bool[] needsRegeneration);
        /// <summary>
        /// Placed by an insertPoint PointXYZ rather than the TransformXYZ that newVersionInclusion
        /// takes.
        /// </summary>
        IDesignInclusion newVersionInclusionPreview(RepositoryVersionReference version, Integer configID, PointXYZ insertPoint);
        void removeInclusionPreview(IDesignInclusion inclusion);
        void unApplyCurrentState();
        void unApplyCurrentPreviewState(bool regenerate);
        /// <summary>
        /// Adds updateOnActivation and bSilentUpdate to what setActiveDesignConfiguration takes.
        /// </summary>
        void setActiveConfigurationForDesign(IDesignConfiguration configuration, bool updateOnActivation, bool bSilentUpdate);
        void setCurrentSectionView(DesignSectionView sectionView);
        void suppressObjects(Sequence suppressibleObjects, bool setSuppressed);
        void suppressState(IDesignState state, bool suppress);
        void suppressStates(Sequence states, bool suppress);
        void setBamActive(bool bamActive);
        void setPreservePreV91Flanges(bool value);
        /// <summary>
        /// suspendInternalConstraints returns a bool, while restoreInternalConstraints returns
        /// nothing.
        /// </summary>
        bool suspendInternalConstraints();
        void restoreInternalConstraints();
    }
}
