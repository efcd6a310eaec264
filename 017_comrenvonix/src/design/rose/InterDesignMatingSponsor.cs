/*
 * Converts an inter-design mating to and from an "InterDesignMating" entity. Export writes the
 * mating's name and the exported forms of its mate operation and design master. Import resolves
 * those two references first and builds a new mating whose owner is the local design of the
 * DesignWorkspace sponsor's current import workspace, cast to an assembly. It then restores the
 * name, decoding it with the codepage of the root workspace sponsor.
 */
using System;
namespace com.renvonix.design.rose
{
	public sealed class InterDesignMatingSponsor : com.renvonix.rose.ConversionSponsor
	{
		public InterDesignMatingSponsor(com.renvonix.rose.STEPConverter converter)
			: 
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.InterDesignMating)), "InterDesignMating")
		{
		}

		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.InterDesignMating mating = (com.renvonix.design.server.InterDesignMating)source;
			entity.putString(mating.getName(), "name");
			entity.putObject(getExportObject(mating.getOperation()), "operation");
			entity.putObject(getExportObject(mating.getMaster()), "master");
		}

		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.design.ops.MateOperation operation = (com.renvonix.design.ops.MateOperation)getImportObject(entity.getObject("operation"));
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignMaster master = (com.renvonix.design.server.DesignMaster)getImportObject(entity.getObject("master"));
			// The owning assembly does not come from the entity. It is taken from whatever
			// workspace the DesignWorkspace sponsor is importing when this runs.
			com.renvonix.design.server.InterDesignMating mating = new com.renvonix.design.server.InterDesignMating((com.renvonix.design.server.DesignAssembly)workspaceSponsor.getCurrentImportWorkspace().getOwnedDesignLocal(), operation, master);
			mating.setName(entity.getString("name", getWorkspaceCodepage()));
			return mating;
		}

		/// <summary>
		/// Returns the codepage only when the converter's root object maps to an
		/// EngineeringWorkspaceSponsor; any other root sponsor yields 0.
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
