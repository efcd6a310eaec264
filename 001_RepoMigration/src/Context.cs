/// <summary>
/// Holds the shared state of a repository migration wizard: the repositories found under the user's
/// roaming profile, the user's choices (selected repositories, source and root folders, destination
/// vault name, migration option and copy flags) and per-type success and failure tallies.
/// initialize scans the profile to fill the repository list, setters record each page's choices and
/// getters read them back, several of them handing out the internal vectors and arrays themselves.
/// noteItemConverted and noteItemFailure update the counters during a run. reset clears the single
/// selection, folders, vault name and tallies, but leaves the repository list, selectedRepos,
/// migration option and flags. logFile stays null until initializeLogFile is called.
/// </summary>
public class Context {
    private static readonly string IDENTITY_VALUE_PREFIX = " (";
    private const string IDENTITY_VALUE_SUFFIX = ")";
    private const int MAX_INDEX = 20;
    /// <summary>
    /// Values stored through setMigrationOption; REPO_TO_FILE (1) also serves as the lowest type
    /// index accepted by the counter methods.
    /// </summary>
    public const int REPO_TO_FILE = 1;
    public const int REPO_TO_MFILE = 2;
    public const int FILE_TO_MFILE = 3;
    /// <summary>
    /// SOAP is the option that takes one repository at a time: repository to file, whose copy page
    /// migrates only the selected repository.
    /// </summary>
    public sealed class MigrationOption {
        public const int SOAP = REPO_TO_FILE;
    }
    private const string LOCAL_CONFIG_FILE = "LocalRepositories.cfg";
    private const string RENVONIX_DIR = "Renvonix Design";
    private const string DEFAULT_USERNAME = "default user";
    /// <summary>
    /// The item types by their number (RepositoryReference.TYPE_*); slot 0 is "not available".
    /// </summary>
    private static readonly string[] TYPE_NAMES = { "", "Part", "Assembly", "Drawing", "Symbol", "External", "BOM", "Sheet Metal", "Catalog Feature", "Sheet Metal Catalog Feature" };
    private readonly System.Windows.Forms.Control backButton;
    private readonly System.Windows.Forms.Control nextButton;
    private readonly System.Windows.Forms.Control anotherButton;
    /// <summary>
    /// Repositories found by initialize; an entry is skipped when contains reports an equal one, so
    /// RepositoryInformation's equality decides what counts as a duplicate.
    /// </summary>
    private readonly java.util.Vector repoInfos;
    private readonly java.util.Vector selectedRepos;
    private readonly com.renvonix.utils.Guid fileSystemGuid;
    private java.io.File profileDir;
    private RepositoryInformation selectedRepository;
    private java.io.File rootDir;
    private java.io.File sourceRootDir;
    private bool includeSubFolders;
    private int migrationOption;
    private string DestVaultName;
    private bool chkForDuplicates;
    private bool unConditionalCopy;
    /// <summary>
    /// One message per noteItemFailure call, in call order; emptied by reset.
    /// </summary>
    private readonly com.fenvovio.jgl.Array failures;
    /// <summary>
    /// Ten slots indexed by item type, matching TYPE_NAMES; slot 0 is never incremented because
    /// type 0 is redirected to slot 5.
    /// </summary>
    private int[] convertedCounts;
    private int[] failureCounts;
    /// <summary>
    /// Kept alongside failureCounts; every failure increments both and reset zeroes both, so it
    /// equals their sum.
    /// </summary>
    private int totalFailureCount;
    public System.IO.StreamWriter logFile;
    /// <summary>
    /// Static, so every Context writes to the same file in the temp folder.
    /// </summary>
    public static string logFilename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "RepoMigration.log");
    /// <summary>
    /// Each Context gets a fresh GUID from the OS adapter singleton; both counter arrays have ten
    /// slots to line up with TYPE_NAMES.
    /// </summary>
    public Context(System.Windows.Forms.Control backButton, System.Windows.Forms.Control nextButton, System.Windows.Forms.Control anotherButton) {
        repoInfos = new java.util.Vector();
        selectedRepos = new java.util.Vector();
        fileSystemGuid = com.renvonix.os.OSAdapter.getSingleton().createNewGuid();
        failures = new com.fenvovio.jgl.Array();
        convertedCounts = new int[10];
        failureCounts = new int[10];
        this.backButton = backButton;
        this.nextButton = nextButton;
        this.anotherButton = anotherButton;
    }
    public virtual int getFailureCount() {
        return totalFailureCount;
    }
    /// <summary>
    /// Sums every slot, e.g. counts {0,3,1,0,0,2,0,0,0,0} give 6.
    /// </summary>
    public virtual int getSuccessCount() {
        int ret = 0;
        for (int i = 0; i < convertedCounts.Length; i++) {
            ret += convertedCounts[i];
        }
        return ret;
    }
    public virtual com.renvonix.utils.Guid getFileSystemGuid() {
        return fileSystemGuid;
    }
    public virtual java.util.Vector getrepoInfos() {
        return repoInfos;
    }
    /// <summary>
    /// The enumeration walks the live vector, so repositories added later by initialize show up in
    /// it.
    /// </summary>
    public virtual java.util.Enumeration getRepositories() {
        return repoInfos.elements();
    }
    public virtual int getRepositoryCount() {
        return repoInfos.size();
    }
    public virtual java.io.File getRootDir() {
        return rootDir;
    }
    public virtual java.util.Vector getSelectedRepos() {
        return selectedRepos;
    }
    public virtual java.io.File getSourceRootDir() {
        return sourceRootDir;
    }
    public virtual string getDestVaultName() {
        return DestVaultName;
    }
    public virtual int getMigrationOption() {
        return migrationOption;
    }
    public virtual bool getIncludeSubFolders() {
        return includeSubFolders;
    }
    public virtual bool getChkForDuplicates() {
        return chkForDuplicates;
    }
    public virtual bool getUnConditionalCopy() {
        return unConditionalCopy;
    }
    public virtual RepositoryInformation getSelectedRepository() {
        return selectedRepository;
    }
    public virtual string getTitle() {
        return com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TITLE");
    }
    /// <summary>
    /// Returns the array itself, so writing into it changes the names every caller sees.
    /// </summary>
    public virtual string[] getFileTypes() {
        return TYPE_NAMES;
    }
    public virtual int[] getConvertedCounts() {
        return convertedCounts;
    }
    public virtual int[] getFailureCounts() {
        return failureCounts;
    }
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
    public virtual void initialize() {
        string profileRootDir = com.renvonix.utils.ApplicationContext.getRoamingProfileProductDataPath();
        profileDir = new java.io.File(profileRootDir);
        java.util.Vector candidateDirs = new java.util.Vector();
        int prefixLength = com.ms.vjsharp.lang.StringImpl.length(IDENTITY_VALUE_PREFIX);
        int suffixLength = com.ms.vjsharp.lang.StringImpl.length(")");
        // Outside any try, so a missing or unreadable profile root throws out of initialize.
        string[] directories = System.IO.Directory.GetDirectories(profileRootDir);
        for (int i0 = 0; i0 < directories.Length; i0++) {
            // Any exception while checking one folder skips only that folder.
            try {
                System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(directories[i0]);
                java.io.File localConfigFile = new java.io.File(directories[i0], LOCAL_CONFIG_FILE);
                if (localConfigFile.exists()) {
                    candidateDirs.addElement(directory.Name);
                }
            } catch (System.Exception) {
            }
        }
        java.util.Enumeration enumerator = candidateDirs.elements();
        while (enumerator.hasMoreElements()) {
            string dir = (System.String)enumerator.nextElement();
            try {
                java.io.File userDir = new java.io.File(profileDir, dir);
                java.io.File localConfigFile = new java.io.File(userDir, LOCAL_CONFIG_FILE);
                if (localConfigFile.exists()) {
                    // Each config file gets its own registry, so entries from different profile
                    // folders are not merged before being added to repoInfos.
                    com.renvonix.repository.client.RepositoryRegistry registry = new com.renvonix.repository.client.RepositoryRegistry();
                    registry.loadFromFile(localConfigFile);
                    java.util.Enumeration repos = registry.getAll().elements();
                    while (repos.hasMoreElements()) {
                        com.renvonix.repository.client.LocalRepositoryInfo repo = (com.renvonix.repository.client.LocalRepositoryInfo)repos.nextElement();
                        java.io.File datadir = new java.io.File(repo.location);
                        java.io.File adbFile = new java.io.File(datadir, "obnofen.adb");
                        // A registered location is offered only if its obnofen.adb file still
                        // exists, so stale registry entries are dropped.
                        if (adbFile.exists()) {
                            RepositoryInformation info = new RepositoryInformation(repo.identifier, datadir, dir);
                            if (!repoInfos.contains(info)) {
                                repoInfos.addElement(info);
                            }
                        }
                    }
                }
            } catch (System.Exception) {
            }
        }
    }
    /// <summary>
    /// Types outside 1..9 are counted in slot 5, labelled "External" in TYPE_NAMES; for example
    /// type 0 or 12 both add one to convertedCounts[5].
    /// </summary>
    public virtual void noteItemConverted(int type) {
        if (type < REPO_TO_FILE || type >= convertedCounts.Length) {
            type = 5;
        }
        convertedCounts[type] = convertedCounts[type] + 1;
    }
    /// <summary>
    /// CreateText creates or truncates the log and keeps the writer open in logFile; this class
    /// never writes to or closes it itself.
    /// </summary>
    public virtual void initializeLogFile() {
        logFile = System.IO.File.CreateText(logFilename);
    }
    /// <summary>
    /// Uses the same range rule as noteItemConverted, then also bumps the total and stores
    /// "Conversion of item &lt;name&gt; failed. Reason: &lt;reason&gt;".
    /// </summary>
    public virtual void noteItemFailure(int type, string name, string reason) {
        if (type < REPO_TO_FILE || type >= failureCounts.Length) {
            type = 5;
        }
        failureCounts[type] = failureCounts[type] + 1;
        totalFailureCount++;
        string failure = new java.lang.StringBuffer().append("Conversion of item ").append(name).append(" failed. Reason: ").append(reason).ToString();
        failures.add(failure);
    }
    public virtual void reset() {
        selectedRepository = null;
        rootDir = null;
        sourceRootDir = null;
        DestVaultName = null;
        failures.clear();
        for (int i = 0; i < convertedCounts.Length; i++) {
            // The chained assignment zeroes both arrays in one loop, which works because both have
            // the same length.
            convertedCounts[i] = failureCounts[i] = 0;
        }
        totalFailureCount = 0;
    }
    /// <summary>
    /// Sets the WinForms control directly, so it must be called on the thread that owns the button.
    /// </summary>
    public virtual void setBackEnabled(bool enabled) {
        backButton.Enabled = enabled;
    }
    public virtual void setNextEnabled(bool enabled) {
        nextButton.Enabled = enabled;
    }
    public virtual void setRootDir(java.io.File rootDir) {
        this.rootDir = rootDir;
    }
    public virtual void setIncludeSubFolders(bool include) {
        includeSubFolders = include;
    }
    public virtual void setChkForDuplicates(bool duplicates) {
        chkForDuplicates = duplicates;
    }
    /// <summary>
    /// The setter's name differs from its getter, getUnConditionalCopy.
    /// </summary>
    public virtual void setUnConditionCopy(bool unConditionCopy) {
        unConditionalCopy = unConditionCopy;
    }
    public virtual void setSourceRootDir(java.io.File rootDir) {
        sourceRootDir = rootDir;
    }
    public virtual void setDestVaultName(string vaultName) {
        DestVaultName = vaultName;
    }
    public virtual void setMigrationOption(int Option) {
        migrationOption = Option;
    }
    /// <summary>
    /// Keeps insertion order and drops repositories already present by equality.
    /// </summary>
    public virtual void addToSelectedRepos(RepositoryInformation repo) {
        if (!selectedRepos.contains(repo)) {
            selectedRepos.add(repo);
        }
    }
    /// <summary>
    /// The only way to empty selectedRepos; reset leaves it untouched.
    /// </summary>
    public virtual void clearSelectedRepos() {
        selectedRepos.removeAllElements();
    }
    /// <summary>
    /// Independent of selectedRepos; reset sets it back to null.
    /// </summary>
    public virtual void setSelectedRepository(RepositoryInformation selectedRepository) {
        this.selectedRepository = selectedRepository;
    }
}
