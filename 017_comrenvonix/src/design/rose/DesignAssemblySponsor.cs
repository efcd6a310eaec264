/*
 * Exports and imports the parts of a design specific to assemblies: matings, inclusions, exploded
 * views, subassembly members and configurations. Export writes each as an aggregate, then the
 * configuration list, the active configuration and a global control setting. Import restores
 * inclusions, matings, exploded views and subassembly members, and only then configurations, which
 * depend on the state restored before them. Before the base section view computation runs, hidden
 * members are made visible.
 */
using System;

using com.renvonix.rose;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.net;
using com.renvonix.repository;



namespace com.renvonix.design.rose {


public sealed class DesignAssemblySponsor : DesignSponsor
{
    public DesignAssemblySponsor(STEPConverter converter) 
        : base(converter, java.lang.Class.FromType(typeof(DesignAssembly)), ("DesignAssembly"))
    { /* boilerplate */ }

    public override void computeSectionView(com.renvonix.design.server.Design design, DesignSectionView sectionView)
    {
        // Each guid in the section view's hidden list is looked up in the assembly, and each
        // matching member is made visible. Guids with no matching member are skipped.
        if(null != sectionView) 
        { 
            Sequence hiddenMemberGuids = sectionView.getHiddenMembers(); 
            if(null != hiddenMemberGuids) 
            { 
                ForwardIterator memberIterator = hiddenMemberGuids.start();
                while (!memberIterator.atEnd()) 
                { 
                    DesignMember member = (DesignMember)((DesignAssembly)design).getMemberByGuid((com.renvonix.utils.Guid)memberIterator.@get());
                    if(null != member) 
                    { 
                        member.setVisibility(true);
                    } 
                    memberIterator.advance();
                }
            }
        }
        
        base.computeSectionView(design, sectionView);
    }
    
    public override void exportDesign(RoseObject entity, Design design)
    {
        DesignAssembly assembly = (DesignAssembly)design;
        entity.putAggregate(newExportAggregate("Mating", assembly.getAllMatings()), "matings");
        entity.putAggregate(newExportAggregate("DesignInclusion", assembly.getAllInclusions()), "inclusions");
        entity.putAggregate(newExportAggregate("AssemblyExplodedView", assembly.getAssemblyExplodedViews()), "assemblyExplodedViews");
        entity.putAggregate(newExportAggregate("DesignSubAssemblyMember", assembly.getDesignSubAssemblyMembers()), "designSubAssemblyMembers");
        // export203Data runs only when this is not a repository IO operation. Its failures are
        // logged and swallowed, so the configuration data below is still written.
        try
        { 
            if (!repositoryIOOperation()) export203Data(assembly);
        }
        catch (System.Exception e)
        {
            java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
            ApplicationContext.logException(t);
        }
        // The configuration list comes from getConfigurations(true). The active configuration is
        // written separately under its own attribute, which importConfigurations is given on
        // import.
        entity.putAggregate(newExportAggregate("DesignAssemblyConfiguration", assembly.getConfigurationContext().getConfigurations(true)), "assemblyConfigurations");
        entity.putObject(getExportObject(assembly.getConfigurationContext().getActiveConfiguration()), "activeAssemblyConfiguration");
        entity.putInteger(assembly.getConfigurationContext().getGlobalControlSetting(), "globalControlSetting");
    }
    
    public override void importDesign(RoseObject entity, Design design)
    {
        
        DesignAssembly assembly = (DesignAssembly)design;
        
        RoseAggregate inclusions = entity.getAggregate("inclusions");
        int inclusionCount = inclusions.getCount();
        // inclusionIndex advances only for imports that are not null, so the inclusions stay
        // contiguous. With three stored entries where the second imports as null, the first goes
        // to index 0 and the third to index 1.
        int inclusionIndex = 0;
        for (int i = 0; i < inclusionCount; i++)
        {
            DesignInclusion inclusion = (DesignInclusion)getImportObject(inclusions.getObject(i));
            if(null != inclusion) assembly.insertInclusion(inclusionIndex++,inclusion);
        }
        
        RoseAggregate matings = entity.getAggregate("matings");
        int matingCount = matings.getCount();
        for (int i = 0; i < matingCount; i++)
        {
            assembly.insertMating(i,(Mating)getImportObject(matings.getObject(i)));
        }
        
        RoseAggregate assemblyExplodedViews = entity.getAggregate("assemblyExplodedViews");
        // Exploded views are optional. Each one is given the assembly's workspace as its owning
        // workspace before it is added.
        if(null != assemblyExplodedViews)
        {
            int numViews = assemblyExplodedViews.getCount();
            for (int i=0; i<numViews; i++)
            {
                AssemblyExplodedView aev = (AssemblyExplodedView) getImportObject(assemblyExplodedViews.getObject(i));
                aev.setOwningWorkspace(assembly.getWorkspace());
                assembly.addAssemblyExplodedView(aev);
            }
        }
        RoseAggregate designSubAssemblyMembers = entity.getAggregate("designSubAssemblyMembers");
        // A missing subassembly member aggregate counts as zero entries, so the loop is skipped.
        int numDesignSubAssemblyMembers = (designSubAssemblyMembers != null) ? designSubAssemblyMembers.getCount() : 0;
        // The assembly's owner is cast to DesignWorkspace and set as the owner of every restored
        // subassembly member.
        DesignWorkspace importWorkspace = (DesignWorkspace)assembly.getOwner();
        for (int i = 0; i < numDesignSubAssemblyMembers; i++) 
        {
            DesignSubAssemblyMember designSubAssemblyMember = (DesignSubAssemblyMember)getImportObject(designSubAssemblyMembers.getObject(i));
            // restore this after reloading.  this is necessary since we don't serialize this portion separately, which will connect this member
            // with the node that produced it.
            designSubAssemblyMember.setOwner(importWorkspace);
            assembly.addDesignSubAssemblyMember(designSubAssemblyMember);
        }
        // NOW try importing configurations; they have a dependency on the state containers' having been restored
        importConfigurations("assemblyConfigurations", "activeAssemblyConfiguration", entity, design);
    }

}; // DesignAssemblySponsor
} // namespace com.renvonix.design.rose
