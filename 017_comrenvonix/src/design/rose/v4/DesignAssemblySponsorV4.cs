/*
 * Imports v4 design assemblies as a DesignSponsorV4 subclass, adding inclusions and then matings
 * to the assembly at the same positions they hold in their aggregates. Export writes nothing.
 */
namespace com.renvonix.design.rose.v4
{
	public sealed class DesignAssemblySponsorV4 : DesignSponsorV4 {
		public DesignAssemblySponsorV4(com.renvonix.rose.STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignAssembly)), "DesignAssembly") {
		}

		public override void exportDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design design) {
		}

		public override void importDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design design) {
			com.renvonix.design.server.DesignAssembly designAssembly = (com.renvonix.design.server.DesignAssembly) design;

			// Both the inclusions and the matings aggregates must be present, because their counts
			// are read without null checks.
			com.renvonix.rose.RoseAggregate aggregate = entity.getAggregate("inclusions");
			int count = aggregate.getCount();
			for (int i = 0; i < count; i++) {
				designAssembly.insertInclusion(i, (com.renvonix.design.server.DesignInclusion) getImportObject(aggregate.getObject(i)));
			}
			aggregate = entity.getAggregate("matings");
			count = aggregate.getCount();
			for (int i = 0; i < count; i++) {
				designAssembly.insertMating(i, (com.renvonix.design.server.Mating) getImportObject(aggregate.getObject(i)));
			}
			// Once the assembly contents are in place, the workspace sponsor is marked dirty.
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			sponsor.makeDirty();
		}
	}
}
