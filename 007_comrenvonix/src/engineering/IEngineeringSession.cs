using System;
namespace com.renvonix.engineering{

    /// <summary>
    /// Describes how to behave as a session engineering object.
    /// An engineering session closely tracks a single Studio
    /// engineering workspace.  Studio engineering workspaces
    /// can hold sketches, parts, and assemblies.
    /// A session participates in an editing session via
    /// ExecutiveSession.  The observer mechanism of
    /// EditingSession propagates all changes.
    /// </summary>
    /// <version> 1.0, 4/21/98 </version>
    [com.ms.vjsharp.cor.JavaInterfaces("4;com/renvonix/utils/IStandardEditHandler;com/renvonix/utils/IStandardChangeHandler;com/renvonix/net/collaboration/IReplicatingSession;com/renvonix/engineering/IEngineeringSessionReplicated;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IEngineeringSession:com.renvonix.utils.IStandardEditHandler,com.renvonix.utils.IStandardChangeHandler,com.renvonix.net.collaboration.IReplicatingSession,IEngineeringSessionReplicated
    {
        public static readonly com.renvonix.utils.ObservationAdjective COLOR = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective PREVIEW = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective REFLECTIVITY = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective FEATURE_COLOR = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective TRANSFORM = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective TRANSFORM_RETAIN_SELECTION = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective VISIBILITY = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective RENAME = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective ADD_DIMENSION_STYLE = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective REMOVE_DIMENSION_STYLE = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective MODIFY_DIMENSION_STYLE = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective MODIFY_USED_DIMENSION_STYLE = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective DIMENSION_ADDED_WITH_SKETCH = new com.renvonix.utils.ObservationAdjective();
        public static readonly com.renvonix.utils.ObservationAdjective RESTORE = new com.renvonix.utils.ObservationAdjective();

        /// <summary>
	    /// Adjective to indicate that an autosave has started.
	    /// </summary>
	    public static readonly com.renvonix.utils.ObservationAdjective AUTOSAVESTART = new com.renvonix.utils.ObservationAdjective();

        /// <summary>
        /// Adjective to indicate that a autosave has ended.
        /// </summary>
        public static readonly com.renvonix.utils.ObservationAdjective AUTOSAVEEND = new com.renvonix.utils.ObservationAdjective();

        /// <summary>
        /// Adjective to indicate that is time automatically save the root session of a part/assy doc.
        /// </summary>
        public static readonly com.renvonix.utils.ObservationAdjective TIME_TO_SAVE = new com.renvonix.utils.ObservationAdjective();
        /// <summary>
        /// clearDirty and makeDirty set the edit flag that isDirty reports; the autosave dirty flag
        /// below is a separate flag.
        /// </summary>
        void clearDirty();
        void addChildSession(IEngineeringSession childSession);
        void addFailedReference(com.renvonix.repository.RepositoryVersionReference reference);
        void addProblematicReference(com.renvonix.repository.RepositoryVersionReference reference);
        void addException(java.lang.Throwable throwable);
        void closeSession();

        /// <summary>
        /// Filter out actual change events when observer count is zero.
        /// </summary>
        void enableOnZeroObservers(bool enable);
        com.renvonix.parametrics.IParameter findParameter(String name);
        com.fenvovio.jgl.Container getAllVersions();
        
        com.fenvovio.jgl.Container getAllToolVersions();
        AnnotationOptions getAnnotationOptions();
        com.fenvovio.jgl.Sequence getChildSessions();
        com.fenvovio.jgl.Sequence getConfigurations();
        com.fenvovio.jgl.HashMap getConstituentChangeMap();
        IConfiguration getCurrentConfiguration();
        com.renvonix.parametrics.IParameterTransaction getCurrentParameterTransaction();
        com.renvonix.repository.RepositoryVersionReference getCurrentVersion();
        IConfiguration getDefaultConfiguration();
        DimensionStyle getDefaultDimensionStyle();
        IEngineeringWorkspace getEngineeringWorkspace();
        com.fenvovio.jgl.Sequence getExistingDatums();
        com.renvonix.parametrics.IEquationPreprocessor getEquationPreprocessor(int parameterType, String inputString, MeasurementFormat distanceFormat, DelimiterSet currentDelimiterSet);
        String getNextDatumNotation();
        int getParameterCount();
        com.fenvovio.jgl.Sequence getConstituentsFailedLoading();
        void getConstituentsMissingConfigMessages(com.fenvovio.jgl.Sequence messageArray);
        com.fenvovio.jgl.HashSet getObsoleteVersionSet();
        /// <summary>
        /// The progress is returned as an int array whose layout is set by the implementation.
        /// </summary>
        int[] getLoadingProgress();
        com.fenvovio.jgl.Sequence getParameters();
        com.renvonix.repository.RepositoryVersionReference getPreviousVersion();
        com.renvonix.repository.RepositoryVersionReference getReplacedReference(com.renvonix.repository.RepositoryVersionReference oldReference);
        /// <summary>
        /// This overload restricts the lookup to a parent reference, because the same old reference
        /// can be replaced differently under different parents.
        /// </summary>
        com.renvonix.repository.RepositoryVersionReference getReplacedReference(com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference oldReference);
        com.renvonix.repository.RepositoryVersionReference getReplacedReferenceFromMap(com.fenvovio.jgl.HashMap inputRreplacedReferencesMap, com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference oldReference);
        String getHostname();
        IEngineeringSession getRootSession();
        int getsessionType();
        IEngineeringSession getSubSessionForVersion(com.renvonix.repository.RepositoryVersionReference version);
        /// <summary>
        /// Pass createIfNotFound as true to have a sub-session created when none exists for the
        /// version; the one-argument overload does not state this.
        /// </summary>
        IEngineeringSession getSubSessionForVersion(com.renvonix.repository.RepositoryVersionReference version, bool createIfNotFound);
        com.renvonix.utils.IThreadBroker getUpdateThreadBroker();
        com.renvonix.admin.UserContext getRepositoryUserContext(com.renvonix.repository.RepositoryIdentifier repositoryIdentifier);
        UnitOptions getUnitOptions();
        com.renvonix.admin.UserContext getUserContext();
        bool isDirty();
        bool isDatumNotationValid(String notation);
        bool isObsoleteVersion(com.renvonix.repository.RepositoryVersionReference candidateVersion);
        IBlockDefinition loadBlockDefinition(com.renvonix.utils.ISerializedWorkspace serializedWorkspace);
        com.renvonix.utils.IWorkspace loadWorkspace(com.renvonix.utils.ISerializedWorkspace serializedWorkspace);
        void makeDirty();

        void implementRegisterConstituentChange(com.renvonix.repository.RepositoryVersionReference parentRvr, com.renvonix.repository.RepositoryVersionReference childRvr);
        void registerOldAndReplacedVersions(com.renvonix.repository.RepositoryVersionReference oldReference, com.renvonix.repository.RepositoryVersionReference newReference);
        void registerOldAndReplacedVersions(com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference oldReference, com.renvonix.repository.RepositoryVersionReference newReference);
        bool repositoryIOOperation();
        bool sessionLoading();
        void setConstituentMapLocal(com.renvonix.repository.ConstituentMap constituentMap);
        com.renvonix.repository.ConstituentMap getConstituentMapLocal();
        com.fenvovio.jgl.HashMap getReplacedReferencesMap();
        void setBusyBodyContextOnBroker(com.renvonix.utils.IBusyBodyContextObject newBusyBodyObject);
        void setReplacedReferencesMap(com.fenvovio.jgl.HashMap replacedReferencesMap);
        void setCurrentVersion(com.renvonix.repository.RepositoryVersionReference version);
        void setRepositoryIOOperation(bool repositoryIOOperation);
        void setSessionLoadingStatus(bool sessionLoadingStatus);
        void setSessionType(int sessionType);
        void setUpdateAllVersions(bool updateAllVersions);
        void startObserving();
        /// <summary>
        /// Calls to start and stop recording and observing should be made in pairs, as should
        /// lockModelUpdate and unlockModelUpdate.
        /// </summary>
        void startRecordingAndObserving();
        void stopObserving();
        /// <summary>
        /// noteSummary controls whether a summary is noted when observing stops.
        /// </summary>
        void stopObserving(bool noteSummary);
        void stopRecordingAndObserving();
        void lockModelUpdate();
        void unlockModelUpdate();

        com.renvonix.topology.IHelperXYZ getHelperXYZ();
        String getName();
        com.renvonix.utils.IBusyBodyContextObject getBusyBodyContext(bool useRootContext);

        bool areAnyConstituentsChanged();
        void setAnyConstituentsChanged(bool anyConstituentsChanged);
        void printTransactionCount();

        /// <summary>
        /// States whether a session has been edited since it was last autosaved.
        /// This flag will be true for all versions except for deleted versions and unloaded default versions.
        /// This flag is set by the respective getters of all sub-sessions are also set separately.
        /// </summary>
        bool isDirtyAfterAutosave();

        /// <summary>
        /// Called after session is autosaved to clear the dirty flag.
        /// </summary>
        void clearDirtyAfterAutosave();

        /// <summary>
        /// States whether a notification will be sent to the collaborators
        /// when autosave is executed.
        /// </summary>
        bool canAutosave();

        /// <summary>
        /// Every call to beginAutoSave must be matched by a call to endAutoSave, which brings the
        /// observer count back to where it was; a missing end call leaves the count changed.
        /// </summary>
        void beginAutoSave();

        /// <summary>
        /// Called after autosave of the session is complete to balance
        /// the call to beginAutosave.
        /// This will decrement the observer count back to its orignal state.
        /// </summary>
        void endAutoSave();
    }
}
