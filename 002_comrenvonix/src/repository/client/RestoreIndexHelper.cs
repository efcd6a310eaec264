/*
 * Tracks, for one user, the items that can be restored: a registry index with one subkey per
 * restore file name, and a folder on disk that holds the restore files. Each index subkey stores
 * the root reference, a count of affected files and an online-access flag, read back by the
 * getters by file name. The index key lies under the Renvonix key, then User Settings, then the
 * user's string form, then RestoreIndex; the folder is RestoreItems under the common application
 * data directory, then the user's string form. cleanupRecoveryData empties both.
 */
namespace com.renvonix.repository.client
{
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using User = com.renvonix.utils.User;
	using RegistryKey = com.ms.wfc.app.RegistryKey;
	using File = com.ms.wfc.io.File;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using ThrowableWrapper = com.ms.vjsharp.lang.ThrowableWrapper;
	using Integer = java.lang.Integer;
	using Throwable = java.lang.Throwable;
	using System;
	using System.Runtime.CompilerServices;
	
	public partial class RestoreIndexHelper
	{
		private readonly RegistryKey restoreIndexKey;
		private readonly RegistryKey userSettings;
		private com.renvonix.utils.User user;
		/// <summary>
		/// These names fix where the index lives and which values each item holds; changing one
		/// leaves existing entries unreachable under the new name.
		/// </summary>
		public static System.String RecoveryKey = "RestoreIndex";
		public static System.String CountKey = "Count";
		public static System.String RootKey = "Root";
		public static System.String OnlineKey = "OnlineAccessRequried";
		public static System.String RecoveryFolder = "RestoreItems";
		
		public RestoreIndexHelper(User user)
		{
			RegistryKey renvonixRegKey = null;
			this.user = user;
			try
			{
				// If the lookup throws, the exception is only logged and renvonixRegKey stays null,
				// so the createSubKey call below then fails.
				renvonixRegKey = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
			}
			catch (System.Exception e)
			{
				Throwable t;
				ApplicationContext.logException(t = ThrowableWrapper.wrapThrowable(e));
			}
			RegistryKey renvonixUserSetingsRegKey = renvonixRegKey.createSubKey("User Settings");
			userSettings = renvonixUserSetingsRegKey.createSubKey(user.ToString());
			// The index key is fixed once here, so every later call works on this user's index
			// only.
			restoreIndexKey = userSettings.createSubKey(RecoveryKey);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  addRestoreIndexItem(System.String restoreFileName, System.String OriginalRVR, int count)
		{
			// Same as the four-argument form with online access not required.
			addRestoreIndexItem(restoreFileName, OriginalRVR, count, false);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  addRestoreIndexItem(System.String restoreFileName, System.String OriginalRVR, int count, bool onlineAccessRequired)
		{
			// get a child registry key
			RegistryKey itemKey = restoreIndexKey.createSubKey(restoreFileName);
			System.String s = (System.String) itemKey.getValue(restoreFileName);
			// Values are only written when getValue returns null for a value named after the file,
			// so an existing entry keeps its stored values.
			if (s == null)
			{
				// save off the root RVR & number of files affected 
				itemKey.setValue(RootKey, OriginalRVR);
				itemKey.setValue(CountKey, new Integer(count));
				// Stored as 1 or 0; getOnlineAccessRequried treats only 1 as true.
				itemKey.setValue(OnlineKey, new Integer(onlineAccessRequired?1:0));
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  deleteRestoreIndexItem(System.String restoreFileName)
		{
			// A null name is ignored, and a name with no subkey is skipped, so deleting an unknown
			// item is a no-op.
			if (restoreFileName == null)
				return ;
			
			RegistryKey itemKey = restoreIndexKey.getSubKey(restoreFileName);
			if (itemKey != null)
			{
				restoreIndexKey.deleteSubKeyTree(restoreFileName);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int getRestoreIndexItemsCount()
		{
			return restoreIndexKey.getSubKeyCount();
		}
		
		public virtual System.String[] getRestoreIndexItems()
		{
			// One name per indexed item; these are the names the getters below take.
			return restoreIndexKey.getSubKeyNames();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool isItemIndexed(System.String restoreFileName)
		{
			RegistryKey itemKey = restoreIndexKey.getSubKey(restoreFileName);
			return (itemKey != null);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual System.String getTargetReference(System.String restoreFileName)
		{
			RegistryKey itemKey = restoreIndexKey.getSubKey(restoreFileName);
			// The item must already be indexed (see isItemIndexed); the getters below need its
			// subkey too.
			return (System.String) itemKey.getValue(RootKey);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual Integer getNumFilesAffected(System.String restoreFileName)
		{
			RegistryKey itemKey = restoreIndexKey.getSubKey(restoreFileName);
			return (Integer) itemKey.getValue(CountKey);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool getOnlineAccessRequried(System.String restoreFileName)
		{
			RegistryKey itemKey = restoreIndexKey.getSubKey(restoreFileName);
			Integer ol = (Integer) itemKey.getValue(OnlineKey);
			return (ol.intValue() == 1);
		}
		
		public virtual System.String getRestoreFolder()
		{
			System.String apath = ApplicationContext.getCommonAppDataDirectoryPath();
			System.String recoverpath = File.combine(apath, RecoveryFolder);
			// For example, a common data path P gives P\RestoreItems\<user string>, the same user
			// string that names the registry key.
			return File.combine(recoverpath, user.ToString());
		}
		
		/// <summary>
		/// Makes the restore folder with any missing parents; false when it can't be made.
		/// </summary>
		public virtual bool createRestoreFolder()
		{
			try
			{
				System.IO.Directory.CreateDirectory(getRestoreFolder());
				return true;
			}
			catch (System.Exception e)
			{
				ApplicationContext.logException(ThrowableWrapper.wrapThrowable(e));
				return false;
			}
		}
		
		/// <summary>Deletes the restore files of this user, and their folder.</summary>
		public virtual void  deleteAllRecoveryData()
		{
			System.String folder = getRestoreFolder();
			// The Exists check makes the call a no-op when nothing was saved; the true flag
			// deletes the files inside along with the folder.
			if (System.IO.Directory.Exists(folder))
				System.IO.Directory.Delete(folder, true);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  deleteAllKeysInIndex()
		{
			// Names are read up front and each subtree deleted in turn; the RestoreIndex key
			// itself stays, so later adds still work.
			System.String[] names = restoreIndexKey.getSubKeyNames();
			for (int i = 0; i < names.Length; i++)
				restoreIndexKey.deleteSubKeyTree(names[i]);
		}
		
		public virtual bool restoreItemsPresent()
		{
			// Same test as getRestoreIndexItemsCount() > 0, but taken without the instance lock.
			int count = restoreIndexKey.getSubKeyCount();
			if (count > 0)
			{
				return true;
			}
			return false;
		}
		
		public virtual void  cleanupRecoveryData()
		{
			// Files go first; if deleting them throws, the exception leaves the method and the
			// index keys are left in place.
			deleteAllRecoveryData();
			deleteAllKeysInIndex();
		}
		
		/// <returns> a string representation of the object.
		/// </returns>
		public  override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		/// <summary> Clones the object.
		/// 
		/// </summary>
		/// <returns> A clone of this instance.
		/// </returns>
		/// <exception cref="java.lang.CloneNotSupportedException">if the object's class does not support cloning.
		/// </exception>
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
