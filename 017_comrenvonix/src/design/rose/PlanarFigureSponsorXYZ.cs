/*
 * Abstract base for planar figure sponsors: export writes only the figure's base plane, linked
 * under "basePlane". Import is sealed: it always rebuilds the base plane first and hands it to the
 * subclass's newImportPlanarFigure.
 */
using com.renvonix.rose;
using com.renvonix.geometry;

namespace com.renvonix.design.rose
{
   public abstract class PlanarFigureSponsorXYZ : ConversionSponsor
   {

      /// <summary>
      /// Subclasses build the concrete figure from the entity and the base plane that is already
      /// imported.
      /// </summary>
      public abstract PlanarFigureXYZ newImportPlanarFigure(RoseObject entity, PlaneXYZ basePlane);

      public PlanarFigureSponsorXYZ(STEPConverter converter, java.lang.Class sponsorClass, string entityName)
         : base(converter, sponsorClass, entityName)
      {
      } //PlanarFigureSponsorXYZ 


      public override void exportObject(RoseObject entity, object source)
      {
         PlanarFigureXYZ planarFigure = (PlanarFigureXYZ) source;
         entity.putObject(getExportObject(planarFigure.getBasePlane()), "basePlane");
      } //exportObject 


      /// <summary>
      /// Sealed so that every subclass gets the same base plane step before its own factory runs.
      /// </summary>
      public sealed override object importObject(RoseObject entity)
      {
         PlanarFigureSponsorXYZ this_ = this;
         return newImportPlanarFigure(entity, this_.importBasePlane(entity));
      } //importObject 


      private PlaneXYZ importBasePlane(RoseObject entity)
      {
         PlaneXYZ basePlane = (PlaneXYZ) getImportObject(entity.getObject("basePlane"));
         
         return basePlane;
      } //importBasePlane 

   } //PlanarFigureSponsorXYZ 
}
