/*
 * STEP import has no reader of its own: implementImport does nothing. Both constructors pass no
 * input bytes, so getSolidBody never calls it and instead takes a set body, the saved SAB file or
 * the workspace's stored IMPORT_DATA stream.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.design.server;
using com.renvonix.os;
using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.topology.server;




namespace com.renvonix.design.ops
{
	/// <summary>
	/// Summary description for ImportSTEPFileOperation.
	/// </summary>
	[Serializable]
	public class ImportSTEPFileOperation : ImportFileOperation, IImportSTEPFileOperation
	{
		public ImportSTEPFileOperation(IDesignWorkspace workspace) : base(workspace, null, false, false, new ImportFileOperationOptions())
		{
		}

		/// <summary>
		/// The caller's report object is kept, so any results written to it reach the caller.
		/// </summary>
		public ImportSTEPFileOperation(com.renvonix.design.IDesignWorkspace workspace, ImportFileOperationOptions importFileOptions, com.renvonix.engineering.ImportFileOperationReport importFileReport) : base(workspace, null, false, false, importFileOptions, importFileReport)
		{
		}

		public /*protected internal*/  override void implementImport(TopologyContainer container, String filename)
		{
		}

		public /*protected internal*/ override String getTempFileName()
		{
			return TemporaryFile.getTemporaryFileName(".stp");
		}
	}
}
