using com.fenvovio.jgl;
using com.renvonix.utils;

namespace com.renvonix.os.standin
{
	/// <summary>
	/// Stand-in for the Windows account store (netapi32's users and groups, advapi32's LogonUser),
	/// which Mono does not have: OSAdapter.getSingleton gives it on other platforms. It keeps this
	/// machine's accounts (name, password hash, flags, comment) and groups in one file,
	/// "Accounts.txt" in the common application data folder; the server name is not looked at.
	/// New GUIDs, the temp folder, new temp files, the local user, the thread id and the version text come from the runtime (no ole32/kernel32
	/// here). Everything else is the winnt adapter's.
	/// </summary>
	public class Adapter : com.renvonix.os.winnt.Adapter
	{
		private const int ERROR_LOGON_FAILURE = 1326;
		private const int ERROR_ACCOUNT_DISABLED = 1331;
		private const int NERR_GroupExists = 2223;
		private const int NERR_UserExists = 2224;

		private sealed class Entry
		{
			public string name, passwordHash, comment = "", fullName = "";
			public int flags;
		}

		private readonly System.Collections.Generic.Dictionary<string, Entry> users = new System.Collections.Generic.Dictionary<string, Entry>(System.StringComparer.OrdinalIgnoreCase);
		private readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> groups = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>(System.StringComparer.OrdinalIgnoreCase);

		public Adapter()
		{
			string path = getStorePath();
			if (!System.IO.File.Exists(path))
			{
				return;
			}
			foreach (string line in System.IO.File.ReadAllLines(path))
			{
				string[] f = line.Split('\t');
				if (f[0] == "user")
				{
					users[f[1]] = new Entry { name = f[1], passwordHash = f[2], flags = int.Parse(f[3]), fullName = f[4], comment = f[5] };
				}
				else if (f[0] == "group")
				{
					groups[f[1]] = new System.Collections.Generic.List<string>(f[2].Length == 0 ? new string[0] : f[2].Split(','));
				}
			}
		}

		private static string getStorePath()
		{
			return System.IO.Path.Combine(ApplicationContext.getCommonAppDataDirectoryPath(), "Accounts.txt");
		}

		private void save()
		{
			System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
			foreach (Entry e in users.Values)
			{
				lines.Add("user\t" + e.name + "\t" + e.passwordHash + "\t" + e.flags + "\t" + e.fullName + "\t" + e.comment);
			}
			foreach (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<string>> g in groups)
			{
				lines.Add("group\t" + g.Key + "\t" + string.Join(",", g.Value.ToArray()));
			}
			System.IO.File.WriteAllLines(getStorePath(), lines.ToArray());
		}

		private static string hash(string password)
		{
			using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
			{
				return System.Convert.ToBase64String(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password != null ? password : "")));
			}
		}

		private Entry getEntry(string userName)
		{
			Entry e;
			if (!users.TryGetValue(userName, out e))
			{
				throw new UserNotFoundException(userName);
			}
			return e;
		}

		private System.Collections.Generic.List<string> getGroup(string groupName)
		{
			System.Collections.Generic.List<string> members;
			if (!groups.TryGetValue(groupName, out members))
			{
				throw new GroupNotFoundException(groupName);
			}
			return members;
		}

		private static Sequence toSequence(System.Collections.Generic.IEnumerable<string> names)
		{
			Array result = new Array();
			foreach (string name in names)
			{
				result.add(name);
			}
			return result;
		}

		// No OLE library here: the J# runtime makes the new GUID itself.
		public override com.renvonix.utils.Guid createNewGuid()
		{
			return new com.renvonix.utils.Guid();
		}

		// The runtime's temp folder, with its separator, as GetTempPath gives it.
		public override string getTempPath()
		{
			return System.IO.Path.GetTempPath();
		}

		// Names are tried as the win32 adapter tries them; the runtime creates the new empty file.
		public override string getTempFileName(string directory, string namePrefix, string extension)
		{
			if (extension == null)
			{
				return base.getTempFileName(directory, namePrefix, extension);
			}
			if (directory == null)
			{
				directory = getTempPath();
			}
			for (int iCounter = 0; ; iCounter++)
			{
				string newPath = directory + namePrefix + iCounter + extension;
				try
				{
					new System.IO.FileStream(newPath, System.IO.FileMode.CreateNew).Close();
					return newPath;
				}
				catch (System.IO.IOException)
				{
					// Nothing occupies the name, so another counter value would fail the same way.
					if (!System.IO.File.Exists(newPath) && !System.IO.Directory.Exists(newPath))
					{
						throw new OSAdapterException("Adapter.getTempFileName: could not create file " + newPath);
					}
				}
			}
		}

		// The calling thread, as the runtime numbers it (no kernel32 here).
		public override int getCurrentThreadID()
		{
			return System.Threading.Thread.CurrentThread.ManagedThreadId;
		}

		// The system's name and version, as the runtime knows them (no kernel32 here).
		public override string getVersionText()
		{
			return System.Environment.OSVersion.VersionString;
		}

		// The account this process runs under, as the runtime knows it.
		public override User getLocalUser()
		{
			return new User(null, System.Environment.UserName);
		}

		public override void logonUser(User user, string password)
		{
			lock (this)
			{
				Entry e;
				if (!users.TryGetValue(user.getUserName(), out e) || e.passwordHash != hash(password))
				{
					throw new OSAdapterException("Logon failed, error code = " + ERROR_LOGON_FAILURE, ERROR_LOGON_FAILURE);
				}
				if ((e.flags & UserAccount.FLAG_DISABLED) != 0)
				{
					throw new OSAdapterException("Logon failed, error code = " + ERROR_ACCOUNT_DISABLED, ERROR_ACCOUNT_DISABLED);
				}
			}
		}

		public override void createUser(string serverName, string userName, string password)
		{
			lock (this)
			{
				if (users.ContainsKey(userName))
				{
					throw new OSAdapterException(NERR_UserExists);
				}
				users[userName] = new Entry { name = userName, passwordHash = hash(password) };
				save();
			}
		}

		public override void destroyUser(string serverName, string userName)
		{
			lock (this)
			{
				getEntry(userName);
				users.Remove(userName);
				foreach (System.Collections.Generic.List<string> members in groups.Values)
				{
					members.RemoveAll(m => string.Equals(m, userName, System.StringComparison.OrdinalIgnoreCase));
				}
				save();
			}
		}

		public override void setUserPassword(string serverName, string userName, string password)
		{
			lock (this)
			{
				getEntry(userName).passwordHash = hash(password);
				save();
			}
		}

		public override void changeUserPassword(string serverName, string userName, string oldPassword, string newPassword)
		{
			lock (this)
			{
				logonUser(new User(null, userName), oldPassword);
				setUserPassword(serverName, userName, newPassword);
			}
		}

		public override void enableUser(string serverName, string userName, bool enable)
		{
			lock (this)
			{
				Entry e = getEntry(userName);
				e.flags = enable ? (e.flags & ~UserAccount.FLAG_DISABLED) : (e.flags | UserAccount.FLAG_DISABLED);
				save();
			}
		}

		public override bool isUserEnabled(string serverName, string userName)
		{
			lock (this)
			{
				return (getEntry(userName).flags & UserAccount.FLAG_DISABLED) == 0;
			}
		}

		public override Sequence getAllUsers(string serverName)
		{
			lock (this)
			{
				return toSequence(users.Keys);
			}
		}

		public override Sequence getAllUsersBasicInfo(string serverName)
		{
			lock (this)
			{
				Array result = new Array();
				foreach (Entry e in users.Values)
				{
					result.add(new BasicUserInfo(e.name, (e.flags & UserAccount.FLAG_DISABLED) == 0));
				}
				return result;
			}
		}

		public override UserAccount getUserAccount(string serverName, string userName)
		{
			lock (this)
			{
				Entry e = getEntry(userName);
				return new UserAccount(e.name, null, null, UserAccount.USER_PRIV_USER, e.flags, e.fullName, "", e.comment, null, null, null, -1, 0, 0, 0, 0, false);
			}
		}

		public override void updateUserAccount(string serverName, UserAccount account)
		{
			lock (this)
			{
				Entry e = getEntry(account.userName);
				e.flags = account.flags;
				e.fullName = account.fullName != null ? account.fullName : "";
				save();
			}
		}

		public override string getUserComment(string serverName, string userName)
		{
			lock (this)
			{
				return getEntry(userName).comment;
			}
		}

		public override void setUserComment(string serverName, string userName, string userComment)
		{
			lock (this)
			{
				getEntry(userName).comment = userComment != null ? userComment : "";
				save();
			}
		}

		public override void createLocalGroup(string serverName, string groupName)
		{
			lock (this)
			{
				if (groups.ContainsKey(groupName))
				{
					throw new OSAdapterException(NERR_GroupExists);
				}
				groups[groupName] = new System.Collections.Generic.List<string>();
				save();
			}
		}

		public override void createGlobalGroup(string serverName, string groupName)
		{
			createLocalGroup(serverName, groupName);
		}

		public override void addUserToLocalGroup(string serverName, string userName, string groupName)
		{
			lock (this)
			{
				getEntry(userName);
				System.Collections.Generic.List<string> members = getGroup(groupName);
				if (!members.Exists(m => string.Equals(m, userName, System.StringComparison.OrdinalIgnoreCase)))
				{
					members.Add(userName);
					save();
				}
			}
		}

		public override void addUserToGlobalGroup(string serverName, string userName, string groupName)
		{
			addUserToLocalGroup(serverName, userName, groupName);
		}

		public override void removeUserFromLocalGroup(string serverName, string userName, string groupName)
		{
			lock (this)
			{
				getEntry(userName);
				getGroup(groupName).RemoveAll(m => string.Equals(m, userName, System.StringComparison.OrdinalIgnoreCase));
				save();
			}
		}

		public override void removeUserFromGlobalGroup(string serverName, string userName, string groupName)
		{
			removeUserFromLocalGroup(serverName, userName, groupName);
		}

		public override Sequence getUsersForLocalGroup(string serverName, string groupName)
		{
			lock (this)
			{
				return toSequence(getGroup(groupName));
			}
		}

		public override Sequence getUsersForGlobalGroup(string serverName, string groupName)
		{
			return getUsersForLocalGroup(serverName, groupName);
		}
	}
}
