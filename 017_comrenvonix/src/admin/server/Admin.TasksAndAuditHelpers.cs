/*
 * Nested helper types of Admin, most of which capture arguments so that one call on the owning
 * Admin can run later, either as a java.lang.Runnable or as a jgl UnaryFunction.
 * AuditDatabaseWriter takes batches from admin.auditDatabaseQueue while holding the queue lock,
 * writes each batch through addAuditDatabaseEntryWorker after releasing the lock, then sleeps
 * before taking the next batch. It stops once it finds the queue empty. The client and
 * collaboration-session tasks store their arguments in readonly fields and pass them to the
 * matching on... handler when run. RepositoryLoader's two constructors decide whether run loads or
 * unloads a repository, and run reports any failure instead of throwing it.
 */
namespace com.renvonix.admin.server
{
    public sealed partial class Admin : com.renvonix.net.ServiceAdapter, com.renvonix.admin.IAdmin, com.renvonix.admin.server.IServerAdmin, com.renvonix.admin.IUserAdmin, com.renvonix.net.IOrbEventSubscriber, com.renvonix.admin.server.IServerSecurityHandler, com.renvonix.repository.IRepositoryRenameHandler, com.renvonix.admin.server.CollaborationSessionShell.CollaborationSessionShell_ICallback, com.renvonix.admin.server.RepositoryServiceShell.RepositoryServiceShell_ICallback, com.renvonix.admin.server.MailboxManager.MailboxManager_ICallback, com.renvonix.admin.server.CalendarManager.CalendarManager_ICallback, com.renvonix.admin.server.BackupManager.BackupManager_ICallback, com.renvonix.admin.server.UserAdminWebService.UserAdminWebService_ICallback
    {
        /// <summary>
        /// Clearing isAuditDatabaseThreadRunning happens in the same locked block as the empty
        /// check, so code that also locks the queue sees both together and never finds the flag set
        /// on a writer that has already decided to exit.
        /// </summary>
        public class AuditDatabaseWriter : java.lang.Runnable
        {
            private readonly Admin admin;

            /// <summary>
            /// Passed unchanged with connector to every batch write.
            /// </summary>
            public readonly string username;

            public readonly IAdminDatabase connector;

            public void run()
            {
                for (;;)
                {
                    // Declared inside the loop so each pass starts with a fresh batch array.
                    com.renvonix.utils.AuditItem[] _L_auditItemArray = null;
                    int _L_n;
                    int _L_length;

                    // Only the removal from the queue is locked; the database write below runs
                    // after the lock is released, so other users of the queue are not held up
                    // while it runs.
                    lock (admin.auditDatabaseQueue)
                    {
                        if (admin.auditDatabaseQueue.isEmpty())
                        {
                            admin.isAuditDatabaseThreadRunning = false;

                            break;
                        }
                        // The batch is the smaller of the queue size and MAX_AUDIT_BATCH; for
                        // example, 3 queued items and a larger cap give one batch of 3, while a
                        // queue longer than the cap leaves the rest for later passes after the
                        // sleep.
                        _L_length        = java.lang.Math.min(admin.auditDatabaseQueue.size(), MAX_AUDIT_BATCH);
                        _L_auditItemArray = new com.renvonix.utils.AuditItem [ _L_length ];

                        for (_L_n = 0; _L_n < _L_length; ++_L_n)
                        {
                            // popFront takes from the front, so each batch keeps queue order.
                            _L_auditItemArray[_L_n] = (com.renvonix.utils.AuditItem)admin.auditDatabaseQueue.popFront();
                        }
                    }
                    admin.addAuditDatabaseEntryWorker(connector, username, _L_auditItemArray);

                    try
                    {
                        // Pause between batches; an interrupt or other exception here is ignored
                        // and the loop goes on to check the queue again.
                        java.lang.Thread.sleep(AUDIT_UPDATE_INTERVAL);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            public AuditDatabaseWriter(Admin admin, IAdminDatabase connector, string username)
            {
                this.admin     = admin;
                this.username  = username;
                this.connector = connector;
            }
        }

        private class TransactionObservable : java.util.Observable
        {
            public void noteChanges()
            {
                // The trace is popped in finally, so it stays balanced even when an observer
                // throws.
                object trace = com.renvonix.utils.Tracer.push(this, "noteChanges", new object[0]);

                try
                {
                    // java.util.Observable.notifyObservers does nothing unless hasChanged is true,
                    // so setChanged must come first.
                    setChanged();

                    notifyObservers();
                }
                finally
                {
                    com.renvonix.utils.Tracer.pop(trace);
                }
            }//void

            internal TransactionObservable(Admin admin)
            {
            }
        }

        /// <summary>
        /// When run, passes the captured session and len to admin.onAddClient.
        /// </summary>
        public class AddClientTask : java.lang.Runnable
        {
            private readonly Admin admin;

            public readonly ClientSession session;
            public readonly int           len;

            public void run()
            {
                admin.onAddClient(session,len);
            }

            public AddClientTask(Admin admin, ClientSession session, int len)
            {
                this.admin   = admin;
                this.session = session;
                this.len     = len;
            }
        }

        /// <summary>
        /// When run, passes the captured session and len to admin.onRemoveClient.
        /// </summary>
        public class RemoveClientTask : java.lang.Runnable
        {
            private readonly Admin admin;

            public readonly ClientSession session;
            public readonly int           len;

            public void run()
            {
                admin.onRemoveClient(session,len);
            }

            public RemoveClientTask(Admin admin, ClientSession session, int len)
            {
                this.admin   = admin;
                this.session = session;
                this.len     = len;
            }
        }

        /// <summary>
        /// Adapter that lets an algorithm over AuditItems record each item; an argument that is not
        /// an AuditItem fails the cast, and the return value is always null.
        /// </summary>
        public class AuditItemRecorder : com.fenvovio.jgl.UnaryFunction
        {
            private readonly Admin admin;

            public object execute(object argument)
            {
                admin.addAuditDatabaseEntry((com.renvonix.utils.AuditItem)argument);

                return null;
            }

            public AuditItemRecorder(Admin admin)
            {
                this.admin = admin;
            }
        }

        /// <summary>
        /// Adapter that maps an AuditItem to the text produced by admin.auditItemToString.
        /// </summary>
        public class AuditItemFormatter : com.fenvovio.jgl.UnaryFunction
        {
            private readonly Admin admin;

            public object execute(object argument)
            {
                return (admin.auditItemToString((com.renvonix.utils.AuditItem)argument));
            }

            public AuditItemFormatter(Admin admin)
            {
                this.admin = admin;
            }
        }

        /// <summary>
        /// When run, passes the captured thumbnail and len to admin.onRemoveCollaborationSession.
        /// </summary>
        public class RemoveCollaborationSessionTask : java.lang.Runnable
        {
            private readonly Admin admin;

            public readonly  int                                len;
            public readonly  com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail;

            public void run()
            {
                admin.onRemoveCollaborationSession(thumbnail,len);
            }

            public RemoveCollaborationSessionTask(Admin admin, com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, int len)
            {
                this.admin     = admin;
                this.thumbnail = thumbnail;
                this.len       = len;
            }
        }

        /// <summary>
        /// When run, passes the captured thumbnail and len to admin.onPublishCollaborationSession.
        /// </summary>
        public class PublishCollaborationSessionTask : java.lang.Runnable
        {
            private readonly Admin admin;

            public readonly  int                                len;
            public readonly  com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail;

            public void run()
            {
                admin.onPublishCollaborationSession(thumbnail,len);
            }

            public PublishCollaborationSessionTask(Admin admin, com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, int len)
            {
                this.admin     = admin;
                this.thumbnail = thumbnail;
                this.len       = len;
            }
        }

        private class RepositoryLoader : java.lang.Runnable
        {
            private readonly Admin admin;

            /// <summary>
            /// Chooses the branch in run; it is true only when built by the five-argument
            /// constructor.
            /// </summary>
            public readonly  bool                         load;

            public readonly  BoundUser              owner;

            public readonly  com.renvonix.repository.RepositoryIdentifier identifier;

            public readonly  java.io.File                       directory;

            public readonly  bool                         isReadOnly;

            public RepositoryLoader(Admin admin, BoundUser owner, com.renvonix.repository.RepositoryIdentifier identifier, java.io.File directory, bool isReadOnly)
            {
                this.admin = admin;

                // The argument array holds objects, so isReadOnly is boxed into java.lang.Boolean
                // for the trace.
                object trace = com.renvonix.utils.Tracer.push(this, "RepositoryLoader", new object[] { owner, identifier, directory, new java.lang.Boolean(isReadOnly) });

                try
                {
                    load            = true;
                    this.owner      = owner;
                    this.identifier = identifier;
                    this.directory  = directory;
                    this.isReadOnly = isReadOnly;
                }
                finally
                {
                    com.renvonix.utils.Tracer.pop(trace);
                }
            }

            public RepositoryLoader(Admin admin, BoundUser owner, com.renvonix.repository.RepositoryIdentifier identifier)
            {
                this.admin = admin;

                object trace = com.renvonix.utils.Tracer.push(this, "RepositoryLoader", new object[] { owner, identifier });

                try
                {
                    // run reads directory and isReadOnly only on the load branch, so for an unload
                    // they are given fixed defaults.
                    load            = false;
                    this.owner      = owner;
                    this.identifier = identifier;
                    directory       = null;
                    isReadOnly      = false;
                }
                finally
                {
                    com.renvonix.utils.Tracer.pop(trace);
                }
            }

            public void run()
            {
                object trace = com.renvonix.utils.Tracer.push(this, "run", new object[0]);

                try
                {
                    try
                    {
                        if (load)
                        {
                            admin.loadRepository(owner,identifier,directory,isReadOnly);
                        }
                        else
                        {
                            admin.unloadRepository(owner,identifier);
                        }
                    }
                    catch (System.Exception e)
                    {
                        // A failure in loading or unloading is wrapped and reported rather than
                        // rethrown, so run always returns normally and the trace is still popped.
                        com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e),false,false);
                    }
                }
                finally
                {
                    com.renvonix.utils.Tracer.pop(trace);
                }
            }
        }

        private partial class ServerLockMonitor : com.renvonix.utils.IMonitorable
        {
        }
    }
}
