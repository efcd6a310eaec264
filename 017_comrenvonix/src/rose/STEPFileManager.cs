using System;
namespace com.renvonix.rose
{
	using IInteroperabilityConstants = com.renvonix.engineering.IInteroperabilityConstants;
	using ProductVersion = com.renvonix.utils.ProductVersion;
	
	public sealed class STEPFileManager
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ExternalReferenceBroker broker;
		private System.String originalfileName;
        private System.String UNSUPPORTED_SOLID_BODY_TYPE_MESSAGE = IInteroperabilityConstants.MSG_UNSUPPORTED_SOLID_BODY_TYPE;
        private System.String UNSUPPORTED_VERSION_MESSAGE = IInteroperabilityConstants.MSG_UNSUPPORTED_VERSION;

        public STEPFileManager(ExternalReferenceBroker broker) 
		{
			this.broker = broker;
		}
		public STEPFileManager() : this(null)
		{
		}
		public void  setOriginalFileName(System.String originalfileName)
		{
			this.originalfileName = originalfileName;
		}
		/// <summary>
		/// Reads a STEP file. One this program wrote (Renvonix_schema) gives the design or drawing
		/// workspace it holds, when its version is not newer than this program; an AP203 or AP214
		/// file gives an assembly of the parts it describes, or the part when it holds one shape and no assembly. A file that can't be read gives null,
		/// with the reason added to @out.
		/// </summary>
		public com.renvonix.engineering.server.EngineeringWorkspace getWorkspace(com.renvonix.engineering.server.EngineeringSession session, com.renvonix.utils.Profile userProfile, System.String fileName, com.renvonix.engineering.ImportFileOperationOptions importFileOptions, com.renvonix.net.Out @out)
		{
			RoseDesign roseDesign = RoseDesign.findDesign(fileName);
			System.String schema = determineSchema(roseDesign);
			if (schema == "Renvonix_schema")
			{
				System.String version = getVersionFromFile(roseDesign);
				if (version == null || !checkVersionMatch(new ProductVersion(), version))
				{
					report(@out, UNSUPPORTED_VERSION_MESSAGE);
					return null;
				}
				if (roseDesign.findObject("DesignWorkspace") == null)
				{
					com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();
					profile.setValue("stepFileVersion", version);
					com.renvonix.drawing.rose.DrawingWorkspaceConverter drawingConverter = new com.renvonix.drawing.rose.DrawingWorkspaceConverter(session);
					return drawingConverter.importRepositoryDrawing(fileName, profile, drawingConverter.newTemporaryVersion(fileName));
				}
				return new com.renvonix.design.rose.DesignWorkspaceConverter(session, 0).importExportedDesign(roseDesign, fileName, version);
			}
			com.renvonix.design.rose.APConverter converter = (schema == "config_control_design") ? new com.renvonix.design.rose.AP203Converter(session) : new com.renvonix.design.rose.AP214Converter(session);
			// A file read for an external reference shares the referring file's broker.
			if (broker != null && converter is com.renvonix.design.rose.AP214Converter)
			{
				((com.renvonix.design.rose.AP214Converter) converter).registerExternalReferenceBroker(broker);
			}
			RoseDesign stepDesign = RoseDesign.useDesign(fileName, schema);
			ProductDataManager manager = new ProductDataManager(stepDesign, converter, schema);
			// A file without assembly structure and with one shape is one part.
			RoseAggregate shapeDefinitions = stepDesign.findAggregate("shape_definition_representation");
			com.renvonix.design.server.DesignWorkspace workspace = (stepDesign.findAggregate("context_dependent_shape_representation") == null && shapeDefinitions != null && shapeDefinitions.getCount() == 1)
				? manager.loadPartIntoNewWorkspace(shapeDefinitions.getObject(0).getObject("used_representation"), System.IO.Path.GetFileNameWithoutExtension(originalfileName ?? fileName), importFileOptions, userProfile, true)
				: manager.getAPAssemblyWorkspace(importFileOptions, userProfile, null, false);
			if (workspace == null)
			{
				report(@out, UNSUPPORTED_SOLID_BODY_TYPE_MESSAGE);
			}
			return workspace;
		}

		/// <summary>Adds a message to the sequence that @out holds, or makes it hold one.</summary>
		private static void report(com.renvonix.net.Out @out, System.String message)
		{
			if (@out == null)
			{
				return;
			}
			com.renvonix.net.dom.ArgumentHolder holder = @out;
			if (!(holder.getArgument() is com.fenvovio.jgl.Sequence))
			{
				holder.setArgument(new com.fenvovio.jgl.Array());
			}
			((com.fenvovio.jgl.Sequence) holder.getArgument()).add(message);
		}

		private System.String getVersionFromFile(RoseDesign roseDesign)
		{
			RoseObject st_version = roseDesign.findObject("SchemaVersion");
			// Returns null when the design has no SchemaVersion object.
			return ((st_version == null)?null:st_version.getString("version"));
		}
		public static bool checkVersionMatch(ProductVersion currentVersion, System.String fileVersion)
		{
			// The file version is split on commas; more than four fields overflows version_info,
			// and fewer than two fields is treated as a mismatch.
			java.util.StringTokenizer st_version = new java.util.StringTokenizer(fileVersion, ",");
			System.String[] version_info = new System.String[4];
			int index = 0;
			while (st_version.hasMoreElements())
			{
				version_info[index++] = (System.String) st_version.nextElement();
			}
			if (index < 2 || version_info[0].Length == 0)
			{
				return false;
			}
			// Keeps only the last character of the first field, so the major version is one digit:
			// a field "V5" gives 5, and "12" gives 2.
			version_info[0] = version_info[0].Substring(version_info[0].Length - 1);
			int FirstInt = java.lang.Integer.parseInt(version_info[0]);
			int SecondtInt = java.lang.Integer.parseInt(version_info[1]);
			
			// An older major version is accepted whatever its minor; an equal major needs a minor
			// no newer than the product's, e.g. 5,3 matches product 5.4.
			if (FirstInt < currentVersion.getMajorVersion())
			{
				return true;
			}
			else if (FirstInt == currentVersion.getMajorVersion())
			{
				if (SecondtInt <= currentVersion.getMinorVersion())
				{
					return true;
				}
			}
			return false;
		}
		
		private System.String determineSchema(RoseDesign roseDesign)
		{
			com.fenvovio.jgl.Sequence seq = roseDesign.getSchemas();
			if (seq == null)
			{
				throw new RoseException("Import schemas not found", false);
			}
			int i;
			// Renvonix_schema wins over config_control_design whatever their order in the list, so
			// it gets a separate first pass.
			for (i = 0; i < seq.size(); i++)
			{
				if (System.String.Equals((System.String) seq.at(i), "Renvonix_schema", StringComparison.OrdinalIgnoreCase))
				{
					return "Renvonix_schema";
				}
			}
			for (i = 0; i < seq.size(); i++)
			{
				if (System.String.Equals((System.String) seq.at(i), "config_control_design", StringComparison.OrdinalIgnoreCase))
				{
					return "config_control_design";
				}
			}
			// When neither named schema is listed, automotive_design is assumed.
			return "automotive_design";
		}
	}
}
