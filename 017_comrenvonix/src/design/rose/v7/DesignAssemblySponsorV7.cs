/*
 * Fills an existing DesignAssembly from a "DesignAssembly" record; it does not create the
 * assembly. Two sponsor classes are involved, and their importDesign bodies run the same steps in
 * the same order. First inclusions are inserted, then matings, then exploded views from
 * "assemblyConfigurations", and last the sub-assembly members, which are given the assembly's
 * owning workspace. The V7_2 class also exports, writing matings, inclusions, exploded views and
 * sub-assembly members as aggregates. It adds the extra export203Data call only when the operation
 * is not a repository I/O operation.
 */
using java.util;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.os;
using com.renvonix.repository;
using CInterop = com.ms.com;
using com.renvonix.geometry;

namespace com.renvonix.design.rose.v7{
 public sealed class DesignAssemblySponsorV7 : DesignSponsorV7_2 {
     
    public DesignAssemblySponsorV7(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DesignAssembly)), "DesignAssembly") {
    }

   public override void exportDesign(RoseObject entity, Design design){
   }

   public override void importDesign(RoseObject entity, Design design){
      DesignAssembly assy = (DesignAssembly) design;
      RoseAggregate inclusionAggregate = entity.getAggregate("inclusions");

      // The inclusions and matings aggregates are used directly. The assemblyConfigurations and
      // designSubAssemblyMembers aggregates may be absent, in which case they are skipped.
      int inclusionInstances = inclusionAggregate.getCount();
      // Inclusions that import as null are skipped without leaving a gap.
      int inclusionIndex = 0;
      for (int i = 0; i < inclusionInstances; i++) {
      DesignInclusion DesignInclusion = (DesignInclusion) getImportObject(inclusionAggregate.getObject(i));
        if (DesignInclusion !=null) {
          // For example, if the imports come back as [A, null, B], then A is inserted at position
          // 0 and B at position 1.
          assy.insertInclusion(inclusionIndex++, DesignInclusion);
        }
      }

      RoseAggregate matingAggregate = entity.getAggregate("matings");

      int matingInstances = matingAggregate.getCount();
      // Matings are inserted at their record index i, with no null filtering.
      for (int i = 0; i < matingInstances; i++) {
        assy.insertMating(i, (Mating) getImportObject(matingAggregate.getObject(i)));
      }
     
     RoseAggregate configurations = entity.getAggregate("assemblyConfigurations");
     if(configurations!=null){
        int xViewCount = configurations.getCount();
        for(int k = 0;k<xViewCount;k++){
          AssemblyExplodedView spatialView = (AssemblyExplodedView) getImportObject(configurations.getObject(k));
         // Each view is bound to the assembly's workspace before the assembly takes it.
         spatialView.setOwningWorkspace(assy.getWorkspace());
         assy.addAssemblyExplodedView(spatialView);
        }
     }


      RoseAggregate subAssemblyMembers = entity.getAggregate("designSubAssemblyMembers");

      int subAssemblyCount = (subAssemblyMembers != null) ? subAssemblyMembers.getCount() : 0;
      // The assembly's owner is cast to DesignWorkspace and then set as the owner of every
      // imported sub-assembly member.
      DesignWorkspace workspace = (DesignWorkspace)assy.getOwner();
      for (int i = 0; i < subAssemblyCount; i++) {
        DesignSubAssemblyMember subMember = 
          (DesignSubAssemblyMember) getImportObject(subAssemblyMembers.getObject(i));
        subMember.setOwner(workspace);
        assy.addDesignSubAssemblyMember(subMember);
      }
   }
 }

 public sealed class DesignAssemblySponsorV7_2 : DesignSponsorV7_2 {
     
    public DesignAssemblySponsorV7_2(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DesignAssembly)), "DesignAssembly") {
    }


    public override void exportDesign(RoseObject entity, Design design){
      DesignAssembly assy = (DesignAssembly) design;
      // Each aggregate is built from the assembly's current collections and stored under a fixed
      // record name.
      entity.putAggregate(newExportAggregate("Mating", assy.getAllMatings()), "matings");
      entity.putAggregate(newExportAggregate("DesignInclusion", assy.getAllInclusions()), "inclusions");
      entity.putAggregate(newExportAggregate("AssemblyExplodedView", assy.getAssemblyExplodedViews()), "assemblyExplodedViews");
      entity.putAggregate(newExportAggregate("DesignSubAssemblyMember", assy.getDesignSubAssemblyMembers()), "designSubAssemblyMembers");

      // The extra export203Data step is skipped while the converter is doing a repository I/O
      // operation.
      if (!repositoryIOOperation())
        export203Data(assy);
    }


    public override void importDesign(RoseObject entity, Design design){
      DesignAssembly assy = (DesignAssembly) design;
      RoseAggregate inclusionAggregate = entity.getAggregate("inclusions");

      int inclusionInstances = inclusionAggregate.getCount();
      // This is the same gap-free insertion as the other class: inclusions that import as null do
      // not take up a position.
      int inclusionIndex = 0;
      for (int i = 0; i < inclusionInstances; i++) {
      DesignInclusion DesignInclusion = (DesignInclusion) getImportObject(inclusionAggregate.getObject(i));
        if (DesignInclusion !=null) {
          assy.insertInclusion(inclusionIndex++, DesignInclusion);
        }
      }

      RoseAggregate matingAggregate = entity.getAggregate("matings");

      int matingInstances = matingAggregate.getCount();
      // As in the other class, matings take their record index as their position.
      for (int i = 0; i < matingInstances; i++) {
        assy.insertMating(i, (Mating) getImportObject(matingAggregate.getObject(i)));
      }

      RoseAggregate configurations = entity.getAggregate("assemblyConfigurations");

      if(configurations!=null){
        int count = configurations.getCount();
        for(int k = 0;k<count;k++){
          AssemblyExplodedView spatialView = (AssemblyExplodedView) getImportObject(configurations.getObject(k));
          spatialView.setOwningWorkspace(assy.getWorkspace());
          assy.addAssemblyExplodedView(spatialView);
        }
      }

      RoseAggregate subAssemblyMembers = entity.getAggregate("designSubAssemblyMembers");

      int subAssemblyCount = (subAssemblyMembers != null) ? subAssemblyMembers.getCount() : 0;
      // Sub-assembly members are owned by the assembly's owner cast to DesignWorkspace, not by the
      // assembly itself.
      DesignWorkspace workspace = (DesignWorkspace)assy.getOwner(); 
      for (int i = 0; i < subAssemblyCount; i++) {
        DesignSubAssemblyMember subMember = 
          (DesignSubAssemblyMember) getImportObject(subAssemblyMembers.getObject(i));
        subMember.setOwner(workspace);
        assy.addDesignSubAssemblyMember(subMember);
      }
   }
 }
}
