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
		public STEPFileManager() : this((ExternalReferenceBroker) null)
		{
		}
		public void  setOriginalFileName(System.String originalfileName)
		{
			this.originalfileName = originalfileName;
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
			// and fewer than two leaves version_info[1] null for parseInt.
			java.util.StringTokenizer st_version = new java.util.StringTokenizer(fileVersion, ",");
			System.String[] version_info = new System.String[4];
			int index = 0;
			while (st_version.hasMoreElements())
			{
				version_info[index++] = (System.String) st_version.nextElement();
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
