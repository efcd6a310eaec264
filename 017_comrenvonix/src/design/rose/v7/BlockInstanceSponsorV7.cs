/*
 * Reads a "BlockInstance" record into a BlockInstance. The position, block definition, rotation
 * angle and header properties are each resolved through getImportObject, and the two scale factors
 * are read directly. After the instance is built, its tagged field instances, id and fixed flag
 * are set on it.
 */
using System;
using java.util;
using com.renvonix.design.server;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.rose;
using CInterop = com.ms.com;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose.v7{
 public sealed class BlockInstanceSponsorV7 : ConversionSponsor {
   
   public BlockInstanceSponsorV7(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(BlockInstance)), "BlockInstance") {
   }

   public override void exportObject(RoseObject entity, Object source){
   }

   public override Object importObject(RoseObject entity){
     PointUV newPosX = (PointUV) getImportObject(entity.getObject("positionPoint"));
     BlockDefinition blockDef   = (BlockDefinition) getImportObject(entity.getObject("definition"));
     double xScale = entity.getDouble("xScale");
     double yScale = entity.getDouble("yScale");
     AngleUV rotationAngle = (AngleUV) getImportObject(entity.getObject("rotationAngle"));
     EntityHeaderProperties headerProperties = (EntityHeaderProperties) getImportObject(entity.getObject("headerProperties"));
     BlockInstance blockInstance =  new BlockInstance (blockDef, newPosX, xScale, yScale, rotationAngle, headerProperties);
     // The block definition receives the same header properties object that was passed to this
     // instance.
     blockDef.setComponentHeaderProperties(headerProperties);
     
     RoseAggregate tfsAggregate = entity.getAggregate("taggedFieldInstances");
     // When the taggedFieldInstances aggregate is missing, the instance's tagged fields are left
     // untouched. An empty aggregate sets an empty sequence instead.
     if (tfsAggregate != null) {
       Sequence newTFs = new Array();
       for (int x = 0; x < tfsAggregate.getCount(); x++) {
         TaggedFieldInstance tag = (TaggedFieldInstance) getImportObject(tfsAggregate.getObject(x));
         // Each tag is linked back to this instance before being collected, and tags keep their
         // record order.
         tag.setBlockInstance(blockInstance);
         newTFs.add(tag);
       }
       blockInstance.setTaggedFieldInstances(newTFs);
     }

     // The id and fixed flag are applied after construction rather than passed to the constructor.
     int id = entity.getInteger("id");
     blockInstance.setID(id);

     bool isFixed = entity.getBoolean("isFixed");
     blockInstance.setIsFixed(isFixed);

     return blockInstance;
   }

 }

}
