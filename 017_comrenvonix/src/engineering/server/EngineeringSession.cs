/*
 * Server-side engineering session. It ties a workspace, its parameter table, its configuration set
 * and an undo/redo change context together, and links a tree of sub-sessions through one shared
 * broker. Edits are wrapped as ChangeItem objects and handed to recordSessionChange inside an
 * observation bracket; their apply and unapply methods carry out redo and undo. Parameter edits go
 * through an open ParameterTransaction when there is one, otherwise straight to the table.
 * Sub-sessions for referenced versions are built from serialized workspaces that are fetched in
 * batches and cached on the root. initializeEngineeringSession must run before any
 * workspace-dependent call, and closeSession releases everything.
 */
namespace com.renvonix.engineering.server {
    using System;
    using com.renvonix.utils;
    using com.renvonix.net;
    using com.renvonix.net.collaboration;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.lang;
    using com.renvonix.engineering;
    using com.renvonix.parametrics;
    using com.renvonix.parametrics.server;
    using com.renvonix.geometry;
    using com.renvonix.repository;
    using com.renvonix.admin;
    using com.renvonix.BOM;
    using com.renvonix.topology;
    using com.renvonix.topology.server;
    using com.renvonix.server;
    using com.renvonix.design;
    using Array = com.fenvovio.jgl.Array;
    using Class = java.lang.Class;
    using Enumeration = java.util.Enumeration;
    using Runnable = java.lang.Runnable;
    using Throwable = java.lang.Throwable;
    
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/engineering/server/IEngineeringSessionServerOnly;com/renvonix/engineering/server/IEngineeringSessionObserver;")]
    public abstract partial class EngineeringSession : com.renvonix.net.collaboration.ReplicatingSession, IEngineeringSessionServerOnly, IEngineeringSessionObserver {
        /// <summary>
        /// Sub-sessions built with a parent reuse the parent's broker, so one broker object holds
        /// the sessions, workspaces and version mappings of a whole tree, and the root is reached
        /// through it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public readonly IEngineeringSessionBroker broker;
        /// <summary>
        /// Letters that are never used in a datum notation, in either position.
        /// isDatumNotationValid refuses an index whose first or second letter matches one of them,
        /// so both 'I' (index 8) and 'AI' (index 34) are refused.
        /// </summary>
        private static readonly int[] INVALID_DATUM_NOTATIONS = new int[] { 'I', 'O', 'Q' };
        /// <summary>
        /// Stays null until setObsoleteVersionSet is called. While it is null, isObsoleteVersion
        /// answers false for every version.
        /// </summary>
        private HashSet obsoleteVersionSet;
        /// <summary>
        /// Maps a child version to a HashSet of the parent versions in which that child changed. It
        /// is filled on the root through registerConstituentChange and emptied by
        /// resetConstituentChangeMap.
        /// </summary>
        private HashMap constituentChangeMap;
        private EngineeringSessionFactory sessionFactory;
        private Orb orb;
        private Sequence childSessions;
        /// <summary>
        /// Undo/redo context that every recorded ChangeItem goes into. isDirty,
        /// isDirtyAfterAutosave and canAutosave also consult it.
        /// </summary>
        private ChangeContext changes;
        /// <summary>
        /// Attached to sub-sessions by observeSubSession. closeSession removes it from all of the
        /// broker's sub-sessions and then drops it.
        /// </summary>
        private EngineeringBridgeObserver subSessionObserver;
        private UserContext userContext;
        private EngineeringWorkspace workspace;
        private ParameterTable table;
        private ConfigurationContext configurations;
        private ObservationContext observations;
        /// <summary>
        /// The version the workspace had before the last setCurrentVersion call.
        /// </summary>
        private RepositoryVersionReference previousVersion;
        /// <summary>
        /// The open parameter transaction, or null. While it is set, parameter creation and
        /// parameter edits are routed through it instead of going to the table.
        /// </summary>
        private ParameterTransaction currentTransaction;
        /// <summary>
        /// Set by direct edits such as property changes. It is kept apart from the change context's
        /// own dirty state, and isDirty combines the two.
        /// </summary>
        private bool dirty;
        /// <summary>
        /// Set on every makeDirty call. Only clearDirtyAfterAutosave and clearDirtyInternal reset
        /// it.
        /// </summary>
        private bool dirtyAfterAutosave;
        /// <summary>
        /// While the root session is loading, sub-session load failures are collected with
        /// addFailedReference and addException instead of being thrown.
        /// </summary>
        private bool loading;
        /// <summary>
        /// When true, newSubSessionForVersion runs updateAllVersions on each sub-session it
        /// creates.
        /// </summary>
        private bool shouldUpdateAllVersions;
        private bool anyConstituentsChanged;
        /// <summary>
        /// Reference failures are keyed by item reference, so a later message for the same item
        /// replaces the earlier one. Exceptions are keyed by the throwable itself.
        /// </summary>
        private HashMap failedConstituents;
        /// <summary>
        /// Maps an old version to Pair(new version, HashSet of the parent versions for which the
        /// replacement holds).
        /// </summary>
        private HashMap replacedReferencesMap;
        private int sessionType;
        private bool repositoryIOInProgress;
        [com.ms.vjsharp.cor.JavaFlags(66)]
        private volatile bool modelLocked;
        /// <summary>
        /// Write lock taken by lockModelUpdate and released by unlockModelUpdate.
        /// </summary>
        private readonly Synchronizer @lock;
        private ConstituentMap constituentMap;
        /// <summary>
        /// Stack of batch maps from version to Pair(serialized workspace, version used), with the
        /// newest map at the front. Only the root session's instance is filled and searched.
        /// </summary>
        private Sequence arrayOfRVRToWorkspaceMap;
        /// <summary>
        /// Total number of workspaces for the loading progress text. getLoadingProgress compares
        /// loadedWorkspaces against it.
        /// </summary>
        private int numberOfSerializedWorkspaces;
        private int loadedWorkspaces;
        /// <summary>
        /// References whose load failure has already been reported. registerFailedReference uses it
        /// so that each reference is reported once.
        /// </summary>
        private HashMap failedLoadingIntimatedMap;
        /// <summary>
        /// When false, onZeroObservers keeps the session open after its last observer leaves.
        /// </summary>
        private bool closeOnZeroObservers;
        /// <summary>
        /// Created on the first addConstituentProfile call. findMatchingRVR answers null until
        /// then.
        /// </summary>
        private RepositoryVersionReferenceTracker rvrTracker;
        /// <summary>
        /// True between beginAutoSave and endAutoSave.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool isAutosaving;
        
        /// <summary>
        /// Called after an edit changes which inhabitants are visible, such as a hidden-flag flip
        /// or an inhabitant move or removal.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract void updateCurrentInhabitants();
        
        /// <summary>
        /// Called with the transaction after a ParameterTransactionChange is applied or undone. It
        /// is called with null after a full evaluation of the table.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract void updateParameterChanges(ParameterTransaction transaction);
        
        public abstract void addAnnotation(Annotation p0, Sequence p1, com.renvonix.geometry.IPointProducerXYZ p2, bool p3);
        
        public abstract void addRedline(Redline p0);
        
        public abstract IEngineeringSession createEmptyDesignSubSession();
        
        public abstract void deleteObjects(Container p0);
        
        public abstract void deleteObjects(Container p0, IBusyBodyContextObject p1);
        
        public abstract void getConstituentsMissingConfigMessages(Sequence p0);
        
        public abstract Class[] getDeleteTypes();
        
        public abstract Sequence getExistingDatums();
        
        public abstract bool isDeletionValid(Object p0);
        
        public abstract void removeAnnotation(IAnnotationHolder p0);
        
        public abstract void removeAnnotation(IAnnotationHolder p0, bool p1);
        
        public abstract void removeAnnotation(IAnnotationHolder p0, bool p1, bool p2);
        
        public abstract void removeRedline(IRedlineHolder p0);
        
        public abstract void setCurrentDimensionEntityLayerId(int p0);
        
        public abstract void setCurrentEntityLayerId(int p0);
        
        public abstract void setEntityLayers(Sequence p0);
        
        /// <summary>
        /// A session created with a parent joins the parent's broker. A root session gets a new
        /// broker built from the target object type and the replication flags. Because of the cast,
        /// a non-null parent must implement IEngineeringSessionServerOnly.
        /// </summary>
        public EngineeringSession(EngineeringSessionFactory sessionFactory, UserContext userContext, IEngineeringSession parentSession, int targetObjectType, int replicationFlags) 
                : this(((IEngineeringSessionServerOnly)parentSession)!=null?
                    ((IEngineeringSessionServerOnly)parentSession).getSessionBroker():new EngineeringSessionBroker(targetObjectType, replicationFlags), 
                    sessionFactory, userContext, replicationFlags) {
        }
        
        /// <summary>
        /// Every collection and flag is set before broker.registerSession, so the session is fully
        /// built when the broker receives it. workspace, table, configurations and observations
        /// stay null until initializeEngineeringSession runs.
        /// </summary>
        private EngineeringSession(IEngineeringSessionBroker broker, EngineeringSessionFactory sessionFactory, UserContext userContext, int replicationFlags) : 
                base(broker, replicationFlags) {
            this.obsoleteVersionSet = null;
            this.constituentChangeMap = new HashMap();
            this.orb = Orb.getSingleton();
            this.childSessions = new Array();
            this.changes = new ChangeContext();
            this.subSessionObserver = new EngineeringBridgeObserver(this);
            this.loading = false;
            this.shouldUpdateAllVersions = true;
            this.anyConstituentsChanged = false;
            this.failedConstituents = new HashMap();
            this.replacedReferencesMap = new HashMap();
            this.sessionType = 1;
            this.repositoryIOInProgress = false;
            this.modelLocked = false;
            this.@lock = new Synchronizer();
            this.failedLoadingIntimatedMap = new HashMap();
            this.closeOnZeroObservers = true;
            this.isAutosaving = false;
            this.sessionFactory = sessionFactory;
            this.userContext = userContext;
            this.broker = broker;
            broker.registerSession(this);
        }
        
        /// <summary>
        /// Stores an error message under the item reference and also marks the reference as
        /// reported, so a later registerFailedReference for the same reference returns false.
        /// </summary>
        public virtual void addFailedReference(RepositoryVersionReference reference) {
            failedConstituents.put(reference.getItemReference(), new MessageHelper(IInteroperabilityConstants.MSG_ERROR_FAILED_LOADING_FROM_REPOSITORY, reference.toDisplayString()));
            registerFailedReference(reference);
        }
        
        /// <summary>
        /// Profiles accumulate in one tracker, which is created with its flag set to true the first
        /// time a profile arrives.
        /// </summary>
        public virtual void addConstituentProfile(Profile constituentProfile) {
            if ((rvrTracker == null)) {
                rvrTracker = new RepositoryVersionReferenceTracker(true);
            }
            rvrTracker.addProfile(constituentProfile);
        }
        
        /// <summary>
        /// Stores a warning rather than an error. Unlike addFailedReference, it does not mark the
        /// reference as reported.
        /// </summary>
        public virtual void addProblematicReference(RepositoryVersionReference reference) {
            failedConstituents.put(reference.getItemReference(), new MessageHelper(IInteroperabilityConstants.MSG_WARNING_PROBLEMS_LOADING_FROM_REPOSITORY, reference.toDisplayString()));
        }
        
        /// <summary>
        /// The throwable is both key and value, so adding the same exception twice leaves a single
        /// entry.
        /// </summary>
        public virtual void addException(Throwable newThrowable) {
            failedConstituents.put(newThrowable, newThrowable);
        }
        
        /// <summary>
        /// The comparison is strict: a difference exactly equal to UnitOptions.EPSILON counts as
        /// unequal.
        /// </summary>
        public virtual bool areDoubleValuesEqual(double a, double b) {
            return System.Math.Abs(a - b) < UnitOptions.EPSILON;
        }
        
        /// <summary>
        /// Always returns null here. As a result, cutObjects deletes nothing unless a subclass's
        /// copy produces a result.
        /// </summary>
        public virtual Object copyObjects(System.String format, Container collection) {
            return null;
        }
        
        /// <summary>
        /// Objects are deleted only after a non-null copy, so an unsupported or empty copy never
        /// removes them.
        /// </summary>
        public virtual Object cutObjects(System.String format, Container collection) {
            Object copyResult = copyObjects(format, collection);
            if ((copyResult != null)) {
                deleteObjects(collection);
            }
            return copyResult;
        }
        
        public virtual Class[] getCutCopyTypes() {
            return null;
        }
        
        public virtual System.String[] getPasteFormats() {
            return null;
        }
        
        public virtual void pasteObject(Object @object) {
        }
        
        public virtual bool canRedo() {
            return changes.canRedo();
        }
        
        public virtual bool canUndo() {
            return changes.canUndo();
        }
        
        public virtual void resetChanges() {
            resetChangesInternal();
        }
        
        public virtual void redoChange() {
            redoChangeInternal();
        }
        
        public virtual void undoChange() {
            undoChangeInternal();
        }
        
        /// <summary>
        /// Uses the same observation bracket as undoChangeInternal, but calls the change context's
        /// undoWithoutRedo. When nothing can be undone, it only opens and closes the bracket.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(17)]
        public void undoChangeWithoutRedo() {
            observations.startObserving();
            try {
                if (changes.canUndo()) {
                    changes.undoWithoutRedo();
                }
            }
            catch (System.Exception e) {
                Throwable throwable = ThrowableWrapper.wrapThrowable(e);
                handleException(throwable);
            }
            observations.stopObserving();
        }
        
        public virtual void addChildSession(IEngineeringSession childSession) {
            childSessions.add(childSession);
        }
        
        /// <summary>
        /// Any failure is wrapped and passed to handleException, which always throws.
        /// </summary>
        public virtual void cancelChangeTransaction() {
            try {
                changes.cancelTransaction();
            }
            catch (System.Exception e) {
                Throwable throwable = ThrowableWrapper.wrapThrowable(e);
                handleException(throwable);
            }
        }
        
        /// <summary>
        /// clearDirtyInternal runs only when some dirty flag is set, and it also clears both
        /// autosave flags.
        /// </summary>
        public virtual void clearDirty() {
            if (isDirty())
                clearDirtyInternal();
        }
        
        /// <summary>
        /// Clears both this session's flag and the change context's flag, so isDirtyAfterAutosave
        /// becomes false.
        /// </summary>
        public virtual void clearDirtyAfterAutosave() {
            dirtyAfterAutosave = false;
            changes.clearDirtyAfterAutosave();
        }
        
        /// <summary>
        /// Detaches this session from the factory, from the sub-sessions it may observe, from the
        /// broker's workspace map, from its children and from its workspace. It then lets the base
        /// class close and drops its references. Afterwards, methods that use changes,
        /// observations, workspace, table or configurations hit null fields, so closeSession must
        /// be the last call made on a session.
        /// </summary>
        public override void closeSession() {
            if ((sessionFactory != null)) {
                sessionFactory.removeSession(this);
            }
            if ((subSessionObserver != null)) {
                ForwardIterator iter;
                // The observer is removed from every sub-session the shared broker knows, not only
                // from those this session attached it to.
                iter = broker.getSubSessions().start();
                while (iter.hasMoreElements()) {
                    IEngineeringSession session = (IEngineeringSession)iter.nextElement();
                    session.deleteObserver(subSessionObserver);
                }
                subSessionObserver = null;
            }
            this.broker.unregisterSessionForWorkspace(this);
            if ((childSessions != null)) {
                childSessions.clear();
            }
            if ((workspace != null)) {
                // Breaks the workspace's link back to this session before the workspace reference
                // is dropped.
                workspace.setSession(null);
            }
            // base.closeSession runs while every field is still set; the references are cleared
            // only after it returns.
            base.closeSession();
            sessionFactory = null;
            orb = null;
            childSessions = null;
            this.changes = null;
            this.subSessionObserver = null;
            userContext = null;
            workspace = null;
            table = null;
            configurations = null;
            observations = null;
            previousVersion = null;
            currentTransaction = null;
            failedConstituents = null;
            replacedReferencesMap = null;
            constituentMap = null;
            arrayOfRVRToWorkspaceMap = null;
            failedLoadingIntimatedMap = null;
            rvrTracker = null;
        }
        
        public virtual IParameter findParameter(System.String name) {
            return this.table.findParameter(name);
        }
        
        /// <summary>
        /// Answers null for a null reference, and also before any constituent profile has been
        /// added.
        /// </summary>
        public virtual RepositoryVersionReference findMatchingRVR(RepositoryReference repoReference) {
            RepositoryVersionReference result;
            if (((repoReference != null) 
                        && (rvrTracker != null))) {
                result = rvrTracker.getRelatedRVR(repoReference);
            }
            else {
                result = null;
            }
            return result;
        }
        
        public virtual AnnotationOptions getAnnotationOptions() {
            return getEngineeringWorkspace().getAnnotationOptions();
        }
        
        public virtual Container getAllVersions() {
            return workspace.getAllVersions();
        }
        
        public virtual Container getAllToolVersions() {
            return workspace.getAllToolVersions();
        }
        
        public virtual Sequence getChildSessions() {
            return childSessions;
        }
        
        public virtual Sequence getConfigurations() {
            return configurations.getConfigurations();
        }
        
        /// <summary>
        /// Copies each element that the map's iterator yields into a new Array, so callers can keep
        /// the result after resetLoadingStatus clears the map.
        /// </summary>
        public virtual Sequence getConstituentsFailedLoading() {
            Array temp_Array = new Array();
            ForwardIterator iter = failedConstituents.start();
            while ((!iter.atEnd())) {
                temp_Array.add(iter.nextElement());
            }
            return temp_Array;
        }
        
        public virtual IConfiguration getCurrentConfiguration() {
            return configurations.getCurrentConfiguration();
        }
        
        public virtual IParameterTransaction getCurrentParameterTransaction() {
            return currentTransaction;
        }
        
        public virtual RepositoryVersionReference getCurrentVersion() {
            return workspace.getCurrentVersion();
        }
        
        public virtual IConfiguration getDefaultConfiguration() {
            return configurations.getDefaultConfiguration();
        }
        
        public virtual DimensionStyle getDefaultDimensionStyle() {
            return getEngineeringWorkspace().getDefaultDimStyle();
        }
        
        public virtual IEngineeringWorkspace getEngineeringWorkspace() {
            return workspace;
        }
        
        public virtual EntityLayerManager getEntityLayerManager() {
            return null;
        }
        
        /// <summary>
        /// The cast requires the attached workspace to be an EngineeringWorkspace.
        /// </summary>
        public virtual IEquationPreprocessor getEquationPreprocessor(System.Int32 parameterType, System.String inputString, MeasurementFormat measurementFormat, DelimiterSet currentDelimiterSet) {
            return new EquationPreprocessor(parameterType, (EngineeringWorkspace)getEngineeringWorkspace(), inputString, measurementFormat, currentDelimiterSet);
        }
        
        public virtual System.String getHostname() {
            return this.sessionFactory.getHostname();
        }
        
        public virtual System.String getNextDatumNotation() {
            return getNextNotation(getExistingDatums(), INVALID_DATUM_NOTATIONS);
        }
        
        /// <summary>
        /// Null, empty, or text made only of dashes and spaces counts as valid. Dashes become
        /// spaces before trimming, so 'A-' is checked as 'A'. Other text is turned into an index
        /// and checked against the existing datums and the excluded letters.
        /// </summary>
        public virtual bool isDatumNotationValid(System.String notation) {
            System.String trimmed;
            System.Int32 index;
            bool doRetVal;
            if (((notation == null) 
                        || (notation.Length == 0))) {
                doRetVal = true;
                return doRetVal;
            }
            trimmed = notation.Replace('-', ' ');
            trimmed = StringImpl.trim(trimmed);
            if (((trimmed == null) 
                        || (trimmed.Length == 0))) {
                doRetVal = true;
                return doRetVal;
            }
            index = this.getNotationIndex(trimmed);
            doRetVal = isDatumNotationValid(index, getExistingDatums(), INVALID_DATUM_NOTATIONS);
            return doRetVal;
        }
        
        public virtual bool getConstituentChange(RepositoryVersionReference childRvr, RepositoryVersionReference parentRvr) {
            return getConstituentChangeFromMap(constituentChangeMap, childRvr, parentRvr);
        }
        
        /// <summary>
        /// Null inputs, or a child with no recorded parents, give false. Otherwise the result is
        /// true only if this exact parent was registered for the child. Example: after
        /// implementRegisterConstituentChange(P, C), asking (C, P) gives true and asking (C, Q)
        /// gives false.
        /// </summary>
        public virtual bool getConstituentChangeFromMap(HashMap inputConstituentChangeMap, RepositoryVersionReference childRvr, RepositoryVersionReference parentRvr) {
            bool doRetVal;
            if (((inputConstituentChangeMap == null) 
                        || ((childRvr == null) || (parentRvr == null)))) {
                doRetVal = false;
                return doRetVal;
            }
            HashSet parents = ((HashSet)inputConstituentChangeMap.get(childRvr));
            if ((parents == null)) {
                doRetVal = false;
                return doRetVal;
            }
            doRetVal = (parents.get(parentRvr)!=null)?true:false;
            return doRetVal;
        }
        
        public virtual System.Int32 getParameterCount() {
            return table.getParameterCount();
        }
        
        public virtual Sequence getParameters() {
            return table.getParameters();
        }
        
        public virtual RepositoryVersionReference getPreviousVersion() {
            return previousVersion;
        }
        
        /// <summary>
        /// Ignores which parents the replacement was registered for. Any entry for oldReference
        /// yields its new version; with no entry, oldReference comes back unchanged.
        /// </summary>
        public virtual RepositoryVersionReference getReplacedReference(RepositoryVersionReference oldReference) {
            Pair toRVYParentRVRPair = ((Pair)replacedReferencesMap.get(oldReference));
            RepositoryVersionReference result;
            if ((toRVYParentRVRPair == null)) {
                result = oldReference;
            }
            else {
                RepositoryVersionReference newRVR = ((RepositoryVersionReference)toRVYParentRVRPair.first);
                result = newRVR;
            }
            return result;
        }
        
        public virtual RepositoryVersionReference getReplacedReference(RepositoryVersionReference parentReference, RepositoryVersionReference oldReference) {
            return getReplacedReferenceFromMap(replacedReferencesMap, parentReference, oldReference);
        }
        
        /// <summary>
        /// Example: if the map holds V1 -&gt; Pair(V2, {P}), asking with parent P gives V2, asking
        /// with parent Q gives V1, and asking for an unmapped V3 gives V3. An entry made without a
        /// parent has an empty set, so it never applies here.
        /// </summary>
        public virtual RepositoryVersionReference getReplacedReferenceFromMap(HashMap inputRreplacedReferencesMap, RepositoryVersionReference parentReference, RepositoryVersionReference oldReference) {
            Pair toRVYParentRVRPair = ((Pair)inputRreplacedReferencesMap.get(oldReference));
            RepositoryVersionReference result;
            if ((toRVYParentRVRPair == null)) {
                result = oldReference;
            }
            else {
                HashSet eligibleParents = ((HashSet)toRVYParentRVRPair.second);
                System.Int32 numEligible = eligibleParents.count(parentReference);
                if ((numEligible == 0)) {
                    result = oldReference;
                }
                else {
                    RepositoryVersionReference newRVR = ((RepositoryVersionReference)toRVYParentRVRPair.first);
                    result = newRVR;
                }
            }
            return result;
        }
        
        public virtual IEngineeringSession getRootSession() {
            return broker.getRootSession();
        }
        
        /// <summary>
        /// The short overloads create a missing session, do not reload, and pass no configuration
        /// id.
        /// </summary>
        public virtual IEngineeringSession getSubSessionForVersion(RepositoryVersionReference version) {
            return getSubSessionForVersion(version, true, false, null);
        }
        
        public virtual IEngineeringSession getSubSessionForVersion(RepositoryVersionReference version, bool createIfNotFound) {
            return getSubSessionForVersion(version, createIfNotFound, false, null);
        }
        
        /// <summary>
        /// First looks up an existing session for the version through the broker. If there is none
        /// and creation is allowed, it builds one from a workspace the broker already holds for
        /// that version, or else from the repository, and then looks it up again. A creation that
        /// registers nothing leaves the result null.
        /// </summary>
        public virtual IEngineeringSession getSubSessionForVersion(RepositoryVersionReference version, bool createIfNotFound, bool reloadDesignSession, java.lang.Integer subSessionConfigID) {
            bool hasParent = true;
            IEngineeringSession session = broker.findSessionForVersion(version);
            if (((session == null) 
                        && createIfNotFound)) {
                IEngineeringWorkspace workspace = broker.findWorkspaceForVersion(version);
                if ((workspace != null)) {
                    newSubSessionForWorkspace(workspace);
                }
                else {
                    newSubSessionForVersion(version, subSessionConfigID, reloadDesignSession);
                }
                session = broker.findSessionForVersion(version);
            }
            // Since hasParent is true, this holds when this session is not in the found session's
            // child list; in that case the found session gets this session's sub-session observer.
            if (((session != null) 
                        && (!session.getChildSessions().contains(this) == hasParent))) {
                observeSubSession(session);
            }
            return session;
        }
        
        public virtual UserContext getRepositoryUserContext(RepositoryIdentifier repositoryIdentifier) {
            return this.broker.getRepositoryUserContext(repositoryIdentifier);
        }
        
        public virtual UserContext getUserContext() {
            return userContext;
        }
        
        public virtual UnitOptions getUnitOptions() {
            return this.workspace.getUnitOptions();
        }
        
        /// <summary>
        /// Both the set lookup and isSameItem must match, so an entry that the set's equality finds
        /// for another item does not count.
        /// </summary>
        public virtual bool isObsoleteVersion(RepositoryVersionReference candidateVersion) {
            bool result;
            if ((obsoleteVersionSet == null)) {
                result = false;
            }
            else {
                RepositoryVersionReference rvr = ((RepositoryVersionReference)obsoleteVersionSet.get(candidateVersion));
                result = (rvr != null && rvr.isSameItem(candidateVersion))?true:false;
            }
            return result;
        }
        
        /// <summary>
        /// Runs on the root, reached through registerConstituentChange. The session is marked dirty
        /// even when either reference is null. A repeated (parent, child) pair is stored only once.
        /// </summary>
        public virtual void implementRegisterConstituentChange(RepositoryVersionReference parentRvr, RepositoryVersionReference childRvr) {
            makeDirty();
            if (((parentRvr != null) 
                        && (childRvr != null))) {
                if ((constituentChangeMap == null)) {
                    constituentChangeMap = new HashMap();
                }
                HashSet parents = ((HashSet)constituentChangeMap.get(childRvr));
                if ((parents == null)) {
                    parents = new HashSet();
                    constituentChangeMap.put(childRvr, parents);
                }
                if ((parents.get(parentRvr) == null)) {
                    parents.put(parentRvr);
                }
            }
        }
        
        /// <summary>
        /// The session is dirty if the change context holds unsaved changes or a direct edit set
        /// the flag.
        /// </summary>
        public virtual bool isDirty() {
            bool result = ((changes.isDirty() || dirty))?
                    true:false;
            return result;
        }
        
        /// <summary>
        /// The reference of a workspace that is not in a repository yet: the given name, a new
        /// guid and version -1, the temporary form.
        /// </summary>
        public virtual RepositoryVersionReference newTemporaryVersion(String name) {
            return new RepositoryVersionReference(name, new com.renvonix.utils.Guid(), -1);
        }
        
        /// <summary>
        /// Combines the change context's autosave flag with this session's flag in the same way
        /// isDirty does.
        /// </summary>
        public virtual bool isDirtyAfterAutosave() {
            bool result = ((changes.isDirtyAfterAutosave() || dirtyAfterAutosave))?
                    true:false;
            return result;
        }
        
        /// <summary>
        /// Builds a throwaway workspace under a temporary version with an empty name and takes its
        /// block definition. For a drawing workspace that is the first sheet's definition;
        /// otherwise it is the owned block, which requires a BlockWorkspace. All errors, including
        /// a failed cast, go to handleException.
        /// </summary>
        public virtual IBlockDefinition loadBlockDefinition(ISerializedWorkspace serializedWorkspace) {
            try {
                IWorkspace adoWorkspace = SerializedWorkspaceFactory.getWorkspace(this, newTemporaryVersion(""), serializedWorkspace);
                IBlockDefinition definition = null;
                if ((adoWorkspace is com.renvonix.drawing.server.DrawingWorkspace)) {
                    definition = ((com.renvonix.drawing.server.DrawingWorkspace)adoWorkspace).getOwnedDrawing().getSheetByIndex(0).getBlockDefinition();
                }
                else {
                    definition = ((BlockWorkspace)adoWorkspace).getOwnedBlock();
                }
                return definition;
            }
            catch (System.Exception t) {
                Throwable exception = ThrowableWrapper.wrapThrowable(t);
                handleException(exception);
                return null;
            }
        }
        
        /// <summary>
        /// Loads the workspace in the same temporary-version way as loadBlockDefinition and returns
        /// the whole workspace.
        /// </summary>
        public virtual IWorkspace loadWorkspace(ISerializedWorkspace serializedWorkspace) {
            IWorkspace workspace = null;
            try {
                workspace = SerializedWorkspaceFactory.getWorkspace(this, newTemporaryVersion(""), serializedWorkspace);
            }
            catch (System.Exception t) {
                Throwable throwable = ThrowableWrapper.wrapThrowable(t);
                handleException(throwable);
            }
            return workspace;
        }
        
        /// <summary>
        /// Must be balanced by a call to unlockModelUpdate.
        /// </summary>
        public virtual void lockModelUpdate() {
            this.@lock.lockWrite();
        }
        
        public virtual void observeSubSession(IEngineeringSession subSession) {
            subSession.addObserver(subSessionObserver);
        }
        
        public virtual void removeAllObservers() {
            this.deleteObservers();
        }
        
        public virtual void unlockModelUpdate() {
            this.@lock.unlock();
        }
        
        /// <summary>
        /// Returns an empty string before a workspace is attached and after closeSession.
        /// </summary>
        public virtual System.String getName() {
            System.String result;
            if ((workspace == null)) {
                result = "";
            }
            else {
                result = workspace.getName();
            }
            return result;
        }
        
        /// <summary>
        /// A non-null map has its file-system references rewritten at once, so later comparisons
        /// against resolved references match. A null map clears the field and nothing more.
        /// </summary>
        public virtual void setConstituentMapLocal(ConstituentMap constituentMap) {
            EngineeringSession _this = this;
            this.constituentMap = constituentMap;
            if ((constituentMap != null)) {
                _this.mapLocalToRemoteFileSystemReferences();
            }
        }
        
        public virtual ConstituentMap getConstituentMapLocal() {
            return constituentMap;
        }
        
        public virtual bool areAnyConstituentsChanged() {
            return this.anyConstituentsChanged;
        }
        
        public virtual void setAnyConstituentsChanged(bool anyConstituentsChanged) {
            this.anyConstituentsChanged = anyConstituentsChanged;
        }
        
        public virtual void setBusyBodyContextOnBroker(IBusyBodyContextObject newBusyBodyObject) {
            broker.setBusyBodyContext(newBusyBodyObject);
        }
        
        /// <summary>
        /// Asserts that a transaction is open, but when none is open it does nothing.
        /// </summary>
        public virtual void cancelParameterTransaction() {
            ErrorHandling.assert(currentTransaction != null);
            if ((currentTransaction != null)) {
                currentTransaction.cancel();
                currentTransaction = null;
            }
        }
        
        /// <summary>
        /// The order matters: updateParameterChanges sees the freshly evaluated values before
        /// cancelOwnerUpdates runs on the table.
        /// </summary>
        public virtual void evaluateParameterTable() {
            table.evaluateAll(false);
            updateParameterChanges(null);
            table.cancelOwnerUpdates();
        }
        
        /// <summary>
        /// applyParameterChanges closes the open transaction and returns its changes only when
        /// something can be undone. Those changes are wrapped in one ParameterTransactionChange, so
        /// a single session undo reverts the whole transaction. An empty transaction records
        /// nothing.
        /// </summary>
        public virtual void closeParameterTransaction() {
            ParameterTransaction transaction = currentTransaction;
            ChangeContext changes = applyParameterChanges(transaction);
            if (((changes != null) 
                        && changes.canUndo())) {
                recordSessionChange(new ParameterTransactionChange(this, changes, transaction));
            }
        }
        
        /// <summary>
        /// makeDirtyInternal is an overridable hook and runs only on the change from clean to
        /// dirty. dirtyAfterAutosave is set on every call.
        /// </summary>
        public virtual void makeDirty() {
            if ((dirty
                        == false)) {
                makeDirtyInternal();
            }
            dirtyAfterAutosave = true;
        }
        
        /// <summary>
        /// The configuration's current attributes are captured before recording, so the change can
        /// restore them on undo. The change applies the new values through
        /// implementModifyConfiguration.
        /// </summary>
        public virtual void modifyConfiguration(IConfiguration configuration, System.String name, bool isHidden, bool isLocked, System.Int32 color, LinePattern linePattern, System.String comment) {
            Configuration oldConfiguration = ((Configuration)(orb.narrow(configuration)));
            System.String oldName = oldConfiguration.getName();
            bool oldIsHidden = oldConfiguration.isHidden();
            bool oldIsLocked = oldConfiguration.isLocked();
            System.Int32 oldColor = oldConfiguration.getColor();
            LinePattern oldLinePattern = oldConfiguration.getLinePattern();
            System.String oldComment = oldConfiguration.getComment();
            recordSessionChange(new ModifyConfigurationChange(this, oldConfiguration, name, isHidden, isLocked, color, linePattern, comment, oldName, oldIsHidden, oldIsLocked, oldColor, oldLinePattern, oldComment));
        }
        
        public virtual void modifyCurrentConfiguration(System.String name, bool isHidden, bool isLocked, System.Int32 color, LinePattern linePattern, System.String comment) {
            // The locked flag passed in is applied to the current configuration.
            modifyConfiguration(configurations.getCurrentConfiguration(), name, isHidden, isLocked, color, linePattern, comment);
        }
        
        /// <summary>
        /// Removes the inhabitants from the suppressed configuration. When there is no suppressed
        /// configuration, nothing happens.
        /// </summary>
        public virtual void removeInhabitants(Sequence inhabitants) {
            removeInhabitants(inhabitants, configurations.getSuppressedConfiguration());
        }
        
        /// <summary>
        /// The recording gets its own change transaction. orb.narrowContainer turns remote stubs
        /// into local inhabitants before they are stored in the change.
        /// </summary>
        public virtual void removeInhabitants(Sequence inhabitants, Configuration configuration) {
            if ((configuration == null)) {
                return;
            }
            Sequence unstubbedInhabitants = ((Sequence)orb.narrowContainer(inhabitants));
            changes.openTransaction();
            recordSessionChange(new RemoveInhabitantsChange(this, configuration, unstubbedInhabitants));
            changes.closeTransaction();
        }
        
        /// <summary>
        /// Clears the collected failures and leaves loading mode. failedLoadingIntimatedMap is
        /// kept, so references that were already reported stay reported.
        /// </summary>
        public virtual void resetLoadingStatus() {
            failedConstituents.clear();
            loading = false;
        }
        
        /// <summary>
        /// Clears replacement and change tracking. The obsolete set is emptied in place when
        /// present, so its holder still sees the same, now empty, set.
        /// </summary>
        public virtual void resetConstituentChangeMap() {
            replacedReferencesMap.clear();
            constituentChangeMap.clear();
            if ((obsoleteVersionSet != null)) {
                obsoleteVersionSet.clear();
            }
        }
        
        /// <summary>
        /// Static, so it works for any IModifyDimensionSessionInternal. It snapshots each edited
        /// dimension's annotation, dual annotation, style and suppress bits in list order, plus a
        /// local diametric option for circular dimensions only. It then gives the new annotations
        /// the workspace's unit options, records one ModifyDimensionChange holding old and new
        /// values, and posts a collaboration message.
        /// </summary>
        public static void modifyDimension(Sequence editedBlockDimensions, Sequence newPrimaryAnnotations, Sequence newDualAnnotations, Sequence newDimensionStyles, Sequence newSuppressLineBits, OrderedMap addedDimensionStyles, IModifyDimensionSessionInternal modDimSessionInternal, EngineeringWorkspace engineeringWorkspace) {
            Sequence anns = new Array();
            Sequence dualAnns = new Array();
            Sequence dimStyles = new Array();
            Sequence suppLineBits = new Array();
            // Only circular dimensions add to this list, so it can be shorter than
            // editedBlockDimensions. The change's undo reads it only for circular dimensions,
            // which keeps the two lists in step.
            Sequence localDiametricOptions = new Array();
            ForwardIterator iter = editedBlockDimensions.start();
            while (iter.hasMoreElements()) {
                BlockDimension d = ((BlockDimension)iter.get());
                DimensionUV dim = d.getDimension();
                if ((dim is CircularDimensionUV)) {
                    localDiametricOptions.add(new java.lang.Integer(((CircularDimensionUV)dim).getLocalDiametricOption()));
                }
                anns.add(dim.getMeasurementAnnotation());
                dualAnns.add(dim.getDualMeasurementAnnotation());
                dimStyles.add(dim.getDimensionStyle());
                suppLineBits.add(new java.lang.Integer(dim.getSuppressLineBits()));
                iter.advance();
            }
            Enumeration enum_1 = newPrimaryAnnotations.elements();
            Enumeration enum2 = newDualAnnotations.elements();
            // New dual annotations are paired by position with the primaries. When the dual list
            // runs out, the remaining primaries get no dual, and their unit options are still set.
            while (enum_1.hasMoreElements()) {
                DimensionAnnotation ann = ((DimensionAnnotation)enum_1.nextElement());
                DimensionAnnotation dual = enum2.hasMoreElements() ? ((DimensionAnnotation)enum2.nextElement()) : null;
                ann.setUnitOptions(engineeringWorkspace.getUnitOptions(), false);
                if ((dual != null)) {
                    dual.setUnitOptions(engineeringWorkspace.getUnitOptions(), false);
                }
            }
            modDimSessionInternal.recordSessionChange(new ModifyDimensionChange(engineeringWorkspace, addedDimensionStyles, editedBlockDimensions, newPrimaryAnnotations, newDualAnnotations, dualAnns, newDimensionStyles, newSuppressLineBits, modDimSessionInternal, anns, dimStyles, suppLineBits, localDiametricOptions));
            ((ReplicatingSession)modDimSessionInternal).getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__MODIFY_6"));
        }
        
        /// <summary>
        /// Moves inhabitants into the current configuration. Each inhabitant is grouped under the
        /// configuration that holds it now, or under the default one when none holds it. The group
        /// already in the current configuration is dropped, and a change is recorded only if some
        /// inhabitant comes from elsewhere. Example: x in A and y in the current configuration give
        /// the history {A: [x]} and a recorded change; if all are already current, nothing is
        /// recorded.
        /// </summary>
        public virtual void moveInhabitants(Sequence inhabitantsToMove) {
            bool hiddenStateChanged = false;
            Configuration currentConfiguration = configurations.getCurrentConfiguration();
            HashMap sorter = new HashMap();
            Sequence unstubbedInhabitantsToMove = ((Sequence)orb.narrowContainer(inhabitantsToMove));
            ForwardIterator iter = unstubbedInhabitantsToMove.start();
            while ((!iter.atEnd())) {
                IRemote inhabitant = ((IRemote)iter.nextElement());
                Configuration acConfig = configurations.findConfigurationForInhabitant(inhabitant);
                if ((acConfig == null)) {
                    acConfig = configurations.getDefaultConfiguration();
                }
                Sequence seq = ((Sequence)sorter.get(acConfig));
                if ((seq == null)) {
                    Array treeSeq = new Array();
                    seq = treeSeq;
                    sorter.add(acConfig, treeSeq);
                }
                seq.add(inhabitant);
                // Records whether any source configuration's hidden flag differs from the
                // target's, so the change refreshes the visible inhabitants only when needed.
                if ((acConfig.isHidden()
                            != currentConfiguration.isHidden())) {
                    hiddenStateChanged = true;
                }
            }
            // Inhabitants already in the current configuration need no history entry, so their
            // group is removed from the sorter.
            Sequence configInhabitants = ((Sequence)sorter.get(currentConfiguration));
            if ((configInhabitants != null)) {
                sorter.remove(currentConfiguration);
            }
            if ((sorter.size() > 0)) {
                changes.openTransaction();
                bool finalHiddenStateChanged = hiddenStateChanged;
                // The full list, including inhabitants already in the current configuration, is
                // passed as the set to move. The sorter records only where the others came from,
                // for undo.
                recordSessionChange(new MoveInhabitantsChange(this, currentConfiguration, unstubbedInhabitantsToMove, sorter, finalHiddenStateChanged));
                changes.closeTransaction();
            }
        }
        
        /// <summary>
        /// Each parameter factory below goes through the open parameter transaction when there is
        /// one. Otherwise it creates the parameter directly in the table with the trailing flag
        /// set. The equation-based variants start from a zero value.
        /// </summary>
        public virtual IAngleParameter newAngleParameter(System.String name, AngleUV value) {
            return ((currentTransaction == null)?table.newAngleParameter(name, null, value, true):currentTransaction.newAngleParameter(name, null, value));
        }
        
        public virtual IAngleParameter newAngleParameter(System.String name, System.String normalizedEquation, System.String expressionEnteredByUser) {
            return ((currentTransaction == null)?table.newAngleParameter(name, normalizedEquation, AngleUV.ZERO, expressionEnteredByUser, true):currentTransaction.newAngleParameter(name, normalizedEquation, AngleUV.ZERO, expressionEnteredByUser, true));
        }
        
        /// <summary>
        /// The change adds the new configuration and makes it current. Undo removes it and makes
        /// the configuration that is current now current again.
        /// </summary>
        public virtual void newCurrentConfiguration(System.String name, bool isHidden, bool isLocked, System.Int32 color, LinePattern linePattern, System.String comment) {
            Configuration current = configurations.getCurrentConfiguration();
            Configuration newConfiguration = new CustomConfiguration(name, isHidden, isLocked, color, linePattern, comment);
            recordSessionChange(new NewConfigurationChange(this, newConfiguration, current));
        }
        
        /// <summary>
        /// Always creates the parameter directly in the table, bypassing any open transaction.
        /// </summary>
        public virtual IDoubleParameter newDoubleParameterNonReplicated(System.String name, java.lang.Double value) {
            return this.table.newDistanceParameter(name, null, value, true);
        }
        
        public virtual IDoubleParameter newDistanceParameter(System.String name, java.lang.Double value) {
            return ((currentTransaction == null)?table.newDistanceParameter(name, null, value, true):currentTransaction.newDistanceParameter(name, null, value));
        }
        
        public virtual IDoubleParameter newDistanceParameter(System.String name, System.String normalizedEquation, System.String expressionEnteredByUser) {
            return ((currentTransaction == null)?table.newDistanceParameter(name, normalizedEquation, new java.lang.Double(0d), expressionEnteredByUser, true):currentTransaction.newDistanceParameter(name, normalizedEquation, new java.lang.Double(0d), expressionEnteredByUser, true));
        }
        
        /// <summary>
        /// Creates a distance parameter, through the same calls as newDistanceParameter(name,
        /// value).
        /// </summary>
        public virtual IDoubleParameter newDoubleParameter(System.String name, java.lang.Double value) {
            return ((currentTransaction == null)?table.newDistanceParameter(name, null, value, true):currentTransaction.newDistanceParameter(name, null, value));
        }
        
        public virtual IIntegerParameter newIntegerParameter(System.String name, java.lang.Integer value) {
            return ((currentTransaction == null)?table.newIntegerParameter(name, null, value, true):currentTransaction.newIntegerParameter(name, null, value));
        }
        
        public virtual IIntegerParameter newIntegerParameter(System.String name, System.String normalizedEquation, System.String expressionEnteredByUser) {
            return ((currentTransaction == null)?table.newIntegerParameter(name, normalizedEquation, new java.lang.Integer(0), expressionEnteredByUser, true):currentTransaction.newIntegerParameter(name, normalizedEquation, new java.lang.Integer(0), expressionEnteredByUser, true));
        }
        
        public virtual IDoubleParameter newScaleParameter(System.String name, java.lang.Double value) {
            return ((currentTransaction == null)?table.newScaleParameter(name, null, value, true):currentTransaction.newScaleParameter(name, null, value));
        }
        
        public virtual IDoubleParameter newScaleParameter(System.String name, System.String normalizedEquation, System.String expressionEnteredByUser) {
            return ((currentTransaction == null)?table.newScaleParameter(name, normalizedEquation, new java.lang.Double(0d), expressionEnteredByUser, true):currentTransaction.newScaleParameter(name, normalizedEquation, new java.lang.Double(0d), expressionEnteredByUser, true));
        }
        
        /// <summary>
        /// Paired with noteStopChange on the same workspace and the same observation context.
        /// </summary>
        public virtual void noteStartChange() {
            EngineeringWorkspace workspace = ((EngineeringWorkspace)(getEngineeringWorkspace()));
            getObservationContext().startChangeNote(workspace, this);
        }
        
        public virtual void noteStopChange() {
            EngineeringWorkspace workspace = ((EngineeringWorkspace)(getEngineeringWorkspace()));
            getObservationContext().stopChangeNote(workspace, this);
        }
        
        /// <summary>
        /// Asserts that no transaction is open. If one is open anyway, it is returned rather than
        /// replaced, so a second opener shares it.
        /// </summary>
        public virtual IParameterTransaction openParameterTransaction() {
            ErrorHandling.assert(currentTransaction == null);
            ParameterTransaction temp_ParameterTransaction;
            ParameterTransaction result;
            if ((currentTransaction != null)) {
                result = currentTransaction;
            }
            else {
                currentTransaction = temp_ParameterTransaction = new ParameterTransaction(table);
                result = temp_ParameterTransaction;
            }
            return result;
        }
        
        /// <summary>
        /// Forwards to the root, so the constituent changes of every sub-session end up in one map.
        /// </summary>
        public virtual void registerConstituentChange(RepositoryVersionReference parentRvr, RepositoryVersionReference childRvr) {
            IEngineeringSession rootSession = getRootSession();
            rootSession.implementRegisterConstituentChange(parentRvr, childRvr);
        }
        
        /// <summary>
        /// Returns true only the first time a reference is passed in. newSubSessionForVersion
        /// relies on this to report a failing version once.
        /// </summary>
        public virtual bool registerFailedReference(RepositoryVersionReference reference) {
            bool retVal;
            if ((failedLoadingIntimatedMap.get(reference) == null)) {
                failedLoadingIntimatedMap.put(reference, reference);
                retVal = true;
            }
            else {
                retVal = false;
            }
            return retVal;
        }
        
        /// <summary>
        /// With a parent, the parent is added to the old reference's existing parent set, reusing
        /// the same set object, and the entry's new version is replaced. Without a parent, the
        /// two-argument overload runs and keeps any existing entry. Example: registering (P, V1,
        /// V2) and then (Q, V1, V3) leaves V1 -&gt; Pair(V3, {P, Q}).
        /// </summary>
        public virtual void registerOldAndReplacedVersions(RepositoryVersionReference parentReference, RepositoryVersionReference oldReference, RepositoryVersionReference newReference) {
            if ((parentReference == null)) {
                registerOldAndReplacedVersions(oldReference, newReference);
                return;
            }
            HashSet eligibleParents = new HashSet();
            Pair toRVYParentRVRPair = ((Pair)replacedReferencesMap.get(oldReference));
            if ((toRVYParentRVRPair != null)) {
                eligibleParents = ((HashSet)toRVYParentRVRPair.second);
            }
            eligibleParents.add(parentReference);
            Pair newPair = new Pair(newReference, eligibleParents);
            replacedReferencesMap.put(oldReference, newPair);
        }
        
        /// <summary>
        /// Only the first registration for oldReference counts; later ones are ignored. Its parent
        /// set starts empty, so the parent-aware lookup ignores such an entry until a parent is
        /// added.
        /// </summary>
        public virtual void registerOldAndReplacedVersions(RepositoryVersionReference oldReference, RepositoryVersionReference newReference) {
            Pair toRVYParentRVRPair = ((Pair)replacedReferencesMap.get(oldReference));
            if ((toRVYParentRVRPair == null)) {
                HashSet eligibleParents = new HashSet();
                Pair newPair = new Pair(newReference, eligibleParents);
                replacedReferencesMap.add(oldReference, newPair);
            }
        }
        
        /// <summary>
        /// Delegates to the protected hook, which by default records the replacement on the root
        /// session.
        /// </summary>
        public virtual void registerNewVersionToBeLoaded(RepositoryVersionReference parentVersion, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion, bool isDefaultUpdate) {
            implementRegisterNewVersionToBeLoaded(parentVersion, oldVersion, newVersion, isDefaultUpdate);
        }
        
        /// <summary>
        /// The default configuration is never removed. Whether the removed configuration was
        /// current is stored, so apply can switch to the default first and undo can make it current
        /// again.
        /// </summary>
        public virtual void removeConfiguration(IConfiguration configuration) {
            if (!configuration.isDefault()) {
                Configuration oldConfiguration = ((Configuration)(orb.narrow(configuration)));
                bool oldCurrentStatus = ((oldConfiguration 
                                == configurations.getCurrentConfiguration())?true:false);
                recordSessionChange(new RemoveConfigurationChange(this, oldConfiguration, oldCurrentStatus));
            }
        }
        
        /// <summary>
        /// Inside a transaction the removal goes to the transaction and no restorer is returned.
        /// Otherwise the table's Restorer is returned to the caller.
        /// </summary>
        public virtual Restorer removeParameter(IParameter parameter) {
            Parameter unstubbedParameter = ((Parameter)(Orb.getSingleton().narrow(parameter)));
            Restorer result;
            if ((currentTransaction != null)) {
                currentTransaction.removeParameter(unstubbedParameter);
                result = null;
            }
            else {
                result = table.removeParameter(unstubbedParameter);
            }
            return result;
        }
        
        public virtual void setConstituentMap(ConstituentMap constituentMap) {
            setConstituentMapLocal(constituentMap);
        }
        
        public virtual void setObsoleteVersionSet(HashSet obsoleteVersionSet) {
            this.obsoleteVersionSet = obsoleteVersionSet;
        }
        
        /// <summary>
        /// Copies parameters from another design's table into this one and returns a map from each
        /// source parameter to its copy. While the copies are made, the source table's names carry
        /// a suffix derived from this table's parameter count; the suffix is removed afterwards,
        /// and this table then re-resolves its equations. An empty input gives an empty map, and
        /// unsupported parameter kinds map to null.
        /// </summary>
        public virtual HashMap mapParameters(Sequence fromParameters) {
            EngineeringSession _this = this;
            HashMap retVal = new HashMap();
            if ((fromParameters.size() <= 0)) {
                return retVal;
            }
            Parameter anyParameter = ((Parameter)fromParameters.front());
            // A null first element skips the copy entirely and leaves the map empty.
            if ((anyParameter != null)) {
                ParameterTable fromDesignParamTable = null;
                fromDesignParamTable = anyParameter.getTable();
                // Add the suffix to all parameters in the fromTable
                fromDesignParamTable.addSuffixToAllParameters(table.getParameterCount());
                ForwardIterator iter = fromParameters.start();
                while (iter.hasMoreElements()) {
                    Parameter fromParameter = ((Parameter)iter.nextElement());
                    // Copies are not evaluated, and they go through the open transaction if there
                    // is one.
                    Parameter parameter = _this.newParameterFromParameter(fromParameter, false, true);
                    retVal.add(fromParameter, parameter);
                }
                // Remove the suffix from the fromDesignParameters
                fromDesignParamTable.removeSuffixFromAllParameters();
                
                // allow for fixup of parameter references
                table.setParameterEquations();
            }
            return retVal;
        }
        
        /// <summary>
        /// Delegates the whole job to the table, outside any transaction; clearParameterTable is
        /// passed through.
        /// </summary>
        public virtual HashMap mapParametersNonReplicated(Sequence fromParameters, bool clearParameterTable) {
            return this.table.populate(fromParameters, clearParameterTable);
        }
        
        /// <summary>
        /// Dispatches on the source's class and, for a DoubleParameter, on its type. Type 0 makes a
        /// distance parameter, type 3 a scale parameter, and any other type gives null. Angle and
        /// integer parameters are copied the same way, and any other class gives null. With
        /// replicate true and a transaction open, the copy goes through the transaction; otherwise
        /// it goes straight into the table.
        /// </summary>
        private Parameter newParameterFromParameter(Parameter fromParameter, bool evaluate, bool replicate) {
            if ((fromParameter is DoubleParameter)) {
                switch (((DoubleParameter)fromParameter).getType()) {
                    case 0:
                        if ((((currentTransaction != null)) 
                                    && replicate)) {
                            return currentTransaction.newDistanceParameter(((DoubleParameter)fromParameter).getName(), ((DoubleParameter)fromParameter).getEquation(), ((java.lang.Double)((DoubleParameter)fromParameter).getValue()), evaluate);
                        }
                        else {
                            return this.table.newDistanceParameter(((DoubleParameter)fromParameter).getName(), ((DoubleParameter)fromParameter).getEquation(), ((java.lang.Double)((DoubleParameter)fromParameter).getValue()), evaluate);
                        }
                    case 3:
                        if ((((currentTransaction != null)) 
                                    && replicate)) {
                            return currentTransaction.newScaleParameter(((DoubleParameter)fromParameter).getName(), ((DoubleParameter)fromParameter).getEquation(), ((java.lang.Double)((DoubleParameter)fromParameter).getValue()), evaluate);
                        }
                        else {
                            return this.table.newScaleParameter(((DoubleParameter)fromParameter).getName(), ((DoubleParameter)fromParameter).getEquation(), ((java.lang.Double)((DoubleParameter)fromParameter).getValue()), evaluate);
                        }
                    default:
                        return null;
                }
            }
            else {
                if ((fromParameter is AngleParameter)) {
                    if ((((currentTransaction != null)) 
                                && replicate)) {
                        return currentTransaction.newAngleParameter(((AngleParameter)fromParameter).getName(), ((AngleParameter)fromParameter).getEquation(), ((AngleUV)((AngleParameter)fromParameter).getValue()), evaluate);
                    }
                    else {
                        return this.table.newAngleParameter(((AngleParameter)fromParameter).getName(), ((AngleParameter)fromParameter).getEquation(), ((AngleUV)((AngleParameter)fromParameter).getValue()), evaluate);
                    }
                }
                else {
                    if ((fromParameter is IntegerParameter)) {
                        if ((((currentTransaction != null)) 
                                    && replicate)) {
                            return currentTransaction.newIntegerParameter(((IntegerParameter)fromParameter).getName(), ((IntegerParameter)fromParameter).getEquation(), ((java.lang.Integer)((IntegerParameter)fromParameter).getValue()), evaluate);
                        }
                        else {
                            return this.table.newIntegerParameter(((IntegerParameter)fromParameter).getName(), ((IntegerParameter)fromParameter).getEquation(), ((java.lang.Integer)((IntegerParameter)fromParameter).getValue()), evaluate);
                        }
                    }
                    else {
                        return null;
                    }
                }
            }
        }
        
        public virtual void printTransactionCount() {
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual Sequence getCompleteSubSessions() {
            return broker.getSubSessions();
        }
        
        public virtual void replaceVersion(RepositoryVersionReference parentVersion, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion) {
            workspace.replaceVersion(parentVersion, oldVersion, newVersion);
        }
        
        public virtual void replaceVersion(RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion) {
            workspace.replaceVersion(oldVersion, newVersion);
        }
        
        /// <summary>
        /// Precondition: no parameter transaction may be open. The parameter is narrowed from its
        /// stub before the table restores it.
        /// </summary>
        public virtual void restoreParameter(IParameter parameter) {
            Parameter unstubbedParameter = ((Parameter)(Orb.getSingleton().narrow(parameter)));
            ErrorHandling.assert(currentTransaction == null);
            table.restoreParameter(unstubbedParameter);
        }
        
        public virtual bool sessionLoading() {
            return this.loading;
        }
        
        /// <summary>
        /// The change also records the configuration that is current now, so undo can switch back
        /// to it.
        /// </summary>
        public virtual void setCurrentConfiguration(IConfiguration configuration) {
            Configuration oldConfiguration = ((Configuration)(orb.narrow(configuration)));
            Configuration previousConfiguration = configurations.getCurrentConfiguration();
            recordSessionChange(new SetCurrentConfigurationChange(this, oldConfiguration, previousConfiguration));
        }
        
        /// <summary>
        /// Requires a non-null version. The workspace is registered under the new version, and the
        /// previous mapping is dropped only when the version actually changed, so setting the same
        /// version twice keeps the mapping.
        /// </summary>
        public virtual void setCurrentVersion(RepositoryVersionReference version) {
            this.previousVersion = workspace.getCurrentVersion();
            workspace.setCurrentVersion(version);
            broker.registerWorkspaceForVersion(version, workspace);
            if (((this.previousVersion != null) 
                        && (!version.Equals(this.previousVersion)))) {
                broker.removeVersionFromVersionMap(this.previousVersion);
            }
        }
        
        public virtual void setSessionLoadingStatus(bool sessionLoading) {
            loading = sessionLoading;
        }
        
        public virtual void setUpdateAllVersions(bool updateAllVersions) {
            shouldUpdateAllVersions = updateAllVersions;
        }
        
        public virtual void setName(IRemoteNameProducer target, System.String name) {
            setName(target, name, true);
        }
        
        /// <summary>
        /// Nothing is recorded when the name is unchanged. The collaboration message is posted only
        /// when both the old and the new name are non-empty, so giving a first name or clearing a
        /// name posts nothing.
        /// </summary>
        public virtual void setName(IRemoteNameProducer target, System.String name, bool sendNotification) {
            INameHolder namedHolder = ((INameHolder)(orb.narrow(target)));
            System.String oldName = namedHolder.getName();
            if ((name != oldName)) {
                recordSessionChange(new SetNameChange(this, namedHolder, name, sendNotification, oldName));
                if (((oldName != null) 
                            && ((oldName.Length > 0) 
                            && ((name != null) 
                            && (name.Length > 0))))) {
                    getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_CHANGE_NAME", new System.Object[] { oldName, name }));
                }
            }
        }
        
        /// <summary>
        /// Each setParameter method below follows one pattern. It opens an observation bracket and
        /// a change transaction, notes the parameter as modified, and applies the edit through the
        /// open parameter transaction or directly on the parameter. It then marks the session dirty
        /// and closes both. A parameter that narrows to null is noted but not changed.
        /// </summary>
        public virtual void setParameterAsExternal(IParameter parameter, bool flag) {
            startRecordingAndObserving();
            observations.newModifyNote(parameter, null);
            Parameter unstubbedParameter = ((Parameter)(Orb.getSingleton().narrow(parameter)));
            if ((unstubbedParameter != null)) {
                if ((currentTransaction != null)) {
                    currentTransaction.setExternallyDriven(unstubbedParameter, flag);
                }
                else {
                    unstubbedParameter.setExternallyDriven(flag);
                }
                makeDirty();
            }
            stopRecordingAndObserving();
        }
        
        public virtual void setParameterComment(IParameter parameter, System.String comment) {
            startRecordingAndObserving();
            observations.newModifyNote(parameter, null);
            Parameter unstubbedParameter = ((Parameter)(Orb.getSingleton().narrow(parameter)));
            if ((unstubbedParameter != null)) {
                if ((currentTransaction != null)) {
                    currentTransaction.setComment(unstubbedParameter, comment);
                }
                else {
                    unstubbedParameter.setComment(comment);
                }
                makeDirty();
            }
            stopRecordingAndObserving();
        }
        
        public virtual void setParameterDriver(IParameter parameter, ExternalParameterDriver driver) {
            startRecordingAndObserving();
            observations.newModifyNote(parameter, null);
            Parameter unstubbedParameter = ((Parameter)(Orb.getSingleton().narrow(parameter)));
            if ((unstubbedParameter != null)) {
                if ((currentTransaction != null)) {
                    currentTransaction.setExternalDriver(unstubbedParameter, driver);
                }
                else {
                    unstubbedParameter.setExternalDriver(driver);
                }
                makeDirty();
            }
            stopRecordingAndObserving();
        }
        
        /// <summary>
        /// Unlike the other setters, it opens no observation bracket and no change transaction
        /// here. The rename goes either through the transaction or through the table's
        /// setParameterName.
        /// </summary>
        public virtual void setParameterName(IParameter parameter, System.String name) {
            Parameter unstubbedParameter = ((Parameter)(Orb.getSingleton().narrow(parameter)));
            if ((currentTransaction != null)) {
                currentTransaction.setName(unstubbedParameter, name);
            }
            else {
                table.setParameterName(unstubbedParameter, name);
            }
        }
        
        public virtual void setParameterUnits(IParameter parameter, System.Int32 units) {
            startRecordingAndObserving();
            observations.newModifyNote(parameter, null);
            Parameter unstubbedParameter = ((Parameter)(Orb.getSingleton().narrow(parameter)));
            if ((unstubbedParameter != null)) {
                if ((currentTransaction != null)) {
                    currentTransaction.setUnits(unstubbedParameter, units);
                }
                else {
                    unstubbedParameter.setUnits(units);
                }
                makeDirty();
            }
            stopRecordingAndObserving();
        }
        
        public virtual void setParameterUserExpression(IParameter parameter, System.String expression) {
            startRecordingAndObserving();
            observations.newModifyNote(parameter, null);
            Parameter unstubbedParameter = ((Parameter)(Orb.getSingleton().narrow(parameter)));
            if ((unstubbedParameter != null)) {
                if ((currentTransaction != null)) {
                    currentTransaction.setUserExpression(unstubbedParameter, expression);
                }
                else {
                    unstubbedParameter.setUserExpression(expression);
                }
                makeDirty();
            }
            stopRecordingAndObserving();
        }
        
        public virtual void setParameterValue(IParameter parameter, Object value) {
            setParameterValue(parameter, value, true);
        }
        
        /// <summary>
        /// With sendNotification false no modify note is made, but the edit still runs inside the
        /// change transaction and the session is still marked dirty. The parameter is cast directly
        /// rather than narrowed.
        /// </summary>
        public virtual void setParameterValue(IParameter parameter, Object value, bool sendNotification) {
            startRecordingAndObserving();
            if (sendNotification) {
                observations.newModifyNote(parameter, null);
            }
            Parameter unstubbedParameter = ((Parameter)parameter);
            if ((unstubbedParameter != null)) {
                if ((currentTransaction != null)) {
                    currentTransaction.setValue(unstubbedParameter, value);
                }
                else {
                    ErrorHandling.assert(false, "Setting parameter value without transaction. Only acceptable case is sheet metal global properties");
                    // Without a transaction, the owner is told before the value changes. A
                    // parameter with no owner falls back to the owning design's configuration
                    // context; with no owning design, nobody is told.
                    IParameterOwner owner = parameter.getOwner();
                    if ((owner != null)) {
                        owner.onParameterChanging(parameter, value);
                    }
                    else {
                        if (table.getOwningDesign() != null)
                            table.getOwningDesign().getConfigurationContext().onParameterChanging(parameter, value);
                    }
                    // The expression is cleared first, so a plain value never keeps an old
                    // expression.
                    unstubbedParameter.setUserExpression(null);
                    // A Pair carries (value text, expression). Example: Pair("10", "a*2") sets the
                    // expression a*2 and the value 10, while Pair("10", "  ") leaves the
                    // expression cleared.
                    if ((value is Pair)) {
                        System.String stringValue = ((System.String)((Pair)value).first);
                        System.String exp = ((System.String)((Pair)value).second);
                        if ((((exp != null) 
                                    && (StringImpl.trim(exp).Length > 0)))) {
                            unstubbedParameter.setUserExpression(exp);
                        }
                        unstubbedParameter.setValue(stringValue);
                    }
                    else {
                        unstubbedParameter.setValue(value);
                    }
                }
                makeDirty();
            }
            stopRecordingAndObserving();
        }
        
        public virtual System.Int32 getsessionType() {
            return sessionType;
        }
        
        public virtual void setSessionType(System.Int32 sessionType) {
            this.sessionType = sessionType;
        }
        
        /// <summary>
        /// Each property setter writes to the workspace and then runs updateProperties, which notes
        /// the change and marks the session dirty.
        /// </summary>
        public virtual void setWorkspaceProperties(Profile properties) {
            workspace.setProperties(properties);
            updateProperties(properties);
        }
        
        public virtual void setWorkspacePropertiesWithoutUpdateAllFormats(Profile properties) {
            workspace.setPropertiesWithoutUpdateAllFormats(properties);
            updateProperties(properties);
        }
        
        /// <summary>
        /// After a single key is set, the workspace's whole property profile is passed to
        /// updateProperties.
        /// </summary>
        public virtual void setWorkspaceProperty(System.String key, Object value) {
            workspace.setProperty(key, value);
            updateProperties(workspace.getProperties());
        }
        
        /// <summary>
        /// startChangingSession and startRecording both just open a change transaction. Each must
        /// be closed by its matching stop method, or the transaction count stays above zero and
        /// canAutosave refuses.
        /// </summary>
        public virtual void startChangingSession() {
            openChangeTransaction();
        }
        
        public virtual void stopChangingSession() {
            closeChangeTransaction();
        }
        
        public virtual void startRecording() {
            openChangeTransaction();
        }
        
        public virtual void stopRecording() {
            closeChangeTransaction();
        }
        
        /// <summary>
        /// The defaults are a shallow update with no configuration id; a null configID reaches the
        /// workspace unchanged.
        /// </summary>
        public virtual void updateAllVersions() {
            updateAllVersions(false);
        }
        
        public virtual void updateAllVersions(bool deepUpdate) {
            updateAllVersions(deepUpdate, null);
        }
        
        public virtual void updateAllVersions(bool deepUpdate, java.lang.Integer configID) {
            workspace.updateAllVersions(deepUpdate, configID);
        }
        
        public virtual void updateConstituents() {
            workspace.updateConstituents();
        }
        
        public virtual void updateConstituentsMinorVersions(HashMap versionToMinorVersionMap) {
            workspace.updateConstituentsMinorVersions(versionToMinorVersionMap);
        }
        
        /// <summary>
        /// Sets dirty directly rather than through makeDirty, so neither dirtyAfterAutosave nor
        /// makeDirtyInternal is touched.
        /// </summary>
        public virtual void updateProperties(Profile properties) {
            observations.newModifyNote(properties, null);
            this.clearChanged();
            dirty = true;
        }
        
        public virtual IEngineeringSessionBroker getSessionBroker() {
            return broker;
        }
        
        /// <summary>
        /// Clears the change context's dirty state, this session's flag and both autosave flags.
        /// </summary>
        public virtual void clearDirtyInternal() {
            changes.clearDirty();
            dirty = false;
            clearDirtyAfterAutosave();
        }
        
        public virtual void makeDirtyInternal() {
            dirty = true;
        }
        
        /// <summary>
        /// Loads a referenced version into a new sub-session of the root. The serialized workspace
        /// decides the kind of session: BOM table, light part or full design. Progress text is
        /// shown on the busy-body item when there is one. A null fetch returns quietly, and errors
        /// are collected or reported depending on whether the root is loading.
        /// </summary>
        public virtual void newSubSessionForVersion(RepositoryVersionReference version, java.lang.Integer subSessionConfigID, bool reloadDesignSession) {
            // Prefers the broker's busy-body key and falls back to the root session's context.
            IBusyBodyContextObject busyBodyKey = this.broker.getBusyBodyKey();
            if ((busyBodyKey == null)) {
                busyBodyKey = getRootSession().getBusyBodyContext();
            }
            BusyBodyItem currentBody = BusyBodyManager.get(busyBodyKey);
            EngineeringSession rootSession;
            RepositoryVersionReference actualRVR;
            ISerializedWorkspace serializedWorkspace;
            RepositoryVersionReference requestedRVR;
            Pair fullSWPair;
            IEngineeringSession engineeringSession;
            try {
                rootSession = ((EngineeringSession)(getRootSession()));
                requestedRVR = version;
                serializedWorkspace = null;
                actualRVR = null;
                // The pair holds the workspace and the version actually used, which may differ
                // from the requested one.
                fullSWPair = getSerializedWorkspace(version, reloadDesignSession);
                if ((fullSWPair != null)) {
                    serializedWorkspace = ((ISerializedWorkspace)(fullSWPair.first));
                    actualRVR = ((RepositoryVersionReference)(fullSWPair.second));
                }
                else {
                    return;
                }
                engineeringSession = null;
                if ((((java.lang.Integer)serializedWorkspace.getProperty("secureObjectType")).intValue() 
                            == 64)) {
                    // 64 is secure object ID bom table
                    IBOMTableSessionFactory bomTableSessionFactory = ServerContext.getSingleton().allocateBOMTableSessionFactory(userContext);
                    if ((currentBody != null)) {
                        // getLoadingProgress advances the root's counter on every call. A null
                        // answer means the counter passed the total, so the text without counts is
                        // used.
                        System.Int32[] progressVal = getRootSession().getLoadingProgress();
                        if ((progressVal == null)) {
                            currentBody.setProgressText(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_LOADING_PROGRESS", serializedWorkspace.getProperty("name")));
                        }
                        else {
                            currentBody.setProgressText(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_LOADING_PROGRESS_OF", serializedWorkspace.getProperty("name"), new java.lang.Integer(progressVal[0]), new java.lang.Integer(progressVal[1])));
                        }
                    }
                    // create a BOMTableSession and register for the workspace
                    engineeringSession = bomTableSessionFactory.newRepositorySession(userContext, actualRVR, serializedWorkspace, rootSession, this.broker.getBusyBodyKey());
                    broker.registerSessionForWorkspace(engineeringSession);
                }
                else {
                    IDesignSessionFactory designSessionFactory = ServerContext.getSingleton().allocateDesignSessionFactory(userContext);
                    System.Int32 serSubType = ((java.lang.Integer)serializedWorkspace.getProperty("subType")).intValue();
                    IEngineeringSession root = getRootSession();
                    bool isCADSession;
                    switch (serSubType) {
                        case 1:
                        case 4:
                            isCADSession = true;
                            break;
                        default:
                            isCADSession = false;
                            break;
                    }
                    // A CAD workspace is loaded as a light part unless this session is a drawing
                    // session. A drawing session, a non-CAD workspace, or a light-part factory
                    // that returns null all lead to a full repository session below.
                    bool doCreateLightPart = (((this is com.renvonix.drawing.IDrawingSession) && isCADSession))?false:true;
                    if ((isCADSession && doCreateLightPart)) {
                        engineeringSession = designSessionFactory.newLightPartSession(userContext, actualRVR, serializedWorkspace, rootSession);
                    }
                    if ((engineeringSession == null)) {
                        if ((currentBody != null)) {
                            System.Int32[] progressVal = root.getLoadingProgress();
                            if ((progressVal == null)) {
                                currentBody.setProgressText(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_LOADING_PROGRESS", serializedWorkspace.getProperty("name")));
                            }
                            else {
                                currentBody.setProgressText(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_LOADING_PROGRESS_OF", serializedWorkspace.getProperty("name"), new java.lang.Integer(progressVal[0]), new java.lang.Integer(progressVal[1])));
                            }
                        }
                        engineeringSession = designSessionFactory.newRepositorySession(userContext, actualRVR, serializedWorkspace, rootSession, this.broker.getBusyBodyKey());
                    }
                }
                // When the fetch resolved to a different reference object, the requested version
                // is also mapped to the new workspace, so later lookups by the requested version
                // find it.
                if (actualRVR != requestedRVR) {
                    broker.registerWorkspaceForVersion(requestedRVR, engineeringSession.getEngineeringWorkspace());
                }
                // The sub-session's own versions are updated with the configuration id passed in,
                // which may be null.
                if (shouldUpdateAllVersions) {
                    engineeringSession.updateAllVersions(false, subSessionConfigID);
                }
            }
            catch (UserCanceledOperationException) {
                // User cancellation passes straight through and is never recorded as a failure.
                throw;
            }
            catch (System.Exception t) {
                Throwable exception = ThrowableWrapper.wrapThrowable(t);
                // In a drawing context, a failure while the root is loading is collected for later
                // display. Outside loading it becomes a
                // RepositoryVersionReferenceNotFoundException.
                if (((this is com.renvonix.drawing.IDrawingSession) 
                            || (getRootSession() is com.renvonix.drawing.IDrawingSession))) {
                    if (getRootSession().sessionLoading()) {
                        getRootSession().addFailedReference(version);
                        getRootSession().addException(exception);
                    }
                    else {
                        throw new RepositoryVersionReferenceNotFoundException("SERVER_UNABLE_TO_CREATE_1", true);
                    }
                }
                else {
                    // Outside drawings, a failure after loading is reported through
                    // handleException only the first time for that version, and repeats are
                    // dropped. A null version is not reported. During loading the failure is
                    // collected as above.
                    if (!getRootSession().sessionLoading()) {
                        if ((((version != null) 
                                    && ((EngineeringSession)(getRootSession())).registerFailedReference(version)))) {
                            handleException(exception);
                        }
                    }
                    else {
                        getRootSession().addFailedReference(version);
                        getRootSession().addException(exception);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps a workspace that the broker already holds in a sub-session of the root, using the
        /// root's user context. Design and BOM table workspaces are handled; any other kind gets no
        /// session.
        /// </summary>
        public virtual void newSubSessionForWorkspace(IEngineeringWorkspace workspace) {
            try {
                if ((workspace is IDesignWorkspace)) {
                    IEngineeringSession rootSession = broker.getRootSession();
                    UserContext userContext = rootSession.getUserContext();
                    IDesignSessionFactory designSessionFactory = ServerContext.getSingleton().allocateDesignSessionFactory(userContext);
                    designSessionFactory.newSubSession(((IDesignWorkspace)workspace), rootSession);
                }
                if ((workspace is IBOMTableWorkspace)) {
                    IEngineeringSession rootSession = broker.getRootSession();
                    UserContext userContext = rootSession.getUserContext();
                    IBOMTableSessionFactory bomTableSessionFactory = ServerContext.getSingleton().allocateBOMTableSessionFactory(userContext);
                    IEngineeringSession bomTableSession = bomTableSessionFactory.newSubSession(((IBOMTableWorkspace)workspace), rootSession);
                    // The single new session is registered with the broker.
                    broker.registerSessionForWorkspace(bomTableSession);
                }
            }
            catch (System.Exception t) {
                Throwable exception = ThrowableWrapper.wrapThrowable(t);
                handleException(exception);
            }
        }
        
        /// <summary>
        /// Redo runs inside an observation bracket, so observers get notes for what it applies
        /// again. When nothing can be redone, only the bracket opens and closes.
        /// </summary>
        public virtual void redoChangeInternal() {
            observations.startObserving();
            try {
                if (changes.canRedo()) {
                    changes.redo();
                }
            }
            catch (System.Exception e) {
                Throwable throwable = ThrowableWrapper.wrapThrowable(e);
                handleException(throwable);
            }
            observations.stopObserving();
        }
        
        /// <summary>
        /// The null check lets this run even after closeSession has dropped the change context.
        /// </summary>
        public virtual void resetChangesInternal() {
            if ((changes != null)) {
                changes.reset();
            }
        }
        
        /// <summary>
        /// Undo runs inside the same observation bracket as redo, and does nothing when nothing can
        /// be undone.
        /// </summary>
        public virtual void undoChangeInternal() {
            observations.startObserving();
            try {
                if (changes.canUndo()) {
                    changes.undo();
                }
            }
            catch (System.Exception e) {
                Throwable throwable = ThrowableWrapper.wrapThrowable(e);
                handleException(throwable);
            }
            observations.stopObserving();
        }
        
        /// <summary>
        /// Called when an observed sub-session reports a change. With no update thread broker the
        /// update runs on the calling thread; otherwise it is handed to the thread broker, wrapped
        /// in UpdateSubSessionFunction.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(17)]
        public void updateEngineeringSession(IEngineeringSession subSession, Object argument) {
            IThreadBroker threadBroker = getUpdateThreadBroker();
            if ((threadBroker == null)) {
                updateSubSession(subSession, argument);
            }
            else {
                threadBroker.execute(null, new UpdateSubSessionFunction(this), subSession, argument);
            }
        }
        
        public virtual void closeChangeTransaction() {
            changes.closeTransaction();
        }
        
        public virtual System.Int32 countCurrentChangeTransactions() {
            return changes.countTransactions();
        }
        
        /// <summary>
        /// Returns a MemberwiseClone, which copies only the map object's own fields. Everything
        /// those fields refer to, including the parent sets, is shared with this session's map.
        /// </summary>
        public virtual HashMap getConstituentChangeMap() {
            return ((HashMap)(constituentChangeMap.MemberwiseClone()));
        }
        
        /// <summary>
        /// Each call counts one more loaded workspace and returns [loaded, total] until the count
        /// passes the total, after which it returns null. Example: with a total of 3, calls give
        /// [1,3], [2,3], [3,3] and then null.
        /// </summary>
        public virtual System.Int32[] getLoadingProgress() {
            loadedWorkspaces++;
            System.Int32[] retValArray;
            if ((loadedWorkspaces > numberOfSerializedWorkspaces)) {
                retValArray = null;
            }
            else {
                int[] temp_int_array1 = {
                        loadedWorkspaces,
                        numberOfSerializedWorkspaces};
                retValArray = temp_int_array1;
            }
            return retValArray;
        }
        
        public virtual ObservationContext getObservationContext() {
            return this.observations;
        }
        
        public virtual HashSet getObsoleteVersionSet() {
            return obsoleteVersionSet;
        }
        
        public virtual System.Int32 getReplacedReferencesCount() {
            return this.replacedReferencesMap.size();
        }
        
        public virtual HashMapIterator getReplacedReferences() {
            return this.replacedReferencesMap.begin();
        }
        
        /// <summary>
        /// A MemberwiseClone in the same way as getConstituentChangeMap; the Pair values are
        /// shared.
        /// </summary>
        public virtual HashMap getReplacedReferencesMap() {
            return ((HashMap)(replacedReferencesMap.MemberwiseClone()));
        }
        
        /// <summary>
        /// Replaces the map entirely; the caller's map is used as it is, not copied.
        /// </summary>
        public virtual void setReplacedReferencesMap(HashMap replacedReferencesMap) {
            this.replacedReferencesMap = replacedReferencesMap;
        }
        
        /// <summary>
        /// Creates a sub-session for the workspace on demand. The result is still null when the
        /// workspace is neither a design nor a BOM table workspace.
        /// </summary>
        public virtual IEngineeringSession getSessionForWorkspace(IEngineeringWorkspace workspace) {
            IEngineeringSession theSession = broker.findSessionForWorkspace(workspace);
            IEngineeringSession result;
            if ((theSession != null)) {
                result = theSession;
            }
            else {
                newSubSessionForWorkspace(workspace);
                result = broker.findSessionForWorkspace(workspace);
            }
            return result;
        }
        
        /// <summary>
        /// When the factory returns null, sub-session updates run synchronously in
        /// updateEngineeringSession.
        /// </summary>
        public virtual IThreadBroker getUpdateThreadBroker() {
            return sessionFactory.getUpdateThreadBroker();
        }
        
        /// <summary>
        /// Registers the workspace under both its original and its current version, so lookups by
        /// either version find it.
        /// </summary>
        public virtual void registerWorkspace(EngineeringWorkspace workspace) {
            broker.registerWorkspaceForVersion(workspace.getOriginalVersion(), workspace);
            broker.registerWorkspaceForVersion(workspace.getCurrentVersion(), workspace);
        }
        
        public virtual void openChangeTransaction() {
            changes.openTransaction();
        }
        
        /// <summary>
        /// The configuration and naming edits change nothing themselves; their ChangeItems do the
        /// work once recorded here. The finally block closes the observation bracket even when
        /// handleException throws.
        /// </summary>
        public virtual void recordSessionChange(ChangeItem change) {
            observations.startObserving();
            try {
                changes.recordChange(change);
            }
            catch (System.Exception t) {
                Throwable throwable = ThrowableWrapper.wrapThrowable(t);
                handleException(throwable);
            }
            finally {
                observations.stopObserving();
            }
        }
        
        public virtual bool repositoryIOOperation() {
            return this.repositoryIOInProgress;
        }
        
        public virtual void setRepositoryIOOperation(bool repositoryIOOperation) {
            this.repositoryIOInProgress = repositoryIOOperation;
        }
        
        public virtual void startObserving() {
            observations.startObserving();
        }
        
        /// <summary>
        /// Opens the observation first and the change transaction second. stopRecordingAndObserving
        /// closes them in the reverse order.
        /// </summary>
        public virtual void startRecordingAndObserving() {
            observations.startObserving();
            changes.openTransaction();
        }
        
        public virtual void stopObserving() {
            observations.stopObserving();
        }
        
        public virtual void stopObserving(bool noteSummary) {
            observations.stopObserving(noteSummary);
        }
        
        public virtual void stopRecordingAndObserving() {
            changes.closeTransaction();
            observations.stopObserving();
        }
        
        public virtual IHelperXYZ getHelperXYZ() {
            return HelperXYZ.getSingleton();
        }
        
        public override IBusyBodyContextObject getBusyBodyContext() {
            return getBusyBodyContext(true);
        }
        
        /// <summary>
        /// Uses this session's own context when a busy-body item is registered for it or when
        /// useRoot is false. Otherwise a sub-session takes the root's context, while the root keeps
        /// its own.
        /// </summary>
        public virtual IBusyBodyContextObject getBusyBodyContext(bool useRoot) {
            IBusyBodyContextObject context = base.getBusyBodyContext();
            if ((useRoot && (BusyBodyManager.get(context, false) == null))) {
                IEngineeringSession rootSession = getRootSession();
                if ((this != rootSession)) {
                    context = rootSession.getBusyBodyContext();
                }
            }
            return context;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void getSessionProperties(PropertyTree properties) {
        }
        
        /// <summary>
        /// Closes the current transaction when one is open; the transaction passed in is asserted
        /// to be that one. It returns the transaction's change context only when it holds something
        /// undoable. A null or empty transaction gives null.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public ChangeContext applyParameterChanges(IParameterTransaction transaction) {
            ParameterTransaction unstubbedTransaction = ((ParameterTransaction)(orb.narrow(transaction)));
            ChangeContext result;
            if ((unstubbedTransaction != null)) {
                if ((currentTransaction != null)) {
                    ErrorHandling.assert(unstubbedTransaction == currentTransaction);
                    currentTransaction.close();
                    currentTransaction = null;
                }
                ChangeContext changes = unstubbedTransaction.getChanges();
                if (changes.canUndo()) {
                    result = changes;
                    return result;
                }
            }
            result = null;
            return result;
        }
        
        /// <summary>
        /// Scans indices 0 through 701, which cover A..Z and then AA..ZZ, and returns the first one
        /// that is neither excluded nor already used.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual System.String getNextNotation(Sequence notations, System.Int32[] excludingLetters) {
            EngineeringSession _this = this;
            for (System.Int32 i = 0; i < 702; i++) {
                if (isDatumNotationValid(i, notations, excludingLetters)) {
                    return _this.getNotationFromIndex(i);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Never returns normally. User cancellation is rethrown as it is; anything else is
        /// reported and then rethrown wrapped in a WrappedException.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public void handleException(Throwable exception) {
            if ((exception is UserCanceledOperationException)) {
                throw ((UserCanceledOperationException)exception);
            }
            ApplicationContext.report(exception, false, false);
            throw new WrappedException(exception);
        }
        
        /// <summary>
        /// Overridable. By default it records the old-to-new mapping on the root session, together
        /// with the parent when one is given; isDefaultUpdate is not used here.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void implementRegisterNewVersionToBeLoaded(RepositoryVersionReference parentVersion, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion, bool isDefaultUpdate) {
            getRootSession().registerOldAndReplacedVersions(parentVersion, oldVersion, newVersion);
        }
        
        /// <summary>
        /// lowOrder is the code of the last letter and highOrder the code of the first letter. For
        /// single letters highOrder is 64 ('@'), which never matches an excluded letter. Example:
        /// index 34 gives low 'I' and high 'A', so it is refused. An index equal to the index of an
        /// existing notation is refused too; an empty existing notation maps to 0 and so blocks
        /// 'A'.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool isDatumNotationValid(System.Int32 index, Sequence notations, System.Int32[] excludingLetters) {
            System.Int32 lowOrder = ((index % 26) + 65);
            System.Int32 highOrder = ((index / 26) + 64);
            for (System.Int32 i = 0; i < excludingLetters.Length; i++) {
                if (((lowOrder == excludingLetters[i]) 
                            || (highOrder == excludingLetters[i]))) {
                    return false;
                }
            }
            ForwardIterator iter = notations.start();
            while ((!iter.atEnd())) {
                if ((index == getNotationIndex(((System.String)iter.nextElement())))) {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// The inverse of getNotationFromIndex: 'A' is 0, 'Z' is 25, 'AA' is 26, 'AB' is 27 and
        /// 'ZZ' is 701. Null, empty or dash-only text gives 0, and only the first two characters
        /// count.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual System.Int32 getNotationIndex(System.String notation) {
            System.String trimmed;
            System.Int32 retVal;
            if (((notation == null) 
                        || (notation.Length == 0))) {
                retVal = 0;
                return retVal;
            }
            trimmed = notation.Replace('-', ' ');
            trimmed = StringImpl.trim(trimmed);
            if (((trimmed == null) 
                        || (trimmed.Length == 0))) {
                retVal = 0;
            }
            else {
                if ((trimmed.Length == 1)) {
                    retVal = (trimmed[0] - 65);
                }
                else {
                    retVal = ((((trimmed[0] - 64) * 26) + trimmed[1]) - 65);
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Must run once before any method that uses the workspace, the parameter table, the
        /// configurations or the observations. It registers this session with the broker for its
        /// workspace and links the workspace back to it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public void initializeEngineeringSession(EngineeringWorkspace workspace, ParameterTable table, ConfigurationContext configurations, ObservationContext observations) {
            this.workspace = workspace;
            this.table = table;
            this.configurations = configurations;
            this.observations = observations;
            broker.registerSessionForWorkspace(this);
            workspace.setSession(this);
        }
        
        public virtual void enableOnZeroObservers(bool enable) {
            closeOnZeroObservers = enable;
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual ConstituentMap getConstituentMap(RepositoryVersionReference versionRef) {
            // Results are cached per version in the recorded data under "constituentMap". Only a
            // miss goes to the repository, and the fetched map is recorded for the next call.
            RepositoryIdentifier repoIdentifier = versionRef.getRepositoryIdentifier();
            UserContext connectionContext = getRepositoryUserContext(repoIdentifier);
            ConstituentMap retVal = ((ConstituentMap)(this.getRecordedData("constituentMap", versionRef)));
            if ((retVal == null)) {
                IRepository srcRepository = RepositoryProviderManager.getSingleton().getRepository(connectionContext, repoIdentifier);
                retVal = srcRepository.getConstituentMap(connectionContext, versionRef);
                this.recordData("constituentMap", versionRef, retVal);
            }
            return retVal;
        }
        
        /// <summary>
        /// Starts and returns a new thread in the multithreaded apartment that runs the runnable,
        /// at the lowest priority when asked and at normal priority otherwise.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public System.Threading.Thread runThreadInCurrentContext(
                System.String threadName, 
                bool isLowPriority, 
                Runnable runnable) {
            System.Threading.Thread thread = 
                    new System.Threading.Thread(new System.Threading.ThreadStart(runnable.run));
            thread.ApartmentState = System.Threading.ApartmentState.MTA;
            thread.Name = threadName;
            thread.Priority = ((isLowPriority)?System.Threading.ThreadPriority.Lowest:System.Threading.ThreadPriority.Normal);
            thread.Start();
            return thread;
        }
        
        /// <summary>
        /// Fetches in one repository call the workspaces of the version and of the constituents
        /// that the constituent map lists for it in the same repository, and adds the result
        /// (version -> Pair(workspace, version used)) to the root session's cache. Nothing is
        /// fetched for a temporary version, or for one already cached unless reloading.
        /// </summary>
        private void getBatchSerializedWorkspace(RepositoryVersionReference version, bool reloadDesignSession) {
            // The cache lives on the root, so every sub-session reads and fills the same one.
            EngineeringSession root = (EngineeringSession)getRootSession();
            if (version.isTemporaryReference() || (!reloadDesignSession && root.getCachedSerializedWorkspace(version) != null)) {
                return;
            }
            RepositoryIdentifier repositoryIdentifier = version.getRepositoryIdentifier();
            Sequence versions = new com.fenvovio.jgl.Array();
            versions.add(version);
            // A constituent is added only when it is not temporary, is in the same repository as
            // the requested version and is not yet cached, so one repository call fetches them
            // all.
            Sequence constituents = (constituentMap == null) ? null : constituentMap.getConstituents(version) as Sequence;
            if (constituents != null) {
                for (ForwardIterator it = constituents.start(); !it.atEnd(); ) {
                    RepositoryVersionReference constituent = it.nextElement() as RepositoryVersionReference;
                    if (constituent != null && !constituent.isTemporaryReference() && repositoryIdentifier.Equals(constituent.getRepositoryIdentifier()) && root.getCachedSerializedWorkspace(constituent) == null) {
                        versions.add(constituent);
                    }
                }
            }
            UserContext connectionContext = getRepositoryUserContext(repositoryIdentifier);
            HashMap fetched = RepositoryProviderManager.getSingleton().getRepository(connectionContext, repositoryIdentifier).getItemsVersionWorkspace(connectionContext, versions, false);
            if (fetched != null) {
                if (root.arrayOfRVRToWorkspaceMap == null) {
                    root.arrayOfRVRToWorkspaceMap = new com.fenvovio.jgl.Array();
                }
                // pushFront puts the newest batch first. getCachedSerializedWorkspace searches
                // from the front, so the fresh copy from a reload hides older ones.
                root.arrayOfRVRToWorkspaceMap.pushFront(fetched);
            }
        }

        /// <summary>
        /// Brings the file-system references among the constituents of the map's root into their
        /// current form (see RepositoryVersionReference.UpdateFileRepository), so that they compare
        /// equal to the references that this session resolves.
        /// </summary>
        private void mapLocalToRemoteFileSystemReferences() {
            Sequence constituents = constituentMap.getAllAvailableConstituents(constituentMap.getRootReference());
            for (ForwardIterator it = constituents.start(); !it.atEnd(); ) {
                RepositoryVersionReference constituent = it.nextElement() as RepositoryVersionReference;
                if (constituent != null) {
                    constituent.UpdateFileRepository();
                }
            }
        }

        /// <summary>
        /// Returns the first hit in front-to-back order, or null when nothing is cached. It is
        /// meaningful only on the root, where the batches are stored.
        /// </summary>
        public virtual Pair getCachedSerializedWorkspace(RepositoryVersionReference rvr) {
            // first see if we have the workspace serialization available through the cache
            if ((this.arrayOfRVRToWorkspaceMap == null)) {
                return null;
            }
            ForwardIterator cacheIterator = this.arrayOfRVRToWorkspaceMap.start();
            while ((!cacheIterator.atEnd())) {
                HashMap map = ((HashMap)cacheIterator.nextElement());
                Pair firstLevel = ((Pair)map.get(rvr));
                if ((firstLevel != null)) {
                    return firstLevel;
                }
            }
            return null;
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual Pair getSerializedWorkspace(RepositoryVersionReference version) {
            return getSerializedWorkspace(version, false);
        }
        
        /// <summary>
        /// Order of steps: the batch fetch fills the root's cache first, and a cached pair with a
        /// workspace is returned as it is, possibly naming a different version than requested. On a
        /// miss, the recorded data under "workspace" is tried, then a single repository fetch by
        /// version number, whose result is recorded. Temporary references, and fetches that return
        /// null, give null.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual Pair getSerializedWorkspace(RepositoryVersionReference version, bool reloadDesignSession) {
            getBatchSerializedWorkspace(version, reloadDesignSession);
            if ((version.isTemporaryReference() == false)) {
                UserContext connectionContext = getRepositoryUserContext(version.getRepositoryIdentifier());
                ISerializedWorkspace serializedWorkspace = null;
                Pair cached = ((EngineeringSession)getRootSession()).getCachedSerializedWorkspace(version);
                if (((cached != null) 
                            && (cached.first != null))) {
                    return cached;
                }
                else {
                    serializedWorkspace = ((ISerializedWorkspace)(getRecordedData("workspace", version)));
                    if ((serializedWorkspace == null)) {
                        IRepository srcRepository = RepositoryProviderManager.getSingleton().getRepository(connectionContext, version.getRepositoryIdentifier());
                        serializedWorkspace = srcRepository.getItemVersionWorkspace(connectionContext, version, version.getVersionNumber(), false);
                        this.recordData("workspace", version, serializedWorkspace);
                    }
                    if ((serializedWorkspace != null)) {
                        return new Pair(serializedWorkspace, version);
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Closes the session when its last observer goes away, unless enableOnZeroObservers(false)
        /// has turned this off.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onZeroObservers() {
            if (closeOnZeroObservers) {
                closeSession();
            }
        }
        
        /// <summary>
        /// Sorts in ascending order of notation index, so 'Z' comes before 'AA'.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void sortNotations(Sequence notations) {
            com.fenvovio.jgl.algorithms.Sorting.sort(notations, new NotationComparator(this));
        }
        
        /// <summary>
        /// Propagates dirtiness upward: a dirty sub-session makes this session dirty, and a clean
        /// one changes nothing.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void updateSubSession(IEngineeringSession subSession, Object argument) {
            if (subSession.isDirty()) {
                makeDirty();
            }
        }
        
        /// <summary>
        /// Hook used by ParameterTransactionChange. The base class keeps no restorers and returns
        /// null.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual Sequence updateRecordingParameterOwners(Sequence newRestorers) {
            return null;
        }
        
        /// <summary>
        /// Indices outside 0..701 give null. Example: index 5 gives 'F'; index 27 gives low 'B' and
        /// high 'A', so 'AB'.
        /// </summary>
        private System.String getNotationFromIndex(System.Int32 index) {
            System.String notation;
            if (((index < 0) || (index > 701))) {
                notation = null;
            }
            else {
                System.Int32 lowOrder = ((index % 26) + 65);
                System.Int32 highOrder = ((index / 26) + 64);
                if ((highOrder < 65)) {
                    notation = ((char)lowOrder).ToString();
                }
                else {
                    notation = ((char)highOrder).ToString() + ((char)lowOrder).ToString();
                }
            }
            return notation;
        }
        
        /// <summary>
        /// Reached by NewConfigurationChange and by undoing RemoveConfigurationChange. The add note
        /// goes out after the current configuration has been switched.
        /// </summary>
        private void implementAddConfiguration(Configuration configuration, bool makeCurrent) {
            configurations.addConfiguration(configuration);
            if (makeCurrent) {
                configurations.setCurrentConfiguration(configuration);
            }
            observations.newAddNote(configuration, null);
        }
        
        /// <summary>
        /// The visible inhabitants are refreshed only when the hidden flag actually flipped, and
        /// the refresh falls inside the same observation bracket as the modify note.
        /// </summary>
        private void implementModifyConfiguration(Configuration configuration, System.String name, bool isHidden, bool isLocked, System.Int32 color, LinePattern linePattern, System.String comment) {
            bool wasHidden = configuration.isHidden();
            configuration.modifyAttributes(name, isHidden, isLocked, color, linePattern, comment);
            observations.startObserving();
            observations.newModifyNote(configuration, null);
            if ((wasHidden != configuration.isHidden())) {
                updateCurrentInhabitants();
            }
            observations.stopObserving();
        }
        
        /// <summary>
        /// The target is made current for the loop, so addInhabitant places each inhabitant in it;
        /// the previous current configuration is restored afterwards.
        /// </summary>
        private void implementMoveInhabitants(Configuration targetConfiguration, Sequence inhabitants) {
            Configuration previousCurrent = configurations.getCurrentConfiguration();
            configurations.setCurrentConfiguration(targetConfiguration);
            ForwardIterator iter = inhabitants.start();
            while ((!iter.atEnd())) {
                configurations.addInhabitant(((IRemote)iter.nextElement()));
            }
            configurations.setCurrentConfiguration(previousCurrent);
            observations.newModifyNote(targetConfiguration, null);
        }
        
        /// <summary>
        /// Removes each inhabitant from the given configuration and sends one modify note for it.
        /// </summary>
        private void implementRemoveInhabitants(Configuration targetConfiguration, Sequence inhabitants) {
            ForwardIterator iter = inhabitants.start();
            while ((!iter.atEnd())) {
                targetConfiguration.removeInhabitant(((IRemote)iter.nextElement()));
            }
            observations.newModifyNote(targetConfiguration, null);
        }
        
        /// <summary>
        /// Switching the current configuration first means the removed configuration is no longer
        /// current when it is removed.
        /// </summary>
        private void implementRemoveConfiguration(Configuration oldConfiguration, Configuration currentConfiguration) {
            if ((currentConfiguration != null)) {
                configurations.setCurrentConfiguration(currentConfiguration);
            }
            configurations.removeConfiguration(oldConfiguration);
            observations.newRemoveNote(oldConfiguration, null);
        }
        
        /// <summary>
        /// Besides the select note, a collaboration message with the configuration's name is
        /// posted.
        /// </summary>
        private void implementSetCurrentConfiguration(Configuration configuration) {
            configurations.setCurrentConfiguration(configuration);
            observations.newSelectNote(configuration);
            getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__SET_5_0", configuration.getName()));
        }
        
        /// <summary>
        /// When a notification is requested, it is a modify note tagged RENAME.
        /// </summary>
        private void implementSetName(INameHolder target, System.String name, bool sendNotification) {
            target.setName(name);
            if (sendNotification) {
                observations.newModifyNote(target, null, IEngineeringSession.RENAME);
            }
        }
        
        private void observeChangedConfigurations(Enumeration changedConfigurations) {
            while (changedConfigurations.hasMoreElements()) {
                observations.newModifyNote(changedConfigurations.nextElement(), null);
            }
        }
        
        /// <summary>
        /// Wraps a parameter transaction whose edits are already in place as one undoable step.
        /// mustRedo starts false, so apply redoes the transaction's edits only after an undo has
        /// set it; otherwise apply just refreshes owners and notifies.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class ParameterTransactionChange : ChangeItem {
            /// <summary>
            /// Passed to updateRecordingParameterOwners and replaced by its result on each apply
            /// and undo.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public Sequence previousRestorers;
            private bool mustRedo;
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private EngineeringSession session;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly ChangeContext changes;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly ParameterTransaction transaction;
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementApply() {
                if (mustRedo) {
                    changes.redo();
                }
                // Owners are refreshed and the subclass is notified on both apply and undo, after
                // the table has reached its new state.
                session.table.updateOwners();
                previousRestorers = session.updateRecordingParameterOwners(previousRestorers);
                session.updateParameterChanges(transaction);
                return null;
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementUnapply() {
                this.mustRedo = true;
                changes.undo();
                session.table.updateOwners();
                previousRestorers = session.updateRecordingParameterOwners(previousRestorers);
                session.updateParameterChanges(transaction);
                return null;
            }
            
            public ParameterTransactionChange(EngineeringSession session, ChangeContext changes, ParameterTransaction transaction) {
                this.session = session;
                this.changes = changes;
                this.transaction = transaction;
            }
        }
        
        /// <summary>
        /// Holds both attribute sets. Apply writes the new ones and undo writes the old ones, both
        /// through implementModifyConfiguration.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class ModifyConfigurationChange : ChangeItem {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private EngineeringSession session;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly System.Int32 newColor;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly System.String newComment;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly bool newIsHidden;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly bool newIsLocked;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly LinePattern newLinePattern;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Configuration configuration;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly System.String newName;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly System.Int32 oldColor;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly System.String oldComment;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly LinePattern oldLinePattern;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly System.String oldName;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly bool oldIsHidden;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly bool oldIsLocked;
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementApply() {
                session.implementModifyConfiguration(this.configuration, this.newName, this.newIsHidden, this.newIsLocked, this.newColor, this.newLinePattern, this.newComment);
                return null;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementUnapply() {
                session.implementModifyConfiguration(this.configuration, this.oldName, this.oldIsHidden, this.oldIsLocked, this.oldColor, this.oldLinePattern, this.oldComment);
                return null;
            }
            
            public ModifyConfigurationChange(EngineeringSession session, Configuration configuration, System.String newName, bool newIsHidden, bool newIsLocked, System.Int32 newColor, LinePattern newLinePattern, System.String newComment, System.String oldName, bool oldIsHidden, bool oldIsLocked, System.Int32 oldColor, LinePattern oldLinePattern, System.String oldComment) {
                this.session = session;
                this.configuration = configuration;
                this.newName = newName;
                this.newIsHidden = newIsHidden;
                this.newIsLocked = newIsLocked;
                this.newColor = newColor;
                this.newLinePattern = newLinePattern;
                this.newComment = newComment;
                this.oldName = oldName;
                this.oldIsHidden = oldIsHidden;
                this.oldIsLocked = oldIsLocked;
                this.oldColor = oldColor;
                this.oldLinePattern = oldLinePattern;
                this.oldComment = oldComment;
            }
        }
        
        /// <summary>
        /// Undo adds the inhabitants back through the move path. Both directions then refresh the
        /// visible inhabitants.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class RemoveInhabitantsChange : ChangeItem {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private EngineeringSession session;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Configuration configuration;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence inhabitants;
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementApply() {
                session.implementRemoveInhabitants(this.configuration, this.inhabitants);
                session.updateCurrentInhabitants();
                return null;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementUnapply() {
                session.implementMoveInhabitants(this.configuration, this.inhabitants);
                session.updateCurrentInhabitants();
                return null;
            }
            
            public RemoveInhabitantsChange(EngineeringSession session, Configuration configuration, Sequence inhabitants) {
                this.session = session;
                this.configuration = configuration;
                this.inhabitants = inhabitants;
            }
        }
        
        /// <summary>
        /// Every value sequence is read in step with blockDimensions, so each must match it in
        /// length and order. oldLocalDiametricOptions is the exception: it holds entries for
        /// circular dimensions only.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public class ModifyDimensionChange : ChangeItem {
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly OrderedMap addedDimensionStyles;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence blockDimensions;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly EngineeringWorkspace engineeringWorkspace;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly IModifyDimensionSessionInternal dimensionSession;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence newDimensionStyles;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence newDualAnnotations;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence newPrimaryAnnotations;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence newSuppressLineBits;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence oldDimensionStyles;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence oldDualAnnotations;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence oldLocalDiametricOptions;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence oldPrimaryAnnotations;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence oldSuppressLineBits;
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementApply() {
                // The added styles go in first, so that getDimStyleByID below can find them.
                engineeringWorkspace.addDimensionStyles(this.addedDimensionStyles);
                Enumeration enum_1 = this.blockDimensions.elements();
                Enumeration primaryValueEnum = this.newPrimaryAnnotations.elements();
                Enumeration dualValueEnum = this.newDualAnnotations.elements();
                Enumeration oldDualValueEnum = this.oldDualAnnotations.elements();
                Enumeration dimsValueEnum = this.newDimensionStyles.elements();
                Enumeration suppressEnum = this.newSuppressLineBits.elements();
                while (enum_1.hasMoreElements()) {
                    BlockDimension bd = ((BlockDimension)enum_1.nextElement());
                    DimensionAnnotation priVVal = ((DimensionAnnotation)primaryValueEnum.nextElement());
                    DimensionAnnotation dualVVal = ((DimensionAnnotation)dualValueEnum.nextElement());
                    DimensionAnnotation oldDualVVal = ((DimensionAnnotation)oldDualValueEnum.nextElement());
                    DimensionStyle dimsVVal = ((DimensionStyle)dimsValueEnum.nextElement());
                    java.lang.Integer supBits = ((java.lang.Integer)suppressEnum.nextElement());
                    java.lang.Integer selID = dimsVVal.getId();
                    DimensionStyle newStyleToSet = dimsVVal;
                    // A style with a non-negative id is replaced by the workspace's own style with
                    // that id. A null or negative id keeps the given style object.
                    if (((selID != null) 
                                && (selID.intValue() >= 0))) {
                        newStyleToSet = engineeringWorkspace.getDimStyleByID(selID);
                    }
                    bd.getDimension().setSuppressLineBooleans(supBits.intValue());
                    bd.getDimension().setDimensionStyle(newStyleToSet);
                    bd.getDimension().setMeasurementAnnotation(priVVal);
                    // The dual annotation is set only when the dimension had one or is getting
                    // one, so dimensions with neither are left alone.
                    if (((oldDualVVal != null) 
                                || (dualVVal != null))) {
                        bd.getDimension().setDualAnnotation(dualVVal);
                    }
                    bd.getDimension().syncAnnotationDimStyles();
                    if ((bd.getDimension() is CircularDimensionUV)) {
                        ((CircularDimensionUV)bd.getDimension()).synchronizeLocalDiametricOption();
                    }
                    // Each dimension is noted as modified, together with the owner of its
                    // definition.
                    dimensionSession.getObservationContext().newModifyNote(bd, bd.getDefinition().getOwner());
                }
                return null;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementUnapply() {
                Enumeration bdValuesEnum = this.blockDimensions.elements();
                Enumeration oldPriValueEnum = this.oldPrimaryAnnotations.elements();
                Enumeration newDualValueEnum = this.newDualAnnotations.elements();
                Enumeration oldDualValueEnum = this.oldDualAnnotations.elements();
                Enumeration oldDimsValueEnum = this.oldDimensionStyles.elements();
                Enumeration oldSupBits = this.oldSuppressLineBits.elements();
                Enumeration oldCircSupOptions = this.oldLocalDiametricOptions.elements();
                while (bdValuesEnum.hasMoreElements()) {
                    BlockDimension bd = ((BlockDimension)bdValuesEnum.nextElement());
                    DimensionAnnotation priVVal = ((DimensionAnnotation)oldPriValueEnum.nextElement());
                    DimensionAnnotation newDualVVal = ((DimensionAnnotation)newDualValueEnum.nextElement());
                    DimensionAnnotation oldDualVVal = ((DimensionAnnotation)oldDualValueEnum.nextElement());
                    DimensionStyle dimsVVal = ((DimensionStyle)oldDimsValueEnum.nextElement());
                    java.lang.Integer supBits = ((java.lang.Integer)oldSupBits.nextElement());
                    bd.getDimension().setSuppressLineBooleans(supBits.intValue());
                    bd.getDimension().setDimensionStyle(dimsVVal);
                    bd.getDimension().setMeasurementAnnotation(priVVal);
                    if (((oldDualVVal != null) 
                                || (newDualVVal != null))) {
                        bd.getDimension().setDualAnnotation(oldDualVVal);
                    }
                    bd.getDimension().syncAnnotationDimStyles();
                    // The next stored option is read only for circular dimensions, matching the
                    // order in which modifyDimension stored them.
                    if ((bd.getDimension() is CircularDimensionUV)) {
                        System.Int32 suppressValue = ((java.lang.Integer)oldCircSupOptions.nextElement()).intValue();
                        ((CircularDimensionUV)bd.getDimension()).resetLocalDiametricOption(suppressValue);
                    }
                    dimensionSession.getObservationContext().newModifyNote(bd, bd.getDefinition().getOwner());
                }
                // The added styles are removed last, after every dimension has its old style back.
                engineeringWorkspace.removeDimensionStyles(this.addedDimensionStyles);
                return null;
            }
            
            public ModifyDimensionChange(EngineeringWorkspace engineeringWorkspace, OrderedMap addedDimensionStyles, Sequence blockDimensions, Sequence newPrimaryAnnotations, Sequence newDualAnnotations, Sequence oldDualAnnotations, Sequence newDimensionStyles, Sequence newSuppressLineBits, IModifyDimensionSessionInternal dimensionSession, Sequence oldPrimaryAnnotations, Sequence oldDimensionStyles, Sequence oldSuppressLineBits, Sequence oldLocalDiametricOptions) {
                this.engineeringWorkspace = engineeringWorkspace;
                this.addedDimensionStyles = addedDimensionStyles;
                this.blockDimensions = blockDimensions;
                this.newPrimaryAnnotations = newPrimaryAnnotations;
                this.newDualAnnotations = newDualAnnotations;
                this.oldDualAnnotations = oldDualAnnotations;
                this.newDimensionStyles = newDimensionStyles;
                this.newSuppressLineBits = newSuppressLineBits;
                this.dimensionSession = dimensionSession;
                this.oldPrimaryAnnotations = oldPrimaryAnnotations;
                this.oldDimensionStyles = oldDimensionStyles;
                this.oldSuppressLineBits = oldSuppressLineBits;
                this.oldLocalDiametricOptions = oldLocalDiametricOptions;
            }
        }
        
        /// <summary>
        /// previousConfigurations maps each source configuration to the inhabitants that came from
        /// it. Apply moves all inhabitants into the target, and undo sends each group back.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class MoveInhabitantsChange : ChangeItem {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private EngineeringSession session;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly HashMap previousConfigurations;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Configuration targetConfiguration;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Sequence inhabitants;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly bool hiddenStateChanged;
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementApply() {
                session.implementMoveInhabitants(targetConfiguration, inhabitants);
                // The source configurations get modify notes here; the target gets its note from
                // implementMoveInhabitants.
                session.observeChangedConfigurations(previousConfigurations.keys());
                if (hiddenStateChanged) {
                    session.updateCurrentInhabitants();
                }
                return null;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementUnapply() {
                // Each entry is read as a Pair of source configuration and its inhabitants, and
                // the inhabitants are moved back into that configuration.
                ForwardIterator iter = previousConfigurations.start();
                while ((!iter.atEnd())) {
                    Pair historyPair = ((Pair)iter.nextElement());
                    session.implementMoveInhabitants(((Configuration)historyPair.first), ((Sequence)historyPair.second));
                }
                // The target configuration gets a modify note as well, since it lost inhabitants.
                session.observeChangedConfigurations(new Array(1, targetConfiguration).elements());
                if (hiddenStateChanged) {
                    session.updateCurrentInhabitants();
                }
                return null;
            }
            
            public MoveInhabitantsChange(EngineeringSession session, Configuration targetConfiguration, Sequence inhabitants, HashMap previousConfigurations, bool hiddenStateChanged) {
                this.session = session;
                this.targetConfiguration = targetConfiguration;
                this.inhabitants = inhabitants;
                this.previousConfigurations = previousConfigurations;
                this.hiddenStateChanged = hiddenStateChanged;
            }
        }
        
        /// <summary>
        /// Apply adds the configuration and makes it current. Undo removes it and makes the
        /// previously current configuration current again.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public class NewConfigurationChange : ChangeItem {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private EngineeringSession session;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Configuration previousConfiguration;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Configuration newConfiguration;
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementApply() {
                session.implementAddConfiguration(this.newConfiguration, true);
                return null;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementUnapply() {
                session.implementRemoveConfiguration(this.newConfiguration, this.previousConfiguration);
                return null;
            }
            
            public NewConfigurationChange(EngineeringSession session, Configuration newConfiguration, Configuration previousConfiguration) {
                this.session = session;
                this.newConfiguration = newConfiguration;
                this.previousConfiguration = previousConfiguration;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public class RemoveConfigurationChange : ChangeItem {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private EngineeringSession session;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly bool wasCurrent;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Configuration configuration;
            
            /// <summary>
            /// If the removed configuration was current, the default becomes current first;
            /// otherwise the current configuration stays as it is.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementApply() {
                session.implementRemoveConfiguration(this.configuration, ((wasCurrent == true)?session.configurations.getDefaultConfiguration():null));
                return null;
            }
            
            /// <summary>
            /// Undo adds the configuration back and makes it current again only if it was current
            /// before.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementUnapply() {
                session.implementAddConfiguration(this.configuration, this.wasCurrent);
                return null;
            }
            
            public RemoveConfigurationChange(EngineeringSession session, Configuration configuration, bool wasCurrent) {
                this.session = session;
                this.configuration = configuration;
                this.wasCurrent = wasCurrent;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class SetCurrentConfigurationChange : ChangeItem {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private EngineeringSession session;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Configuration configuration;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Configuration previousConfiguration;
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementApply() {
                session.implementSetCurrentConfiguration(this.configuration);
                return null;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementUnapply() {
                session.implementSetCurrentConfiguration(this.previousConfiguration);
                return null;
            }
            
            public SetCurrentConfigurationChange(EngineeringSession session, Configuration configuration, Configuration previousConfiguration) {
                this.session = session;
                this.configuration = configuration;
                this.previousConfiguration = previousConfiguration;
            }
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class SetNameChange : ChangeItem {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private EngineeringSession session;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly INameHolder target;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly System.String newName;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly System.String oldName;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly bool sendNotification;
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementApply() {
                session.implementSetName(this.target, this.newName, this.sendNotification);
                return null;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override System.Object implementUnapply() {
                session.implementSetName(this.target, this.oldName, this.sendNotification);
                return null;
            }
            
            public SetNameChange(EngineeringSession session, INameHolder target, System.String newName, bool sendNotification, System.String oldName) {
                this.session = session;
                this.target = target;
                this.newName = newName;
                this.sendNotification = sendNotification;
                this.oldName = oldName;
            }
        }
        
        /// <summary>
        /// Adapter that lets a thread broker call updateSubSession with (sub-session, argument).
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        public class UpdateSubSessionFunction : com.fenvovio.jgl.BinaryFunction {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private EngineeringSession session;
            
            public virtual System.Object execute(System.Object first, System.Object second) {
                session.updateSubSession(((IEngineeringSession)first), second);
                return null;
            }
            
            public UpdateSubSessionFunction(EngineeringSession session) {
                this.session = session;
            }
        }
        
        /// <summary>
        /// Compares notations by index with a strict less-than, so equal indices are never ordered
        /// before one another.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class NotationComparator : com.fenvovio.jgl.BinaryPredicate {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private EngineeringSession session;
            
            public virtual bool execute(System.Object first, System.Object second) {
                System.Int32 firstVal = session.getNotationIndex(((System.String)first));
                System.Int32 secondVal = session.getNotationIndex(((System.String)second));
                return ((firstVal < secondVal))?true:false;
            }
            
            public NotationComparator(EngineeringSession session) {
                this.session = session;
            }
        }
        
        public virtual ParameterTable getParameterTable() {
            return this.table;
        }
        
        /// <summary>
        /// Autosave is refused while any change transaction is open, or while a parameter
        /// transaction exists and is open.
        /// </summary>
        public virtual bool canAutosave() {
            bool retVal = true;
            if ((changes.countTransactions() > 0)) {
                retVal = false;
            }
            if ((retVal == true)) {
                if ((((currentTransaction != null)) && currentTransaction.isOpen())) {
                    retVal = false;
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Marks the session as autosaving and pins the current version as the workspace's restore
        /// target. endAutoSave clears both, so the two calls must be paired.
        /// </summary>
        public virtual void beginAutoSave() {
            this.isAutosaving = true;
            RepositoryVersionReference currentSafeVersion = this.getCurrentVersion();
            workspace.setRestoreTarget(currentSafeVersion);
        }
        
        public virtual void endAutoSave() {
            this.isAutosaving = false;
            workspace.setRestoreTarget(null);
        }
    }
}
