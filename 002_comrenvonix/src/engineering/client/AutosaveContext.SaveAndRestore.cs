using System;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.client
{
	/// <summary>
	/// The rest of AutosaveContext: the countdown on changes, the save of every session into the
	/// restore folder, and putting the sessions back on their original versions.
	/// </summary>
	public partial class AutosaveContext
	{
		/// <summary>
		/// Called on each change notice of the context, and with null when the options changed.
		/// When autosave is on and idle (or waiting for the document load) and the root session
		/// changed since its last autosave, the countdown starts.
		/// </summary>
		public virtual void  updateContext(System.Object argument)
		{
			if (!initialized)
				initializeOptions();
			if (autosaveStatus != AUTOSAVE_IS_IDLE && autosaveStatus != AUTOSAVE_WAITING_TO_RESTORE)
				return;
			IEngineeringSession session = context.getEngineeringSession();
			if (session != null && session.getRootSession().isDirtyAfterAutosave())
				startCountdown();
		}

		/// <summary>
		/// Runs when the countdown ends. While a callback or the context refuses, the countdown
		/// starts over. The notify action only asks the user (TIME_TO_SAVE note); the save action
		/// saves through an AutosaveRunnable.
		/// </summary>
		public virtual void  saveWorkspace()
		{
			if (!isAutosaveEnabled())
				return;
			if (!canAutosave())
			{
				startCountdown();
				return;
			}
			if (autosaveAction == AUTOSAVE_ACTION_NOTIFY)
			{
				setStatus(AUTOSAVE_IS_WAITING);
				sendAutosaveNote(IEngineeringSession.TIME_TO_SAVE);
				return;
			}
			setStatus(AUTOSAVE_IS_SAVING);
			threadHelper.executeAction(new AutosaveRunnable(this), doAutosaveInBackground);
		}

		/// <summary>
		/// The file extension of the saved item's type, as the file repository names the file
		/// (e.g. ".AD_PRT"), so that a restore name is the restore file's name; null when it has none.
		/// </summary>
		private System.String getExtension(SaveWorkspaceData saveData)
		{
			int itemType = saveData.getItemType();
			return (itemType == com.renvonix.repository.RepositoryReference.TYPE_NOT_AVAILABLE) ? null : com.renvonix.repository.RepositoryReference.getFileExtensionFromItemType(itemType);
		}

		/// <summary>
		/// Puts the session and its sub-sessions that stand on a restore copy back on the original
		/// version. After loading a restore file (markDirty) they are marked dirty, since they hold
		/// changes that the original does not.
		/// </summary>
		public virtual void  restoreAllVersions(IEngineeringSession session, bool markDirty)
		{
			restoreVersion(session, markDirty);
			com.fenvovio.jgl.ForwardIterator versions = session.getAllVersions().start();
			while (!versions.atEnd())
			{
				com.renvonix.repository.RepositoryVersionReference version = (com.renvonix.repository.RepositoryVersionReference) versions.get();
				versions.advance();
				IEngineeringSession subSession = session.getSubSessionForVersion(version, false);
				if (subSession != null && subSession != session)
					restoreVersion(subSession, markDirty);
			}
		}

		private void  restoreVersion(IEngineeringSession session, bool markDirty)
		{
			com.renvonix.repository.RepositoryVersionReference current = session.getCurrentVersion();
			if (current != null && current.IsRestoreItem())
			{
				session.setCurrentVersion(current.getOriginalReference());
				if (markDirty)
					session.makeDirty();
			}
		}

		public partial class AutosaveRunnable
		{
			/// <summary>
			/// Saves the root session and its sub-sessions under restore names in the restore
			/// folder, records the root in the restore index, marks the root unchanged since this autosave and returns to idle. Editing is
			/// switched off meanwhile (AUTOSAVESTART/AUTOSAVEEND notes), and a cancel of the busy
			/// body interrupts the save.
			/// </summary>
			public virtual void  run()
			{
				AutosaveContext autosave = this.nc;
				IEngineeringSession session = autosave.context.getEngineeringSession();
				com.renvonix.utils.IBusyBodyContextObject busyBodyContext = session.getBusyBodyContext();
				com.renvonix.utils.BusyBodyManager.addOnCancelCallbackStatic(busyBodyContext, autosave.cancelFunction);
				autosave.sendAutosaveNote(IEngineeringSession.AUTOSAVESTART);
				try
				{
					IEngineeringSession rootSession = session.getRootSession();
					SaveWorkspaceMediator mediator = new SaveWorkspaceMediator(rootSession, rootSession.getCurrentVersion(), true, false, 0);
					mediator.setAutosaveContext(autosave);
					SaveWorkspaceData rootData = mediator.getRootSaveData();
					com.renvonix.repository.RepositoryReference rootReference = rootData.getInitialRepositoryReference();
					autosave.setRestoreName(rootData);
					autosave.rootRestoreFileName = (System.String) autosave.fileNameRestoreFileNameMap.get(rootReference.getItemReference() + rootReference.getItemType());
					com.fenvovio.jgl.ForwardIterator subSessions = mediator.getSubSessions().start();
					while (!subSessions.atEnd())
					{
						autosave.setRestoreName(mediator.getSaveData((IEngineeringSession) subSessions.get()));
						subSessions.advance();
					}
					mediator.commit();
					if (!mediator.wasExceptionSavingRootSession())
					{
						autosave.addRootToRestoreIndex();
						// The restore file holds the changes: the next countdown waits for the next edit.
						rootSession.clearDirtyAfterAutosave();
					}
				}
				catch (System.Exception e)
				{
					com.renvonix.utils.ApplicationContext.logException(e);
				}
				finally
				{
					com.renvonix.utils.BusyBodyManager.removeOnCancelCallbackStatic(busyBodyContext, autosave.cancelFunction);
					autosave.setStatus(AUTOSAVE_IS_IDLE);
					autosave.sendAutosaveNote(IEngineeringSession.AUTOSAVEEND);
				}
			}
		}
	}
}
