using com.renvonix.rose;
using com.renvonix.design.server;

namespace com.renvonix.design.rose.v8_2
{
	/// <summary>
	/// DesignAssemblySponsor maps Assembly Parts
	/// </summary>
	
	public sealed class DesignAssemblySponsorV8_2 : 
		DesignSponsorV8_2
	{
		public DesignAssemblySponsorV8_2(STEPConverter converter) :
			base(converter,
				java.lang.Class.FromType(typeof(DesignAssembly)),
				"DesignAssembly")
		{
		}
		
		public override void exportDesign(RoseObject entity,
			Design design)
		{

		}

		/// <summary>
		/// Inclusions are inserted at their saved index, and a null inclusion leaves that index
		/// unfilled.
		/// </summary>
		public override void importDesign(RoseObject entity,
										Design design)
		{
			// During the entity read phase of the conversion, the assembly's
			// pair of inclusions and mating are stored as a pair. During the 
			// subsequent sponsor sort and import phase, each member
			// of each inclusion pair is retrieved and placed into the appropriate 
			// place ( positions already noted) in this DesignAssembly.
			// Each mating of the pair is also retrieved and inserted.
			
			
			DesignAssembly designAssembly = (DesignAssembly)design;

			// import inclusions
			RoseAggregate inclusions = entity.getAggregate("inclusions");
			int inclusionCount = inclusions.getCount();
			for (int i=0; i<inclusionCount; i++)
			{
				DesignInclusion designInclusion = 
					(DesignInclusion) getImportObject(inclusions.getObject(i));
				if (designInclusion != null)
					designAssembly.insertInclusion(i, designInclusion);
			}
			
			// insert mathematical mates in a particular order
			RoseAggregate matings = entity.getAggregate("matings");
			// Mating order matters, so each mating is inserted at its saved index. The inclusions
			// and matings aggregates are required here; unlike the optional lists below, they are
			// not null-checked.
			int matingCount = matings.getCount();
			for (int i=0; i<matingCount; i++)
			{
				designAssembly.insertMating(i,
					(Mating) getImportObject(matings.getObject(i)));
			}

			// import assembly exploded views
			RoseAggregate assemblyExplodedViews = entity.getAggregate("assemblyExplodedViews");
			if (assemblyExplodedViews != null)
			{
				int explodedViewCount = assemblyExplodedViews.getCount();
				for (int i = 0; i < explodedViewCount; i++)
				{
					AssemblyExplodedView assemblyExplodedView = (AssemblyExplodedView)
						getImportObject(assemblyExplodedViews.getObject(i));
					// The owning workspace is set before the view is added to the assembly.
					assemblyExplodedView.setOwningWorkspace(designAssembly.getWorkspace());
					designAssembly.addAssemblyExplodedView(assemblyExplodedView);
				}
			}

            // Import submember sticky data
            RoseAggregate subassemblyMemberAggregate = entity.getAggregate("designSubAssemblyMembers");
            // A missing aggregate is treated as empty.
            int designSubAssemblyMembersCount = (subassemblyMemberAggregate == null) ? 0 : subassemblyMemberAggregate.getCount();
            DesignWorkspace workspace = (DesignWorkspace)designAssembly.getOwner();
            for (int i = 0; i < designSubAssemblyMembersCount; i++)
            {
                DesignSubAssemblyMember subMemberValue = (DesignSubAssemblyMember)getImportObject(subassemblyMemberAggregate.getObject(i));
                // Each submember is owned by the assembly's workspace, not by the assembly itself.
                subMemberValue.setOwner(workspace);
                designAssembly.addDesignSubAssemblyMember(subMemberValue);
            }
		}
	}
}
