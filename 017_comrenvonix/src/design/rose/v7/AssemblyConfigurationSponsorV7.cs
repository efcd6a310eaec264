/*
 * Rebuilds an assembly exploded view from a stored "AssemblyConfiguration" record. importObject
 * copies the name, guid, auto-explode flag and trail-visibility flag onto a new view. It then
 * walks "membersInMap" and "configurationsInMap" side by side, pairing each member with its
 * per-member configuration. Once every member has been added, it creates one exploded step for
 * each member whose local trail has at least one segment. Steps are therefore derived from trails
 * rather than read from the record.
 */
using System;
using System.Runtime.InteropServices;
using java.util;
using com.renvonix.design.server;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.rose;
using CInterop = com.ms.com;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.design.rose.v7{
 public class AssemblyConfigurationSponsorV7 : ConversionSponsor {
 
   public AssemblyConfigurationSponsorV7(STEPConverter converter) : 
     base(converter, java.lang.Class.FromType(typeof(AssemblyExplodedView)), "AssemblyConfiguration") {
   }

   public override void exportObject(RoseObject entity, Object source){
   }

   public override Object importObject(RoseObject entity){
     bool trailVisibility = entity.getBoolean("trailVisibility");
     bool isAutoExploded = entity.getBoolean("isAutoExploded");
     Guid guid = new Guid(entity.getString("guid"));
     String name = entity.getString("name");
     RoseAggregate membersInAggregate = entity.getAggregate("membersInMap");
     RoseAggregate configurationsInAggregate = entity.getAggregate("configurationsInMap");
     AssemblyExplodedView assemblyExplodedView = new AssemblyExplodedView(null);
     assemblyExplodedView.setName(name);
     assemblyExplodedView.setId(guid);
     assemblyExplodedView.setAutoExploded(isAutoExploded);
     assemblyExplodedView.setGlobalTrailVisibility(trailVisibility);
     int minfCount = membersInAggregate.getCount();
     int memberConfigurationCount = configurationsInAggregate.getCount();
     // Only the member count bounds the loop, and the configuration aggregate is read with the
     // same index. Entry i of configurationsInMap is therefore taken as the configuration of entry
     // i of membersInMap.
     for(int i = 0;i<minfCount;i++) {
       DesignMember dm = (DesignMember)getImportObject(membersInAggregate.getObject(i));
       DesignMemberExplodedViewInfoHolder dmConfiguration = (DesignMemberExplodedViewInfoHolder)getImportObject(configurationsInAggregate.getObject(i));
       // The holder is linked to its member before being added, so the view receives a holder that
       // already knows its member.
       dmConfiguration.setMember(dm);
       assemblyExplodedView.addMember(dm, dmConfiguration);
     }

     // Holders are enumerated only after every member has been added, so steps can only be created
     // once the member loop has finished.
     java.util.Enumeration membersInXView = assemblyExplodedView.getAllMemberInfoHolders();
     if (membersInXView != null){
       while (membersInXView.hasMoreElements()){
       DesignMemberExplodedViewInfoHolder dmievi = (DesignMemberExplodedViewInfoHolder)membersInXView.nextElement();

         if (dmievi != null ){
           TrailDefinition td = dmievi.getTrailDefinitionLocal();
           // Members with no trail, or with a trail of zero segments, get no step. For example, if
           // only one of three members has trail segments, the view ends up with exactly one step.
           if (td != null && td.getSegments() != null && td.getSegments().size() > 0){
             Sequence theStepInfo = new SList();
             theStepInfo.pushBack(dmievi);

             // Each step holds a one-element sequence containing just this holder. Its name comes
             // from the view's next default step name, so names follow enumeration order.
             ExplodedStepInfoHolder esih = new ExplodedStepInfoHolder(theStepInfo, assemblyExplodedView.getNextDefaultStepName(), null);
             esih.setOwnerView(assemblyExplodedView);
             assemblyExplodedView.addStep(esih);
             // The holder is linked back to the step that was just added to the view.
             dmievi.setOwnerStep(esih);
           }
         }
       }
     }
     return assemblyExplodedView;
   }
 }
}
