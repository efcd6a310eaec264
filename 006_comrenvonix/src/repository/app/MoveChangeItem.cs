/*
 * An undoable change that moves repository folders and items into a target folder without blocking
 * the caller. implementApply starts a MoveChangeItemThread, which calls the target repository's
 * move with this change's transaction ID and links the browser busy indicator's cancel to a
 * repository cancel. Results reach the UI thread through a UIThreadBroker. On success the client
 * repository context is updated from the returned thumbnails; on failure the undo entry moves to
 * the redo stack; in both cases the browser's change transaction is closed. The browser and busy
 * indicator are held through weak references, so this change does not keep them alive.
 */
using System;
using System.Resources;
using com.ms.wfc.app;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.repository.client;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.repository.app {
public class MoveChangeItem : RepositoryChangeItem {
	
	private IRepository targetRepository;
	private String targetFolderReference;
	private RepositoryReference[] sourceItemReferences;
	private String[] sourceFolderReferences;
	private RepositoryContext repositoryContext;
	/// <summary>
	/// Written by the worker thread after the move and read on the UI thread by FeedbackLambda.
	/// </summary>
	private Thumbnail[] thumbnails;
	private UserContext userContext;
	private com.ms.vm.WeakReference busyBodyReference;
	private com.renvonix.utils.Guid browserID;
	private bool isFirstApply;
	private com.ms.vm.WeakReference repoBrowserReference;
	/// <summary>
	/// Cleared when an apply starts and set only after a successful move. implementUnapply starts
	/// an undo worker only while it is true.
	/// </summary>
	private bool isApplyDone;
	
	/// <summary>
	/// The user context and repository context are captured here, on the calling thread, for later
	/// use by the worker. A null browser leaves busyBodyReference and browserID null. The worker
	/// then runs without a busy indicator, and because the weak reference holds null, no UI
	/// callbacks are posted.
	/// </summary>
	public MoveChangeItem(RepositoryBrowser browser, String undoText, String redoText, RepositoryReference[] sourceItemReferences, String[] sourceFolderReferences, String targetFolderReference, IRepository targetRepository) : base(undoText, redoText, true) {
		isFirstApply = true;
		this.targetRepository = targetRepository;
		this.targetFolderReference = targetFolderReference;
		this.sourceItemReferences = sourceItemReferences;
		this.sourceFolderReferences = sourceFolderReferences;
		repositoryContext = RepositoryContext.getSingleton();
		userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
		repoBrowserReference = new com.ms.vm.WeakReference(browser);
		if (browser != null) {
			busyBodyReference = new com.ms.vm.WeakReference(BusyBodyManager.get(browser.getBusyBodyContextObject()));
			browserID = browser.getBrowserID();
		}
	}
	
	/// <summary>
	/// Returns null at once. The move finishes on the worker thread, so callers cannot assume it
	/// has happened when this returns.
	/// </summary>
	public override Object implementApply() {
		isApplyDone = false;
		java.lang.Thread worker = new MoveChangeItemThread(this, "MoveChangeItem");
		worker.start();
		return null;
	}
	
	/// <summary>
	/// Undo does nothing unless the last apply has finished successfully.
	/// </summary>
	public override Object implementUnapply() {
		if (isApplyDone) {
			java.lang.Thread worker = new UndoMoveChangeItemThread(this, "UndoMoveChangeItem");
			worker.start();
		}
		return null;
	}
	
	public class MoveChangeItemThread : java.lang.Thread {
		private MoveChangeItem _enclosing_instance = null;
		
		public MoveChangeItemThread(MoveChangeItem enclosingInstance, String dummy0) : base(dummy0) {
			this._enclosing_instance = enclosingInstance;
		}

		/// <summary>
		/// Moves on this worker thread with the browser's busy indicator, whose cancel cancels the
		/// transaction. On success the context is updated on the UI thread; on failure the change
		/// moves to the redo stack and the problem is reported. The browser's transaction is
		/// closed either way.
		/// </summary>
		public override void run() {
			MoveChangeItem item = _enclosing_instance;
			// The busy indicator may already have been collected, in which case the move runs
			// without progress or cancel support.
			IBusyBodyItem busyBody = item.busyBodyReference == null ? null : (IBusyBodyItem) item.busyBodyReference.getReferent();
			BinaryFunction cancel = new CancelLambda(this);
			com.renvonix.ui.UIThreadBroker broker = new com.renvonix.ui.UIThreadBroker();
			// Sampled once at the start. The UI callbacks re-check the weak reference on the UI
			// thread because the browser can be collected in between.
			bool hasBrowser = item.repoBrowserReference.getReferent() != null;
			if (busyBody != null) {
				busyBody.addOnCancelCallback(cancel);
			}
			try {
				item.thumbnails = item.targetRepository.move(item.userContext, item.browserID, item.sourceFolderReferences, item.sourceItemReferences, item.targetFolderReference, item.getTransactionID(), busyBody);
				broker.execute(null, new FeedbackLambda(this), null, null);
				// Set only after the success update has been handed to the UI thread. If that
				// hand-off throws, the catch treats the whole move as failed and the flag stays
				// false.
				item.isApplyDone = true;
			} catch (Exception e) {
				if (hasBrowser) {
					broker.execute(null, new GuiLambda(this), item.repoBrowserReference, null);
				}
				ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			} finally {
				// Removing the callback stops a later cancel on the indicator from cancelling this
				// finished transaction. The transaction is closed after both success and failure.
				if (busyBody != null) {
					busyBody.removeOnCancelCallback(cancel);
				}
				if (hasBrowser) {
					broker.execute(null, new GuiLambdaTwo(this), item.repoBrowserReference, null);
				}
			}
		}
		
		public class CancelLambda : BinaryFunction {
			private MoveChangeItemThread _enclosing_instance = null;
			
			/// <summary>
			/// Makes the repository cancel run at most once per callback instance, even if the
			/// indicator calls it more than once.
			/// </summary>
			private bool hasBeenCanceled = false;
			
			public virtual Object execute(Object one, Object two) {
				// in its current implementation, we don't care about the arguments
				try {
					if (hasBeenCanceled == false) {
						hasBeenCanceled = true;
						// Uses the same user context and transaction ID that were passed to move.
						// Any exception from cancel is wrapped and dropped.
						_enclosing_instance._enclosing_instance.targetRepository.cancel(_enclosing_instance._enclosing_instance.userContext, _enclosing_instance._enclosing_instance.getTransactionID());
					}
				} catch (Exception e) {
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				}
				return null;
			}
			
			public CancelLambda(MoveChangeItemThread enclosingInstance) {
				this._enclosing_instance = enclosingInstance;
			}
		} // end of class CancelLambda
		
		/// <summary>
		/// Runs on the UI thread once the move is done: the moved folders and items leave their
		/// old places in the client-side repository context and the returned thumbnails are
		/// added under the target folder.
		/// </summary>
		public class FeedbackLambda : BinaryFunction {
			private MoveChangeItemThread _enclosing_instance = null;
			
			public FeedbackLambda(MoveChangeItemThread enclosingInstance) {
				this._enclosing_instance = enclosingInstance;
			}

			/// <summary>
			/// Moved items and folders are removed first, then the returned thumbnails are added
			/// under the target. Folder thumbnails go through addCopiedFolder, item thumbnails
			/// through addItem, and thumbnails of any other type are skipped.
			/// </summary>
			public virtual Object execute(Object arg1, Object arg2) {
				MoveChangeItem item = _enclosing_instance._enclosing_instance;
				item.repositoryContext.removeItems(item.sourceItemReferences);
				for (int i = 0; i < item.sourceFolderReferences.Length; i++) {
					item.repositoryContext.removeFolder(item.sourceFolderReferences[i]);
				}
				for (int i = 0; i < item.thumbnails.Length; i++) {
					if (item.thumbnails[i] is FolderThumbnail) {
						item.repositoryContext.addCopiedFolder(item.targetFolderReference, (FolderThumbnail) item.thumbnails[i]);
					} else if (item.thumbnails[i] is ItemThumbnail) {
						item.repositoryContext.addItem(item.targetFolderReference, (ItemThumbnail) item.thumbnails[i]);
					}
				}
				return null;
			}
		} // end of class FeedbackLambda
		
		/// <summary>
		/// Receives the browser weak reference as its first argument. If the browser is gone, the
		/// undo entry is left as it is.
		/// </summary>
		public class GuiLambda : BinaryFunction {
			private MoveChangeItemThread _enclosing_instance = null;
			
			public virtual Object execute(Object arg1, Object arg2) {
				RepositoryBrowser browser = (RepositoryBrowser) ((com.ms.vm.WeakReference) arg1).getReferent();
				if (browser != null) {
					browser.getChangeContext().moveCurrentUndoToRedoStack();
				}
				return null;
			}
			
			public GuiLambda(MoveChangeItemThread enclosingInstance) {
				this._enclosing_instance = enclosingInstance;
			}
		} // end of class GuiLambda
		
		/// <summary>
		/// Like GuiLambda, it resolves the browser from the weak reference in its first argument
		/// and closes the change transaction only if the browser still exists.
		/// </summary>
		public class GuiLambdaTwo : BinaryFunction {
			private MoveChangeItemThread _enclosing_instance = null;
			
			public virtual Object execute(Object arg1, Object arg2) {
				RepositoryBrowser browser = (RepositoryBrowser) ((com.ms.vm.WeakReference) arg1).getReferent();
				if (browser != null) {
					browser.getChangeContext().closeTransaction();
				}
				return null;
			}
			
			public GuiLambdaTwo(MoveChangeItemThread enclosingInstance) {
				this._enclosing_instance = enclosingInstance;
			}
		} // end of class GuiLambdaTwo
	} // end of class MoveChangeItemThread
	
	public class UndoMoveChangeItemThread : java.lang.Thread {
		private MoveChangeItem _enclosing_instance = null;
		
		public UndoMoveChangeItemThread(MoveChangeItem enclosingInstance, String dummy0) : base(dummy0) {
			this._enclosing_instance = enclosingInstance;
		}
	} // end of class UndoMoveChangeItemThread
} // end of class MoveChangeItem
} //end of root namespace com.renvonix.repository.app
