/*
 * Restores a zipped repository backup into the default user's Repositories folder under the local
 * profile data path, and records it in a registry file under the roaming profile path. The one-
 * and two-argument restoreRepository overloads only convert the input or add the default folder,
 * then defer to the three-argument one. That overload copies the archive to a temporary .zip,
 * unpacks it through the Windows shell and moves the result into place. It then picks a free
 * display name with isNameTaken and saves the registry. Temporary files and folders are removed in
 * a finally block; tryDelete swallows its own failures.
 */
namespace RepoMigration {
    public partial class RepositoryRestorer {
        /// <summary>
        /// An entry with this name is copied only if it is a folder; see tryWindowsUnzip.
        /// </summary>
        private const string BINARIES_DIR_NAME = "binaries";
        private const string REPOSITORIES_DIR_NAME = "Repositories";
        /// <summary>
        /// An unpacked archive counts as a repository backup only if this file is present.
        /// </summary>
        private const string DATABASE_NAME = "obnofen.adb";
        private const string IDENTIFIER_NAME = "Identifier";
        /// <summary>
        /// An existing folder for the same Guid is renamed with this suffix before the restore
        /// replaces it.
        /// </summary>
        private const string BACKUP_EXTENSION = ".bak";
        private const string NAME_EXTENSION = ".name";
        private const string LOCAL_CONFIG_FILE = "LocalRepositories.cfg";
        private const string DEFAULT_USERNAME = "default user";
        private static readonly string IDENTITY_VALUE_PREFIX = " (";
        private const string IDENTITY_VALUE_SUFFIX = ")";
        /// <summary>
        /// The highest n tried for a " (n)" name suffix.
        /// </summary>
        private const int MAX_INDEX = 20;
        public RepositoryRestorer() {
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;System/Exception;")]
        public static void restoreRepository(object archiveLocation) {
            restoreRepository(com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(archiveLocation));
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;System/Exception;")]
        public static void restoreRepository(string archiveLocation) {
            // Builds <local profile data>\default user\Repositories.
            string repositoriesPath = new java.lang.StringBuffer().append(com.renvonix.utils.ApplicationContext.getLocalProfileProductDataPath()).append(System.IO.Path.DirectorySeparatorChar).append(DEFAULT_USERNAME).append(System.IO.Path.DirectorySeparatorChar).append(REPOSITORIES_DIR_NAME).ToString();
            restoreRepository(archiveLocation, repositoriesPath);
        }
        /// <summary>
        /// Restores a repository backup (a zip archive of the repository's database, its binaries
        /// and its "Identifier") into a folder named after its Guid under repositoriesPath, and
        /// registers it for the default user, where the wizard's context finds it. A repository
        /// folder already there is kept with the backup extension; a registered repository of
        /// the same name gets the restored one a " (n)" name.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;System/Exception;")]
        public static void restoreRepository(string archiveLocation, string repositoriesPath) {
            // The shell opens zip files by their extension, so the archive is unzipped from a
            // ".zip" copy.
            System.IO.FileInfo zipCopy = new System.IO.FileInfo(System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".zip"));
            System.IO.DirectoryInfo unzipped = null;
            try {
                System.IO.File.Copy(archiveLocation, zipCopy.FullName);
                unzipped = getTempFolder();
                // A shell failure or a missing database both end here. The finally block still
                // removes the temporary copy and folder.
                if (!tryWindowsUnzip(zipCopy.FullName, unzipped.FullName) || !System.IO.File.Exists(System.IO.Path.Combine(unzipped.FullName, DATABASE_NAME))) {
                    throw new System.Exception("Not a repository backup: " + archiveLocation);
                }
                java.io.FileInputStream identifierStream = new java.io.FileInputStream(System.IO.Path.Combine(unzipped.FullName, IDENTIFIER_NAME));
                com.renvonix.repository.RepositoryIdentifier identifier;
                try {
                    identifier = com.renvonix.repository.RepositoryIdentifier.fromStream(identifierStream);
                }
                finally {
                    // Closed even when parsing throws.
                    identifierStream.close();
                }
                string location = System.IO.Path.Combine(repositoriesPath, identifier.guid.ToString());
                // An earlier restore of the same Guid becomes location.bak. Any older .bak is
                // deleted first, because Directory.Move fails when the target already exists.
                if (System.IO.Directory.Exists(location)) {
                    tryDelete(new System.IO.DirectoryInfo(location + BACKUP_EXTENSION));
                    System.IO.Directory.Move(location, location + BACKUP_EXTENSION);
                }
                // Directory.Move needs the parent folder to exist.
                System.IO.Directory.CreateDirectory(repositoriesPath);
                System.IO.Directory.Move(unzipped.FullName, location);
                // Cleared so the finally block won't delete what is now the restored repository.
                unzipped = null;

                java.io.File registryFile = new java.io.File(new java.lang.StringBuffer().append(com.renvonix.utils.ApplicationContext.getRoamingProfileProductDataPath()).append(System.IO.Path.DirectorySeparatorChar).append(DEFAULT_USERNAME).ToString(), LOCAL_CONFIG_FILE);
                com.renvonix.repository.client.RepositoryRegistry registry = new com.renvonix.repository.client.RepositoryRegistry();
                if (registryFile.exists()) {
                    registry.loadFromFile(registryFile);
                }
                string name = identifier.name;
                // For example, "Sales" held by another Guid becomes "Sales (2)", then "Sales (3)"
                // and so on. At index 20 the loop ends with "Sales (20)" without testing that
                // name.
                for (int index = 2; index <= MAX_INDEX && isNameTaken(registry, name, identifier); index++) {
                    name = identifier.name + IDENTITY_VALUE_PREFIX + index + IDENTITY_VALUE_SUFFIX;
                }
                // Rebuilt so the entry carries the chosen name along with the original Guid,
                // v3Name and type.
                identifier = new com.renvonix.repository.RepositoryIdentifier(identifier.guid, name, identifier.v3Name, identifier.type);
                System.IO.File.WriteAllText(System.IO.Path.Combine(location, com.renvonix.utils.FileHelper.encodeToSafeFileName(name) + NAME_EXTENSION), "");
                // Any entry for this identifier is dropped before the one that points at location
                // is added.
                registry.remove(identifier);
                registry.add(new com.renvonix.repository.client.LocalRepositoryInfo(identifier, location));
                registryFile.getParentFile().mkdirs();
                registry.saveToFile(registryFile);
            }
            finally {
                tryDelete(zipCopy);
                tryDelete(unzipped);
            }
        }

        /// <summary>
        /// Whether another registered repository (another Guid) has this name.
        /// </summary>
        private static bool isNameTaken(com.renvonix.repository.client.RepositoryRegistry registry, string name, com.renvonix.repository.RepositoryIdentifier identifier) {
            java.util.Enumeration registered = registry.getAll().elements();
            while (registered.hasMoreElements()) {
                com.renvonix.repository.RepositoryIdentifier other = ((com.renvonix.repository.client.LocalRepositoryInfo)registered.nextElement()).identifier;
                // Entries with the same Guid are skipped, so the repository's own earlier
                // registration never counts as a clash. The name comparison is exact.
                if (!other.guid.Equals(identifier.guid) && other.name.Equals(name)) {
                    return true;
                }
            }
            return false;
        }

        private static bool tryWindowsUnzip(string source, string destination) {
            try {
                Shell32.ShellClass shell = new Shell32.ShellClass();
                Shell32.Folder sourceFolder = shell.NameSpace(source);
                Shell32.Folder destinationFolder = shell.NameSpace(destination);
                Shell32.FolderItems items = sourceFolder.Items();
                System.Collections.IEnumerator itemEnum = items.GetEnumerator();
                while (itemEnum.MoveNext()) {
                    Shell32.FolderItem item = (Shell32.FolderItem)itemEnum.Current;
                    // A top-level item named binaries, in any letter case, is copied only when it
                    // is a folder. Every other item is copied.
                    if (!item.Name.Equals(BINARIES_DIR_NAME, System.StringComparison.CurrentCultureIgnoreCase) || item.IsFolder) {
                        destinationFolder.CopyHere(item, 1556);
                    }
                }
                // The fixed two-second pause gives the shell copy time to finish before the caller
                // looks for the database file.
                System.Threading.Thread.Sleep(2000);
            }
            catch (System.Exception) {
                // Any shell error becomes false, which the caller treats as a bad archive.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Each call creates its own empty folder with a random name under the temp path.
        /// </summary>
        private static System.IO.DirectoryInfo getTempFolder() {
            return System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName()));
        }
        private static bool tryDelete(System.IO.FileInfo file) {
            try {
                if (file != null) {
                    // Refresh is needed because FileInfo caches Exists. zipCopy is created before
                    // the archive is copied, so its cached state could still say the file is
                    // missing.
                    file.Refresh();
                    if (file.Exists) {
                        file.Delete();
                    }
                }
            }
            catch (System.Exception) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Deletes recursively. As with files, a null argument or a missing folder returns true,
        /// and any exception returns false.
        /// </summary>
        private static bool tryDelete(System.IO.DirectoryInfo dir) {
            try {
                if (dir != null) {
                    dir.Refresh();
                    if (dir.Exists) {
                        dir.Delete(true);
                    }
                }
            }
            catch (System.Exception) {
                return false;
            }
            return true;
        }
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
