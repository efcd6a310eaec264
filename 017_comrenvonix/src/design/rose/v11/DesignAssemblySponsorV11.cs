/*
 * Imports a design assembly. It reads inclusions, matings, optional exploded views and
 * sub-assembly members from their aggregates and attaches each to the assembly, finishing with the
 * assembly configurations. Before the base class computes a section view, it also makes every
 * member listed as hidden visible again.
 */
namespace com.renvonix.design.rose.v11
{
	using System;
	using com.ms.vjsharp.cor;

	using com.fenvovio.jgl;
	using java.lang;

	using Array = com.fenvovio.jgl.Array;

	using com.renvonix.design.server;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public sealed class DesignAssemblySponsorV11 : DesignSponsorV11
	{
		public DesignAssemblySponsorV11(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignAssembly)), "DesignAssembly")
		{
		}

		[JavaFlags(0x4)]
		public override void computeSectionView(Design design, DesignSectionView sectionView)
		{
			// A null section view or a null hidden list goes straight to the base computation.
			if (sectionView != null)
			{
				Sequence hiddenGuids = sectionView.getHiddenMembers();
				if (hiddenGuids != null)
				{
					ForwardIterator iter = hiddenGuids.start();
					while (!iter.atEnd())
					{
						com.renvonix.utils.Guid guid = (com.renvonix.utils.Guid) iter.nextElement();
						// Hidden guids that match no member of the assembly are ignored.
						DesignMember hiddenMember = (DesignMember) ((DesignAssembly) design).getMemberByGuid(guid);
						if (hiddenMember != null)
						{
							hiddenMember.setVisibility(true);
						}
					}
				}
			}
			base.computeSectionView(design, sectionView);
		}

		[JavaFlags(0x4)]
		public void exportDesign(com.renvonix.rose.RoseObject entity, Design design)
		{
		}

		[JavaFlags(0x4)]
		public override void importDesign(com.renvonix.rose.RoseObject entity, Design design)
		{
			// The cast requires the design passed in to be a DesignAssembly.
			DesignAssembly assembly = (DesignAssembly) design;
			RoseAggregate inclusionAgg = entity.getAggregate("inclusions");
			int numInclusions = inclusionAgg.getCount();
			int inclusionIndex = 0;
			for (int i = 0; i < numInclusions; i++)
			{
				DesignInclusion inclusion = (DesignInclusion) getImportObject(inclusionAgg.getObject(i));
				// Null inclusions are skipped without leaving a gap.
				if (inclusion != null)
				{
					assembly.insertInclusion(inclusionIndex++, inclusion);
				}
			}
			RoseAggregate matingAgg = entity.getAggregate("matings");
			int numMatings = matingAgg.getCount();
			for (int i2 = 0; i2 < numMatings; i2++)
			{
				Mating mating = (Mating) getImportObject(matingAgg.getObject(i2));
				// Matings are inserted at their stored index, so their positions follow the
				// aggregate even when skipped null inclusions shift inclusion positions.
				assembly.insertMating(i2, mating);
			}
			RoseAggregate explodeViewAgg = entity.getAggregate("assemblyExplodedViews");
			// Exploded views are optional, and each one is given the assembly's workspace before
			// it is added.
			if (explodeViewAgg != null)
			{
				int numExplodedViews = explodeViewAgg.getCount();
				for (int i3 = 0; i3 < numExplodedViews; i3++)
				{
					AssemblyExplodedView aev = (AssemblyExplodedView) getImportObject(explodeViewAgg.getObject(i3));
					aev.setOwningWorkspace(assembly.getWorkspace());
					assembly.addAssemblyExplodedView(aev);
				}
			}
			RoseAggregate designSubAssemblyMemberAgg = entity.getAggregate("designSubAssemblyMembers");
			// A missing sub-assembly aggregate counts as zero members. Each member found is owned
			// by the workspace that owns the assembly.
			int numSubAsms = designSubAssemblyMemberAgg != null ? designSubAssemblyMemberAgg.getCount() : 0;
			DesignWorkspace ws = (DesignWorkspace) assembly.getOwner();
			for (int i4 = 0; i4 < numSubAsms; i4++)
			{
				DesignSubAssemblyMember subMember = (DesignSubAssemblyMember) getImportObject(designSubAssemblyMemberAgg.getObject(i4));
				subMember.setOwner(ws);
				assembly.addDesignSubAssemblyMember(subMember);
			}
			// Configurations are imported last, after inclusions, matings, exploded views and
			// sub-assembly members are in place.
			importConfigurations("assemblyConfigurations", "activeAssemblyConfiguration", entity, design);
		}
	}
}
