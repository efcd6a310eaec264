/*
 * Imports a "DesignMemberConfiguration" record into a DesignMemberExplodedViewInfoHolder. It
 * carries the visibility and movable flags, an optional trail definition and the initial position
 * transform.
 */
using System;
using java.util;
using com.renvonix.design.server;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.rose;
using CInterop = com.ms.com;

namespace com.renvonix.design.rose.v7{
 public class DesignMemberConfigurationSponsorV7 : ConversionSponsor {

   public DesignMemberConfigurationSponsorV7(STEPConverter converter) : 
     base(converter, java.lang.Class.FromType(typeof(DesignMemberExplodedViewInfoHolder)), "DesignMemberConfiguration") {
   }

   public override void exportObject(RoseObject entity, Object source){
   }

   public override Object importObject(RoseObject entity){
     bool isVisible = entity.getBoolean("isVisible");
     bool isMovable = entity.getBoolean("isMovable");
     TrailDefinition trailDefn = (TrailDefinition) getImportObject(entity.getObject("trailDefinition"));
     TransformXYZ initialPositionTransform = (TransformXYZ) getImportObject(entity.getObject("initialPositionTransform"));
     DesignMemberExplodedViewInfoHolder dmConfig = new DesignMemberExplodedViewInfoHolder();
     dmConfig.setVisibility(isVisible);
     dmConfig.setMovable(isMovable);
     // When present, the trail is parented to the holder before being attached.
     // AssemblyConfigurationSponsorV7 later reads it back to decide whether a member gets an
     // exploded step.
     if (trailDefn != null){
       trailDefn.setParent(dmConfig);
       dmConfig.setTrailDefinition(trailDefn);
     }
     // The transform is set even when it imported as null.
     dmConfig.setInitialPositionTransform(initialPositionTransform);

     return dmConfig;
   }

 }

}
