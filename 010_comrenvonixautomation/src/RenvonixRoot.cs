namespace com.renvonix.automation {
    using com.renvonix.app;
    using com.ms.com;
    using java.lang;
    using java.util;
    using com.ms.win32;
    using com.ms.dll;
    using com.ms.wfc.app;
    using com.ms.wfc.core;
    using com.ms.wfc.html;
    using com.ms.wfc.ui;
    using com.ms.wfc.io;
    using com.ms.wfc.data;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Root object of the automation interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [com.ms.vjsharp.cor.JavaInterfaces("2;ValreVo/IADRoot;com/renvonix/automation/IRenvonixRootInternal;")]
    [ComVisible(true)]
    public class RenvonixRoot : ValreVo.IADRoot, IRenvonixRootInternal {
        private const long WAIT_FOR_REPOSITORIES_TIMEOUT = 60000;
        
        private object automationHook;
        
        private com.renvonix.utils.Profile agentProperties;
        
        private com.renvonix.utils.AdapterSelector sessionAdapterSelector;
        
        /// <summary> index used for Parts and Assemblies that don't have a name </summary>
        private int nextNewPartNumber;
        
        /// <summary> index used for Parts and Assemblies that don't have a name </summary>
        private int nextNewAssemblyNumber;
        
        /// <summary> Used for setting event triggers. </summary>
        private EventManagerInternal eventManager;
        
        /// <summary> Keeps track of the top level sessions for access in Sessions property. </summary>
        private global::System.Collections.ArrayList topLevelSessions;
        
        private com.renvonix.utils.EventNotifier clientUpdateNotifier;
        
        private com.renvonix.net.IRemoteObserver designFactoryObserver;
        
        /// <summary>
        /// The root registers itself with AutomationContext last, after all fields are set, so code
        /// reaching it through the context sees initialized collections.
        /// </summary>
        public RenvonixRoot(object automationHook) {
            this.agentProperties = new com.renvonix.utils.Profile();
            this.nextNewPartNumber = 1;
            this.nextNewAssemblyNumber = 1;
            this.topLevelSessions = new global::System.Collections.ArrayList();
            this.clientUpdateNotifier = new com.renvonix.utils.EventNotifier();
            // The observer is created once here and is added to the design factory in
            // onApplicationLoad and removed in onApplicationClose. The same instance has to be
            // used for both.
            this.designFactoryObserver = new RenvonixRoot.DesignFactoryObserver(this);
            this.automationHook = automationHook;
            AutomationContext.setRenvonixRoot(this);
        }
        
        /// <summary> Returns the folder for the given reference, expanding the parent folders if needed. </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public static com.renvonix.repository.FolderThumbnail getFolder(string folderReference) {
            com.renvonix.repository.FolderThumbnail folderThumbnail = null;
            com.renvonix.repository.client.RepositoryContext repositoryContext
                 = com.renvonix.repository.client.RepositoryContext.getSingleton();
            // A failed direct lookup is not final. The failure is swallowed and the folder is
            // reached again by expanding its ancestors.
            try 
            {
                folderThumbnail = repositoryContext.getFolder(folderReference);
                return folderThumbnail;
            }
            catch (com.renvonix.repository.RepositoryException) {
            }
            
            com.renvonix.repository.ReferenceParser referenceParser
                 = new com.renvonix.repository.ReferenceParser(folderReference);
            // A root folder has no parent to expand, so this is where the recursion stops when
            // even the root cannot be found.
            if (referenceParser.isRootFolder()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220991));
            }
            string itemReference = referenceParser.getParentFolderReference();
            // The recursive call makes sure the parent is itself resolvable, expanding its own
            // ancestors first. Its result is replaced by the expand and the second lookup below.
            folderThumbnail = getFolder(itemReference);
            // The parent is expanded before the folder is looked up again, so the retry can find a
            // folder that the first lookup missed.
            folderThumbnail = repositoryContext.expandFolder(itemReference);
            folderThumbnail = repositoryContext.getFolder(folderReference);
            return folderThumbnail;
        }
        
        public virtual void BringToFront() {
            ClientShell commandCenter = CommandCenter.getSingleton();
            commandCenter.bringToFront();
        }
        
        public virtual object BindReferenceToObject(string referenceString,
             ValreVo.ADObjectType objectType) {
            // When obsolete calls are not allowed, the error is thrown before the try block, so it
            // reaches the caller without going through handleException.
            if (!RenvonixAPIHelper.allowObsolete()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220729));
            }
            
            try {
                if (objectType.Equals(ValreVo.ADObjectType.ADObjectRepository)) {
                    return this.GetRepositoryByName(referenceString);
                }
                else if (objectType.Equals(ValreVo.ADObjectType.ADObjectFolder)) {
                    com.renvonix.repository.FolderThumbnail folderThumbnail
                         = getFolder(referenceString);
                    return new RenvonixFolder(this, folderThumbnail);
                }
                else if (objectType.Equals(ValreVo.ADObjectType.ADObjectFolderItem)) {
                    com.renvonix.repository.RepositoryReference repositoryReference
                         = new com.renvonix.repository.RepositoryReference(referenceString);
                    com.renvonix.repository.ItemThumbnail itemThumbnail
                         = RenvonixFolderItem.getFolderItem(repositoryReference);
                    return new RenvonixFolderItem(this, itemThumbnail);
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(
                        (-2147220990));
                }
            }
            catch (global::System.Exception exception) {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
                return null;
            }
        }
        
        /// <summary> No longer supported; always throws. </summary>
        /// <exception cref="RenvonixException"> always </exception>
        public virtual ValreVo.IADTeam CreateTeam(string teamName) {
            throw ExceptionMap.getSingleton().getCustomException(
                (-2147220729));
        }
        
        /// <summary> Creates a new User with specified name. </summary>
        /// <exception cref="RenvonixException"> if error occurred during the creation of a User </exception>
        public virtual ValreVo.IADUser CreateUser(string name) {
            if (!RenvonixAPIHelper.allowObsolete()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220729));
            }
            
            return new RenvonixUser(this, 
                        new com.renvonix.utils.User(name));
        }
        
        /// <summary> Create an empty part session. </summary>
        /// <exception cref="RenvonixException"> if error occurred during the create part session method </exception>
        public virtual ValreVo.IADPartSession CreateEmptyPart(string name,
             bool isSheetMetal) {
            try {
                RenvonixAPIHelper helper = new RenvonixAPIHelper();
                com.renvonix.design.IDesignSession session
                     = helper.CreateEmptyPartAndLaunch(name, isSheetMetal);
                
                // The null-session error is thrown inside the try block, so it too goes through
                // handleException. The null returned below is reached only if handleException
                // returns.
                if (session != null) {
                    return ((RenvonixPartSession)this
                                .getSessionWrapper(session));
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(
                        (-2147220921));
                }
            }
            catch (global::System.Exception exception) {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            
            return null;
        }
        
        /// <summary> Creates an assembly session without a base part. The assembly comes
        /// populated with the assembly design mode toolbars, default view, and item viewing
        /// and location panel enabled in the item viewer. To show a part, right mouse click
        /// the fly out parts list, and select Add Part and enter a path or use the Repository
        /// to select a part. </summary>
        /// <exception cref="RenvonixException"> if error occurred during the create assembly session method. </exception>
        public virtual ValreVo.IADAssemblySession CreateEmptyAssembly(string name) {
            try {
                RenvonixAPIHelper helper = new RenvonixAPIHelper();
                com.renvonix.design.IDesignSession session
                     = helper.CreateEmptyAssemblyAndLaunch(name);
                
                // The null-session error is thrown inside the try block, so it too goes through
                // handleException. The null returned below is reached only if handleException
                // returns.
                if (session != null) {
                    return ((RenvonixAssemblySession)this
                                .getSessionWrapper(session));
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(
                        (-2147220920));
                }
            }
            catch (global::System.Exception exception) {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            
            return null;
        }
        
        /// <summary> returns EventManagerInternal object </summary>
        public virtual object get_EventManager() {
            // Created lazily, so the property works even before onApplicationLoad has run.
            if (this.eventManager == null) {
                this.eventManager = new EventManagerInternal();
            }
            
            return this.eventManager;
        }
        
        /// <summary> return all active Users on the Server; that is all the Users who have logged in </summary>
        /// <exception cref="RenvonixException"> if error occurred </exception>
        public virtual ValreVo.IADUsers get_ListedUsers() {
            if (!RenvonixAPIHelper.allowObsolete()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220729));
            }
            
            return new RenvonixUsers(this);
        }
        
        /// <summary> Returns the wrapper of interface IADRepositories that enclosing the
        /// state and behavior of the repositories currently configured on
        /// the Renvonix Server. </summary>
        /// <exception cref="RenvonixException"> if error occurred </exception>
        public virtual ValreVo.IADRepositories get_Repositories() {
            if (!RenvonixAPIHelper.allowObsolete()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220729));
            }
            
            RenvonixRepositories renvonixRepositories = null;
            try {
                renvonixRepositories = new RenvonixRepositories(this);
            }
            catch (global::System.Exception exception) {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            
            return renvonixRepositories;
        }
        
        /// <summary> Used the get repository ref for a given repository name. The
        /// repository name is is the name of the repository as it is set up in the server administration. </summary>
        /// <exception cref="RenvonixException"> if error occured during the get repository path. </exception>
        public virtual ValreVo.IADRepository GetRepositoryByName(string name) {
            if (!RenvonixAPIHelper.allowObsolete()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220729));
            }
            
            RenvonixRepository renvonixRepository = null;
            try {
                com.renvonix.repository.client.RepositoryContext repositoryContext
                     = com.renvonix.repository.client.RepositoryContext.getSingleton();
                com.renvonix.repository.DesignRepositoryThumbnail repositoryThumbnail
                     = repositoryContext.getRepositoryThumbnailByName(name);
                renvonixRepository = new RenvonixRepository(this, repositoryThumbnail);
            }
            catch (global::System.Exception exception) {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            
            return renvonixRepository;
        }
        
        /// <summary> Gets the repository reference of a file on disk, or null if the file
        /// has no repository reference. </summary>
        public virtual string GetRepositoryReference(string filePathOnDisk) {
            com.renvonix.repository.RepositoryReference repositoryReference
                 = com.renvonix.repository.client.RepositoryAppLauncher
                        .getRepositoryReference(filePathOnDisk);
            // Null is returned for a file that has no repository reference.
            return repositoryReference == null ? null : repositoryReference
                        .toArchivableString();
        }
        
        /// <summary> Get the sessions list, needed in companion plugins </summary>
        public virtual ValreVo.IADSessions get_Sessions() {
            try {
                com.renvonix.client.ClientContext context
                     = com.renvonix.client.ClientContext.getSingleton();
                com.renvonix.design.IDesignSessionFactory designFactory
                     = context.allocateDesignSessionFactory();
                com.fenvovio.jgl.Sequence designSessions = designFactory.getActiveSessions();
                // Dedicated assembly sessions are left out. Drawing and parts-list sessions below
                // are passed on without filtering.
                com.fenvovio.jgl.Sequence topDesignSessions = new com.fenvovio.jgl.Array();
                com.fenvovio.jgl.ForwardIterator designIter = designSessions.start();
                while (!designIter.atEnd()) {
                    com.renvonix.engineering.EngineeringSessionThumbnail thumbnail
                         = (com.renvonix.engineering.EngineeringSessionThumbnail)
                                designIter.nextElement();
                    com.renvonix.design.IDesignSession
                        session = (com.renvonix.design.IDesignSession)thumbnail.session;
                    if (!session.isDedicatedAssemblySession()) {
                        topDesignSessions.add(thumbnail);
                    }
                }
                
                com.renvonix.drawing.IDrawingSessionFactory drawingFactory = context.allocateDrawingSessionFactory();
                com.renvonix.BOM.IBOMTableSessionFactory bomFactory = context.allocateBOMTableSessionFactory();
                
                RenvonixSessions renvonixSessions = new RenvonixSessions(this, topDesignSessions, drawingFactory
                        .getActiveSessions(), bomFactory.getActiveSessions());
                return renvonixSessions;
            }
            catch (global::System.Exception exception) {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
                return null;
            }
        }
        
        /// <summary> No longer supported; always throws. </summary>
        /// <exception cref="RenvonixException"> always </exception>
        public virtual ValreVo.IADTeam GetTeamByName(string name) {
            throw ExceptionMap.getSingleton().getCustomException(
                (-2147220729));
        }
        
        /// <summary> Used to get all the Teams on the Server </summary>
        /// <exception cref="RenvonixException"> </exception>
        public virtual ValreVo.IADTeams get_Teams() {
            if (!RenvonixAPIHelper.allowObsolete()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220729));
            }
            
            return new RenvonixTeams(this);
        }
        
        /// <summary> Returns the object type of the root. </summary>
        /// <returns> the ADObjectType  </returns>
        public virtual ValreVo.ADObjectType get_Type() {
            return ValreVo.ADObjectType.ADObjectRoot;
        }
        
        /// <summary> Returns the user that is currently logged in. </summary>
        /// <exception cref="RenvonixException"> if some kind of error occurred while we querying for the user </exception>
        public virtual ValreVo.IADUser get_User() {
            if (!RenvonixAPIHelper.allowObsolete()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220729));
            }
            
            try {
                return new RenvonixUser(this, 
                            com.renvonix.client.ClientContext.getSingleton()
                                .getUserContext().getUser());
            }
            catch (global::System.Exception exception) {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
                return null;
            }
        }
        
        /// <summary> Used to get a User with specified name </summary>
        /// <exception cref="RenvonixException"> if some exception occurred in the mean time -- can be User not found </exception>
        public virtual ValreVo.IADUser GetUserByName(string name) {
            if (!RenvonixAPIHelper.allowObsolete()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220729));
            }
            
            try {
                com.renvonix.client.ClientContext clientContext
                     = com.renvonix.client.ClientContext.getSingleton();
                java.util.Enumeration users
                     = clientContext.getAdmin().getUsers(clientContext.getUserContext()).elements();
                while (users.hasMoreElements()) {
                    com.renvonix.utils.User user
                         = (com.renvonix.utils.User)users.nextElement();
                    // User names are matched case-insensitively. If several differ only in case,
                    // the first one listed wins. Null is returned when no user matches.
                    if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(user.getUserName(), name)) {
                        return new RenvonixUser(this, user);
                    }
                }
                
                return null;
            }
            catch (global::System.Exception exception) {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
                return null;
            }
        }
        
        /// <summary> import DWG file;
        /// filePath is the full pathname to the DWG file;
        /// overridingUnit is the Units enum; ignored if incorrect Unit is used (checked with a switch statement)
        /// maintainProjection is used to maintain the current projection of the 3D DWG file whereby only one single
        /// drawing is made instead of three drawings that represent top, front and side views </summary>
        /// <exception cref="RenvonixException"> may occur because of an IO error, or an error creating the session </exception>
        /// <summary> or some other session processing error
        /// </summary>
        public virtual ValreVo.IADSession ImportDWGFile(string filePath,
             ValreVo.ADUnits overridingUnit, bool maintainProjection) {
            RenvonixAPIHelper helper = new RenvonixAPIHelper();
            com.renvonix.engineering.IEngineeringSession session = helper.importDWGorDXFFile(filePath,
                        (int)overridingUnit, maintainProjection, true);
            return this.getSessionWrapper(session);
        }
        
        /// <summary> import DXF file;
        /// filePath is the full pathname to the DXF file;
        /// overridingUnit is the Units enum; ignored if incorrect Unit is used (checked with a switch statement)
        /// maintainProjection is used to maintain the current projection of the 3D DXF file whereby only one single
        /// drawing is made instead of three drawings that represent top, front and side views </summary>
        /// <exception cref="RenvonixException"> may occur because of an IO error, or an error creating the session </exception>
        /// <summary> or some other session processing error
        /// </summary>
        public virtual ValreVo.IADSession ImportDXFFile(string filePath, ValreVo.ADUnits overridingUnit,
             bool maintainProjection) {
            RenvonixAPIHelper helper = new RenvonixAPIHelper();
            com.renvonix.engineering.IEngineeringSession session = helper.importDWGorDXFFile(filePath,
                        (int)overridingUnit, maintainProjection, true);
            return this.getSessionWrapper(session);
        }
        
        /// <summary> import IGES file;
        /// filePath is the full pathname to the IGES file; may be null if we want to open a dialog;
        /// implemented as calling of the ImportIGESFileEx without import options
        /// and with opening the editor </summary>
        /// <exception cref="RenvonixException"> may occur because of an IO error, or an error creating the session </exception>
        /// <summary> or some other session processing error
        /// </summary>
        public virtual ValreVo.IADSession ImportIGESFile(string filePath) {
            // Calls the extended import without import options and with the editor open.
            return this.ImportIGESFileEx(filePath, false, true);
        }
        
        /// <summary> import IGES file;
        /// filePath is the full pathname to the IGES file; may be null if we want to open a dialog </summary>
        /// <exception cref="RenvonixException"> may occur because of an IO error, or an error creating the session </exception>
        /// <summary> or some other session processing error
        /// </summary>
        public virtual ValreVo.IADSession ImportIGESFileEx(string filePath,
             bool applyImportOptions, bool openEditor) {
            // Import of 3D formats is gated by permission. The check runs before any file is
            // touched.
            if (!com.renvonix.client.ClientContext.getSingleton().mayUse3DImportExport()) {
                throw ExceptionMap.getSingleton().getCustomException((-2147220705));
            }
            
            return this.importFile(filePath, applyImportOptions, openEditor, this);
        }
        
        /// <summary> import SAT file;
        /// filePath is the full pathname to the SAT file; may be null if we want to open a dialog;
        /// implemented as calling of the ImportSATFileEx without import options
        /// and with opening the editor </summary>
        /// <exception cref="RenvonixException"> may occur because of an IO error, or an error creating the session </exception>
        /// <summary> or some other session processing error
        /// </summary>
        public virtual ValreVo.IADSession ImportSATFile(string filePath) {
            // Calls the extended import without import options and with the editor open.
            return this.ImportSATFileEx(filePath, false, true);
        }
        
        /// <summary> import SAT file;
        /// filePath is the full pathname to the SAT file; may be null if we want to open a dialog </summary>
        /// <exception cref="RenvonixException"> may occur because of an IO error, or an error creating the session </exception>
        /// <summary> or some other session processing error
        /// </summary>
        public virtual ValreVo.IADSession ImportSATFileEx(string filePath,
             bool applyImportOptions, bool openEditor) {
            if (!com.renvonix.client.ClientContext.getSingleton().mayUse3DImportExport()) {
                throw ExceptionMap.getSingleton().getCustomException((-2147220705));
            }
            
            return this.importFile(filePath, applyImportOptions, openEditor, this);
        }
        
        /// <summary> import 3dm file;
        /// filePath is the full pathname to the 3dm file </summary>
        /// <exception cref="RenvonixException"> may occur because of an IO error, or an error creating the session </exception>
        /// <summary> or some other session processing error
        /// </summary>
        public virtual ValreVo.IADSession Import3DMFile(string filePath) {
            if (!com.renvonix.client.ClientContext.getSingleton().mayUse3DImportExport()) {
                throw ExceptionMap.getSingleton().getCustomException((-2147220705));
            }
            
            return this.importFile(filePath, false, true, this);
        }
        
        /// <summary> Import image files;
        /// filePaths is an array of absolute pathnames to the image files; </summary>
        /// <exception cref="RenvonixException"> may occur because of an IO error, or an error creating the session </exception>
        /// <summary> or some other session processing error
        /// </summary>
        public virtual ValreVo.IADSession ImportImages(ref global::System.Array filePaths) {
            if (!com.renvonix.client.ClientContext.getSingleton().mayUse3DImportExport()) {
                throw ExceptionMap.getSingleton().getCustomException((-2147220705));
            }
            
            // The cast throws if the COM array is not a string array.
            string[] files = (string[])filePaths;
            // Every path is checked before anything is imported, so one null or missing file fails
            // the whole call. An empty array passes this check.
            for (int i = 0; i < files.Length; i++) {
                if (files[i] == null || !com.ms.wfc.io.File.exists(files[i])) {
                    throw ExceptionMap.getSingleton().getCustomException((-2147220714));
                }
            }
            
            RenvonixAPIHelper helper = new RenvonixAPIHelper();
            com.renvonix.engineering.IEngineeringSession engSession = helper.importImages(files);
            return this.getSessionWrapper(engSession);
        }
        
        /// <summary> import STEP file;
        /// filePath is the full pathname to the STEP file; may be null if we want to open a dialog;
        /// implemented as calling of the ImportSTEPFileEx without import options
        /// and with opening the editor </summary>
        /// <exception cref="RenvonixException"> may occur because of an IO error, or an error creating the session </exception>
        /// <summary> or some other session processing error
        /// </summary>
        public virtual ValreVo.IADSession ImportSTEPFile(string filePath) {
            // Calls the extended import without import options and with the editor open.
            return this.ImportSTEPFileEx(filePath, false, true);
        }
        
        /// <summary> import STEP file;
        /// filePath is the full pathname to the STEP file; may be null if we want to open a dialog </summary>
        /// <exception cref="RenvonixException"> may occur because of an IO error, or an error creating the session </exception>
        /// <summary> or some other session processing error
        /// </summary>
        public virtual ValreVo.IADSession ImportSTEPFileEx(string filePath,
             bool applyImportOptions, bool openEditor) {
            if (!com.renvonix.client.ClientContext.getSingleton().mayUse3DImportExport()) {
                throw ExceptionMap.getSingleton().getCustomException((-2147220705));
            }
            
            return this.importFile(filePath, applyImportOptions, openEditor, this);
        }
        
        /// <summary> Determines if the specified file is open from the Renvonix Server,
        /// that is, whether a repository reference exists for the file.
        /// Note that the file might have been moved or copied without the
        /// Renvonix Client's knowledge, so callers should handle exceptions from
        /// GetRepositoryReference gracefully. </summary>
        public virtual bool IsOpenedFromRepository(string filePathOnDisk) {
            return (com.renvonix.repository.client.RepositoryAppLauncher
                        .getRepositoryReference(filePathOnDisk) != null);
        }
        
        /// <summary> Create a new notification selector. </summary>
        /// <exception cref="System.Exception"> Creating the notification selctor failed for some reason. </exception>
        public virtual ValreVo.INotificationSelector NewNotificationSelector() {
            if (!RenvonixAPIHelper.allowObsolete()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220729));
            }
            
            return new NotificationSelector();
        }
        
        /// <summary> Creates a new ObjectCollector
        /// </summary>
        public virtual ValreVo.IObjectCollector NewObjectCollector() {
            return new ObjectCollector();
        }
        
        /// <summary> Create a new PermissionSeletor. </summary>
        /// <exception cref="RenvonixException"> Creating the new PermissionSeletor failed for some reason. </exception>
        public virtual ValreVo.IPermissionSelector NewPermissionSelector() {
            if (!RenvonixAPIHelper.allowObsolete()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220729));
            }
            
            return new PermissionSelector();
        }
        
        /// <summary> Allows an Agent to open sessions. Calling OpenFile will launch an
        /// Renvonix Design session from the specified path.  As of 2.4.1.3
        /// OpenFile can open Drawing and BOM sessions.  If the parent Designs
        /// for these objects are not already launched, they will be launched
        /// prior to OpenFile returning. </summary>
        /// <exception cref="RenvonixException"> when the file couldn't be opened or the file isn't of a supported type. </exception>
        public virtual ValreVo.IADSession OpenFile(string filePath) {
            try {
                RenvonixAPIHelper helper = new RenvonixAPIHelper();
                ClientShell cc = CommandCenter.getSingleton();
                // With a command center, the file opens through the GUI and the call waits for
                // loading. Without one, the file is resolved as a repository item and its current
                // version is opened directly.
                if (cc != null) {
                    com.renvonix.engineering.IEngineeringSession session
                         = helper.openFileInGUIAndWaitForLoading(filePath);
                    if (session != null) return this.getSessionWrapper(session);
                }
                else {
                    this.checkFileNameWithExceptions(filePath, null);
                    com.renvonix.client.ClientContext context = com.renvonix.client.ClientContext.getSingleton();
                    com.renvonix.admin.UserContext userContext = context.getUserContext();
                    string extension = this.getFileExtension(filePath);
                    int fileType = com.renvonix.repository.RepositoryReference.getRenvonixFileTypeFromExtension(extension);
                    // An extension that maps to file type 0 is rejected before any repository
                    // work.
                    if (fileType == 0) {
                        throw ExceptionMap.getSingleton().getCustomException((-2147220713));
                    }
                    
                    com.renvonix.repository.RepositoryReference repRef = com.renvonix.repository.RepositoryReference
                                .createReferenceFromFilePath(filePath);
                    com.renvonix.repository.RepositoryIdentifier identifier = repRef.getRepositoryIdentifier();
                    com.renvonix.repository.IRepository repository = com.renvonix.repository.RepositoryProviderManager
                                .getSingleton().getRepository(context.getUserContext(), identifier);
                    com.renvonix.repository.ReferenceParser parser = new com.renvonix.repository.ReferenceParser(repRef
                                .getItemReference());
                    com.renvonix.repository.RepositoryReference itemRef = repository.doesItemExist(userContext,
                                parser.getFolderReference(), parser.getItemName(), fileType);
                    // The item's current version is opened, not a version fixed when the path was
                    // resolved.
                    com.renvonix.repository.ItemThumbnail itemThumb = repository.getItem(userContext, itemRef);
                    com.renvonix.repository.RepositoryVersionReference repVerRef 
                         = new com.renvonix.repository.RepositoryVersionReference(itemRef, itemThumb
                                    .getCurrentVersionID());
                    // File types 2, 1 and 7 open through the design path, type 3 as a drawing and
                    // type 6 as a parts list. Any other type is rejected.
                    if (fileType == 2 || fileType == 1 || fileType == 7) {
                        com.renvonix.design.IDesignSession session = helper.openAssemblyOrPartRVR(repVerRef);
                        if (session != null) return getSessionWrapper(session);
                    }
                    else if (fileType == 3) {
                        com.renvonix.drawing.IDrawingSession session = helper.OpenDrawingRVR(repVerRef);
                        if (session != null) return getSessionWrapper(session);
                    }
                    else if (fileType == 6) {
                        com.renvonix.BOM.IBOMTableSession session = helper.OpenBOMRVR(repVerRef);
                        if (session != null) return getSessionWrapper(session);
                    }
                    else {
                        throw ExceptionMap.getSingleton().getCustomException((-2147220981));
                    }
                }
                
                // Reached when a helper returns a null session. The caller then gets null without
                // an error.
                return null;
            }
            catch (global::System.Exception exception) {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
                return null;
            }
        }
        
        /// <summary> Allows the Agent to open Sessions and interactively show UI </summary>
        public virtual void OpenFileWithUI(string filePath) {
            ClientShell cc = CommandCenter.getSingleton();
            // Without a command center this method does nothing and reports no error.
            if (cc != null) {
                cc.openFiles(new string[] { filePath }, true);
            }
        }
        
        /// <summary> Send a message to Users and Teams. </summary>
        /// <exception cref="RenvonixException"> if sending the message failed for some reason. </exception>
        public virtual void SendMessage(ValreVo.IObjectCollector pUsers, ValreVo.IObjectCollector pTeams,
             string message) {
            if (!RenvonixAPIHelper.allowObsolete()) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220729));
            }
            
            try {
                ValreVo.DIEnum enumerator = null;
                com.renvonix.messaging.Message msgObj
                     = new com.renvonix.messaging.Message();
                msgObj.setTextMessage(message);
                com.renvonix.admin.BoundUser senderUser
                     = com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser();
                msgObj.setSender(senderUser);
                // Either collector may be null. Users are re-bound by name only, and teams are
                // added by name.
                if (pUsers != null) {
                    enumerator = pUsers.Enum;
                    while (enumerator.HasMoreElements()) {
                        ValreVo.IADUser currUser
                             = (ValreVo.IADUser)enumerator.NextElement();
                        com.renvonix.admin.BoundUser recipient
                             = new com.renvonix.admin.BoundUser(currUser.Name);
                        msgObj.addUserRecipient(recipient);
                    }
                }
                
                enumerator = null;
                if (pTeams != null) {
                    enumerator = pTeams.Enum;
                    while (enumerator.HasMoreElements()) {
                        ValreVo.IADTeam currTeam
                             = (ValreVo.IADTeam)enumerator.NextElement();
                        msgObj.addTeamRecipient(currTeam.Name);
                    }
                }
                
                // The message is sent once, after all recipients are added. If no recipients were
                // given, it is still sent.
                com.renvonix.messaging.client.MailboxContext.getSingleton().sendMessage(msgObj);
            }
            catch (global::System.Exception exception) {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }
        
        /// <summary> Terminates the RenvoNix Client application </summary>
        public virtual void Terminate() {
            bool hasCC = false;
            if (CommandCenter.getSingleton() != null) {
                hasCC = true;
            }
            
            // hasCC is read before Client.terminate runs, so the check reflects the state before
            // shutdown starts. The application context is terminated here only when no command
            // center was present.
            Client.terminate();
            if (!hasCC) {
                com.renvonix.utils.ApplicationContext.terminate();
            }
        }
        
        /// <summary> No longer supported; always throws. </summary>
        public virtual void SetAgentProperty(string name, string value) {
            throw ExceptionMap.getSingleton().getCustomException(
                (-2147220729));
        }
        
        /// <summary> No longer supported; always throws. </summary>
        public virtual string GetAgentProperty(string name) {
            throw ExceptionMap.getSingleton().getCustomException(
                (-2147220729));
        }
        
        /// <summary> No longer supported; always throws. </summary>
        public virtual void RegisterAgent(ref global::System.Array pAgentBytes) {
            throw ExceptionMap.getSingleton().getCustomException(
                (-2147220729));
        }
        
        /// <summary> No longer supported; always throws. </summary>
        public virtual void RunAgent(string className) {
            throw ExceptionMap.getSingleton().getCustomException(
                (-2147220729));
        }
        
        /// <summary> The password as the client keeps it encrypted (PasswordHelper). </summary>
        public virtual string EncryptPassword(string plainTextPassword) {
            return com.renvonix.os.PasswordHelper.encryptPassword(plainTextPassword);
        }
        
        /// <summary> Not implemented; always fails, as InitializeDebug: the running client
        /// starts the root (AutomationContext), there is no start through the hook. </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void Initialize(string serverURL, string loginID, string passwd,
             bool disableSecureMode, int unused) {
            throw new com.ms.com.ComFailException((-2147467263));
        }
        
        /// <summary> Not implemented; always fails. </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void InitializeDebug(string serverURL, string loginID, string passwd,
             bool disableSecureMode, int unused) {
            throw new com.ms.com.ComFailException((-2147467263));
        }
        
        /// <summary> Performs cleanup when application is being closed.
        /// Should be called from com.renvonix.app.ClientShell.onClose only! </summary>
        public virtual void onApplicationClose() {
            // Listeners hear about termination before the session adapters are cleared, so
            // handlers can still reach their session wrappers.
            this.eventManager.fireOnTerminate();
            this.sessionAdapterSelector.clearAdapters();
            
            // Failures while detaching the factory observer are swallowed, so the rest of the
            // cleanup below still runs.
            try {
                // The singleton is only touched if its class is already initialized, so closing
                // never starts up the client context just to detach the observer.
                if (com.renvonix.client.ClientContext.isClassInitialized()) {
                    com.renvonix.engineering.IEngineeringSessionFactory designFactory
                         = com.renvonix.client.ClientContext.getSingleton().getClientDesignSessionFactory();
                    if (designFactory != null) {
                        designFactory.deleteObserver(this.designFactoryObserver);
                    }
                }
            }
            catch (global::System.Exception exception) {
                java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
            }

            this.topLevelSessions.Clear();
            // Need to do an eventManager>>terminate BEFORE setting eventManager=null;
            // calling an event may in turn call eventManager.observingCount synchronously
            // therefore, need to terminate before setting eventManager= null
            this.eventManager.terminate();
            this.eventManager = null;
        }
        
        /// <summary> Performs initialization when application is being loaded.
        /// Should be called from com.renvonix.app.ClientShell.onLoad only! </summary>
        public virtual void onApplicationLoad() {
            // The event manager is null again after onApplicationClose, so a later load builds a
            // new one. An existing instance, such as one made lazily by get_EventManager, is kept.
            if (this.eventManager == null) {
                this.eventManager = new EventManagerInternal();
            }
            
            // observe factories!
            com.renvonix.engineering.IEngineeringSessionFactory designFactory = com.renvonix.client.ClientContext
                        .getSingleton().getClientDesignSessionFactory();
            if (designFactory != null) {
                designFactory.addObserver(this.designFactoryObserver);
            }
            
            // getSessionWrapper, isObjectValid and onApplicationClose all use this selector. They
            // need this method to have run first.
            this.sessionAdapterSelector = new com.renvonix.utils.AdapterSelector();
            // There is one sponsor per session interface. The selector builds the wrapper for a
            // session through the sponsor registered for its type.
            this.sessionAdapterSelector.registerSponsor(new RenvonixRoot.DesignSessionSponsor(this,
                        java.lang.Class.FromType(typeof(com.renvonix.design.IDesignSession)), 
                        this));
            this.sessionAdapterSelector.registerSponsor(new RenvonixRoot.DrawingSessionSponsor(this,
                        java.lang.Class.FromType(typeof(com.renvonix.drawing.IDrawingSession)), 
                        this));
            this.sessionAdapterSelector.registerSponsor(new RenvonixRoot.BOMTableSessionSponsor(this,
                        java.lang.Class.FromType(typeof(com.renvonix.BOM.IBOMTableSession)), 
                        this));
            // Initialization is reported only after the observer and sponsors are in place, so
            // handlers can already open sessions and get wrappers.
            this.eventManager.fireOnInitialize();
        }
        
        /// <summary> Language to select resources based on </summary>
        public virtual string get_LanguageForResources() {
            return com.renvonix.executive.locale.Localizer.getPreferredLocale();
        }
        
        /// <summary> The topmost Renvonix Session (possible null) based
        /// on the focus/foreground order of any Renvonix Session. </summary>
        public virtual ValreVo.IADSession get_TopmostSession() {
            try {
                ClientShell cc = CommandCenter.getSingleton();
                if (cc != null) {
                    com.fenvovio.jgl.HashMap map = new com.fenvovio.jgl.HashMap(); // window handle -> browser
                    com.fenvovio.jgl.Sequence browsersSequence = cc.getBrowsers();
                    java.util.Enumeration browsersEnum = browsersSequence.elements();
                    while (browsersEnum.hasMoreElements()) {
                        com.renvonix.ui.StandardBrowser browser = (com.renvonix.ui.StandardBrowser)browsersEnum.nextElement();
                        // Only engineering browsers are keyed by window handle. Windows of other
                        // browsers are skipped while walking.
                        if (browser != null && browser is com.renvonix.engineering.app.EngineeringBrowser) {
                            map.add(browser.getHandle(), browser);
                        }
                    }
                    
                    // With no engineering browser open there is no session to find, so the z-order
                    // is never walked.
                    if (map.size() == 0) return null;
                    int hWnd = 0;
                    hWnd = User32.GetForegroundWindow();
                    // Walks the window z-order from the foreground window toward the back. The
                    // first window that belongs to an engineering browser gives the topmost
                    // session.
                    while (hWnd != 0) {
                        try {
                            com.renvonix.engineering.app.EngineeringBrowser browser = ((com.renvonix.engineering.app.EngineeringBrowser)(map.get(hWnd)));
                            if (browser != null) {
                                return this.getSessionWrapper(browser.getEngineeringContext().getEngineeringSession());
                            }
                            
                            hWnd = User32.GetWindow(hWnd, 2); // GW_HWNDNEXT
                        }
                        catch (global::System.Exception) {
                            // Any failure while walking ends the walk, and the method returns
                            // null.
                            hWnd = 0;
                        }
                    }
                }
            }
            catch (global::System.Exception e) {
                com.renvonix.utils.ApplicationContext.debug(e.Message);
            }
            
            return null;
        }
        
        /// <summary> Returns the license information associated with the remote Renvonix
        /// Server. This information is similar to the information displayed
        /// on the Renvonix Server tab of the Server Administration dialog. </summary>
        public virtual ValreVo.IADVaultInfo get_VaultInfo() {
            return new RenvonixVaultInfo(this);
        }
        
        /// <summary> force a wrapper out of an engineering session </summary>
        public virtual RenvonixSession getSessionWrapper(com.renvonix.engineering.IEngineeringSession source) {
            // Each session kind is wrapped by the sponsor registered in onApplicationLoad.
            return ((RenvonixSession)(this.sessionAdapterSelector.forceAdapter(source)));
        }
        
        /// <summary> does the work for the ImportXXX methods </summary>
        public virtual RenvonixSession importFile(string filePath, bool applyImportOptions,
             bool openEditor, RenvonixRoot root) {
            RenvonixAPIHelper helper = new RenvonixAPIHelper();
            com.renvonix.engineering.IEngineeringSession session = helper.importFile(filePath, applyImportOptions, openEditor, root);
            return this.getSessionWrapper(session);
        }
        
        /// <summary> returns the Client version
        /// </summary>
        public virtual string get_Version() {
            com.renvonix.utils.ProductVersion version = new com.renvonix.utils.ProductVersion();
            return version.getProductVersion();
        }
        
        /// <summary> Checks if session name is valid by verifying that no open session of the
        /// same type has such name. </summary>
        /// <param name="sessionName"> - the name of the session to check </param>
        /// <param name="isPart">      - session type is Part ir it's an assembly (well, this is less precise,
        ///                 because sessionType might be something different from part and assembly -- just assume it's not)
        /// </param>
        /// <returns> true iff no session of that type with such name is open. </returns>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool isSessionNameValid(string sessionName, bool isPart) {
            // Part sessions are matched as session type 1. Anything else is treated as assembly,
            // type 2.
            int desiredType = -1;
            if (isPart) desiredType = 1;
            else desiredType = 2;
            EnumVariant e = (EnumVariant)this.get_Sessions().Enum;
            while (e.HasMoreElements()) {
                ValreVo.IADSession session = (ValreVo.IADSession)e.NextElement();
                // Names are compared case-sensitively, unlike the user lookup in GetUserByName.
                if ((int)session.SessionType == desiredType && com.ms.vjsharp.lang.StringImpl.equals(session.Name, sessionName)) return false;
            }
            
            return true;
        }
        
        /// <summary> Checks if the object already has a session adapter.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool isObjectValid(object sessionObject) {
            com.renvonix.utils.IAdapter adapter = sessionAdapterSelector.getAdapter(sessionObject);
            // A session object with no adapter is reported as an error instead of returning false,
            // so this method never returns false.
            if (adapter == null) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220916));
            }
            
            return true;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void notifySessionChange(RenvonixSession sessionWrapper, object eventSummary) {
            com.renvonix.utils.ObservationSummary observationSummary = null;
            observationSummary = (com.renvonix.utils.ObservationSummary)eventSummary;
            // A null summary, or one with no notes, fires nothing.
            if (observationSummary != null) {
                int count = 0;
                count = observationSummary.countNotes();
                if (count > 0) {
                    com.renvonix.utils.ObservationNote obs = null;
                    bool lightload = false;
                    for (int i = 0; i < count; i++) {
                        obs = observationSummary.getNote(i);
                        // A type 6 note with the LIGHTLOAD adjective turns the whole summary into
                        // a load-complete event. The first such note wins, and no change event is
                        // fired for it.
                        if (obs.type == 6 && obs.adjective == com.renvonix.design.IDesignSession.LIGHTLOAD) {
                            lightload = true;
                            this.eventManager.fireOnSessionLoadComplete(sessionWrapper);
                            break;
                        }
                    }
                    
                    // Otherwise the full summary is passed on unchanged as a change event.
                    if (!lightload) this.eventManager.fireOnSessionChange(sessionWrapper, eventSummary);
                }
            }
        }
        
        //******************************************************************************
        //**********************   int helpers    **********************
        //******************************************************************************
        // These internal methods need to throw RenvonixException, because public routines
        // cannot, due to the DIID interface decriptions.
        
        ///<summary>
        /// Checks that the file exists and, if valid extensions are given, has one of them.
        ///</summary>
        ///<exception cref="RenvonixException"> if something goes wrong </exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void checkFileNameWithExceptions(string fileName,
             string[] validExtensions) {
            // Null, empty and missing paths all fail with the same error.
            if (fileName == null || "" == fileName
                         || !com.ms.wfc.io.File.exists(fileName)) {
                throw ExceptionMap.getSingleton().getCustomException(
                    (-2147220714));
            }
            
            // A null list skips the extension check. A file without an extension fails it whenever
            // a list is given.
            if (validExtensions != null) {
                string ext = this.getFileExtension(fileName);
                if (ext == null) {
                    throw ExceptionMap.getSingleton().getCustomException(
                        (-2147220713));
                }
                
                bool isValid = false;
                for (int i = 0; i < validExtensions.Length; i++) {
                    // Extensions are compared case-insensitively.
                    if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(ext, validExtensions[i])) {
                        isValid = true;
                        break;
                    }
                }
                
                if (!isValid) {
                    throw ExceptionMap.getSingleton().getCustomException(
                        (-2147220713));
                }
            }
        }
        
        private string getFileExtension(string fileName) {
            // Null is returned both for an empty name and for a name without an extension.
            if (fileName == null || "" == fileName) {
                return null;
            }
            else if (com.ms.wfc.io.File.hasExtension(fileName)) {
                return com.ms.wfc.io.File.getExtension(fileName);
            }
            else {
                return null;
            }
        }
        
        /// <summary> Creates and returns a copy of this object </summary>
        /// <returns> copy of this object </returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        /// <summary> Returns a string representation of this object. </summary>
        /// <returns> a string representation of the object. </returns>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemoteObserver;")]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class DesignFactoryObserver : com.renvonix.net.IRemoteObserver {
            
            [com.ms.vjsharp.cor.JavaFlags(17)]
            public void update(com.renvonix.net.IRemoteObservable observable,
                 object argument) {
                ClientShell cc = CommandCenter.getSingleton();
                if (cc != null) {
                    // With a GUI present, handling is handed to the shell's update thread broker.
                    // Without one it runs inline on the calling thread.
                    cc.getUpdateThreadBroker().execute(null, new RenvonixRoot.DesignFactoryObserver.UpdateFunction(this), observable, argument);
                }
                else {
                    this.updateLocal(observable, argument);
                }
            }
            
            [com.ms.vjsharp.cor.JavaFlags(18)]
            private void updateLocal(com.renvonix.net.IRemoteObservable observable,
                 object argument) {
                // Arguments of any other type are ignored.
                if (argument is com.renvonix.engineering.EngineeringSessionFactoryEvent) {
                    com.renvonix.engineering.EngineeringSessionFactoryEvent factoryEvent
                         = (com.renvonix.engineering.EngineeringSessionFactoryEvent)argument;
                    int type = factoryEvent.type;
                    com.renvonix.engineering.EngineeringSessionThumbnail thumbnail = factoryEvent.thumbnail;
                    
                    // Close event. The wrapper is dropped from the top-level list and listeners
                    // are told. Only after that are its adapters and its entry in the root
                    // selector removed, so close handlers still get a working wrapper.
                    if (type == 1) {
                        com.renvonix.engineering.IEngineeringSession engineeringSession
                             = thumbnail.session;
                        if (engineeringSession != null) {
                            RenvonixSession sessionWrapper = this.root.getSessionWrapper(engineeringSession);
                            if (sessionWrapper != null) {
                                this.root.topLevelSessions.Remove(sessionWrapper);
                                this.root.eventManager.fireOnSessionClose(sessionWrapper);
                                sessionWrapper.getAdapterSelector().clearAdapters();
                                this.root.sessionAdapterSelector.removeAdapter(sessionWrapper);
                            }
                        }
                    }
                    else if (type == 0) {
                        com.renvonix.engineering.IEngineeringSession engineeringSession
                             = thumbnail.session;
                        if (engineeringSession != null) {
                            RenvonixSession sessionWrapper = this.root.getSessionWrapper(engineeringSession);
                            if (sessionWrapper != null) {
                                this.root.topLevelSessions.Add(sessionWrapper);
                                this.root.eventManager.fireOnSessionOpen(sessionWrapper);
                            }
                        }
                    }
                }
            }
            
            public DesignFactoryObserver(RenvonixRoot root) {
                this.root = root;
                if (root == null) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(root);
                }
            }
            
            /// <summary> Creates and returns a copy of this object </summary>
            /// <returns> copy of this object </returns>
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            /// <summary> Returns a string representation of this object. </summary>
            /// <returns> a string representation of the object. </returns>
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            
            [com.ms.vjsharp.cor.JavaFlags(32)]
            [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
            [com.ms.vjsharp.cor.InnerAttribute()]
            public class UpdateFunction : com.fenvovio.jgl.BinaryFunction {
                
                /// <summary>
                /// Adapts the broker's two-argument call back to updateLocal. The first argument is
                /// the observable and the second is the event.
                /// </summary>
                public virtual object execute(object first, object second) {
                    this.observer.updateLocal(((com.renvonix.net.IRemoteObservable)(first)), second);
                    return null;
                }
                
                public UpdateFunction(RenvonixRoot.DesignFactoryObserver observer) {
                    this.observer = observer;
                    if (observer == null) {
                        com.ms.vjsharp.lang.ObjectImpl.getClass(observer);
                    }
                }
                
                /// <summary> Creates and returns a copy of this object </summary>
                /// <returns> copy of this object </returns>
                [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                [com.ms.vjsharp.cor.JavaFlags(4227077)]
                public virtual object MemberwiseClone() {
                    com.ms.vjsharp.lang.ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }
                
                /// <summary> Returns a string representation of this object. </summary>
                /// <returns> a string representation of the object. </returns>
                [com.ms.vjsharp.cor.JavaFlags(4227073)]
                public override string ToString() {
                    return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
                }
                
                [com.ms.vjsharp.cor.JavaFlags(32770)]
                [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
                private RenvonixRoot.DesignFactoryObserver observer;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private RenvonixRoot root;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class DesignSessionSponsor : com.renvonix.utils.FactorySponsor {
            
            public override object newInstance(object argument) {
                com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession)
                        argument;
                
                // determine the type
                bool isAssembly = false;
                java.lang.Integer oSubType = (java.lang.Integer)
                        designSession.getEngineeringWorkspace().getProperty("subType");
                // A subType property of 2 means an assembly wrapper. A value of 4 means a part
                // wrapper created with true. Any other value, or a missing one, means a part
                // wrapper created with false.
                if (oSubType != null && oSubType.intValue() == 2) {
                    isAssembly = true;
                }
                
                ObnoFenSession input = null;
                if (isAssembly) {
                    input = new RenvonixAssemblySession(this.root, designSession);
                }
                else if (oSubType != null
                             && oSubType.intValue() == 4) {
                    input = new RenvonixPartSession(this.root, designSession, true);
                }
                else {
                    input = new RenvonixPartSession(this.root, designSession, false);
                }
                
                // Observation is set before the wrapper is handed back, so the new wrapper reports
                // changes from the start.
                input.setObservation();
                return input;
            }
            
            public DesignSessionSponsor(RenvonixRoot outer, java.lang.Class sponsoredClass, RenvonixRoot root) : base(sponsoredClass) {
                outerRoot = outer;
                if (outer == null) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
                }
                
                this.root = root;
            }
            
            /// <summary> Creates and returns a copy of this object </summary>
            /// <returns> copy of this object </returns>
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public override object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            /// <summary> Returns a string representation of this object. </summary>
            /// <returns> a string representation of the object. </returns>
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private RenvonixRoot outerRoot;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly RenvonixRoot root;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class DrawingSessionSponsor : com.renvonix.utils.FactorySponsor {
            
            public override object newInstance(object argument) {
                com.renvonix.drawing.IDrawingSession drawingSession = (com.renvonix.drawing.IDrawingSession)
                        argument;
                RenvonixDrawingSession input = new RenvonixDrawingSession(this.root, drawingSession)
                        ;
                // Observation is set before returning, so the wrapper reports changes from the
                // start.
                input.setObservation();
                return input;
            }
            
            public DrawingSessionSponsor(RenvonixRoot outer, java.lang.Class sponsoredClass, RenvonixRoot root) : base(sponsoredClass) {
                outerRoot = outer;
                if (outer == null) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
                }
                
                this.root = root;
            }
            
            /// <summary> Creates and returns a copy of this object </summary>
            /// <returns> copy of this object </returns>
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public override object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            /// <summary> Returns a string representation of this object. </summary>
            /// <returns> a string representation of the object. </returns>
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private RenvonixRoot outerRoot;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly RenvonixRoot root;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class BOMTableSessionSponsor : com.renvonix.utils.FactorySponsor {
            
            public override object newInstance(object argument) {
                com.renvonix.BOM.IBOMTableSession bomTableSession = (com.renvonix.BOM.IBOMTableSession)
                        argument;
                RenvonixBOMTableSession input = new RenvonixBOMTableSession(this.root, bomTableSession)
                        ;
                // Observation is set before returning, so the wrapper reports changes from the
                // start.
                input.setObservation();
                return input;
            }
            
            public BOMTableSessionSponsor(RenvonixRoot outer, java.lang.Class sponsoredClass, RenvonixRoot root) : base(sponsoredClass) {
                outerRoot = outer;
                if (outer == null) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
                }
                
                this.root = root;
            }
            
            /// <summary> Creates and returns a copy of this object </summary>
            /// <returns> copy of this object </returns>
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public override object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            /// <summary> Returns a string representation of this object. </summary>
            /// <returns> a string representation of the object. </returns>
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private RenvonixRoot outerRoot;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly RenvonixRoot root;
        }
        object ValreVo.IADRoot.EventManager { get { return get_EventManager(); } }
        string ValreVo.IADRoot.LanguageForResources { get { return get_LanguageForResources(); } }
        ValreVo.IADUsers ValreVo.IADRoot.ListedUsers { get { return get_ListedUsers(); } }
        ValreVo.IADRepositories ValreVo.IADRoot.Repositories { get { return get_Repositories(); } }
        ValreVo.IADSessions ValreVo.IADRoot.Sessions { get { return get_Sessions(); } }
        ValreVo.IADTeams ValreVo.IADRoot.Teams { get { return get_Teams(); } }
        ValreVo.IADSession ValreVo.IADRoot.TopmostSession { get { return get_TopmostSession(); } }
        ValreVo.ADObjectType ValreVo.IADRoot.Type { get { return get_Type(); } }
        ValreVo.IADUser ValreVo.IADRoot.User { get { return get_User(); } }
        ValreVo.IADVaultInfo ValreVo.IADRoot.VaultInfo { get { return get_VaultInfo(); } }
        string ValreVo.IADRoot.Version { get { return get_Version(); } }
    }
}
