/*
 * Lazily created process-wide helper that locks, unlocks and checks the lock state of file items
 * in repositories for the current client user. The instance registers itself with the application
 * context as an auto singleton and captures the user context once at creation. selfDestruct clears
 * the static reference, so the next getSingleton or initializeClass builds a new instance with the
 * user context current at that time. References that are not file references are ignored by all
 * three operations.
 */
namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.admin;
	using com.renvonix.client;
	using com.renvonix.server;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IAutoSingleton;")]
	public class FileRepositoryHelper : IAutoSingleton
	{
		private FileRepositoryHelper()
		{
			// Registration lets the application context call selfDestruct later; the user context
			// is read only here, so a different user needs a new instance.
			ApplicationContext ctx = ApplicationContext.getSingleton();
			ctx.registerAutoSingleton(this);

			this.userContext = ClientContext.getSingleton().getUserContext();
		}
		#region " IAutoSingleton "

		/// <summary>
		/// Only the static reference is cleared; code already holding the old instance keeps using
		/// it with its original user context.
		/// </summary>
		public virtual void  selfDestruct()
		{
			singleton = null;
		}
		#endregion

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public static FileRepositoryHelper getSingleton()
		{
			// Creation is guarded by the lock on the class object so only one instance is made under concurrent
			// calls.
			System.Object classLock = fileRepositoryHelperClass;
			// The monitor is released in finally, so if the constructor throws, singleton stays
			// null and a later call can retry creation.
			System.Threading.Monitor.Enter(classLock);
			try
			{
				if (singleton == null)
				{
					singleton = new FileRepositoryHelper();
				}
				return singleton;
			}
			finally
			{
				System.Threading.Monitor.Exit(classLock);
			}
		}
		
		/// <summary>
		/// Same creation path as getSingleton without returning the instance, for callers that only
		/// need it to exist.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public static void  initializeClass()
		{
			System.Object classLock = fileRepositoryHelperClass;
			System.Threading.Monitor.Enter(classLock);
			try
			{
				if (singleton == null)
				{
					singleton = new FileRepositoryHelper();
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(classLock);
			}
		}

		/// <summary>
		/// Reports whether an instance currently exists; the answer becomes false again after
		/// selfDestruct.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public static System.Boolean isClassInitialized()
		{
			System.Object classLock = fileRepositoryHelperClass;
			System.Threading.Monitor.Enter(classLock);
			try
			{
				return singleton != null;
			}
			finally
			{
				System.Threading.Monitor.Exit(classLock);
			}
		}
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
public virtual void  unlockItem(RepositoryReference repoReference, System.Boolean reportConflict)
		{
			// Non-file references return silently, so callers can pass any reference without
			// checking its kind first.
			if (!repoReference.isFileReference())
			{
				return ;
			}
			// The repository is looked up by the reference's identifier on every call, and the
			// single reference is wrapped in a one-element array because the repository call takes
			// a batch.
			IRepository repository = RepositoryProviderManager.getSingleton().getRepository(userContext, repoReference.getRepositoryIdentifier());
			RepositoryReference[] repoRef;
			repoRef = new RepositoryReference[1];
			repoRef[0] = repoReference;
			// reportConflict is passed through unchanged, and a RepositoryException from the
			// repository reaches the caller.
			repository.unlockItem(userContext, repoRef, reportConflict);
		}
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
public virtual void  lockItem(RepositoryReference repoReference, System.Boolean reportConflict)
		{
			// Mirrors unlockItem: non-file references are skipped and the one reference is sent as
			// a one-element batch.
			if (!repoReference.isFileReference())
			{
				return ;
			}

			IRepository repository = RepositoryProviderManager.getSingleton().getRepository(this.userContext, repoReference.getRepositoryIdentifier());
			RepositoryReference[] repoRef;
			repoRef = new RepositoryReference[1];
			repoRef[0] = repoReference;
			repository.lockItem(userContext, repoRef, reportConflict);
		}
		
		/// <summary> Checks to see if an item is currently checked out (locked).  This is for part files only
		/// 
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
public virtual System.Boolean isLockedNow(RepositoryReference repoReference)
		{
			// A non-file reference is never reported as locked.
			if (!repoReference.isFileReference())
				return false;

			// The lookup uses a name derived from the display string plus the extension for the
			// item type, adjusted by makeWin98Compliant, not the reference itself.
			System.String displayName = repoReference.toDisplayString();
			displayName = displayName + RepositoryReference.getFileExtensionFromItemType(repoReference.getItemType());
			displayName = RepositoryProviderManager.makeWin98Compliant(displayName);

			IStorage checkFile;
			checkFile = RepositoryProviderManager.getSingleton().getStorageForFileItem(displayName);
			System.Boolean isLockedNow;
			// Locked means a storage exists under that name; a null result means not locked.
			isLockedNow = checkFile != null;

			return isLockedNow;
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// Captured once in the constructor and used for every repository lookup and lock call.
		/// </summary>
		private com.renvonix.admin.UserContext userContext;
		private static FileRepositoryHelper singleton; //= null
		/// <summary>
		/// Class object used as the monitor by all three static methods.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)][JavaFlags(32778)]
		private static java.lang.Class fileRepositoryHelperClass = java.lang.Class.FromType(typeof(FileRepositoryHelper));
	} //end of class FileRepositoryHelper
} //end of namespace com.renvonix.repository.client
