#pragma warning disable 109  // Disable the 'no keyword' warning.
#pragma warning disable 108  // Disable the 'member hides inherited member' warning.

using System;
using com.renvonix.admin;
using com.renvonix.os;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
using java.util;
using System.Runtime.InteropServices;
using StringBuffer = java.lang.StringBuffer;
using Array = System.Array;
using Guid = com.renvonix.utils.Guid;
namespace com.renvonix.repository
{
	public sealed partial class RepositoryProviderManager : com.renvonix.utils.IAutoSingleton
	{
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32778)]
		private static  java.lang.Class cf = java.lang.Class.FromType(typeof(RepositoryProviderManager));
		private static  RepositoryProviderManager singleton;
		readonly private  SList providers;
		readonly private  com.fenvovio.jgl.HashMap fileSystemRepositories;
		readonly private  com.fenvovio.jgl.HashMap openFileItemStorageMap;
		readonly private  Guid fileSystemGuid;
		private  IRepositoryProvider fileRepositoryProvider;
		private  IThreadBroker threadBroker;
		
        
        private RepositoryProviderManager()
        {
            providers = new SList();
            fileSystemRepositories = new com.fenvovio.jgl.HashMap();
            openFileItemStorageMap = new com.fenvovio.jgl.HashMap();
            // A fresh guid per instance, so it changes when the singleton is rebuilt after
            // selfDestruct.
            fileSystemGuid = OSAdapter.getSingleton().createNewGuid();
            // Registration lets the application context call selfDestruct on shutdown.
            ApplicationContext.getSingleton().registerAutoSingleton(this);
        }
        
        /// <summary> Accessor for the singleton that manages repository providers.
        /// 
        /// </summary>
        /// <returns> singleton
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static RepositoryProviderManager getSingleton()
        {
            // Locks on cf while selfDestruct locks on the class object of this type; both must
            // name the same object for creation and teardown to be ordered.
            lock (cf)
            {
                if (singleton == null)
                    singleton = new RepositoryProviderManager();
                
                return singleton;
            }
        } //getSingleton
        
		/// <summary> Destructor that gets a callback from UserContext during 
		/// the shutdown process.
		/// 
		/// </summary>
		/// <seealso cref="com.renvonix.admin.UserContext.handleLogout(IClient)">
		/// </seealso>
		public void  selfDestruct()
		{
			lock (java.lang.Class.FromType(typeof(RepositoryProviderManager)))
			{
				// Only drops the reference; open storages in openFileItemStorageMap are not
				// released here.
				singleton = null;
			}
		} //selfDestruct
		
        public Guid getGuidForFileSytem()
        {
            return fileSystemGuid;
        } //getGuidForFileSytem

        /// <summary>
        /// The file system repository for the identifier: the one made earlier, or a new one from
        /// the registered file repository provider, kept for later calls and for
        /// registerFileRepositories. Null when there is no such provider or it declines.
        /// </summary>
        private IRepository getFileSystemRepository(UserContext userContext, RepositoryIdentifier identifier)
        {
            IRepository repository = (IRepository) fileSystemRepositories.get(identifier);
            if (repository == null && fileRepositoryProvider != null)
            {
                repository = fileRepositoryProvider.getRepository(userContext, identifier);
                if (repository != null)
                    fileSystemRepositories.add(identifier, repository);
            }
            return repository;
        } //getFileSystemRepository
        
		/// <summary> Uses the registered providers, in sequence, to create
		/// a repository for the input identifier
		/// </summary>
		/// <param name="identifier">The name, type and persistence data for a repository
		/// </param>
		/// <returns> A repository accessible for this user.
		/// </returns>
		/// <exception cref="com.renvonix.repository.RepositoryException">
		///	Thrown is a repository cannot be created due to 
		/// errors such as repository unavailability or an
		/// unknown identifier.
		/// </exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public IRepository getRepository(UserContext userContext, RepositoryIdentifier identifier)
		{
			// Type 1 identifiers try the file system repositories first and fall through to the
			// providers if none is found.
			if (identifier.type == 1)
			{
				IRepository repository = getFileSystemRepository(userContext, identifier);
				if (repository != null)
					return repository;
			} // if
			// Providers are asked in registered order and the first non-null answer wins; a
			// provider that throws is skipped.
			for (int idx = 0; idx < providers.size(); idx++)
			{
				try
				{
					IRepositoryProvider provider = (IRepositoryProvider) providers.at(idx);
					IRepository repository = provider.getRepository(userContext, identifier);
					if (repository != null)
					{
						return repository;
					} // if
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				}
			} // for
			// Reached when no provider yields a repository, including when every one threw.
			throw new RepositoryUserException("ERR_REPO_REPO_NOT_FOUND", identifier.name);
		} //getRepository
		
        /// <summary>
        /// Returns the storage(file) object opened earlier by sub - systems
        /// </summary>
        /// <param name="filePath">Key to get the storage object</param>
        /// <returns>returns storage object</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public IStorage getStorageForFileItem(string filePath)
        {
            IStorage lockedStorage = (IStorage) openFileItemStorageMap.get(filePath);

            return lockedStorage;
        }//getStorageForFileItem
        
        /// <summary>
        /// Checks whether the parameter passed belongs to the file vault repositories.
        /// </summary>
        /// <param name="userContext">session information</param>
        /// <param name="ref">repository reference to be verified</param>
        /// <returns>true if it belongs to the file vault repository false otherwise</returns>
        public bool isFileVaultReference(UserContext userContext, RepositoryReference @ref)
        {
            try
            {
                IRepository aRepository = getRepository(userContext, @ref.getRepositoryIdentifier());
                // Any lookup failure counts as not a vault reference.
                return (aRepository is IFileVaultRepository);
            }
            catch (System.Exception e)
            {
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
            }
            return false;
        }//isFileVaultReference
    	
        /// <summary>
        /// Checks whether the repository reference is a file repository.
        /// </summary>
        /// <param name="userContext">User Session Information</param>
        /// <param name="ref">Repository Information</param>
        /// <returns>true if file repository false otherwise</returns>
        public bool isWindowsFileReference(UserContext userContext, RepositoryReference @ref)
        {
            try
            {
                IRepository aRepository = getRepository(userContext, @ref.getRepositoryIdentifier());
                // A vault repository is also a file system repository, so it is excluded
                // explicitly.
                return((aRepository is IFileSystemRepository) && !(aRepository is IFileVaultRepository)); 
            }
            catch (System.Exception e)
            {
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
            }
            return false;
        }//isWindowsFileReference
        
		/// <summary> Accessor for special item type handler used to enforce open rights.
		/// For file items, the handler opens the storage for some known location
		/// and manages the storage for multiple locks on the file.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void  lockStorageForFileItem(System.String filePath)
		{
			// With a broker set, the open runs through it on the window thread, since the
			// structured storage call may need that thread.
			RepositoryProviderManager thisObject = this;
			if (threadBroker == null)
				thisObject.lockFileStorage(filePath);
			else
				threadBroker.execute(null, new LockStorageFunction(this), filePath, null);
		} //lockStorageForFileItem

        /// <summary>
        /// Asks all known file - type repositories to make themselves known in
        /// the administration user session.
        /// </summary>
        /// <param name="userContext">Administration session that holds user and database info</param>
        public void registerFileRepositories(UserContext userContext)
        {
            Enumeration ite = fileSystemRepositories.elements();
            while (ite.hasMoreElements())
            {
                IFileSystemRepository fsRepository = (IFileSystemRepository)ite.nextElement();
                fsRepository.registerWithAdmin(userContext);
            } // while
        } //registerFileRepositories
        
        /// <summary>
        /// Registers the specifed server repository provider as a file repositoy provider.
        /// You can use the <CODE>getRepository()</CODE> method to access repositories through
        /// any registered provider.
        /// </summary>
        /// <param name="provider">The server repository provider to register.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void  registerFileRepositoryProvider(IRepositoryProvider provider)
        {
            fileRepositoryProvider = provider;
        }
        
		/// <summary> Registers the specifed repository provider</summary>
		/// <param name="provider">The repository provider to register.
		/// You can use the <CODE>getRepository()</CODE> method to access repositories through
		/// any registered provider.
		/// </param>
		/// <param name="priority">true to place this provider first in the registered order
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void  registerProvider(IRepositoryProvider provider, bool priority)
		{
			// A provider already registered keeps its place; calling again with priority true does
			// not move it to the front.
			if (!providers.contains(provider))
			{
				if (priority)
					providers.pushFront(provider);
				else
					providers.pushBack(provider);
			}
		} //registerProvider
		
        /// <summary>
        /// Stores a broker for invocation events that need access to the main window thread
        /// (and may have originated off-thread)
        /// </summary>
        /// <param name="threadBroker">The broker for making invocation calls on the main window thread
        /// if the repository provider needs to do this (ugh)</param>
        public void setUIThreadBroker(IThreadBroker threadBroker)
        {
            this.threadBroker = threadBroker;
        }
        
		/// <summary> Releases open rights on the file storage.
		/// If all open rights are gone, the file is closed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void  unlockStorageForFileItem(System.String filePath)
		{
			RepositoryProviderManager thisObject = this;
			// Paths never locked, or already unlocked, are ignored, so repeated unlocks are
			// harmless.
			System.Object openStorage = openFileItemStorageMap.get(filePath);
			if (openStorage == null)
			{
				return ;
			} // if
			try
			{
				if (threadBroker == null)
					thisObject.unlockStorage(filePath);
				else
					threadBroker.execute(null, new UnlockStorageFunction(this), filePath, null);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                // Release failures are only logged; the caller is not told.
                ApplicationContext.log("Exception : "+t.getMessage());
			}
		}//unlockStorageForFileItem

        /// <summary>
        /// Release the storage object of the file
        /// </summary>
        /// <param name="filePath">File Path key to locate the corresponding storage object</param>
        private void unlockStorage(string filePath)
        {
            System.Object lockedStorageKey = openFileItemStorageMap.get(filePath);

            IStorage lockedStorage = (IStorage)lockedStorageKey;
            
            // cleanup the path from fileToLock
            openFileItemStorageMap.remove(filePath);

            // Drops the COM reference, which ends the deny-write share on the file so others may
            // write it again.
            Marshal.ReleaseComObject(lockedStorage);
        } //unlockStorage

        /// <summary>
        /// Open and stores the file storage according to the directives provided
        /// </summary>
        /// <param name="fileToLock">file path of the file open</param>
        private void lockFileStorage(string fileToLock)
        {
            IStorage aStorage = null;
            
            // Open in transacted Read/Write mode, denying writes to others
            Ole32API.StgOpenStorage(fileToLock,
                null, // no parent storage object 
                STGM.TRANSACTED | STGM.SHARE_DENY_WRITE | STGM.READWRITE,
                System.IntPtr.Zero, 0, ref aStorage);

            if (aStorage == null)
                throw new COMException("Unable to open storage: " + fileToLock);
            
            // Keyed by the exact path string, so unlock must pass the same spelling, slashes and
            // case included.
            openFileItemStorageMap.add(fileToLock,
                                        aStorage);
        }
        
        /// <summary>
        /// Makes a Win98 style path string from original string    
        /// </summary>
        public static string makeWin98Compliant(string inputString)
        {
            // Only swaps forward slashes for backslashes, e.g. "a/b/c.doc" becomes "a\b\c.doc".
            return inputString.Replace('/', '\\');
        }

        /// <summary>
        /// Opens the file storage when invoked through the thread broker.
        /// </summary>
        public class LockStorageFunction : BinaryFunction
        {
            private RepositoryProviderManager owner;

            public LockStorageFunction(RepositoryProviderManager owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// The broker passes the file path as the first argument; the second is not used.
            /// </summary>
            public virtual object execute(object first, object dummy)
            {
                owner.lockFileStorage((string) first);
                return null;
            }
        } //LockStorageFunction

        /// <summary>
        /// Releases the file storage when invoked through the thread broker.
        /// </summary>
        public class UnlockStorageFunction : BinaryFunction
        {
            private RepositoryProviderManager owner;

            public UnlockStorageFunction(RepositoryProviderManager owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object first, object dummy)
            {
                owner.unlockStorage((string) first);
                return null;
            }
        } //UnlockStorageFunction
	} //RepositoryProviderManager
} //com.renvonix.repository
