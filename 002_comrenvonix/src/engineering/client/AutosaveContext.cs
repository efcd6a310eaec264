/*
 * Manages autosave for one engineering editing context. It reads an action and a delay in minutes
 * from the user's "Recover Options" profile, runs a countdown timer whose predicate calls
 * saveWorkspace, and points saves at a per-user restore folder under "_Restore" names that are
 * tracked in a restore index. Initialization is lazy: waitForDrawingLoad calls initializeOptions,
 * which may disable autosave for inclusion paths, for BOM tables rooted in a drawing, or when the
 * restore folder cannot be created. A profile observer registered in the constructor reapplies the
 * options on profile changes, and onClose removes it after deleting the mapped restore files.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.client
{
	public partial class AutosaveContext
	{
		
		/// <summary>
		/// Status values kept in autosaveStatus; isAutosaveEnabled treats only DISABLED (0)
		/// specially, so every other status counts as enabled.
		/// </summary>
		public const int AUTOSAVE_IS_DISABLED = 0;
		public const int AUTOSAVE_IS_IDLE = 1;
		public const int AUTOSAVE_COUNTING_DOWN = 2;
		public const int AUTOSAVE_IS_SAVING = 3;
		public const int AUTOSAVE_IS_WAITING = 4;
		public const int AUTOSAVE_WAITING_TO_RESTORE = 5;
		
		/// <summary>
		/// Action values read from the profile: NONE turns autosave off and any other value turns
		/// it on.
		/// </summary>
		public const int AUTOSAVE_ACTION_NONE = 0;
		public const int AUTOSAVE_ACTION_SAVE = 1;
		public const int AUTOSAVE_ACTION_NOTIFY = 2;
		
		private com.renvonix.engineering.client.EngineeringContext context;
		/// <summary>
		/// Minutes last given to setupTimer; the no-argument startCountdown reuses this value.
		/// </summary>
		private int delayTimeInMin;
		
		private bool autosaveEnabled;
		
		private int autosaveStatus;
		
		/// <summary>
		/// Key under which the root's entry is added to and deleted from the restore index.
		/// </summary>
		private System.String rootRestoreFileName;
		/// <summary>
		/// Bare restore file names written since the last normal save; setRestoreName skips
		/// duplicates, and the size is stored as the file count in the index entry.
		/// </summary>
		private com.fenvovio.jgl.Sequence filesNeedingRestore = new com.fenvovio.jgl.Array();
		
		/// <summary>
		/// The early returns for inclusion paths and drawing-owned BOM tables leave this false, so
		/// a later waitForDrawingLoad runs initializeOptions again.
		/// </summary>
		private bool initialized;
		
		/// <summary>
		/// Maps item reference plus item type to the restore name chosen the first time, so
		/// repeated autosaves of one item reuse one file; cleanupAutosaveFolder deletes exactly
		/// these files.
		/// </summary>
		private com.fenvovio.jgl.HashMap fileNameRestoreFileNameMap = new com.fenvovio.jgl.HashMap();
		private com.renvonix.repository.client.RestoreIndexHelper indexHelper;
		
		private System.String restoreFileSuffix = "_Restore";
		private System.String restoreFolderPath = "";
		private System.String restoreFolderName = "RestoreFiles";
		
		/// <summary>
		/// Starts at 10000 ms; setupTimer and startCountdown replace the delay with minutes times
		/// 60000.
		/// </summary>
		private com.renvonix.utils.DelayTimer saveTimer = new com.renvonix.utils.DelayTimer(10000, false);
		
		private AutosaveThreadHelper threadHelper;
		
		private com.fenvovio.jgl.Array autosavePermitCallBacks = new com.fenvovio.jgl.Array();

		private readonly bool doAutosaveInBackground = false;
		
		private int autosaveAction = AUTOSAVE_ACTION_NONE;
		
		/// <summary>
		/// Set by getProfileKeys for design, drawing and BOM contexts only; for other context types
		/// they stay empty, which the profile observer checks.
		/// </summary>
		private System.String AutosaveActionKey = "";
		
		private System.String AutosaveTimeKey = "";

		
		private bool onlineAccessRequired = false;
		
		private java.util.Observer profileObserver;

		private com.fenvovio.jgl.BinaryFunction cancelFunction;

		/// <summary>
		/// The observer is registered before initialization, but it does nothing until initialized
		/// is true.
		/// </summary>
		public AutosaveContext(com.renvonix.engineering.client.EngineeringContext context)
		{
			threadHelper = new AutosaveThreadHelper(this);
			
			profileObserver = new ProfileObserver(this);
			
			cancelFunction = new CancelFunction(this);
			
			this.context = context;
            com.renvonix.client.ClientContext.getSingleton().getUserProfile().addObserver(profileObserver);
			
			indexHelper = new com.renvonix.repository.client.RestoreIndexHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
			
			initialized = false;
			
		}


		/// <summary>
		/// Design contexts choose part or assembly keys from the current editing mode, so the keys
		/// are re-read on every profile change rather than cached once.
		/// </summary>
		private void  getProfileKeys()
		{
			if (context is com.renvonix.design.client.DesignContext)
			{
				com.renvonix.design.client.DesignContext dc = (com.renvonix.design.client.DesignContext) context;
				if (!dc.getIsEditingPart())
				{
					AutosaveActionKey = "Assembly Autosave Action";
					AutosaveTimeKey = "Assembly Autosave Time";
				}
				else
				{
					AutosaveActionKey = "Part Autosave Action";
					AutosaveTimeKey = "Part Autosave Time";
				}
			}
			else if (context is com.renvonix.drawing.client.DrawingContext)
			{
				AutosaveActionKey = "Drawing Autosave Action";
				AutosaveTimeKey = "Drawing Autosave Time";
			}
			else if (context is com.renvonix.BOM.client.BOMContext)
			{
				AutosaveActionKey = "BOM Autosave Action";
				AutosaveTimeKey = "BOM Autosave Time";
			}
		}

		/// <summary>
		/// Order matters: the disabling checks come first, the restore folder must exist before the
		/// keys are read, and the delay is set before enableAutosave.
		/// </summary>
		private void  initializeOptions()
		{
			if (context is com.renvonix.design.client.DesignContext)
			{
				if (((com.renvonix.design.client.DesignContext) context).getRootInclusionPath() != null)
				{
					setStatus(AUTOSAVE_IS_DISABLED);
					return ;
				}
			}
			else if (context is com.renvonix.BOM.client.BOMContext)
			{
				// A BOM table whose root session is a drawing is not autosaved on its own.
				com.renvonix.BOM.IBOMTableSession session = (com.renvonix.BOM.IBOMTableSession) context.getEngineeringSession();

				if (session != null && session.getRootSession() is com.renvonix.drawing.IDrawingSession)
				{
					setStatus(AUTOSAVE_IS_DISABLED);
					return ;
				}
			}
				
			restoreFolderPath = indexHelper.getRestoreFolder();
			// Creates the folder only when it is missing; if creation fails, initialized is still
			// set, so no later call retries.
			if (!(System.IO.Directory.Exists(restoreFolderPath)) && !(indexHelper.createRestoreFolder()))
			{
				setStatus(AUTOSAVE_IS_DISABLED);
				initialized = true;
				return ;
			}

			getProfileKeys();
			
			com.renvonix.utils.Profile recoverProfile = (com.renvonix.utils.Profile) com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue("Recover Options");
			java.lang.Integer j = (java.lang.Integer) recoverProfile.getValue(AutosaveActionKey);
			java.lang.Integer autosaveActionTime = (java.lang.Integer) recoverProfile.getValue(AutosaveTimeKey);
			// Example: a stored time of 15 gives setupTimer(15), which is 900000 ms; a missing
			// time gives 20 minutes, which is 1200000 ms.
			if (autosaveActionTime != null)
			{
				setupTimer(autosaveActionTime.intValue());
			}
			else
			{
				setupTimer(20);
			}
			// A missing action defaults to NOTIFY, which is not NONE, so autosave starts enabled.
			if (j != null)
				autosaveAction = j.intValue();
			else
				autosaveAction = AUTOSAVE_ACTION_NOTIFY;
			
			enableAutosave(autosaveAction != AUTOSAVE_ACTION_NONE);
			initialized = true;

		}

		public virtual bool isAutosaveEnabled()
		{
			return (autosaveStatus != AUTOSAVE_IS_DISABLED);
		}
		
		/// <summary>
		/// Enabling only moves a DISABLED status to IDLE and leaves COUNTING_DOWN, SAVING and the
		/// other statuses unchanged; disabling stops a running timer first.
		/// </summary>
		public virtual void  enableAutosave(bool enable)
		{
			if (!enable)
			{
				if (saveTimer.isTimerOn())
					saveTimer.stopTimer();
				setStatus(AUTOSAVE_IS_DISABLED);
			}
			else if (!isAutosaveEnabled())
			{
				setStatus(AUTOSAVE_IS_IDLE);
			}
		}
		
		/// <summary>
		/// Changes only the delay and does not start the timer.
		/// </summary>
		private void  setupTimer(int delayTime)
		{
			delayTimeInMin = delayTime;
			int delayTimeInMs = delayTime * 60 * 1000;
			saveTimer.setDelay(delayTimeInMs);
		}
		
		/// <summary>
		/// Plain assignment with no transition checks.
		/// </summary>
		public virtual void  setStatus(int status)
		{
			autosaveStatus = status;
		}

		
		public virtual void  addAutosavePermitCallBacks(com.fenvovio.jgl.UnaryPredicate permitCallback)
		{
			autosavePermitCallBacks.add(permitCallback);
		}
		
		/// <summary>
		/// Checks run in order: the stacked context if any, then this context, then each permit
		/// callback with a null argument; the first false stops the rest.
		/// </summary>
		public virtual bool canAutosave()
		{
			com.fenvovio.jgl.ForwardIterator i = autosavePermitCallBacks.start();
			bool canSave = true;

			// get the stacked context
			EngineeringContext engCon = context.getStackedContext();
			if (engCon != null)
				canSave = engCon.canAutoSave();

			if (canSave == true)
				canSave = context.canAutoSave();

			while (i.hasMoreElements() && canSave != false)
			{
				canSave = ((com.fenvovio.jgl.UnaryPredicate)i.nextElement()).execute(null);
			}
			return canSave;
		}

		private void  setRestoreName(SaveWorkspaceData saveData)
		{
			System.String title = saveData.getName();

			com.renvonix.repository.RepositoryReference container = saveData.getInitialRepositoryReference();

			// Names are keyed by repository item, not by title, so two items with the same title
			// get separate entries.
			System.String key = container.getItemReference() + container.getItemType();
			System.String newRestoreName = (System.String) fileNameRestoreFileNameMap.get(key);
			if (newRestoreName == null)
			{
				// Example: title "Bracket" with a null extension gives "Bracket_Restore.AD_PRT".
				System.String tempString = getExtension(saveData);
				if (tempString == null)
					tempString = ".AD_PRT";
				newRestoreName = title + restoreFileSuffix + tempString;
				System.String newname = System.IO.Path.Combine(restoreFolderPath, newRestoreName);
				// If that file already exists, the current time in milliseconds is inserted before
				// the extension so an older restore file is not reused.
				if (System.IO.File.Exists(newname))
				{
					newRestoreName = title + restoreFileSuffix + java.lang.System.currentTimeMillis();
					newRestoreName = newRestoreName + tempString;
				}
				fileNameRestoreFileNameMap.add(key, newRestoreName);
			}
			
			// Strips the extension from the stored restore name to get the save title, e.g.
			// "Bracket_Restore.AD_PRT" gives "Bracket_Restore". The name always contains a dot,
			// since a missing extension defaults to ".AD_PRT".
			title = newRestoreName.Substring(0, newRestoreName.LastIndexOf("."));
			
			saveData.setName(title);
			
			// Redirects the save into the restore folder by replacing the folder reference.
			com.renvonix.repository.RepositoryReference restoreFolderRef = com.renvonix.repository.RepositoryReference.createReferenceFromFilePath(restoreFolderPath);
			
			saveData.setFolderReference(restoreFolderRef.getItemReference());

			if (!filesNeedingRestore.contains(newRestoreName))
				filesNeedingRestore.add(newRestoreName);
		}
		
		/// <summary>
		/// Cuts at the last "_Restore", so "Bracket_Restore.AD_PRT" gives "Bracket"; a name without
		/// the suffix is returned unchanged.
		/// </summary>
		public virtual System.String getActualName(System.String restoreName)
		{
			int restoreSuffix = restoreName.LastIndexOf(restoreFileSuffix);
			System.String actualName;
			if (restoreSuffix != - 1)
				actualName = restoreName.Substring(0, (System.Math.Min(restoreName.Length, restoreSuffix)) - (0));
			else
				actualName = restoreName;
			return actualName;
		}

		public virtual com.renvonix.repository.RepositoryVersionReference getCurrentRootRVR()
		{
			
			// Uses the root session, so a nested session still indexes the root's current version.
			IEngineeringSession sess = context.getEngineeringSession().getRootSession();
			
			com.renvonix.repository.RepositoryVersionReference rootRef = sess.getCurrentVersion();

			return rootRef;
		}
		
		public virtual void  addRootToRestoreIndex()
		{
			
			com.renvonix.repository.RepositoryVersionReference rootRef = getCurrentRootRVR();
			
			com.renvonix.repository.RepositoryReference rRef = rootRef.getRepositoryItemReference();
			
			indexHelper.addRestoreIndexItem(rootRestoreFileName, rRef.toArchivableString(), filesNeedingRestore.size(), onlineAccessRequired);
		}
		
		public virtual void  deleteRootFromRestoreIndex()
		{
			indexHelper.deleteRestoreIndexItem(rootRestoreFileName);
		}
		
		/// <summary>
		/// Deletes only files named in the map and clears neither the map nor filesNeedingRestore.
		/// </summary>
		private void  cleanupAutosaveFolder()
		{
			java.util.Enumeration enumeration = fileNameRestoreFileNameMap.keys();
			while (enumeration.hasMoreElements())
			{
				System.String originalName = (System.String) enumeration.nextElement();
				System.String restoreName = (System.String) fileNameRestoreFileNameMap.get(originalName);
				System.String fullRestoreName = System.IO.Path.Combine(restoreFolderPath, restoreName);
				if (System.IO.File.Exists(fullRestoreName))
					System.IO.File.Delete(fullRestoreName);
			}
		}
		
		public virtual void  startCountdown()
		{
			startCountdown(delayTimeInMin);
		}
		
		/// <summary>
		/// Overrides the timer delay without changing delayTimeInMin, so a later no-argument call
		/// returns to the configured delay.
		/// </summary>
		public virtual void  startCountdown(int timeInMins)
		{
			int delayTimeInMs = timeInMins * 60 * 1000;
			saveTimer.setDelay(delayTimeInMs);
			setStatus(AUTOSAVE_COUNTING_DOWN);
			saveTimer.startTimer(new SaveTimerPredicate(this), saveTimer);
		}
		
		/// <summary>
		/// Sets WAITING_TO_RESTORE after initialization, whatever status initialization left.
		/// </summary>
		public virtual void  waitForDrawingLoad()
		{
			if (initialized == false)
				initializeOptions();
			setStatus(AUTOSAVE_WAITING_TO_RESTORE);
		}
		
		public virtual void  restoreAllVersions(IEngineeringSession session)
		{
			restoreAllVersions(session, false);
		}
		
		/// <summary>
		/// Status returns to IDLE only if a countdown was running; the map and the restore files
		/// stay, so the next autosave reuses the same names.
		/// </summary>
		public virtual void  onNormalSave()
		{
			if (saveTimer.isTimerOn())
			{
				saveTimer.stopTimer();
				setStatus(AUTOSAVE_IS_IDLE);
			}
			filesNeedingRestore.clear();
			deleteRootFromRestoreIndex();
		}
		
		/// <summary>
		/// Stops the timer, removes the index entry, deletes the restore files, then unregisters
		/// the profile observer.
		/// </summary>
		public virtual void  onClose()
		{
			if (saveTimer.isTimerOn())
				saveTimer.stopTimer();
			
			deleteRootFromRestoreIndex();
			
			cleanupAutosaveFolder();

            com.renvonix.client.ClientContext.getSingleton().getUserProfile().deleteObserver(profileObserver);
			
		}
		
		/// <summary>
		/// Wraps one save note carrying the given adjective in a summary and passes it to the
		/// context's noteChanges.
		/// </summary>
		public virtual void  sendAutosaveNote(com.renvonix.utils.ObservationAdjective adjective)
		{
			com.renvonix.utils.ObservationSummary saveSummary = new com.renvonix.utils.ObservationSummary();
			saveSummary.addNote(com.renvonix.utils.ObservationNote.newSaveNote(this, this, adjective));
			getContext().noteChanges(saveSummary);
		}

		public com.renvonix.engineering.client.EngineeringContext getContext()
		{
			return context;
		}

		#region Nested Classes...

		/// <summary>
		/// Keeps only the most recently started thread, so InterruptAction reaches that one alone;
		/// with inNewThread false, the action runs on the calling thread.
		/// </summary>
		private class AutosaveThreadHelper
		{
			private java.lang.Thread currentThread;
			public virtual void  executeAction(java.lang.Runnable action, bool inNewThread)
			{
				if (inNewThread)
				{
					executeActionInNewThread(action);
				}
				else
					action.run();
			}
			
			public virtual java.lang.Thread executeActionInNewThread(java.lang.Runnable action)
			{
				// The new thread joins the caller's thread group.
				java.lang.ThreadGroup threadGrp = java.lang.Thread.currentThread().getThreadGroup();
				this.currentThread = new java.lang.Thread(threadGrp, action, "autosave Thread");
				this.currentThread.start();
				return this.currentThread;
			}
			
			public virtual void  InterruptAction()
			{
				if (this.currentThread != null && this.currentThread.isAlive())
				{
					this.currentThread.interrupt();
				}
			}
			private AutosaveContext nc;
			public AutosaveThreadHelper(AutosaveContext u)
			{
				nc = u;
			}
		}

		/// <summary>
		/// Reacts only to changes named "Recover Options" whose sender is a Profile.
		/// </summary>
		public class ProfileObserver : java.util.Observer
		{
			private AutosaveContext nc;
			public virtual void  update(java.util.Observable sender, System.Object argument)
			{
				if (sender is com.renvonix.utils.Profile && argument is com.renvonix.utils.NameValuePair)
				{
					com.renvonix.utils.NameValuePair changedValuePair = (com.renvonix.utils.NameValuePair) argument;
					if (changedValuePair.getName().Equals("Recover Options"))
					{
						this.nc.getProfileKeys();
						// Runs only for initialized context types that have recovery keys and a
						// restore folder. A missing time defaults to 20 minutes.
						if (this.nc.AutosaveActionKey != "" && this.nc.AutosaveTimeKey != "" && this.nc.initialized && System.IO.Directory.Exists(this.nc.restoreFolderPath))
						{
							bool current_action_status = this.nc.isAutosaveEnabled();
							com.renvonix.utils.Profile recoverProfile = (com.renvonix.utils.Profile) changedValuePair.getValue();
							java.lang.Integer autosave_time = (java.lang.Integer) recoverProfile.getValue(this.nc.AutosaveTimeKey);
							this.nc.setupTimer(autosave_time != null ? autosave_time.intValue() : 20);
							// If the new profile has no action value, the enabled state is left as
							// it was.
							java.lang.Integer status = (java.lang.Integer) recoverProfile.getValue(this.nc.AutosaveActionKey);
							if (status != null)
							{
								this.nc.autosaveAction = status.intValue();
								this.nc.enableAutosave(this.nc.autosaveAction != AUTOSAVE_ACTION_NONE);
							}
							// Only a change from disabled to enabled triggers updateContext(null).
							if (this.nc.isAutosaveEnabled() && !current_action_status)
							{
								this.nc.updateContext(null);
							}
						}
					}
				}
			}
			
			public ProfileObserver(AutosaveContext u)
			{
				nc = u;
			}
		}
		
		
		/// <summary>
		/// Interrupts the current autosave thread and then removes itself from the busy-body cancel
		/// callbacks, so each registration fires once.
		/// </summary>
		public class CancelFunction : com.fenvovio.jgl.BinaryFunction
		{
			private AutosaveContext nc;
			public virtual System.Object execute(System.Object dummy1, System.Object dummy2)
			{
				this.nc.threadHelper.InterruptAction();
				IEngineeringSession engSession = this.nc.context.getEngineeringSession();
				com.renvonix.utils.IBusyBodyContextObject busyBodyContext = engSession.getBusyBodyContext();
				com.renvonix.utils.BusyBodyManager.removeOnCancelCallbackStatic(busyBodyContext, this);
				return null;
			}
			
			public CancelFunction(AutosaveContext u)
			{
				nc = u;
			}
		}
		
		public partial class AutosaveRunnable : java.lang.Runnable
		{
			private AutosaveContext nc;
			public AutosaveRunnable(AutosaveContext u)
			{
				nc = u;
			}
		}
		
		
		/// <summary>
		/// Handed to the save timer by startCountdown; on firing it calls saveWorkspace and returns
		/// true.
		/// </summary>
		public class SaveTimerPredicate : com.fenvovio.jgl.UnaryPredicate
		{
			private AutosaveContext nc;
			public virtual bool execute(System.Object argument)
			{
				this.nc.saveWorkspace();
				return true;
			}
			
			public SaveTimerPredicate(AutosaveContext u)
			{
				nc = u;
			}
		}
		#endregion
	}
}
