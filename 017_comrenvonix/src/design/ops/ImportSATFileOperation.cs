/*
 * SAT import. The file is read with a unit check, the container's contents are combined, and the
 * first body gets healing, checking and advisor work through one applyImportOptions call.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.design.server;
using com.renvonix.topology.server;
using com.renvonix.topology;
using com.renvonix.utils;

namespace com.renvonix.design.ops
{
	/// <summary>
	/// Summary description for ImportSATFileOperation.
	/// </summary>
	[Serializable]
	public class ImportSATFileOperation : ImportFileOperation, IImportSATFileOperation
	{
		public ImportSATFileOperation(IDesignWorkspace workspace, sbyte[] input, bool textMode, bool withHistory, ImportFileOperationOptions importFileOptions) : base(workspace, input, textMode, withHistory, importFileOptions)
		{
		}


		public /*protected internal*/ override void implementImport(TopologyContainer container, String filename)
		{
			int units = container.restoreFromSATFileAndCheckUnits(filename, true, false, (getOverrideUnitsOnImport() ? 1 : 0) != 0, null);

			SolidBody body = null;
			if (container.countContents() != 0)
			{
				container.combine(true);
				body = (SolidBody)container.get(0);
			}

			if (body != null)
			{
				body.applyImportOptions(getHealOnImport(), getMakeTolerantOnImport(), getStitchOnImport(), 
					getUnStitchOnImport(), getDiscardNonSolidFaces(), getCreateCheckBodyReport() || getShowImportAdvisor() , getCheckBodyLevel(), getCreateHealingReport(), getImportFileOperationReport());
				
				if( getShowImportAdvisor() )
				{
					body.generateImportAdvice( getImportFileOperationOptions(), getImportFileOperationReport() );
				}
			}

			// Only that body is left in the container, and getSolidBody takes it from index 0.
			container.clearContents();
			container.add(body);

			units = UnitOptions.mapImportedUnitCodeToUnitOption(units);

			// An override code replaces the file's unit; unlike IGES import, there is no
			// millimeter-scale branch.
			if (getOverrideUnitsOnImport())
			{
				units = getOverrideUnitsCode();
			}

			setWorkspaceUnits(units);
		}

		public /*protected internal*/ override String getTempFileName()
		{
			return TemporaryFile.getTemporaryFileName(".sat");
		}
	}
}
