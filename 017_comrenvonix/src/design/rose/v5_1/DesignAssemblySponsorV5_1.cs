/*
 * Fills an assembly from its record on import. Inclusions and matings are converted and inserted
 * at their aggregate positions, then optional exploded-view configurations and sub-assembly
 * members are attached. Each nested record goes through getImportObject, which builds it for its
 * own type. Export writes nothing.
 */
using com.renvonix.design.server;
using com.renvonix.design.rose.v4;
using com.renvonix.rose;
using com.renvonix.utils;
namespace com.renvonix.design.rose.v5_1
{
	public sealed class DesignAssemblySponsorV5_1 : DesignSponsorV4
	{
		public DesignAssemblySponsorV5_1(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignAssembly)), "DesignAssembly")
		{
		}
		
		public override void exportDesign(RoseObject entity, Design design)
		{
			return ;
		}
		
		public override void importDesign(RoseObject entity, Design design)
		{
			DesignAssembly designAssembly = (DesignAssembly) design;
			
			RoseAggregate inclusions = entity.getAggregate("inclusions");
			int inclusionCount = inclusions.getCount();
			for (int i1 = 0; i1 < inclusionCount; i1++)
			{
				DesignInclusion inclusion = (DesignInclusion) getImportObject(inclusions.getObject(i1));
				// Inclusions are inserted by index in aggregate order, before the matings that
				// follow.
				designAssembly.insertInclusion(i1, inclusion);
			}
			
			RoseAggregate matings = entity.getAggregate("matings");
			int matingCount = matings.getCount();
			for (int i2 = 0; i2 < matingCount; i2++)
				{
					Mating mating = (Mating) getImportObject(matings.getObject(i2));
					designAssembly.insertMating(i2, mating);
				}
			
			// handle configurations
			RoseAggregate assemblyConfigurations = entity.getAggregate("assemblyConfigurations");
			// Records without an assemblyConfigurations aggregate skip this step; each view found
			// is bound to the assembly's workspace before it is added.
			if (assemblyConfigurations != null)
			{
				int count = assemblyConfigurations.getCount();
				for (int i = 0; i < count; i++)
				{
					AssemblyExplodedView assemblyExplodedView = (AssemblyExplodedView) getImportObject(assemblyConfigurations.getObject(i));
					assemblyExplodedView.setOwningWorkspace(designAssembly.getWorkspace());
					designAssembly.addAssemblyExplodedView(assemblyExplodedView);
				}
			}
			
			// add the sub assy members
			RoseAggregate designSubAssemblyMembers = entity.getAggregate("designSubAssemblyMembers");
			// A missing designSubAssemblyMembers aggregate counts as zero members, so the loop
			// does nothing.
			int subAssyMemberCount = (designSubAssemblyMembers != null)?designSubAssemblyMembers.getCount():0;
			DesignWorkspace owner = (DesignWorkspace) designAssembly.getOwner();
			for (int i = 0; i < subAssyMemberCount; i++)
			{
				RoseObject roseSubAssyMember = designSubAssemblyMembers.getObject(i);
				DesignSubAssemblyMember designSubAssemblyMember = (DesignSubAssemblyMember) getImportObject(roseSubAssyMember);
				// Each member is owned by the assembly's owner workspace rather than by the
				// assembly itself.
				designSubAssemblyMember.setOwner(owner);
				designAssembly.addDesignSubAssemblyMember(designSubAssemblyMember);
			}
		}
	}
}
