/*
 * IGES import. implementImport reads the file into the container with the operation's import
 * options, then runs whichever reporting steps the options ask for on the first body. Last, it
 * sets the workspace units from an override, a millimeter scale option or the file's own units.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.utils;
using mi=Microsoft.Win32;


using com.renvonix.geometry;

namespace com.renvonix.design.ops
{
	/// <summary>
	/// Summary description for ImportIGESFileOperation.
	/// </summary>
	[Serializable]
	public class ImportIGESFileOperation : ImportFileOperation, IImportIGESFileOperation
	{
		private IgesOptions igesOptions;

		public ImportIGESFileOperation(IDesignWorkspace workspace, sbyte[] input, IgesOptions igesOptions, bool textMode, bool withHistory, ImportFileOperationOptions importFileOptions) : base(workspace, input, textMode, withHistory, importFileOptions)
		{
			this.igesOptions = igesOptions;
		}
		public /*protected internal*/ override void implementImport(TopologyContainer container, String filename)
		{
			bool overrideUnitsOnImport = getOverrideUnitsOnImport();
			java.lang.StringBuffer conversionLogBuffer = new java.lang.StringBuffer();
			int units = container.restoreFromIGESFile(filename, igesOptions, getHealOnImport(), getMakeTolerantOnImport(), getStitchOnImport(), getUnStitchOnImport(), getDiscardNonSolidFaces(), getCreateConversionLog(), (overrideUnitsOnImport ? 1 : 0) != 0, conversionLogBuffer, getImportFileOperationReport());

			SolidBody outputBody = null;
			if (container.countContents() != 0)
			{
				outputBody = (SolidBody)container.get(0);
			}

			// A separate healing analysis runs only when healing was not done during the read but
			// a healing report is still wanted.
			if (!getHealOnImport() && getCreateHealingReport() == true && outputBody != null)
			{
				outputBody.healAnalyze(getImportFileOperationReport());
			}

			if (getCreateCheckBodyReport() || getShowImportAdvisor())
			{
				if (outputBody != null)
				{
					outputBody.check(getCheckBodyLevel(), getBadTopologyObjects(), getCheckTopologyDescription());
				}
			}

			if (getShowImportAdvisor() && outputBody != null)
			{
				outputBody.generateImportAdvice(getImportFileOperationOptions(), getImportFileOperationReport());
			}

			// The log collected during the read is handed to the workspace only when it was
			// requested.
			if (getCreateConversionLog() == true)
			{
				DesignState state = getStateLocal();
				DesignWorkspace workspace = state.getWorkspace();
				workspace.setConversionLogBuffer(conversionLogBuffer);
			}

			// Units are chosen in this order: an explicit override code, then millimeters when the
			// IGES options scale to millimeters, then the file's own mapped unit. For example, no
			// override with getReadScaleToMM true gives 0, which setWorkspaceUnits maps to
			// millimeters.
			units = UnitOptions.mapImportedUnitCodeToUnitOption(units);

			if (overrideUnitsOnImport)
			{
				units = getOverrideUnitsCode();
			}
			else if (igesOptions.getReadScaleToMM())
			{
				units = 0; // millimeters
			}

			setWorkspaceUnits(units);
		}


		public /*protected internal*/ override String getTempFileName()
		{
			return TemporaryFile.getTemporaryFileName(".igs");
		}
	}
}
