/*
 * Undoable change that copies folders and items into a folder of a target repository.
 * implementApply starts a CopyThread, which calls targetRepository.copy off the UI thread.
 * UI-thread work is sent through UIThreadBroker as BinaryFunction objects: recording results,
 * moving the undo entry to the redo stack, and closing the transaction. The browser and its busy
 * indicator are held only through weak references, and browser-dependent steps are skipped when no
 * browser existed at the start. isApplyDone is set only after the copy and the recording succeed,
 * and it gates implementUnapply, which asks the repository to undo the transaction and removes
 * what it reports from the client context.
 */
namespace com.renvonix.repository.app
{
    using com.renvonix.admin;
    using com.renvonix.client;
    using com.renvonix.repository;
    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.fenvovio.jgl;

    public partial class CopyChangeItem : RepositoryChangeItem
    {
        /// <summary>
        /// Prompt client handed to the repository copy so the copy can ask the user yes/no
        /// questions; the message box itself is shown through the UI thread broker.
        /// </summary>
        public class UserResponse : IPromptClient
        {
            public virtual bool askUserYesNo(string message, string caption)
            {
                // The one-element array lets YesNoFunction pass the answer back. If the function
                // has not written to it, the array's default makes the answer false.
                bool[] yesNoHolder = new bool[1];
                UIThreadBroker broker = new UIThreadBroker();

                BinaryFunction function = new YesNoFunction(this, message, caption, yesNoHolder);
                broker.execute(null, function, null, null);
                return yesNoHolder[0];
            }

            public UserResponse(CopyChangeItem owner, StandardBrowser browser)
            {
                this.owner = owner;
                // Only a weak reference to the browser is kept here.
                browserReference = new com.ms.vm.WeakReference(browser);
            }

            private com.ms.vm.WeakReference browserReference = null;
            private CopyChangeItem owner;

            /// <summary>
            /// Shows a question box and stores true only when the user chose YES; any other result
            /// stores false.
            /// </summary>
            public class YesNoFunction : BinaryFunction
            {
                public YesNoFunction(UserResponse owner, string message, string caption, bool[] yesNoHolder)
                {
                    this.owner = owner;
                    this.message = message;
                    this.caption = caption;
                    this.yesNoHolder = yesNoHolder;
                }

                public virtual object execute(object dummy1, object dummy2)
                {
                    int yesNo = FlatMessageBox.show(message, caption,
                        FlatMessageBox.YESNO | FlatMessageBox.ICONQUESTION);
                    yesNoHolder[0] = (yesNo == com.ms.wfc.ui.DialogResult.YES);
                    return null;
                }

                private UserResponse owner;
                private readonly bool[] yesNoHolder;
                private readonly string caption;
                private readonly string message;
            }
        }

        public partial class CopyThread : java.lang.Thread
        {
            public CopyThread(CopyChangeItem owner, string name)
                : base(name)
            {
                this.owner = owner;
            }

            private CopyChangeItem owner;

            /// <summary>
            /// Copies on this worker thread with the browser's busy indicator (whose cancel
            /// cancels the transaction) and prompt client. On success the results are recorded on
            /// the UI thread; on failure the change moves to the redo stack and the problem is
            /// reported. The browser's transaction is closed either way.
            /// </summary>
            public override void run()
            {
                // The busy indicator is absent when the change was built without a browser or when
                // its referent has been collected.
                IBusyBodyItem busyBody = owner.busyBodyReference == null ? null : (IBusyBodyItem)owner.busyBodyReference.getReferent();
                BinaryFunction cancel = new CancelFunction(this);
                UIThreadBroker broker = new UIThreadBroker();
                // Browser presence is sampled once here, and both the catch and finally steps rely
                // on this snapshot.
                bool hasBrowser = owner.repoBrowserReference.getReferent() != null;
                if (busyBody != null)
                {
                    // While the copy runs, cancelling the busy indicator cancels the repository
                    // transaction. The callback is removed in finally so it cannot fire after the
                    // copy ends.
                    busyBody.addOnCancelCallback(cancel);
                }
                try
                {
                    // The result is stored on the owner because ProgressFunction reads it from
                    // there on the UI thread.
                    owner.thumbnails = owner.targetRepository.copy(owner.userContext, owner.browserID, owner.sourceFolderReferences, owner.sourceItemReferences, owner.targetFolderReference, owner.getTransactionID(), busyBody, owner.userResponse);
                    broker.execute(null, new ProgressFunction(this), null, null);
                    // Reached only if both the copy and the recording step returned without
                    // throwing, so unapply only undoes a completed copy.
                    owner.isApplyDone = true;
                }
                catch (System.Exception e)
                {
                    // On failure, the current undo entry is moved to the redo stack so that
                    // undoing does not run for a copy that did not complete.
                    if (hasBrowser)
                    {
                        broker.execute(null, new MoveUndoToRedoFunction(this), owner.repoBrowserReference, null);
                    }
                    // The failure is reported whether or not a browser exists.
                    ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
                finally
                {
                    if (busyBody != null)
                    {
                        busyBody.removeOnCancelCallback(cancel);
                    }
                    if (hasBrowser)
                    {
                        // The browser's transaction is closed on success and on failure alike.
                        broker.execute(null, new CloseTransactionFunction(this), owner.repoBrowserReference, null);
                    }
                }
            }

            /// <summary>
            /// The flag sends the repository cancel at most once, even if the busy indicator
            /// invokes the callback repeatedly. Any exception from the cancel is swallowed so the
            /// callback never throws.
            /// </summary>
            public class CancelFunction : BinaryFunction
            {
                public CancelFunction(CopyThread owner)
                {
                    this.owner = owner;
                }

                public virtual object execute(object one, object two)
                {
                    try
                    {
                        if (!hasBeenCanceled)
                        {
                            hasBeenCanceled = true;
                            owner.owner.targetRepository.cancel(owner.owner.userContext, owner.owner.getTransactionID());
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    return null;
                }

                private bool hasBeenCanceled = false;
                private CopyThread owner;
            }

            /// <summary>
            /// Runs on the UI thread once the copy is done: records each copied folder and item in
            /// the client-side repository context under the target folder.
            /// </summary>
            public partial class ProgressFunction : BinaryFunction
            {
                public ProgressFunction(CopyThread owner)
                {
                    this.owner = owner;
                }

                public virtual object execute(object one, object two)
                {
                    CopyChangeItem item = owner.owner;
                    // Thumbnails that are neither folders nor items are ignored.
                    for (int i = 0; i < item.thumbnails.Length; i++)
                    {
                        if (item.thumbnails[i] is FolderThumbnail)
                        {
                            item.repositoryContext.addCopiedFolder(item.targetFolderReference, (FolderThumbnail)item.thumbnails[i]);
                        }
                        else if (item.thumbnails[i] is ItemThumbnail)
                        {
                            item.repositoryContext.addItem(item.targetFolderReference, (ItemThumbnail)item.thumbnails[i]);
                        }
                    }
                    return null;
                }

                private CopyThread owner;
            }

            public class MoveUndoToRedoFunction : BinaryFunction
            {
                public MoveUndoToRedoFunction(CopyThread owner)
                {
                    this.owner = owner;
                }

                /// <summary>
                /// The first argument is the weak browser reference that CopyThread passes to the
                /// broker.
                /// </summary>
                public virtual object execute(object browserReferenceObj, object arg2)
                {
                    com.ms.vm.WeakReference browserReference = (com.ms.vm.WeakReference)browserReferenceObj;
                    RepositoryBrowser browser = (RepositoryBrowser)browserReference.getReferent();
                    browser.getChangeContext().moveCurrentUndoToRedoStack();
                    return null;
                }

                private CopyThread owner;
            }

            public class CloseTransactionFunction : BinaryFunction
            {
                public CloseTransactionFunction(CopyThread owner)
                {
                    this.owner = owner;
                }

                /// <summary>
                /// Receives the weak browser reference the same way as MoveUndoToRedoFunction and
                /// closes the browser's current change transaction.
                /// </summary>
                public virtual object execute(object browserReferenceObj, object arg2)
                {
                    com.ms.vm.WeakReference browserReference = (com.ms.vm.WeakReference)browserReferenceObj;
                    RepositoryBrowser browser = (RepositoryBrowser)browserReference.getReferent();
                    browser.getChangeContext().closeTransaction();
                    return null;
                }

                private CopyThread owner;
            }
        }

        /// <summary>
        /// The repository context and user context are taken from their singletons when the change
        /// is created. With a null browser, the busy indicator, prompt client and browser ID stay
        /// null, so the copy runs with no progress UI and no prompts.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public CopyChangeItem(RepositoryBrowser browser,
                              string undoText,
                              string redoText,
                              RepositoryReference[] sourceItemReferences,
                              string[] sourceFolderReferences,
                              string targetFolderReference,
                              IRepository targetRepository)
            : base(undoText, redoText, true)
        {
            this.targetRepository = targetRepository;
            this.targetFolderReference = targetFolderReference;
            this.sourceItemReferences = sourceItemReferences;
            this.sourceFolderReferences = sourceFolderReferences;
            repositoryContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            userContext = ClientContext.getSingleton().getUserContext();
            repoBrowserReference = new com.ms.vm.WeakReference(browser);
            if (browser != null)
            {
                busyBodyReference = new com.ms.vm.WeakReference(
                    BusyBodyManager.get(browser.getBusyBodyContextObject()));
                userResponse = new UserResponse(this, browser);
                browserID = browser.getBrowserID();
            }
        }

        /// <summary>
        /// Convenience overload for callers without a browser; it passes null for the browser.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public CopyChangeItem(string undoText,
                              string redoText,
                              RepositoryReference[] sourceItemReferences,
                              string[] sourceFolderReferences,
                              string targetFolderReference,
                              IRepository targetRepository)
            : this(null, undoText, redoText, sourceItemReferences,
                   sourceFolderReferences, targetFolderReference,
                   targetRepository)
        {
        }

        /// <summary>
        /// Copies synchronously on the calling thread, with no browser ID, busy indicator or prompt
        /// client, and records the results the same way ProgressFunction does. It returns the
        /// thumbnails and leaves isApplyDone unchanged.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public virtual Thumbnail[] doCopyForAutomation()
        {
            this.thumbnails = targetRepository.copy(userContext, null,
                sourceFolderReferences, sourceItemReferences,
                targetFolderReference, getTransactionID(),
                null,
                null
                );
            for (int i = 0; i < thumbnails.Length; i++)
            {
                Thumbnail thumbnail = thumbnails[i];
                if (thumbnail is FolderThumbnail)
                {
                    repositoryContext.addCopiedFolder(targetFolderReference,
                                                      (FolderThumbnail)thumbnail);
                }
                else if (thumbnail is ItemThumbnail)
                {
                    repositoryContext.addItem(targetFolderReference,
                                              (ItemThumbnail)thumbnail);
                }
            }
            return this.thumbnails;
        }

        /// <summary>
        /// Returns immediately after starting the worker. isApplyDone is cleared first so that an
        /// unapply arriving before the copy finishes does nothing.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public override object implementApply()
        {
            isApplyDone = false;

            java.lang.Thread t = new CopyThread(this, "ImportCopyFolderChangeItem");
            t.start();

            return null;
        }

        /// <summary>
        /// Only acts after a completed apply. The undo returns an object array in which string
        /// entries are folder references to remove and RepositoryReference entries are items to
        /// remove; any other entry is ignored.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public override object implementUnapply()
        {
            if (isApplyDone)
            {
                object[] results = (object[])targetRepository.undo(userContext, browserID,
                    getTransactionID());
                for (int i = 0; i < results.Length; ++i)
                {
                    object result = results[i];

                    if (result is string)
                    {
                        repositoryContext.removeFolder((string)result);
                    }
                    else if (result is RepositoryReference)
                    {
                        repositoryContext.removeItem((RepositoryReference)
                            result);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Makes the inherited shallow copy public and overridable.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }

        private IRepository targetRepository = null;
        private string targetFolderReference = null;
        private RepositoryReference[] sourceItemReferences = null;
        private string[] sourceFolderReferences = null;
        private com.renvonix.repository.client.RepositoryContext repositoryContext;
        private Thumbnail[] thumbnails = null;
        private com.renvonix.admin.UserContext userContext;
        /// <summary>
        /// Set only when a browser was given, and its referent may be collected while the copy
        /// runs.
        /// </summary>
        private com.ms.vm.WeakReference busyBodyReference = null;
        private UserResponse userResponse = null;
        private com.renvonix.utils.Guid browserID = null;
        private bool isFirstApply = true;
        private com.ms.vm.WeakReference repoBrowserReference = null;
        /// <summary>
        /// Written by the worker thread after a successful copy and read by implementUnapply.
        /// </summary>
        private bool isApplyDone = false;
    }
}
