using System;
using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.os;
using com.renvonix.executive;
namespace com.renvonix.rose
{
	
	public class ExternalFile:ExternalReference
	{
		public ExternalFile(System.String fileName, ExternalReferenceBroker broker):base(fileName, broker)
		{
		}

		/// <summary>
		/// Reads the file as STEP, in the broker's root session and with the broker's map of
		/// external references. The workspace is kept, so the file is read once.
		/// </summary>
		public override EngineeringWorkspace getWorkspace(Profile userProfile, com.renvonix.engineering.ImportFileOperationOptions importFileOptions)
		{
			if (workspace == null)
			{
				workspace = (com.renvonix.design.server.DesignWorkspace)new STEPFileManager(getReferenceBroker()).getWorkspace(getReferenceBroker().getRootSession(), userProfile, getFileName(), importFileOptions, null);
			}
			return workspace;
		}
	}
}
