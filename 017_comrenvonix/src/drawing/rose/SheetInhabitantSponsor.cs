/*
 * Base sponsor for objects placed on a drawing sheet. After the base class's data, exportObject
 * writes the projected origin, the scale numerator and denominator, the name and the plane. The
 * getImported methods read the same keys back so subclass importers can pass the values on.
 * getRepositoryVersionReference reads a stored repository reference and maps it to the converter's
 * current version.
 */
using System;
using com.renvonix.drawing.rose;

namespace com.renvonix.drawing.rose {
 public abstract class SheetInhabitantSponsor : DraftingComponentSponsor {
  public SheetInhabitantSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, System.String entityName) : base(converter, sponsorClass, entityName) {
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source) {
   base.exportObject(entity, source);
   // Every write below assumes source is a SheetInhabitant, and the cast throws for any other
   // type.
   com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)source;
   entity.putObject(getExportObject(sheetInhabitant.getProjectedWorldOrigin()), "lowerCorner");
   entity.putDouble(sheetInhabitant.getScaleNumerator(), "scaleNumerator");
   entity.putDouble(sheetInhabitant.getScaleDenominator(), "scaleDenominator");
   entity.putString(sheetInhabitant.getName(), "name");
   entity.putObject(getExportObject(sheetInhabitant.getPlane()), "plane");
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public virtual System.String getImportedName(com.renvonix.rose.RoseObject entity) {
   // The name is decoded with the workspace codepage rather than a plain string read.
   return entity.getString("name", getWorkspaceCodepage());
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public virtual com.renvonix.geometry.PlaneHolderXYZ getImportedPlaneHolder(com.renvonix.rose.RoseObject entity) {
   // Each call wraps the imported plane in a new PlaneHolderXYZ.
   return new com.renvonix.geometry.PlaneHolderXYZ( (com.renvonix.geometry.PlaneXYZ)getImportObject(entity.getObject("plane" )));
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public virtual System.Double getImportedScaleDenominator(com.renvonix.rose.RoseObject entity) {
   return entity.getDouble("scaleDenominator");
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public virtual System.Double getImportedScaleNumerator(com.renvonix.rose.RoseObject entity) {
   return entity.getDouble("scaleNumerator");
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public virtual com.renvonix.geometry.PointUV getImportedViewOrigin(com.renvonix.rose.RoseObject entity) {
   // The origin is stored under lowerCorner, the key exportObject uses for
   // getProjectedWorldOrigin.
   return (com.renvonix.geometry.PointUV)getImportObject(entity.getObject("lowerCorner" ));
  }

  [com.ms.vjsharp.cor.JavaFlags(20)]
  public com.renvonix.repository.RepositoryVersionReference getRepositoryVersionReference(com.renvonix.rose.RoseObject entity) {
   com.renvonix.repository.RepositoryVersionReference rvr = (com.renvonix.repository.RepositoryVersionReference)getImportObject(entity.getObject( "repoVersionReference" ));
   com.renvonix.repository.RepositoryVersionReference crvr;
   // Without a stored reference the result is null and the converter is not consulted. Otherwise
   // the converter replaces the reference with its current version.
   if (rvr!=null)
    crvr = getConverter().getCurrentVersion( rvr );
   else crvr = null;
   return crvr;
  }
 }
}
