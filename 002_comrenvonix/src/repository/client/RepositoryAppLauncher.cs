/*
 * Opens repository items in external desktop programs. The public launchApp withdraws the chosen
 * version into a fresh temporary folder, opens it in a program, and registers a callback that runs
 * when the process ends. For checked-out copies it records the file's modification time in a map
 * keyed by temporary path. When the program exits, processComplete uploads the file as a new item
 * version if it changed, then deletes the temporary file and folder. Other copies are marked
 * read-only and are only cleaned up. One lazily created instance holds the map and the callback
 * delegate.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.client;
using com.renvonix.admin;
using com.renvonix.net;
using com.renvonix.utils;

namespace com.renvonix.repository.client
{
	public class RepositoryAppLauncher
	{
		/// <summary>
		/// Created on first use by getSingleton. Static callers reach the shared map and invoker
		/// only through it.
		/// </summary>
		private static RepositoryAppLauncher singleton;

		private readonly RepositoryAppLauncher.ProcessCompleteInvoker invoker;

		/// <summary>
		/// Maps a temporary file path to its SessionInfo. Only checked-out launches add entries,
		/// and processComplete removes them.
		/// </summary>
		private HashMap referenceMap;

		private RepositoryAppLauncher()
		{
			// Binds the process-exit callback to this instance's processComplete method by name.
			// Renaming that method breaks the binding.
			invoker = new RepositoryAppLauncher.ProcessCompleteInvoker(this, "processComplete");
			referenceMap = new HashMap();
		}

		/// <summary>
		/// Lets other code find which repository item an open temporary file belongs to. It returns
		/// null for a null path, or for a file that is not a checked-out copy still being edited.
		/// </summary>
		public static RepositoryReference getRepositoryReference(String filePathOnDisk)
		{
			if (filePathOnDisk != null)
			{
				RepositoryAppLauncher launcher = getSingleton();
				RepositoryAppLauncher.SessionInfo session = (RepositoryAppLauncher.SessionInfo)launcher.referenceMap.get(filePathOnDisk);
				if (session != null)
				{
					return session.reference;
				}
			}
			return null;
		}

		private static RepositoryAppLauncher getSingleton()
		{
			if (singleton == null)
			{
				singleton = new RepositoryAppLauncher();
			}
			return singleton;
		}

		private static String getTempPath(String itemName)
		{
			// Each launch gets its own subfolder named after the current time in milliseconds, so
			// two items with the same name do not collide. For example, a temp directory plus the
			// time 1000 and the item "a.doc" gives temp/1000/a.doc.
			String directoryPath = new java.lang.StringBuffer().append(ApplicationContext.getTempDirectoryPath()).append(java.io.File.separator).append(java.lang.System.currentTimeMillis()).ToString();
			java.io.File directory = new java.io.File(directoryPath);
			if (!directory.exists())
			{
				directory.mkdirs();
			}
			return new java.lang.StringBuffer().append(directoryPath).append(java.io.File.separator).append(itemName).ToString();
		}

		/// <summary>
		/// Attributes are cleared first so that a file made read-only by launchApp can be deleted.
		/// The folder is then deleted; this only works once the folder is empty.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/utils/GeneralUserException;")]
		private static void removeTempFileAndDir(String filePathOnDisk)
		{
			try
			{
				String directoryPath = com.ms.wfc.io.File.getDirectory(filePathOnDisk);
				if (com.ms.wfc.io.File.exists(filePathOnDisk))
				{
					com.ms.wfc.io.File.setAttributes(filePathOnDisk, 0);
					com.ms.wfc.io.File.delete(filePathOnDisk);
				}
				java.io.File directory = new java.io.File(directoryPath);
				directory.delete();
			}
			catch (com.ms.wfc.io.WinIOException)
			{
				// Windows I/O failures are turned into a user-facing exception that names the
				// file.
				throw new GeneralUserException("CLIENT_EDITS_WILL_BE", filePathOnDisk);
			}
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		private static void withdrawFolderItemToDisk(RepositoryReference reference, java.lang.Integer versionNumber, bool checkOut, String filePathOnDisk)
		{
			RepositoryContext repositoryContext = RepositoryContext.getSingleton();
			IRepository repository = repositoryContext.getRepository(reference.getRepositoryIdentifier());
			UserContext userContext = ClientContext.getSingleton().getUserContext();
			ISerializedWorkspace workspace = null;
			// A null version number means the current workspace; otherwise the numbered version is
			// fetched from the repository.
			if (versionNumber != null)
			{
				workspace = repository.getItemVersionWorkspace(userContext, reference, versionNumber.intValue(), checkOut);
			}
			else
			{
				workspace = repositoryContext.getCurrentWorkspace(reference, checkOut);
			}
			Orb orb = Orb.getSingleton();
			// The workspace is moved into this process before it is narrowed, so that its local
			// storage file can be copied.
			orb.moveObjectLocal(workspace);
			SerializedWorkspace localWorkspace = (SerializedWorkspace)orb.narrow(workspace);
			java.io.File storageFile = localWorkspace.getStorageFile();
			com.ms.wfc.io.File.copyOver(storageFile.getAbsolutePath(), filePathOnDisk);
		}

		/// <summary>
		/// Opens a copy of the item (the given version, or the current one when null) in the
		/// program registered for its file type.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static void launchApp(ItemThumbnail item, java.lang.Integer versionNumber, bool checkOut)
		{
			launchApp(item, null, versionNumber, checkOut);
		}

		/// <summary>
		/// Withdraws a copy of the item to a temporary file and opens it in the given program (the
		/// registered one when null). A checked-out copy is saved back as a new version when the
		/// program exits; any other copy is read-only.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static void launchApp(ItemThumbnail item, String application, java.lang.Integer versionNumber, bool checkOut)
		{
			RepositoryReference reference = item.getRepositoryReference();
			// Order matters: the path must exist before withdrawal, and the file must be on disk
			// before it is launched.
			String filePathOnDisk = getTempPath(item.getName());
			withdrawFolderItemToDisk(reference, versionNumber, checkOut, filePathOnDisk);
			getSingleton().launchApp(reference, application, filePathOnDisk, checkOut);
		}

		private com.ms.lang.Delegate getProcessCompleteInvoker()
		{
			return invoker;
		}
	
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void launchApp(RepositoryReference reference, String application, String filePathOnDisk, bool saveOnExit)
		{
			String app = application;
			// With no program given, the program registered for the file's extension is used, and
			// a user error is raised if none exists.
			if (app == null)
			{
				app = ExternalAppLauncher.getRegisteredApp(filePathOnDisk);
				if (app == null)
				{
					throw new GeneralUserException("CLIENT_NO_APPLICATIO_IS_0", com.ms.wfc.io.File.getName(filePathOnDisk));
				}
			}
			// Rejects a resolved program that is the same path as the file itself, compared
			// without regard to case.
			if (app != null && StringImpl.equalsIgnoreCase(app, filePathOnDisk))
			{
				throw new RepositoryUserException("CLIENT_FILES_OF_THIS", true);
			}
			if (saveOnExit)
			{
				// The start time is the file's modification time right after withdrawal.
				// processComplete compares against it to tell whether the program saved changes.
				RepositoryAppLauncher.SessionInfo session = new RepositoryAppLauncher.SessionInfo(this);
				session.reference = reference;
				java.io.File file = new java.io.File(filePathOnDisk);
				session.startTime = file.lastModified();
				referenceMap.put(filePathOnDisk, session);
			}
			else
			{
				// A copy that is not checked out is marked read-only, so edits cannot be saved
				// back.
				com.ms.wfc.io.File.setAttributes(filePathOnDisk, 1);
			}
			// The invoker is called back with the file path when the process completes.
			ExternalAppLauncher.launchApp(filePathOnDisk, application, getProcessCompleteInvoker());
		}

		private void processComplete(Object argument)
		{
			try
			{
				if (argument is String)
				{
					String filePath = (String)argument;
					// Removing the entry means each session can be uploaded at most once, even if
					// the callback fires again.
					Object entry = referenceMap.remove(argument);
					if (entry != null && entry is RepositoryAppLauncher.SessionInfo)
					{
						RepositoryAppLauncher.SessionInfo session = (RepositoryAppLauncher.SessionInfo)entry;
						java.io.File file = new java.io.File(filePath);
						long modified = file.lastModified();
						// The file is uploaded only if it was saved after launch. For example, a
						// start time of 5000 and a modification time of 5000 means no upload,
						// while 6000 means an upload.
						if (modified > session.startTime)
						{
							RepositoryContext repositoryContext = RepositoryContext.getSingleton();
							ClientContext clientContext = ClientContext.getSingleton();
							IRepository repository = repositoryContext.getRepository(session.reference.getRepositoryIdentifier());
							UserContext userContext = clientContext.getUserContext();
							Profile workspaceProfile = new Profile();
							workspaceProfile.setValue("secureObjectType", 32);
							SerializedWorkspace workspace = new SerializedWorkspace(file, workspaceProfile);
							Profile userProfile = clientContext.getUserProfile();
							// The user's profile decides whether the save overwrites the current
							// version. The local repository context is then refreshed with the
							// returned thumbnail.
							bool overwrite = RepositoryOptions.getOverwriteOnSave(userProfile);
							bool historyCached = repositoryContext.isItemHistoryCached(session.reference);
							ItemThumbnail thumbnail = repository.updateItem(userContext, session.reference, workspace, "", overwrite, historyCached);
							repositoryContext.updateItem(thumbnail);
						}
					}
					// Runs for every completed launch, whether or not it was uploaded, including
					// read-only copies.
					removeTempFileAndDir(filePath);
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.report(problem);
			}
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone() 
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString() 
		{
			return ObjectImpl.jloToString(this);
		}

		[InnerAttribute]
		[JavaFlags(50)]
		private sealed class ProcessCompleteInvoker : com.ms.lang.Delegate
		{
			public ProcessCompleteInvoker(Object @object, String method) : base(@object, method, "()V")
			{
			}

			public void invoke(Object argument)
			{
				((RepositoryAppLauncher.ProcessCompleteInvoker.ProcessCompleteHelper)__sysDelegate).Invoke(argument);
			}

			[JavaFlags(4227073)]
			public override String ToString() 
			{
				return ObjectImpl.jloToString(this);
			}

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public override System.Delegate createDelegateHelper(Object @object, String method) 
			{
				// The helper delegate type is looked up by its nested name, which must match the
				// nesting of the classes below.
				System.Type helperType = GetType().Assembly.GetType("com.renvonix.repository.client.RepositoryAppLauncher+ProcessCompleteInvoker+ProcessCompleteHelper");
				if (method == null)
					throw new java.lang.NullPointerException();
				return System.Delegate.CreateDelegate(helperType, @object, method);
			}

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public override Object dynamicInvokeHelper(Object[] args) 
			{
				// Only the first argument is forwarded, so args must contain at least one element.
				Object[] invokeArgs = new Object[args.Length];
				ProcessCompleteInvoker.ProcessCompleteHelper helper = (RepositoryAppLauncher.ProcessCompleteInvoker.ProcessCompleteHelper)__sysDelegate;
				invokeArgs[0] = args[0];
				return helper.DynamicInvoke(invokeArgs);
			}

			[JavaFlags(32818)]
			[InnerAttribute]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			internal delegate void ProcessCompleteHelper(Object argument);
	
		}

		[InnerAttribute]
		[JavaFlags(34)]
		private class SessionInfo
		{
			public RepositoryReference reference;
			public long startTime;

			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private RepositoryAppLauncher outer;

			[JavaFlags(2)]
			public SessionInfo(RepositoryAppLauncher launcher)
			{
					this.outer = launcher;
					if (launcher == null)
						ObjectImpl.getClass(launcher);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone() 
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString() 
			{
				return ObjectImpl.jloToString(this);
			}

		}
	}
}
