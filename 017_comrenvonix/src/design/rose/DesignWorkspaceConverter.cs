/*
 * Drives the import of design workspaces through the Rose layer. It names the schema and the
 * DesignWorkspace root entity, and keeps a mesh provider handle for other code to read.
 * importRepositoryDesign loads a file through the shared root import. importExportedDesign
 * reinitializes the Rose design for a given version, builds a workspace from the root's design and
 * properties, then empties the design. setExportMode passes export mode on to two sponsors.
 */
using System;

using com.ms.com;
using com.fenvovio.jgl;

using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.repository;
using com.renvonix.engineering.server;
using com.renvonix.design.server;
using static com.renvonix.design.server.DesignConfiguration;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// Description of DesignWorkspaceConverter.
	/// </summary>
	public class DesignWorkspaceConverter : CommonWorkspaceConverter
	{
		private int		meshProviderHandle;

		public DesignWorkspaceConverter(EngineeringSession session, int meshProviderHandle) : base(session)
		{
			this.meshProviderHandle = meshProviderHandle;
		}

		public virtual int getMeshProviderHandle()
		{
			return meshProviderHandle;
		}

		public virtual ConverterBroker getNewConverterBroker()
		{
			ConverterBroker broker = new ConverterBroker(this.getRoseDesign(), this);
			// The broker is registered with this converter before it is returned.
			this.registerConverterBroker(broker);
			return broker;
		}

		public override String getSchema()
		{
			return "Renvonix_schema";
		}

		public override String getRootObject()
		{
			return "DesignWorkspace";
		}
		
		public virtual DesignWorkspace importRepositoryDesign(String fileName, Profile profile,
			RepositoryVersionReference version)
		{
			Object profileObject = null;
			try
			{
				profileObject = Profiling.pushMethod("DesignWorkspaceConverter.importRepositoryDesign");
				DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)getCurrentConversionSponsor("DesignWorkspace");
				// The version is set on the sponsor first, so that it is in place when
				// importRootObject runs.
				sponsor.setNextWorkspaceVersion(version);
				Object rootObject = this.importRootObject(fileName, profile);
				// Any root that is not a DesignWorkspace, including null, results in null.
				if(!(rootObject is DesignWorkspace))
					return null;

				return (DesignWorkspace)rootObject;
			}
			finally
			{
				Profiling.popMethod(profileObject);
			}
		}

		public virtual DesignWorkspace importExportedDesign(RoseDesign file, String fileName, String version)
		/*throws RoseException*/
		{
			Object profileObject = null;
			try
			{
				profileObject = Profiling.pushMethod("DesignWorkspaceConverter.importExportedDesign");
				this.setIsRepositoryIOOperation(false);
				SchemaVersionManager schema = new SchemaVersionManager(this, version);
				this.setProductVersion(version);

				// The order of steps matters here. The product version is set first, and the old
				// file may then be emptied. The Rose design and the import map are reset next, and
				// only then is the root looked up.
				if(schema.deleteLoadedDesign())
					file.emptyYourself();
				this.initializeRoseDesign(fileName, schema.getSchemaName());
				this.initializeImportMap();
				DesignWorkspace design = null;
				RoseDesign roseDesign = this.getRoseDesign();
				RoseObject root = roseDesign.findObject(this.getRootObject());
				if(root != null)
				{
					RoseObject designObj = root.getObject("design");
					RoseObject designprops = root.getObject("properties");
					design = this.newExportedDesignWorkspace(designObj, designprops, newTemporaryVersion(fileName), false);
				}
				// The Rose design is emptied whether or not a root was found, after any workspace
				// has been built from it.
				roseDesign.emptyYourself();
				return design;
			}
			finally
			{
				Profiling.popMethod(profileObject);
			}
		}

		public override void setExportMode()
		{
			DesignInclusionSponsor dis = (DesignInclusionSponsor)getCurrentConversionSponsor("DesignInclusion");
			dis.setExportMode();

			ACISSurfaceAdapterSponsor asas = (ACISSurfaceAdapterSponsor)getCurrentConversionSponsor("ACISSurfaceAdapter");
			asas.setExportMode();
		}
	}
}
