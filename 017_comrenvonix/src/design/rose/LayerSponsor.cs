/*
 * Maps engineering Configuration objects to "Layer" entities and back. Export writes the
 * inhabitants as an aggregate along with the name, comment, line pattern, color, hidden flag and
 * locked flag. Import decodes the name and comment using the root workspace codepage and resolves
 * the line pattern. It builds a CustomConfiguration from these values, whatever configuration type
 * was exported, and then adds each inhabitant to it.
 */
using System;

namespace com.renvonix.design.rose
{
	public sealed class LayerSponsor : com.renvonix.rose.ConversionSponsor
	{
		public LayerSponsor(com.renvonix.rose.STEPConverter converter)
			:
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.server.Configuration)), "Layer")
		{
		}

		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.engineering.server.Configuration config = (com.renvonix.engineering.server.Configuration)source;
			entity.putAggregate(newExportAggregate("LayerInhabitant", config.getInhabitants()), "inhabitants");
			entity.putString(config.getName(), "name");
			entity.putString(config.getComment(), "comment");
			entity.putObject(getExportObject(config.getLinePattern()), "linePattern");
			entity.putInteger(config.getColor(), "color");
			entity.putBoolean(config.isHidden(), "isHidden");
			entity.putBoolean(config.isLocked(), "isLocked");
		}

		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			// The codepage is looked up once and reused for both text attributes.
			int workspaceCodepage = getWorkspaceCodepage();
			System.String name = entity.getString("name", workspaceCodepage);
			System.String comment = entity.getString("comment", workspaceCodepage);
			com.renvonix.geometry.LinePattern linePattern = (com.renvonix.geometry.LinePattern)getImportObject(entity.getObject("linePattern"));
			int color = entity.getInteger("color");
			bool isHidden = entity.getBoolean("isHidden");
			bool isLocked = entity.getBoolean("isLocked");
			com.renvonix.engineering.server.CustomConfiguration importedConfiguration = new com.renvonix.engineering.server.CustomConfiguration(name, isHidden, isLocked, color, linePattern, comment);
			// Inhabitants are added after construction, each resolved through getImportObject, in
			// the order they appear in the aggregate.
			com.renvonix.rose.RoseAggregate inhabitants = entity.getAggregate("inhabitants");
			int count = inhabitants.getCount();
			for (int i = 0; i < count; i++)
			{
				importedConfiguration.addInhabitant(getImportObject(inhabitants.getObject(i)));
			}
			return importedConfiguration;
		}

		/// <summary>
		/// Gives the root EngineeringWorkspaceSponsor's codepage, or 0 when the root sponsor is any
		/// other kind.
		/// </summary>
		public int getWorkspaceCodepage()
		{
			System.String rootObject = getConverter().getRootObject();
			com.renvonix.rose.ConversionSponsor workspaceSponsor = getConversionSponsor(rootObject);
			if (workspaceSponsor is EngineeringWorkspaceSponsor)
			{
				return ((EngineeringWorkspaceSponsor) workspaceSponsor).getWorkspaceCodepage();
			}
			else
			{
				return 0;
			}
		}
	}
}
