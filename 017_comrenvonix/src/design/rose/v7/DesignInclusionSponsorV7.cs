/*
 * Imports a "DesignInclusion" record into a DesignInclusion. The owning assembly is the design
 * owned by the DesignWorkspace sponsor's current import workspace, so that sponsor must already be
 * positioned on the workspace being imported. The inclusion guid is taken from the record, or
 * created fresh when the record has none. The inclusion is bound to the converter's current
 * version of the stored repository reference. Members and valid masters are then linked back to
 * the inclusion, and the transform and the fixed and flexible flags are applied.
 */
using System;
using System.Runtime.InteropServices;
using java.util;
using com.renvonix.design.server;
using com.renvonix.utils;
using com.renvonix.rose;
using com.renvonix.repository;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using CInterop = com.ms.com;
using Guid = com.renvonix.utils.Guid;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose.v7{

 public sealed class DesignInclusionSponsorV7 : ConversionSponsor {

   // Store the Inclusions with exported designs
   private bool exportDesigns = false;

   public DesignInclusionSponsorV7(STEPConverter converter) : 
     base(converter, java.lang.Class.FromType(typeof(DesignInclusion)), "DesignInclusion") {
   }

   /// <summary>
   /// Sets exportDesigns to true; nothing in this class sets it back to false.
   /// </summary>
   public void setExportMode(){
     exportDesigns = true;
   }

   public override void exportObject(RoseObject entity, Object source){
   }

   public override Object importObject(RoseObject entity){
    

     String versionReference = entity.getString("versionReference");
     DesignWorkspaceSponsor dwSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
     DesignAssembly owner = (DesignAssembly) dwSponsor.getCurrentImportWorkspace().getOwnedDesignLocal();
     bool isFixed = entity.getBoolean("isFixed");
     bool isFlexible = entity.getBoolean("isFlexible");
    

    String inclusionGuidString = null;
 

    inclusionGuidString = entity.getString("inclusionGuid");

   
     Guid inclusionGuid;
     if(inclusionGuidString == null || inclusionGuidString.Length == 0)	{
       //Make a new one, we are just in session
       inclusionGuid = com.renvonix.os.OSAdapter.getSingleton().createNewGuid();
     }
     else {
       //we are getting stored one from repository, so use the saved guid
       inclusionGuid = new  Guid(inclusionGuidString);
     }

     RepositoryVersionReference clientRepoRef = (RepositoryVersionReference)getImportObject(entity.getObject("repoVersionReference"));
     // If the repository reference imports as null, the method returns before any inclusion is
     // built. DesignAssemblySponsorV7's importDesign skips such null results.
     if (clientRepoRef == null)
       return null;
     
     // The inclusion is built on the converter's current version for the client reference, not on
     // the stored reference itself.
     RepositoryVersionReference serverRepoRef = getConverter().getCurrentVersion(clientRepoRef);
     
     DesignInclusion di = new DesignInclusion(owner, serverRepoRef, inclusionGuid);
     Sequence DesignMembers = new Array();

     getImportAggregate(entity.getAggregate("members"), DesignMembers);
     di.setMembers(DesignMembers);
     // Each member is linked to the inclusion and then propagates its legacy color properties, in
     // aggregate order.
     ForwardIterator i = DesignMembers.start();
     while (!i.atEnd()) {
       DesignMember dm = (DesignMember) i.nextElement();
       dm.setInclusion(di);
       dm.propegateLegacyColorProperties();
     }
     RoseAggregate dmAggregate = entity.getAggregate("masters");
     // The masters aggregate is optional. When it is absent, no masters are set on the inclusion.
     if(dmAggregate!=null){
       Sequence masters = new Array();
       getImportAggregate(dmAggregate, masters);
       Sequence validMasters = new Array();
       ForwardIterator iMast = masters.start();
       while(!iMast.atEnd()){
         DesignMaster dmi = ((DesignMaster)iMast.nextElement());
         //Make sure proxys are non-null
         if(dmi.getProxy()!=null){
            validMasters.add(dmi);
         dmi.setInclusion(di);
         }
       }
       // Masters without a proxy are dropped and never linked to the inclusion. For example, three
       // masters where one has a null proxy leave two.
       di.setMasters(validMasters);
        
     }

     TransformXYZ transform = (TransformXYZ) getImportObject(entity.getObject("transform"));
     // The transform is only applied when it imports as non-null; otherwise the inclusion keeps
     // whatever transform it was constructed with.
     if (transform != null)
       di.setTransform(transform);
     di.setFixed(isFixed);
     di.setFlexible(isFlexible);
  
     return di;
   }
 }
}
