using System;
using System.Runtime.InteropServices;
using IStream = System.Runtime.InteropServices.ComTypes.IStream;
using EngineeringWorkspace = com.renvonix.engineering.server.EngineeringWorkspace;
using IEngineeringSession = com.renvonix.engineering.IEngineeringSession;
using LString = com.renvonix.executive.locale.LString;
using Localizer = com.renvonix.executive.locale.Localizer;
using Container = com.fenvovio.jgl.Container;
using HashSet = com.fenvovio.jgl.HashSet;
using OSAdapter = com.renvonix.os.OSAdapter;
using RepositoryVersionReference = com.renvonix.repository.RepositoryVersionReference;
using IWorkspace = com.renvonix.utils.IWorkspace;
using IStorage = com.renvonix.utils.IStorage;
using Ole32API = com.renvonix.utils.Ole32API;
using STGM = com.renvonix.utils.STGM;
using FileHelper = com.renvonix.utils.FileHelper;
using BOMTableWorkspaceConverter = com.renvonix.BOM.rose.BOMTableWorkspaceConverter;
using PrintStream = java.io.PrintStream;
using File = java.io.File;

namespace com.renvonix.BOM.server
{
/**
* Contains the workspace to work with a BOM Table on the server.
*/
[Serializable]
public class BOMTableWorkspace : EngineeringWorkspace, IBOMTableWorkspace
{
  /// <summary>
  /// Named for end of file, but used as the not-found result of IndexOf and LastIndexOf.
  /// </summary>
  private const int ENDOFFILE = -1;
  private const string QUOTE = "\"";
  private const char QUOTE_CHAR = '\"';
  /// <summary>
  /// Placeholder that marks each quote position before it is expanded to a doubled quote; it must
  /// not occur in real cell text.
  /// </summary>
  private const char REPLACEMENT_CHAR = '\u0001';
  private const string DOUBLE_QUOTE = "\"\"";

  private BOMTable bom;


  /**
  Constructs this COM Workspace.
  */
  public BOMTableWorkspace(RepositoryVersionReference originalVersion) : base(originalVersion, true)
  {
  }

  /// <summary>
  /// Returns a workspace with the default properties and an empty BOMTable already attached.
  /// </summary>
  public static BOMTableWorkspace newBOMWorkspace(RepositoryVersionReference originalVersion)
  {
    BOMTableWorkspace workspace = new BOMTableWorkspace(originalVersion);
    workspace.initialize(new BOMTable(workspace));
    return workspace;
  }

  /**
  This method allows the workspace to serialize its contents onto a file.  The
  name of this file is provided from the Broker who should
  have already set the file permissions.
  @param storageFilename the name of the file upon which the persisted version will be stored.
  @param dummy Unused.
  @exception Exception A general exception thrown when something goes wrong.
  */
  public override void persist(string storageFilename, int dummy)
  {
    BOMTableWorkspaceConverter converter = new BOMTableWorkspaceConverter(null);
    string partName = (string)getProperty("name");

    // The STEP exporter writes to a file, so the data goes through a temporary .stp file before
    // being copied into the compound file stream.
    string tempName = OSAdapter.getSingleton().getTempFileName(null, "tempBOM", ".stp");
    IStorage rootStorage = null;
    IStream streamMagicNumber = null;
    try
    {
      // Creates or overwrites the compound file with exclusive access; the table data goes into a
      // single stream named STEP_DATA.
      Ole32API.StgCreateDocfile(storageFilename, STGM.CREATE | STGM.READWRITE | STGM.SHARE_EXCLUSIVE, 0, ref rootStorage);
      rootStorage.CreateStream("STEP_DATA", Convert.ToUInt32(STGM.CREATE | STGM.READWRITE | STGM.SHARE_EXCLUSIVE), 0, 0, ref streamMagicNumber);

      converter.exportSTEPFile(this, tempName, false);

      FileHelper.copyFileToIStream(tempName, streamMagicNumber);
      // The stream is released and nulled before the storage is committed, so the finally block
      // does not release it twice.
      Marshal.ReleaseComObject(streamMagicNumber);
      streamMagicNumber = null;

      rootStorage.Commit(0);
      Marshal.ReleaseComObject(rootStorage);
      rootStorage = null;
    }
    catch (Exception e)
    {
      // The original exception is rethrown as a general Exception carrying only its text.
      throw new Exception(e.ToString());
    }
    finally
    {
      // Be sure the file(s) are released.
      if (streamMagicNumber != null)
      {
        // Reached only after a failure; the stream is committed and released so the file is not
        // left locked.
        streamMagicNumber.Commit(0);
        Marshal.ReleaseComObject(streamMagicNumber);
        streamMagicNumber = null;
      }
      if (rootStorage != null)
      {
        rootStorage.Commit(0);
        Marshal.ReleaseComObject(rootStorage);
        rootStorage = null;
      }
      // The temporary STEP file is removed on both success and failure.
      File file = new File(tempName);
      if (file.exists())
      {
        file.delete();
      }
    }
  }

  public virtual void saveToSTEP(string tempName)
  {
    BOMTableWorkspaceConverter converter = new BOMTableWorkspaceConverter(null);
    // Unlike persist, this writes straight to the named file with the export flag set to true.
    converter.exportSTEPFile(this, tempName, true);
  }

  /*
   * ---------------------------------------------------------------------------
       IBOMTableWorkspace Implementation
   * ---------------------------------------------------------------------------
   */
  /**
  * Gets the owned BOM Table.
  * @return The BOMTable.
  */
  public virtual IBOMTable getOwnedBOMTable()
  {
    return bom;
  }

  /*
   * ---------------------------------------------------------------------------
       IWorkspace Implementation
   * ---------------------------------------------------------------------------
   */

  public override IWorkspace copy() {
        BOMTableWorkspace iBomW = new BOMTableWorkspace(getOriginalVersion());
        // The copy gets a new BOMTable built from the current one and bound to the new workspace,
        // not a shared reference.
        iBomW.setOwnedBOMDefinition(new BOMTable(iBomW, bom));

    return iBomW;
  }

  public override bool isEquivalent(IWorkspace workspace)
  {
    // Equivalence is decided only by comparing the owned tables; workspace properties are not
    // compared.
    return (workspace is IBOMTableWorkspace) && bom.Equals(((IBOMTableWorkspace) workspace).getOwnedBOMTable());
  }

  /*
   * ---------------------------------------------------------------------------
       REPLICATED change database methods
   * ---------------------------------------------------------------------------
   */

  public override Container getAllVersions()
  {
    // Holds at most one entry, the table's design version, or none when that version is null.
    HashSet allReferences = new HashSet();
    RepositoryVersionReference bomVersion = bom.getDesignVersion();
    if (bomVersion != null)
    {
      allReferences.add(bomVersion);
    }
    return allReferences;
  }

  /*
   * ---------------------------------------------------------------------------
   * EngineeringWorkspace Implementation
   * ---------------------------------------------------------------------------
   */

  public virtual BOMTable getOwnedBOMLocal()
  {
    return bom;
  }

  /**
  * Replaces all instances of the "old" version with the "new" version, thus allowing
  * the model to change without recalculation of the design
  * @param parentVersion The parent version to look for when modifying the versions, will
  * only replace the old version if the parent version matches the "current version" of this
  * workspace.
  * @param oldVersion The instance of the version that must be replaced.
  * @param newVersion The instance of the new Version to subsitute in all usages of the
  * old version.
  */
  public override void replaceVersion(RepositoryVersionReference parentVersion,
                             RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion)
  {
    // A null parentVersion means the replacement is applied unconditionally.
    bool replaceVersion=true;
    if(parentVersion!=null)
    {
      if(! parentVersion.Equals(getCurrentVersion()))
        replaceVersion=false;
    }
    if(replaceVersion)
    {
      this.replaceVersion(oldVersion, newVersion);
    }
  }

  public override void replaceVersion(RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion)
  {
    // A table without a design version has nothing to replace.
    if(bom.getDesignVersion()!=null && bom.getDesignVersion().Equals(oldVersion))
    {
      bom.setDesignVersion(newVersion);
      // The table is refreshed only when the reference now points at a different item, not just a
      // different version of the same one.
      if(!newVersion.isSameItem(oldVersion))
      {
        IBOMTableSession session=(IBOMTableSession)getEngineeringSession();
                    session.updateTable(session.getUserContext(), false);
      }
    }
  }

  public override void updateAllFormats()
  {

  }

  public override void updateAllVersions(bool deepUpdate)
  {
    if(bom!=null)
      bom.updateAllVersions(deepUpdate);
  }

   /// <summary>
   /// configID is ignored; this behaves the same as the overload without it.
   /// </summary>
   public override void updateAllVersions(bool deepUpdate, java.lang.Integer configID)
   {
     if(bom!=null)
      bom.updateAllVersions(deepUpdate);
  }
  /*
   * ---------------------------------------------------------------------------
       IReplicatedObject Implementation
   * ---------------------------------------------------------------------------
   */
  /**
  * Places the owned BOM on the workspace.
  * @param bom The BOM Table.
  */
  public virtual void setOwnedBOMDefinition(BOMTable bom)
  {
    this.bom=bom;
  }

  /*
  * --------------------------------------------------------------------------
                      Convenience Methods
  * --------------------------------------------------------------------------
  */
  /**
  * Initializes this BOMTableWorkspace to a new table.
  * @param bom The Blank BOM to work on
  */
  protected virtual void initialize(BOMTable bom)
  {
    setProperty("name", LString.getLocalizedString("SERVER_NEW_BOM"));
    setProperty("description", "");
    setProperty("number", "");
    setProperty("Version_Comment", "");
    // The secure object type is set to 64 for every new BOM table workspace.
    setProperty("secureObjectType",new java.lang.Integer(64));
    setOwnedBOMDefinition(bom);
  }

  /// <summary>
  /// Writes the visible columns as CSV: a line of column names, then a line for each record
  /// (hidden records only when asked for), the cells split by the locale's list separator.
  /// </summary>
  public virtual void exportToCSVFile(string filename, bool includeHiddenRows)
  {
    string separator = Localizer.getLocale().getListSeparator();
    PrintStream stream = new PrintStream(new java.io.FileOutputStream(filename));
    try
    {
      int columnCount = bom.getColumnHeaderCount();
      bool first = true;
      for (int column = 0; column < columnCount; column++)
      {
        IBOMColumnHeader header = bom.getColumnHeader(column);
        if (header.isVisible())
        {
          if (!first)
            stream.print(separator);
          writeValueToCSVFile(stream, header.getDisplayName());
          first = false;
        }
      }
      stream.println();
      com.fenvovio.jgl.Sequence records = bom.getRecords(!includeHiddenRows);
      for (int row = 0; row < records.size(); row++)
      {
        IBOMRecord record = (IBOMRecord)records.at(row);
        first = true;
        for (int column = 0; column < columnCount; column++)
        {
          if (bom.getColumnHeader(column).isVisible())
          {
            if (!first)
              stream.print(separator);
            string value = record.getValue(column);
            writeValueToCSVFile(stream, value == null ? "" : value);
            first = false;
          }
        }
        stream.println();
      }
    }
    finally
    {
      stream.close();
    }
  }

  private void writeValueToCSVFile(PrintStream stream, string value)
  {
          // Quoting is needed when the value holds a quote or the current locale's list separator,
          // so delimiters stay inside the cell.
          bool needQuote = value.IndexOf(QUOTE_CHAR) != ENDOFFILE ||
                              value.IndexOf(Localizer.getLocale().getListSeparator()) != ENDOFFILE;
          value = value.Replace(QUOTE_CHAR, REPLACEMENT_CHAR);
          // now replace double quotes back
          int index = value.LastIndexOf(REPLACEMENT_CHAR);
          while (index != ENDOFFILE)
          {
                  string leading = value.Substring(0, index);
                  leading = leading + DOUBLE_QUOTE + value.Substring(index + 1);
                  value = leading;
                  index = value.LastIndexOf(REPLACEMENT_CHAR);
          }
          if (needQuote)
                  stream.print(QUOTE + value + QUOTE);
          else
                  stream.print(value);
  }

} // End Class
}
