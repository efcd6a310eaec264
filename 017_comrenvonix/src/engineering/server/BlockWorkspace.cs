using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.utils;
using com.renvonix.design.rose;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.server
{
[System.Serializable]
public class BlockWorkspace : EngineeringWorkspace, IBlockWorkspace
{
	private BlockDefinition definition;

	public BlockWorkspace(RepositoryVersionReference originalVersion) : base(originalVersion, false)
	{
	} //BlockWorkspace

	public static BlockWorkspace newBlockWorkspace()
	{
		// Starts from an empty reference with a new Guid and version -1, so the workspace is not
		// tied to any saved repository version.
		BlockWorkspace bw = new BlockWorkspace(new RepositoryVersionReference("", new Guid(), -1));
		// The definition is built with this workspace as its owner, so the workspace must exist
		// before the definition does.
		bw.initialize(new BlockDefinition(bw));
		return bw;
	} //newBlockWorkspace

/// <summary>
/// Gets this workspace's block definition.
/// </summary>
/// <returns> the block definition. </returns>
	public virtual IBlockDefinition getOwnedBlock()
	{
		return this.definition;
	} //getOwnedBlock

/// <summary>
/// Returns a copy of this block workspace and all its members.
/// </summary>
	public override IWorkspace copy()
	{
		// The copy keeps the same original version reference but gets its own definition built
		// from this one, so edits to the copy do not reach this workspace.
		BlockWorkspace workspace = new BlockWorkspace(this.getOriginalVersion());
		workspace.setOwnedBlockDefinition(new BlockDefinition(workspace, this.definition));
		return workspace;
	} //copy

/// <summary>
/// Determines whether the two workspaces describe the same underlying geometry.
/// </summary>
/// <param name="workspace">the IWorkspace in question.</param>
/// <returns>true if the spaces "mean" the same thing: does not test for conversion equivalence.</returns>
	public override bool isEquivalent(IWorkspace workspace)
	{
		// Only block workspaces can match, and the match is decided by the block definitions
		// alone; workspace properties such as name are not compared.
		return ( (workspace is IBlockWorkspace) && this.definition.Equals(((IBlockWorkspace)workspace).getOwnedBlock()) );
	} //isEquivalent

/// <summary>
/// Gets all the unique repository versions of documents saved in this workspace.
/// </summary>
	public override Container getAllVersions()
	{
		// Block need not persist CAD models
		return new HashSet();
	} //getAllVersions

/// <summary>
/// Gets this workspace's block definition.
/// </summary>
/// <returns> the block definition. </returns>
	public virtual BlockDefinition getOwnedBlockLocal()
	{
		return this.definition;
	} //getOwnedBlockLocal

	public override void persist(string storageFilename, int meshProvider)
	{
		BlockWorkspaceConverter converter = new BlockWorkspaceConverter();
		
		string name = (string)getProperty("name");
		// The STEP export goes to a temporary file first and is then copied into the storage
		// stream; the name property becomes part of the temp file name.
		string tempFilename = OSAdapter.getSingleton().getTempFileName(null, name, ".stp");
		IStorage pIStorage = null;
		System.Runtime.InteropServices.ComTypes.IStream pIStream = null;
		
		try
		{
			// CREATE replaces any existing file at storageFilename, and SHARE_EXCLUSIVE means the
			// call fails if another process holds it open.
			Ole32API.StgCreateDocfile(storageFilename, STGM.CREATE | STGM.READWRITE | STGM.SHARE_EXCLUSIVE | STGM.DIRECT, 0u, ref pIStorage );
			pIStorage.CreateStream("STEP_DATA", System.Convert.ToUInt32(STGM.CREATE | STGM.READWRITE | STGM.SHARE_EXCLUSIVE | STGM.DIRECT), 0u, 0u, ref pIStream );
			
			converter.exportSTEPFile(this, tempFilename, false);
			FileHelper.copyFileToIStream(tempFilename, pIStream);
			
			// The stream is released and set to null before the storage is committed, so the
			// finally block does not commit or release it again.
			System.Runtime.InteropServices.Marshal.ReleaseComObject(pIStream);
			pIStream = null;
			
			pIStorage.Commit(0u);
			System.Runtime.InteropServices.Marshal.ReleaseComObject(pIStorage);
			pIStorage = null;
		}
		catch (System.Exception se)
		{
			// Any failure, COM or export, is rethrown as a java.lang.Exception carrying only the
			// text of the original exception.
			throw new java.lang.Exception(se.ToString());
		}
		finally
		{
			// Runs only when the try block stopped early; what was written is still committed
			// before release, so a partial file can remain on disk.
			if (pIStream != null)
			{
				pIStream.Commit(0);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(pIStream);
				pIStream = null;
			} //if
			
			if (pIStorage != null)
			{
				pIStorage.Commit(0u);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(pIStorage);
				pIStorage = null;
			} //if
			
			// The temporary STEP file is deleted whether or not persisting succeeded.
			java.io.File tempFile = new java.io.File(tempFilename);
			
			if (tempFile.exists())
				tempFile.delete();
		} //try
	} //persist

/// <summary>
/// Replace a version reference exactly once (there can be more than one instance of a reference).
/// </summary>
	public override void replaceVersion(RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion)
	{
	} //replaceVersion

/// <summary>
/// Replace a version reference exactly once (there can be more than one instance of a reference).
/// </summary>
	public override void replaceVersion(RepositoryVersionReference parentVersion, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion)
	{
	} //replaceVersion

	public virtual void terminate()
	{
		// Passes the call on to the definition; a workspace without a definition fails here.
		this.definition.terminate();
	} //terminate

/// <summary>
/// Unlike updateDirtyReferences, UpdateAll forces a configuration switch to the current state for all model references
/// in this geometry document.
/// </summary>
	public override void updateAllFormats()
	{
	} //updateAllFormats

/// <summary>
/// Force an update of all object references in this geometry document
/// </summary>
	public override void updateAllVersions(bool deepUpdate)
	{
	} //updateAllVersions

/// <summary>
/// Force an update of all object references in this geometry document using the specified configuration
/// </summary>
	public override void updateAllVersions(bool deepUpdate, java.lang.Integer configID)
	{
	} //updateAllVersions

	public virtual void setOwnedBlockDefinition(BlockDefinition definition)
	{
		this.definition = definition;
	} //setOwnedBlockDefinition

	/// <summary>
	/// Resets the name, description, number and version comment to empty strings before attaching
	/// the definition.
	/// </summary>
	public virtual void initialize(BlockDefinition definition)
	{
		setProperty("name", "");
		setProperty("description", "");
		setProperty("number", "");
		setProperty("Version_Comment", "");
		setProperty("secureObjectType", new java.lang.Integer(8));
		setOwnedBlockDefinition(definition);
	} //initialize

	private const int ENDOFFILE = -1; //EOF
} //BlockWorkspace
}
