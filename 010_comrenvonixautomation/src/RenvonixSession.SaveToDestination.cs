namespace com.renvonix.automation
{
	using System;

	/// <summary>
	/// The rest of RenvonixSession: saving to a destination (SaveAs, SaveNew; SaveAll is in the
	/// first piece) and pointing the saved sessions at the versions just written.
	/// </summary>
	public abstract partial class RenvonixSession
	{
		/// <summary> The mediator of the last save to a destination; replaceVersions reads its new versions. </summary>
		private com.renvonix.engineering.client.SaveWorkspaceMediator lastSaveMediator;

		public virtual void SaveAs(ref object pDestination, string itemName)
		{
			saveToDestination(pDestination, itemName, true);
		}

		public virtual void SaveNew(ref object pDestination)
		{
			saveToDestination(pDestination, null, false);
		}

		/// <summary>
		/// The destination is a repository folder (IADFolder) or a Windows folder path. SaveAs
		/// writes the session as a new item of that name there; SaveNew saves the modified
		/// sessions in place and only the ones never saved before go to the destination.
		/// </summary>
		private void saveToDestination(object destination, string itemName, bool saveAs)
		{
			try
			{
				if (!this.isSessionValid())
				{
					return;
				}
				string folderReference = destination is RenvonixFolder ? ((RenvonixFolder)destination).get_Reference() : com.renvonix.repository.RepositoryReference.createReferenceFromFilePath((string)destination).getItemReference();
				bool isDesignWorkspace = this.session.getEngineeringWorkspace() is com.renvonix.design.IDesignWorkspace;
				if (isDesignWorkspace && ((com.renvonix.design.IDesignWorkspace)this.session.getEngineeringWorkspace()).getOwnedDesign() is com.renvonix.design.IDesignPart && ((com.renvonix.design.IDesignPart)((com.renvonix.design.IDesignWorkspace)this.session.getEngineeringWorkspace()).getOwnedDesign()).isSheetMetalPart())
				{
					RenvonixAPIHelper.checkSMLicenseAndThrowEx();
				}
				if (isDesignWorkspace && RenvonixAPIHelper.disableSaveForDesign((com.renvonix.design.IDesignSession)this.session))
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220705);
				}
				com.renvonix.engineering.client.SaveWorkspaceMediator saveWorkspaceMediator = new com.renvonix.engineering.client.SaveWorkspaceMediator(this.session, this.session.getEngineeringWorkspace().getCurrentVersion(), saveAs, false, 0);
				this.lastSaveMediator = saveWorkspaceMediator;
				saveWorkspaceMediator.setExportFileMediator(new com.renvonix.engineering.client.ExportFileMediator(this.session));
				if (saveAs)
				{
					saveWorkspaceMediator.getRootSaveData().setFolderReference(folderReference);
					saveWorkspaceMediator.getRootSaveData().setName(itemName);
				}
				saveWorkspaceMediator.setFolderDefaults(folderReference);
				com.renvonix.app.ClientShell clientShell = com.renvonix.app.CommandCenter.getSingleton();
				if (clientShell != null)
				{
					saveWorkspaceMediator.commit(true, clientShell.getUpdateThreadBroker());
				}
				else
				{
					saveWorkspaceMediator.commit(false, null);
				}
				if (saveWorkspaceMediator.wasExceptionSavingRootSession())
				{
					Exception exception = saveWorkspaceMediator.getException();
					if (exception != null)
					{
						throw exception;
					}
					throw new com.ms.com.ComFailException(-2147352567);
				}
				this.replaceVersions(this.getEngineeringSession().getRootSession());
				this.getEngineeringSession().getEngineeringWorkspace().setCurrentVersion(saveWorkspaceMediator.getRootSaveData().getVersionReference());
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		/// <summary>
		/// Points the saved sessions at the versions the last save wrote, registering each old
		/// version as replaced by its new one in the root session.
		/// </summary>
		private void replaceVersions(com.renvonix.engineering.IEngineeringSession rootSession)
		{
			com.fenvovio.jgl.Sequence sessions = this.lastSaveMediator.getSubSessions();
			sessions.add(rootSession);
			for (int i = 0; i < sessions.size(); i++)
			{
				com.renvonix.engineering.IEngineeringSession saved = (com.renvonix.engineering.IEngineeringSession)sessions.at(i);
				com.renvonix.engineering.client.SaveWorkspaceData data = this.lastSaveMediator.getSaveData(saved);
				com.renvonix.repository.RepositoryVersionReference newVersion = data == null ? null : data.getVersionReference();
				if (newVersion == null) continue;
				com.renvonix.repository.RepositoryVersionReference oldVersion = saved.getCurrentVersion();
				if (oldVersion != null && !oldVersion.Equals(newVersion)) rootSession.registerOldAndReplacedVersions(oldVersion, newVersion);
				saved.setCurrentVersion(newVersion);
			}
		}
	}
}
