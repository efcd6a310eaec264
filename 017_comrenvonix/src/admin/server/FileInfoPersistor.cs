/*
 * Keeps per-user server data as files under the application's user directory. Each user's home
 * folder under Users holds a profile, a system info file and a publishing file, plus Teams and
 * Repositories subfolders, and the private path helpers build every location from the user name,
 * the encoded team name or the repository Guid. Profile writes go through queuePersist into
 * changedMap and reach disk only when flush runs. Profile reads go through depersistObject, and a
 * missing, unreadable or too-old profile is replaced by a fresh default. backup copies changed
 * files per user into a backup folder under read locks from a synchronizer callback, recording
 * each handled source file in a shared FileSet so the last pass over the home folder skips them.
 * Each nested FilenameFilter does its work inside accept and returns false, so the arrays returned
 * by File.list go unused.
 */
using System;
using System.ComponentModel;
using System.IO;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.io;
using com.renvonix.repository;
using File = java.io.File;
using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.admin.server
{
	/// <summary>
	/// File-system-based persistence of server objects
	/// </summary>
	[JavaInterfaces("1;com/renvonix/admin/server/IFileInfoPersistor;")]
	public sealed class FileInfoPersistor : IFileInfoPersistor
	{
		/// <summary>
		/// Folder under the user directory path that holds one home folder per user; a folder with
		/// the same name is created inside a backup directory.
		/// </summary>
		[JavaFlags(24)]
		public const String USERS_DIRECTORY = "Users";
		/// <summary>
		/// Folder under the user directory path that the constructor creates and getMailDirectory
		/// returns.
		/// </summary>
		[JavaFlags(24)]
		public const String MAIL_DIRECTORY = "Mail";
		/// <summary>
		/// Subfolders of a user's home; the same Teams and Repositories names are reused for the
		/// matching folders in the user's backup folder.
		/// </summary>
		private const String TEAMS_DIRECTORY = "Teams";
		private const String REPOSITORIES_DIRECTORY = "Repositories";
		private const String DOMAINS_DIRECTORY = "Domains";
		/// <summary>
		/// Subfolder of a home that backup leaves out of the final pass over remaining files.
		/// </summary>
		private const String MAILBOX_DIRECTORY = "Mailbox";
		/// <summary>
		/// File names directly inside a user's home; backup uses the same names for the copies in
		/// the user's backup folder.
		/// </summary>
		private const String USER_PUBLISHING_FILE = "User.publishing";
		private const String USER_PROFILE_FILE = "User.profile";
		private const String USER_SYSTEM_FILE = "User.system";
		/// <summary>
		/// Files inside a repository folder; the Repository.all file is a marker, and
		/// getCanPublishRepositoryToAll tests only whether it exists.
		/// </summary>
		private const String REPOSITORY_PUBLISHING_FILE = "Repository.publishing";
		private const String REPOSITORY_PUBLISH_TO_ALL_FILE = "Repository.all";
		/// <summary>
		/// Suffixes added to the encoded team name, so one team gives three sibling files in Teams:
		/// encoded name plus .team, plus .system and plus .publishing.
		/// </summary>
		private const String TEAM_FILE_EXTENSION = ".team";
		private const String TEAM_SYSTEM_FILE_EXTENSION = ".system";
		private const String TEAM_PUBLISHING_FILE_EXTENSION = ".publishing";
		private static readonly String MESSAGE_FORWARDING_KEY;
		[JavaFlags(16)]
		public readonly File localUsersDirectory;
		[JavaFlags(16)]
		public readonly File domainsDirectory;
		[JavaFlags(16)]
		public readonly File mailDirectory;
		
		/// <summary>
		/// Pending writes keyed by target File, filled by queuePersist and drained by flush;
		/// nothing queued here reaches disk before flush runs.
		/// </summary>
		private readonly HashMap changedMap;
		/// <summary>
		/// Creates new FileInfoPersistor
		/// </summary>
		[JavaFlags(0)]
		public FileInfoPersistor()
		{
			// The three top folders are created eagerly, and the result of each mkdirs call is not
			// checked.
			changedMap = new HashMap();
			localUsersDirectory = new File(ApplicationContext.getUserDirectoryPath(), USERS_DIRECTORY);
			localUsersDirectory.mkdirs();
			domainsDirectory = new File(ApplicationContext.getUserDirectoryPath(), DOMAINS_DIRECTORY);
			domainsDirectory.mkdirs();
			mailDirectory = new File(ApplicationContext.getUserDirectoryPath(), MAIL_DIRECTORY);
			mailDirectory.mkdirs();
		}
		/// <summary>
		/// A user counts as known when User.system exists in the home folder; readUserPublishing
		/// and readUserSystemInfo branch on this test.
		/// </summary>
		public bool hasUserInfo(BoundUser owner)
		{
			return getUserSystemInfoFile(owner).exists();
		}
		/// <summary>
		/// Writes each queued file/object pair through persistObject in map order, then empties the
		/// map. persistObject swallows its own failures and reports them through
		/// ApplicationContext.advise, so a failed write is still dropped from the queue.
		/// </summary>
		public void flush()
		{
			// pop sits in finally so it runs even when the body returns or throws; every traced
			// method in this class uses the same pairing.
			Object aspectB04136 = Tracer.push(this, "flush", new Object[0]);
			
			try
			{
				ForwardIterator iterator = changedMap.start();
				while (!iterator.atEnd())
				{
					
					Pair pair = (Pair)iterator.get();
					File file = (File)pair.first;
					Object objectToPersist = pair.second;
					persistObject(file, objectToPersist);
					iterator.advance();
				}
				// Cleared only after the loop, so an exception escaping the loop leaves every
				// entry queued for the next flush.
				changedMap.clear();
			}
			finally
			{
				Tracer.pop(aspectB04136);
			}
		}
		/// <summary>
		/// Deletes the team's .team, .system and .publishing files. Delete results are ignored, so
		/// a missing file does not stop the other two from being removed.
		/// </summary>
		public void removeTeam(BoundUser owner,TeamThumbnail teamThumbnail)
		{
			Object aspectB46442 = Tracer.push(this, "removeTeam", new Object[] { owner, teamThumbnail });
			
			try
			{
				File file = getTeamFile(owner, teamThumbnail);
				file.delete();
				File file2 = getTeamSystemInfoFile(owner, teamThumbnail);
				file2.delete();
				File file3 = getTeamPublishingFile(owner, teamThumbnail);
				file3.delete();
			}
			finally
			{
				Tracer.pop(aspectB46442);
			}
		}
		/// <summary>
		/// Gives the repository folder a .name marker for the current name. For a name Alpha it
		/// looks for the safe-encoded form of Alpha plus .name and returns if that file exists;
		/// otherwise it deletes every .name file in the folder and creates an empty one for the new
		/// name. All exceptions are swallowed.
		/// </summary>
		public void resetRepositoryNameExternal(BoundUser owner,RepositoryIdentifier repositoryIdentifier)
		{
			Object aspectB04136 = Tracer.push(this, "resetRepositoryNameExternal", new Object[] { owner, repositoryIdentifier });
			
			
			try
			{
				File file = getRepositoryDirectory(owner, repositoryIdentifier);
				File file2 = new File(file.getAbsolutePath() + File.separator + FileHelper.encodeToSafeFileName(repositoryIdentifier.name) + ".name");
				if (file2.exists())
				{
					return;
				}
				// list is called only so that NameMarkerFilter.accept deletes the old markers; its
				// return value is discarded.
				file.list(new NameMarkerFilter(this));
				// Opening and closing the stream creates the empty marker; if the repository
				// folder is missing this throws, and the catch below swallows it.
				FileOutputStream fileOutputStream = new FileOutputStream(file2);
				fileOutputStream.close();
			}
			catch (System.Exception)
			{
			}
			finally
			{
				Tracer.pop(aspectB04136);
			}
		}
		public Publishing3 readRepositoryPublishing(BoundUser owner,RepositoryIdentifier repositoryIdentifier,Guid ownerPrincipalID)
		{
			// A repository with no file yet (a client's repository the server has not seen) starts unpublished.
			return getRepositoryPublishingFile(owner, repositoryIdentifier).exists() ? null : new Publishing3(ownerPrincipalID);
		}
		public Team3 readTeam(BoundUser owner,TeamThumbnail teamThumbnail)
		{
			return null;
		}
		public Publishing3 readTeamPublishing(BoundUser owner,TeamThumbnail teamThumbnail,Guid ownerPrincipalID)
		{
			return null;
		}
		public TeamSystemInfo readTeamSystemInfo(BoundUser owner,TeamThumbnail teamThumbnail)
		{
			return null;
		}
		public Publishing3 readUserPublishing(BoundUser owner,Guid userPrincipalID)
		{
			// A user with no file yet (an account just made) starts unpublished.
			return hasUserInfo(owner) ? null : new Publishing3(userPrincipalID);
		}
		public UserSystemInfo readUserSystemInfo(BoundUser owner)
		{
			// A user with no file yet (an account just made) starts with a new system info.
			return hasUserInfo(owner) ? null : new UserSystemInfo();
		}
		public void writeRepositoryPublishing(BoundUser owner,RepositoryIdentifier repositoryIdentifier,Publishing3 publishing)
		{
		}
		public void writeTeam(BoundUser owner,TeamThumbnail teamThumbnail,Team3 team,TeamSystemInfo teamSystemInfo,HashSet dummy)
		{
		}
		public void writeTeamPublishing(BoundUser owner,TeamThumbnail teamThumbnail,Publishing3 publishing)
		{
		}
		public void writeUserPublishing(BoundUser owner,Publishing3 publishing)
		{
		}
		public void writeUserSystemInfo(BoundUser owner,UserSystemInfo userSystemInfo)
		{
		}
		/// <summary>
		/// @throws AdminException
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void backup(File backupDir,com.renvonix.utils.User[] users,String serverAlias,com.renvonix.repository.server.RepositoryService repositoryService,Array backupLog,ISystemInfoSynchronizerCallback synchronizerCallback)
		{
			String errorMessage;
			// Setup failures are both logged into backupLog and thrown as AdminException; per-user
			// and per-file failures further on are only logged, so the run continues.
			if (!backupDir.exists() || !backupDir.isDirectory())
			{
				errorMessage = "Directory " + backupDir + " does not exist";
				backupLog.add(errorMessage);
				throw new AdminException(errorMessage, false);
			}
			if (!localUsersDirectory.exists() || !localUsersDirectory.isDirectory())
			{
				errorMessage = "Directory " + localUsersDirectory + " does not exist";
				backupLog.add(errorMessage);
				throw new AdminException(errorMessage, false);
			}
			File file = new File(backupDir, USERS_DIRECTORY);
			if (!file.exists() && !file.mkdirs())
			{
				errorMessage = "Could not create directory " + file;
				backupLog.add(errorMessage);
				throw new AdminException(errorMessage, false);
			}
			for (int i = 0; i < users.Length; i++)
			{
				// Each user is bound to serverAlias to form the owner that every part method
				// receives.
				BoundUser owner = new BoundUser(users[i], serverAlias);
				String userName = owner.getUserName();
				File file2 = new File(localUsersDirectory, userName);
				// A user without a folder under localUsersDirectory is skipped with no log entry.
				if (file2.exists())
				{
					File file3 = new File(file, userName);
					if (file2.exists() && file2.isDirectory())
					{
						if (!file3.exists() && !file3.mkdir())
						{
							backupLog.add("Could not create directory " + file3);
						}
						else
						{
							// backedUpSet is fresh for each user and collects every source file
							// the part methods touch, whether or not it was copied, so
							// backupUserExtra skips those files.
							FileSet backedUpSet = new FileSet();
							backupUserProfile(owner, file3, backedUpSet, backupLog, synchronizerCallback);
							backupUserSystemInfo(owner, file3, backedUpSet, backupLog, synchronizerCallback);
							backupUserPublishing(owner, file3, backedUpSet, backupLog, synchronizerCallback);
							backupUserRepositories(owner, file3, repositoryService, backedUpSet, backupLog, synchronizerCallback);
							backupUserTeams(owner, file3, backedUpSet, backupLog, synchronizerCallback);
							// The mailbox folder is excluded from the extra pass; backupUserExtra
							// compares each folder it reaches against this set.
							FileSet omitDirSet = new FileSet();
							omitDirSet.put(getMailboxDirectory(owner));
							backupUserExtra(file2, file3, omitDirSet, backedUpSet, backupLog);
						}
					}
				}
			}
		}
		public bool getCanPublishRepositoryToAll(BoundUser owner,com.renvonix.repository.RepositoryIdentifier repositoryIdentifier)
		{
			// Only the marker's existence matters; its content is never read.
			File file = getRepositoryPublishToAllFile(owner, repositoryIdentifier);
			return file.exists();
		}
		public File getDomainsDirectory()
		{
			return domainsDirectory;
		}
		public File getLocalUsersDirectory()
		{
			return localUsersDirectory;
		}
		public File getMailDirectory()
		{
			return mailDirectory;
		}
		public File getRepositoryDirectory(com.renvonix.utils.User owner,com.renvonix.repository.RepositoryIdentifier repositoryIdentifier)
		{
			// The repository folder is home/Repositories/<Guid string>. Only the Guid is used, so
			// identifiers that differ only in name map to the same folder.
			return new File(getRepositoriesDirectory(owner), repositoryIdentifier.guid.ToString());
		}
		public File getRepositoryPublishToAllFile(com.renvonix.utils.User owner,com.renvonix.repository.RepositoryIdentifier repositoryIdentifier)
		{
			return new File(getRepositoryDirectory(owner, repositoryIdentifier), REPOSITORY_PUBLISH_TO_ALL_FILE);
		}
		public Profile getUserProfile(BoundUser owner)
		{
			Object aspectB15748 = Tracer.push(this, "getUserProfile", new Object[] { owner });
			
			
			try
			{
				// readUserProfile may create and write a default profile, so this getter can
				// change the disk.
				return this.readUserProfile(owner);
			}
			finally
			{
				Tracer.pop(aspectB15748);
			}
		}
		/// <summary>
		/// Builds a profile with two nested option profiles. Collaboration defaults get the given
		/// publish flag and caching turned on; messaging defaults get forwardingOptions under
		/// Message Forwarding. The current build number is stored under BUILD_NUMBER.
		/// </summary>
		public Profile newUserProfile(bool isPublishedToAll,int forwardingOptions)
		{
			Object aspectB15748 = Tracer.push(this, "newUserProfile", new Object[] { new java.lang.Boolean(isPublishedToAll), new java.lang.Integer(forwardingOptions) });
			
			
			try
			{
				Profile profile = new Profile();
				Profile profile2 = new Profile();
				com.renvonix.collaboration.CollaborationOptions.setDefaults(profile2);
				profile.setValue("Collaboration.Options", profile2);
				// The overrides are set after setDefaults, so they replace any default value
				// stored under the same key.
				profile2.setValue("Publish User", new java.lang.Boolean(isPublishedToAll));
				profile2.setValue("Cache Data", new java.lang.Boolean(true));
				Profile profile3 = new Profile();
				com.renvonix.messaging.MessagingOptions.setDefaults(profile3);
				profile3.setValue("Message Forwarding", forwardingOptions);
				profile.setValue("Messaging.Options", profile3);
				profile.setValue("BUILD_NUMBER", new ProductVersion().getBuildNumber());
				return profile;
			}
			finally
			{
				Tracer.pop(aspectB15748);
			}
		}
		/// <summary>
		/// Only creates the repository folder and its parents, then returns it; no files are
		/// written.
		/// </summary>
		public File restoreRepository(BoundUser owner,RepositoryIdentifier repositoryIdentifier)
		{
			Object aspectB04136 = Tracer.push(this, "restoreRepository", new Object[] { owner, repositoryIdentifier });
			
			
			try
			{
				File repositoryDirectory = getRepositoryDirectory(owner, repositoryIdentifier);
				repositoryDirectory.mkdirs();
				return repositoryDirectory;
			}
			finally
			{
				Tracer.pop(aspectB04136);
			}
		}
		/// <summary>
		/// Creates the owner's Teams folder; teamThumbnail appears only in the trace.
		/// </summary>
		public void restoreTeam(BoundUser owner,TeamThumbnail teamThumbnail)
		{
			Object aspectB10193 = Tracer.push(this, "restoreTeam", new Object[] { owner, teamThumbnail });
			
			
			try
			{
				File teamsDirectory = this.getTeamsDirectory(owner);
				teamsDirectory.mkdirs();
			}
			finally
			{
				Tracer.pop(aspectB10193);
			}
		}
		public void restoreUser(BoundUser owner)
		{
			Object aspectB11310 = Tracer.push(this, "restoreUser", new Object[] { owner });
			
			
			try
			{
				File homeDirectory = this.getHomeDirectory(owner);
				homeDirectory.mkdirs();
			}
			finally
			{
				Tracer.pop(aspectB11310);
			}
		}
		/// <summary>
		/// Returns the Guids of the subfolders of home/Repositories that ServerRepositoryFilter
		/// accepts. The Array is empty when the Repositories folder does not exist.
		/// </summary>
		public Sequence searchForServerRepositories(BoundUser owner)
		{
			Object aspectB04136 = Tracer.push(this, "searchForServerRepositories", new Object[] { owner });
			
			try
			{
				Array repositoryGuids = new Array();
				File repositoriesDirectory = this.getRepositoriesDirectory(owner);
				if (repositoriesDirectory.exists())
				{
					// The filter appends matches into repositoryGuids while list walks the folder.
					repositoriesDirectory.list(new ServerRepositoryFilter(this, repositoryGuids));
				}
				return repositoryGuids;
			}
			finally
			{
				Tracer.pop(aspectB04136);
			}
		}
		/// <summary>
		/// The profile is only queued and is written on the next flush. Until then getUserProfile
		/// reads the old file, because readUserProfile reads from disk and not from changedMap.
		/// </summary>
		public void setUserProfile(BoundUser owner,Profile userProfile)
		{
			Object aspectB15748 = Tracer.push(this, "setUserProfile", new Object[] { owner, userProfile });
			
			try
			{
				this.writeUserProfile(owner, userProfile);
			}
			finally
			{
				Tracer.pop(aspectB15748);
			}
		}
		/// <summary>
		/// Copies a folder tree into backupUserDir recursively. A folder in omitDirSet is skipped;
		/// otherwise the target folder is created and UserExtraBackupFilter copies the files and
		/// recurses into subfolders. If the target cannot be created, this is logged and the
		/// folder's contents are skipped.
		/// </summary>
		private void backupUserExtra(File userDir,File backupUserDir,FileSet omitDirSet,FileSet backedUpSet,Array backupLog)
		{
			if (!omitDirSet.contains(userDir))
			{
				if (!backupUserDir.exists() && !backupUserDir.mkdirs())
				{
					backupLog.add("Could not create directory " + backupUserDir);
				}
				else
				{
					userDir.list(new UserExtraBackupFilter(this, backupUserDir, omitDirSet, backedUpSet, backupLog));
				}
			}
		}
		/// <summary>
		/// Copies User.profile only when it exists and its archive flag is set, then clears the
		/// flag so the next backup skips it unless the flag is set again. Unlike the team and
		/// repository files, a missing backup copy alone does not trigger a copy.
		/// </summary>
		private void backupUserProfile(BoundUser owner,File backupUserDir,FileSet backedUpSet,Array backupLog,ISystemInfoSynchronizerCallback synchronizerCallback)
		{
			File file = getUserProfileFile(owner);
			// The kind 0 read lock from the callback covers the whole step and is released in
			// finally.
			Synchronizer synchronizer = synchronizerCallback.getSynchronizer(owner, 0, null);
			synchronizer.lockRead();
			try
			{
				// The file is registered before the copy, so backupUserExtra skips it even when
				// the copy is skipped or fails.
				backedUpSet.put(file);
				if (file.exists() && FileHelper.isArchiveSet(file))
				{
					File file2 = new File(backupUserDir, USER_PROFILE_FILE);
					FileHelper.copyFile(file, file2);
					FileHelper.clearArchive(file);
				}
			}
			catch (System.Exception t)
			{
				backupLog.add("backup of file " + file + " failed, exception = " + ThrowableWrapper.wrapThrowable(t));
			}
			finally
			{
				synchronizer.unlock();
			}
		}
		/// <summary>
		/// Same archive-flag rule as backupUserProfile, applied to User.publishing under a kind 2
		/// read lock.
		/// </summary>
		private void backupUserPublishing(BoundUser owner,File backupUserDir,FileSet backedUpSet,Array backupLog,ISystemInfoSynchronizerCallback synchronizerCallback)
		{
			File file = getUserPublishingFile(owner);
			Synchronizer synchronizer = synchronizerCallback.getSynchronizer(owner, 2, null);
			synchronizer.lockRead();
			try
			{
				backedUpSet.put(file);
				if (file.exists() && FileHelper.isArchiveSet(file))
				{
					File file2 = new File(backupUserDir, USER_PUBLISHING_FILE);
					FileHelper.copyFile(file, file2);
					FileHelper.clearArchive(file);
				}
			}
			catch (System.Exception t)
			{
				backupLog.add("backup of file " + file + " failed, exception = " + ThrowableWrapper.wrapThrowable(t));
			}
			finally
			{
				synchronizer.unlock();
			}
		}
		/// <summary>
		/// For each repository listed as owned in the user's system info, the repository service
		/// backs it up into backup Repositories/&lt;folder name&gt;, and then its
		/// Repository.publishing is copied. The rest of the live Repositories folder is then passed
		/// to OrphanRepositoryBackupFilter.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		private void backupUserRepositories(BoundUser owner,File backupUserDir,com.renvonix.repository.server.RepositoryService repositoryService,FileSet backedUpSet,Array backupLog,ISystemInfoSynchronizerCallback synchronizerCallback)
		{
			File repositoriesDirectory = this.getRepositoriesDirectory(owner);
			File file = new File(backupUserDir, REPOSITORIES_DIRECTORY);
			if (!file.exists() && !file.mkdirs())
			{
				backupLog.add("Could not create directory " + file);
			}
			else
			{
				UserSystemInfo userSystemInfo = null;
				// The kind 1 lock is the same one backupUserSystemInfo takes, and here it covers
				// only the read of the system info.
				Synchronizer synchronizer = synchronizerCallback.getSynchronizer(owner, 1, null);
				synchronizer.lockRead();
				try
				{
					userSystemInfo = this.readUserSystemInfo(owner);
				}
				finally
				{
					synchronizer.unlock();
				}
				Sequence ownedRepositoryIdentifiers = userSystemInfo.getOwnedRepositoryIdentifiers();
				// The owned identifiers are copied into an array before the loop, after the lock
				// is released.
				com.renvonix.repository.RepositoryIdentifier[] repositoryIdentifiers = new com.renvonix.repository.RepositoryIdentifier[ownedRepositoryIdentifiers.size()];
				for (int i = 0; i < repositoryIdentifiers.Length; i++)
				{
					repositoryIdentifiers[i] = (com.renvonix.repository.RepositoryIdentifier)ownedRepositoryIdentifiers.at(i);
				}
				for (int j = 0; j < repositoryIdentifiers.Length; j++)
				{
					com.renvonix.repository.RepositoryIdentifier repositoryIdentifier = repositoryIdentifiers[j];
					File repositoryDirectory = this.getRepositoryDirectory(owner, repositoryIdentifier);
					// The backup folder takes the name of the live repository folder, which is the
					// Guid string.
					File file2 = new File(file, repositoryDirectory.getName());
					if (!file2.exists() && !file2.mkdirs())
					{
						backupLog.add("Could not create directory " + file2);
					}
					else
					{
						com.renvonix.utils.FileSystemBackupArchive fileSystemBackupArchive = null;
						try
						{
							// The archive is rooted at the per-repository backup folder, and
							// backedUpSet is passed along. The finally block closes the archive
							// with false whether or not the backup threw.
							fileSystemBackupArchive = new com.renvonix.utils.FileSystemBackupArchive(file2);
							repositoryService.backupRepository(repositoryIdentifier, fileSystemBackupArchive, true, backedUpSet);
						}
						catch (System.Exception t)
						{
							backupLog.add("backup of repository " + repositoryIdentifier.guid + " failed, exception = " + ThrowableWrapper.wrapThrowable(t));
						}
						finally
						{
							if (fileSystemBackupArchive != null)
							{
								fileSystemBackupArchive.close(false);
							}
						}
						// The publishing file is copied under a kind 7 lock keyed by the
						// repository identifier, after the archive is closed.
						synchronizer = synchronizerCallback.getSynchronizer(owner, 7, repositoryIdentifier);
						synchronizer.lockRead();
						try
						{
							File repositoryPublishingFile = this.getRepositoryPublishingFile(owner, repositoryIdentifier);
							backedUpSet.put(repositoryPublishingFile);
							try
							{
								File file3 = new File(file2, REPOSITORY_PUBLISHING_FILE);
								if (repositoryPublishingFile.exists())
								{
									// The file is copied when no backup copy exists yet or the
									// archive flag is set; a first backup therefore copies it even
									// when the flag is clear.
									if (!file3.exists() || FileHelper.isArchiveSet(repositoryPublishingFile))
									{
										FileHelper.copyFile(repositoryPublishingFile, file3);
										FileHelper.clearArchive(repositoryPublishingFile);
									}
								}
							}
							catch (System.Exception t)
							{
								backupLog.add("backup of file " + repositoryPublishingFile + " failed, exception = " + ThrowableWrapper.wrapThrowable(t));
							}
						}
						finally
						{
							synchronizer.unlock();
						}
					}
				}
				// Walks the live Repositories folder for the entries that
				// OrphanRepositoryBackupFilter selects; the filter works only through side
				// effects.
				repositoriesDirectory.list(new OrphanRepositoryBackupFilter(this, owner, file, backupLog, synchronizerCallback, backedUpSet));
			}
		}
		/// <summary>
		/// Same archive-flag rule as backupUserProfile, applied to User.system under the kind 1
		/// read lock.
		/// </summary>
		private void backupUserSystemInfo(BoundUser owner,File backupUserDir,FileSet backedUpSet,Array backupLog,ISystemInfoSynchronizerCallback synchronizerCallback)
		{
			File file = getUserSystemInfoFile(owner);
			Synchronizer synchronizer = synchronizerCallback.getSynchronizer(owner, 1, null);
			synchronizer.lockRead();
			try
			{
				backedUpSet.put(file);
				if (file.exists() && FileHelper.isArchiveSet(file))
				{
					File file2 = new File(backupUserDir, USER_SYSTEM_FILE);
					FileHelper.copyFile(file, file2);
					FileHelper.clearArchive(file);
				}
			}
			catch (System.Exception t)
			{
				backupLog.add("backup of file " + file + " failed, exception = " + ThrowableWrapper.wrapThrowable(t));
			}
			finally
			{
				synchronizer.unlock();
			}
		}
		/// <summary>
		/// For each team name in the system info, copies the .team, .system and .publishing files
		/// into the backup Teams folder under one kind 3 read lock per team. Each file is
		/// registered in backedUpSet first, and failures are logged per file, so one bad file does
		/// not stop the other two.
		/// </summary>
		private void backupUserTeams(BoundUser owner,File backupUserDir,FileSet backedUpSet,Array backupLog,ISystemInfoSynchronizerCallback synchronizerCallback)
		{
			File teamsDirectory = this.getTeamsDirectory(owner);
			File file = new File(backupUserDir, TEAMS_DIRECTORY);
			if (!file.exists() && !file.mkdirs())
			{
				backupLog.add("Could not create directory " + file);
			}
			else
			{
				UserSystemInfo userSystemInfo = null;
				
				Synchronizer synchronizer = synchronizerCallback.getSynchronizer(owner, 1, null);
				synchronizer.lockRead();
				try
				{
					userSystemInfo = this.readUserSystemInfo(owner);
				}
				finally
				{
					synchronizer.unlock();
				}
				Sequence ownedTeamNames = userSystemInfo.getOwnedTeamNames();
				TeamThumbnail[] teamThumbnails = new TeamThumbnail[ownedTeamNames.size()];
				for (int i = 0; i < teamThumbnails.Length; i++)
				{
					// Thumbnails are rebuilt from the names alone; NameEncoder then gives the
					// backup files the same names as the live ones.
					teamThumbnails[i] = new TeamThumbnail((String)ownedTeamNames.at(i));
				}
				for (int j = 0; j < teamThumbnails.Length; j++)
				{
					TeamThumbnail teamThumbnail = teamThumbnails[j];
					String teamName = teamThumbnail.getTeamName();
					String encodedTeamName = NameEncoder.encodeName(teamName);
					synchronizer = synchronizerCallback.getSynchronizer(owner, 3, teamThumbnail);
					synchronizer.lockRead();
					try
					{
						File teamFile = this.getTeamFile(owner, teamThumbnail);
						backedUpSet.put(teamFile);
						try
						{
							File file2 = new File(file, encodedTeamName + TEAM_FILE_EXTENSION);
							if (teamFile.exists())
							{
								if (!file2.exists() || FileHelper.isArchiveSet(teamFile))
								{
									FileHelper.copyFile(teamFile, file2);
									FileHelper.clearArchive(teamFile);
								}
							}
						}
						catch (System.Exception t)
						{
							backupLog.add("backup of file " + teamFile + " failed, exception = " + ThrowableWrapper.wrapThrowable(t));
						}
						File teamSystemInfoFile = this.getTeamSystemInfoFile(owner, teamThumbnail);
						backedUpSet.put(teamSystemInfoFile);
						try
						{
							File file3 = new File(file, encodedTeamName + TEAM_SYSTEM_FILE_EXTENSION);
							if (teamSystemInfoFile.exists())
							{
								if (!file3.exists() || FileHelper.isArchiveSet(teamSystemInfoFile))
								{
									FileHelper.copyFile(teamSystemInfoFile, file3);
									FileHelper.clearArchive(teamSystemInfoFile);
								}
							}
						}
						catch (System.Exception t)
						{
							backupLog.add("backup of file " + teamSystemInfoFile + " failed, exception = " + ThrowableWrapper.wrapThrowable(t));
						}
						File file4 = this.getTeamPublishingFile(owner, teamThumbnail);
						backedUpSet.put(file4);
						try
						{
							File file5 = new File(file, encodedTeamName + TEAM_PUBLISHING_FILE_EXTENSION);
							if (file4.exists())
							{
								if (!file5.exists() || FileHelper.isArchiveSet(file4))
								{
									FileHelper.copyFile(file4, file5);
									FileHelper.clearArchive(file4);
								}
							}
						}
						catch (System.Exception t)
						{
							backupLog.add("backup of file " + file4 + " failed, exception = " + ThrowableWrapper.wrapThrowable(t));
						}
					}
					finally
					{
						synchronizer.unlock();
					}
				}
			}
		}
		/// <summary>
		/// Reads a stored object and checks its class. On any failure, including a class mismatch,
		/// it logs through advise, tries copyOver to the same path plus .bak, and returns null; a
		/// failure of that copy is ignored.
		/// </summary>
		private Object depersistObject(File file,java.lang.Class expectedClass)
		{
			Object aspectB01154 = Tracer.push(this, "depersistObject", new Object[] { file, expectedClass });
			
			try
			{
				Object persistedObject = FileHelper.readObjectFromFile(file, null, null);
				if (!expectedClass.isInstance(persistedObject))
				{
					// A mismatch is thrown so that it takes the same path as a read error.
					throw new System.Exception("Persisted file does not contain an object of the expected class");
				}
				return persistedObject;
			}
			catch (System.Exception)
			{
				ApplicationContext.advise("SystemInfoPersistor.depersistObject (" + file + ") failed");
				try
				{
					global::com.ms.wfc.io.File.copyOver(file.getAbsolutePath(), file.getAbsolutePath() + ".bak");
				}
				catch (System.Exception)
				{
				}
			}
			finally
			{
				Tracer.pop(aspectB01154);
			}
			// Reached only after the catch, since the try block returns on success.
			return null;
		}
		private File getHomeDirectory(com.renvonix.utils.User owner)
		{
			// The home folder name is the encoded user name under localUsersDirectory, and every
			// per-user path here starts from it.
			String fileName = NameEncoder.encodeName(owner.getUserName());
			return new File(localUsersDirectory, fileName);
		}
		private File getMailboxDirectory(com.renvonix.utils.User owner)
		{
			return new File(this.getHomeDirectory(owner), MAILBOX_DIRECTORY);
		}
		private File getRepositoriesDirectory(com.renvonix.utils.User owner)
		{
			return new File(this.getHomeDirectory(owner), REPOSITORIES_DIRECTORY);
		}
		private File getRepositoryPublishingFile(com.renvonix.utils.User owner,com.renvonix.repository.RepositoryIdentifier repositoryIdentifier)
		{
			return new File(getRepositoryDirectory(owner, repositoryIdentifier), REPOSITORY_PUBLISHING_FILE);
		}
		private File getUserPublishingFile(com.renvonix.utils.User owner)
		{
			return new File(this.getHomeDirectory(owner), USER_PUBLISHING_FILE);
		}
		private File getUserSystemInfoFile(com.renvonix.utils.User owner)
		{
			return new File(this.getHomeDirectory(owner), USER_SYSTEM_FILE);
		}
		private File getTeamFile(com.renvonix.utils.User owner,TeamThumbnail teamThumbnail)
		{
			// Team paths take the form home/Teams/<encoded name><suffix>; the three helpers differ
			// only in the suffix.
			String teamName = teamThumbnail.getTeamName();
			String encodedTeamName = NameEncoder.encodeName(teamName);
			return new File(this.getTeamsDirectory(owner), encodedTeamName + TEAM_FILE_EXTENSION);
		}
		private File getTeamPublishingFile(com.renvonix.utils.User owner,TeamThumbnail teamThumbnail)
		{
			String teamName = teamThumbnail.getTeamName();
			String encodedTeamName = NameEncoder.encodeName(teamName);
			return new File(this.getTeamsDirectory(owner), encodedTeamName + TEAM_PUBLISHING_FILE_EXTENSION);
		}
		private File getTeamSystemInfoFile(com.renvonix.utils.User owner,TeamThumbnail teamThumbnail)
		{
			String teamName = teamThumbnail.getTeamName();
			String encodedTeamName = NameEncoder.encodeName(teamName);
			return new File(this.getTeamsDirectory(owner), encodedTeamName + TEAM_SYSTEM_FILE_EXTENSION);
		}
		private File getTeamsDirectory(com.renvonix.utils.User owner)
		{
			return new File(this.getHomeDirectory(owner), TEAMS_DIRECTORY);
		}
		private File getUserProfileFile(com.renvonix.utils.User owner)
		{
			return new File(this.getHomeDirectory(owner), USER_PROFILE_FILE);
		}
		/// <summary>
		/// Creates the parent folder, logs the stripped class name through debug, then writes the
		/// object. Any failure is reported through advise and swallowed, so callers such as flush
		/// cannot tell that a write failed.
		/// </summary>
		private void persistObject(File file,Object _object)
		{
			Object aspectB12981 = Tracer.push(this, "persistObject", new Object[] { file, _object });
			
			
			
			try
			{
				String parent = file.getParent();
				new File(parent).mkdirs();
				String str = global::com.ms.wfc.util.Utils.stripClassName(ObjectImpl.getClass(_object).getName());
				ApplicationContext.debug("Persisting a " + str + " in file " + file);
				FileHelper.writeObjectToFile(_object, file, null);
			}
			catch (System.Exception)
			{
				ApplicationContext.advise("SystemInfoPersistor.persistObject (" + file + ") failed");
			}
			finally
			{
				Tracer.pop(aspectB12981);
			}
		}
		private void queuePersist(File file, Object _object)
		{
			Object aspectB14444 = Tracer.push(this, "queuePersist", new Object[] { file, _object });
			
			
			try
			{
				// Only records the pair for flush; no disk access happens here.
				changedMap.put(file, _object);
			}
			finally
			{
				Tracer.pop(aspectB14444);
			}
		}
		/// <summary>
		/// Returns the stored profile only when it loads, has the Profile class and has a build
		/// number of at least 6033. Otherwise a default from newUserProfile(false, 0) is persisted
		/// and returned. For example, a stored build number of 6000 fails the check, so the file is
		/// overwritten with the default.
		/// </summary>
		private Profile readUserProfile(BoundUser owner)
		{
			Object aspectB13326 = Tracer.push(this, "readUserProfile", new Object[] { owner });
			
			
			
			try
			{
				File userProfileFile = this.getUserProfileFile(owner);
				Profile profile = (Profile)this.depersistObject(userProfileFile, java.lang.Class.FromType(typeof(Profile)));
				if (profile != null)
				{
					Object buildNumber;
					try
					{
						buildNumber = profile.getBuildNumber();
						// The build number is parsed from its text; a non-numeric value throws and
						// is treated the same as a missing one.
						if (buildNumber == null || new java.lang.Integer(buildNumber.ToString()).intValue() < 6033)
						{
							profile = null;
						}
					}
					catch (System.Exception)
					{
						profile = null;
					}
				}
				if (profile == null)
				{
					profile = this.newUserProfile(false, 0);
					// Written at once through persistObject rather than queued, so the default is
					// written before this method returns, unless that write fails silently.
					this.persistObject(userProfileFile, profile);
				}
				return profile;
			}
			finally
			{
				Tracer.pop(aspectB13326);
			}
		}
		private void writeUserProfile(BoundUser owner,Profile userProfile)
		{
			Object aspectB14219 = Tracer.push(this, "writeUserProfile", new Object[] { owner, userProfile });
			File userProfileFile;
			try
			{
				userProfileFile = this.getUserProfileFile(owner);
				// Queued and not written; it reaches disk on the next flush.
				this.queuePersist(userProfileFile, userProfile);
			}
			finally
			{
				Tracer.pop(aspectB14219);
			}
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new Object MemberwiseClone()
		{
			// ObjectImpl.clone is called and its result discarded; the copy returned comes from
			// base.MemberwiseClone.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// Deletes the ".name" marker files of a repository directory.
		/// </summary>
		[JavaInterfaces("1;java/io/FilenameFilter;")]
		[JavaFlags(32)]
		[InnerAttribute()]
		public class NameMarkerFilter : FilenameFilter
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private FileInfoPersistor outer;
			
			
			public virtual bool accept(File dir,String name)
			{
				// Deletes each child whose name ends in .name, compared ordinally so case matters;
				// returning false keeps the result of list empty.
				if (name.EndsWith(".name", StringComparison.Ordinal))
				{
					File file = new File(dir, name);
					file.delete();
				}
				return false;
			}
			
			public NameMarkerFilter(FileInfoPersistor outerInstance)
			{
				outer = outerInstance;
				if (outerInstance == null)
					ObjectImpl.getClass(outerInstance);
				
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual Object MemberwiseClone()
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
		/// <summary>
		/// Collects the ids of repository directories that hold a design database.
		/// </summary>
		[JavaInterfaces("1;java/io/FilenameFilter;")]
		[JavaFlags(32)]
		[InnerAttribute()]
		public class ServerRepositoryFilter : FilenameFilter
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private FileInfoPersistor outer;
			
			/// <summary>
			/// This is the caller's own Array, so matches appended here are what
			/// searchForServerRepositories returns.
			/// </summary>
			[JavaFlags(16)]
			public readonly Array repositoryGuids;
			
			/// <summary>
			/// Accepts a child only when its name parses as a Guid and it holds a plain file named
			/// obnofen.adb; a name that does not parse throws and is silently skipped. Always
			/// returns false, so the Guids are gathered into repositoryGuids instead of the list()
			/// result.
			/// </summary>
			public virtual bool accept(File dir,String name)
			{
				try
				{
					File file = new File(dir, name);
					if (file.isDirectory())
					{
						Guid guid = new Guid(name);
						File file2 = new File(file, "obnofen.adb");
						if (file2.exists() && !file2.isDirectory())
						{
							repositoryGuids.add(guid);
						}
					}
				}
				catch (System.Exception)
				{
				}
				return false;
			}
			
			public ServerRepositoryFilter(FileInfoPersistor outerInstance,Array repositoryGuids)
			{
				outer = outerInstance;
				if (outerInstance == null)
					ObjectImpl.getClass(outerInstance);
				this.repositoryGuids = repositoryGuids;
				
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual Object MemberwiseClone()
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

        /// <summary>
        /// Backs up the remaining files of a user directory that were not backed up yet.
        /// </summary>
        [JavaInterfaces("1;java/io/FilenameFilter;")]
        [JavaFlags(32)]
        [InnerAttribute()]
        public class UserExtraBackupFilter : FilenameFilter
        {
            /// <summary>
            /// The enclosing persistor, used to recurse through backupUserExtra.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private FileInfoPersistor outer;

            [JavaFlags(16)]
            public readonly FileSet backedUpSet;

            [JavaFlags(16)]
            public readonly Array backupLog;

            [JavaFlags(16)]
            public readonly File backupUserDir;

            [JavaFlags(16)]
            public readonly FileSet omitDirSet;

            /// <summary>
            /// A subfolder recurses through backupUserExtra with a target of the same name, which
            /// applies omitDirSet again. A file not in backedUpSet is copied when its backup copy
            /// is missing or its archive flag is set, and the flag is then cleared. Failures are
            /// logged per file.
            /// </summary>
            public virtual bool accept(File dir, String name)
            {
                File file = new File(dir, name);
                if (file.isDirectory())
                {
                    File file2 = new File(backupUserDir, name);
                    outer.backupUserExtra(file, file2, omitDirSet, backedUpSet, backupLog);
                }
                else
                {
                    if (!backedUpSet.contains(file))
                    {
                        try
                        {
                            File file3 = new File(backupUserDir, name);
                            if (!file3.exists() || FileHelper.isArchiveSet(file))
                            {
                                FileHelper.copyFile(file, file3);
                                FileHelper.clearArchive(file);
                            }
                        }
                        catch (System.Exception t)
                        {
                            backupLog.add("backup of file " + file + " failed, exception = " + ThrowableWrapper.wrapThrowable(t));
                        }
                    }
                }
                return false;
            }

            public UserExtraBackupFilter(FileInfoPersistor outerInstance, File backupUserDir, FileSet omitDirSet, FileSet backedUpSet, Array backupLog)
            {
                outer = outerInstance;
                if (outerInstance == null)
                    ObjectImpl.getClass(outerInstance);
                this.backupUserDir = backupUserDir;
                this.omitDirSet = omitDirSet;
                this.backedUpSet = backedUpSet;
                this.backupLog = backupLog;
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new virtual Object MemberwiseClone()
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
		/// <summary>
		/// Backs up the publishing file of repository directories that are not owned repositories.
		/// </summary>
		[JavaInterfaces("1;java/io/FilenameFilter;")]
		[JavaFlags(32)]
		[InnerAttribute()]
		public class OrphanRepositoryBackupFilter : FilenameFilter
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private FileInfoPersistor outer;
			
			[JavaFlags(16)]
			public readonly FileSet backedUpSet;
			
			[JavaFlags(16)]
			public readonly Array backupLog;
			
			[JavaFlags(16)]
			public readonly BoundUser owner;
			
			[JavaFlags(16)]
			public readonly File backupRepositoriesDir;
			
			[JavaFlags(16)]
			public readonly ISystemInfoSynchronizerCallback synchronizerCallback;
			
			/// <summary>
			/// An entry is handled only when its name parses as a Guid. For a folder, it also needs
			/// no binaries subfolder and an existing Repository.publishing file. A name that does
			/// not parse throws before guid is set, so guid stays null and the entry is skipped.
			/// </summary>
			public virtual bool accept(File dir,String name)
			{
				bool result = false;
				Guid guid = null;
				try
				{
					guid = new Guid(name);
					File file = new File(dir, name);
					if (file.isDirectory())
					{
						File file2 = new File(file, "binaries");
						File file3 = new File(file, REPOSITORY_PUBLISHING_FILE);
						if (file2.exists() || !file3.exists())
						{
							guid = null;
						}
					}
				}
				catch (System.Exception)
				{
				}
				if (guid != null)
				{
					// An identifier with empty names and 0 is enough here, since
					// getRepositoryDirectory uses only the Guid.
					RepositoryIdentifier repositoryIdentifier = new RepositoryIdentifier(guid, "", "", 0);
					File repositoryDirectory = outer.getRepositoryDirectory(owner, repositoryIdentifier);
					File file4 = new File(backupRepositoriesDir, repositoryDirectory.getName());
					if (!file4.exists() && !file4.mkdirs())
					{
						backupLog.add("Could not create directory " + file4);
					}
					else
					{
						// Uses the same kind 7 lock and the same copy rule as the publishing step
						// in backupUserRepositories.
						Synchronizer synchronizer = synchronizerCallback.getSynchronizer(owner, 7, repositoryIdentifier);
						synchronizer.lockRead();
						try
						{
							File repositoryPublishingFile = outer.getRepositoryPublishingFile(owner, repositoryIdentifier);
							// Registered before the copy, matching the other steps, so
							// backupUserExtra does not copy this file again.
							backedUpSet.put(repositoryPublishingFile);
							try
							{
								File file5 = new File(file4, REPOSITORY_PUBLISHING_FILE);
								if (repositoryPublishingFile.exists())
								{
									if (!file5.exists() || FileHelper.isArchiveSet(repositoryPublishingFile))
									{
										FileHelper.copyFile(repositoryPublishingFile, file5);
										FileHelper.clearArchive(repositoryPublishingFile);
									}
								}
							}
							catch (System.Exception t)
							{
								backupLog.add("backup of file " + repositoryPublishingFile + " failed, exception = " + ThrowableWrapper.wrapThrowable(t));
							}
						}
						finally
						{
							synchronizer.unlock();
						}
					}
				}
				// result is never changed, so list gets an empty selection.
				return result;
			}
			
			public OrphanRepositoryBackupFilter(FileInfoPersistor outerInstance,BoundUser owner,File backupRepositoriesDir,Array backupLog,ISystemInfoSynchronizerCallback synchronizerCallback,FileSet backedUpSet)
			{
				outer = outerInstance;
				if (outerInstance == null)
					ObjectImpl.getClass(outerInstance);
				this.owner = owner;
				this.backupRepositoriesDir = backupRepositoriesDir;
				this.backupLog = backupLog;
				this.synchronizerCallback = synchronizerCallback;
				this.backedUpSet = backedUpSet;
				
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual Object MemberwiseClone()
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
