/*
 * Handles v4 BOM view entities. Export writes nothing, and importObject returns null, so no
 * BOMView is created from these entities. The other methods read the name, scale and lower-corner
 * origin, and resolve a stored repository reference to the converter's current version.
 */
using System;
using com.renvonix.drawing.rose;

namespace com.renvonix.drawing.rose.v4 {
 public sealed class BOMViewSponsorV4 : DraftingComponentSponsor {
  public BOMViewSponsorV4(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.BOMView)), "BOMView") {
  }

  /// <summary>
  /// Writes nothing into the entity.
  /// </summary>
  [com.ms.vjsharp.cor.JavaFlags(20)]
  public sealed override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source) {
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override System.Object importObject(com.renvonix.rose.RoseObject entity) {
   // Returns null for every entity.
   return null;
  }

  private com.renvonix.repository.RepositoryVersionReference getRepositoryVersionReference(com.renvonix.rose.RoseObject entity) {
   com.renvonix.repository.RepositoryVersionReference rvr = (com.renvonix.repository.RepositoryVersionReference)getImportObject(entity.getObject( "repoVersionReference" ));
   // The stored reference is passed to the converter's getCurrentVersion exactly as read.
   return getConverter().getCurrentVersion( rvr );
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public System.String getImportedName(com.renvonix.rose.RoseObject entity) {
   // Reads the name with the plain getString overload, without a workspace codepage.
   return entity.getString( "name" );
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public System.Double getImportedScaleNumerator(com.renvonix.rose.RoseObject entity) {
   return entity.getDouble( "scaleNumerator" );
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public System.Double getImportedScaleDenominator(com.renvonix.rose.RoseObject entity) {
   return entity.getDouble( "scaleDenominator" );
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public com.renvonix.geometry.PointUV getImportedViewOrigin(com.renvonix.rose.RoseObject entity) {
   // The origin is read from lowerCorner, the same key SheetInhabitantSponsor uses.
   return (com.renvonix.geometry.PointUV)getImportObject(entity.getObject( "lowerCorner" ));
  }
 }
}
