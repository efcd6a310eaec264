/*
 * Imports detail view annotations from the v10 layout and writes nothing on export. The annotation
 * is built from the converter's annotation options, header properties, the stored circle figure,
 * leader angle and name. Its detailing options are looked up through the root object's sponsor.
 * Anchor point, leaders and the has-leader flag are set after construction.
 */
using System;
using com.renvonix.design.rose;
using com.renvonix.drawing.rose;

namespace com.renvonix.drawing.rose.v10 {
 public class DetailViewAnnotationSponsorV10 : com.renvonix.design.rose.AnnotationSponsor {
  public DetailViewAnnotationSponsorV10(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DetailViewAnnotation)), "DetailViewAnnotation") {
  }

  /// <summary>
  /// Writes nothing into the entity.
  /// </summary>
  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source) {
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override System.Object importObject(com.renvonix.rose.RoseObject entity) {
   com.renvonix.engineering.AnnotationOptions options = getAnnotationOptions();
   com.renvonix.engineering.DetailingOptions detailingOptions = getDetailingOptions();
   com.renvonix.geometry.CompositeFigureUV f = (com.renvonix.geometry.CompositeFigureUV)getImportObject(entity.getObject( "detailViewCircle" ));
   com.renvonix.geometry.AngleUV a = (com.renvonix.geometry.AngleUV)getImportObject(entity.getObject( "detailViewLeaderAngle" ));
   System.String nm = entity.getString( "name" );
   com.renvonix.drawing.DetailViewAnnotation dva = new com.renvonix.drawing.DetailViewAnnotation(
    options,
    detailingOptions,
    getImportedHeaderProperties( entity ),
    f,
    a,
    (DetailViewAnnotation.TEXT_OFFSET_PADDING * 5.0),
    nm
    );
   dva.setAnchorPoint( getImportedAnchorPoint( entity ));
   dva.setLeaders( getImportedLeaders( entity ));
   dva.setHasLeader( getImportedHasLeader( entity ));
   return dva;
  }

  [com.ms.vjsharp.cor.JavaFlags(20)]
  public com.renvonix.engineering.DetailingOptions getDetailingOptions() {
   // Detailing options come from the converter's root object sponsor when that sponsor is a
   // DrawingWorkspaceSponsor. Any other sponsor, or null, yields a new default DetailingOptions,
   // so the result is never null.
   System.String rootId = getConverter().getRootObject();
   com.renvonix.rose.ConversionSponsor rootSponsor = getConversionSponsor(rootId);
   com.renvonix.engineering.DetailingOptions dops;
   if (rootSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor) { 
    dops = ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor)rootSponsor).getDetailingOptions();
   }
   else {
    dops = new com.renvonix.engineering.DetailingOptions();
   }
   return dops;
  }
 }
}
