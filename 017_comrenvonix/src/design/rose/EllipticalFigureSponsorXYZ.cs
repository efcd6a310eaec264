/*
 * Base for sponsors that convert elliptical planar figures to and from STEP entities. Export lets
 * the planar-figure base write its data first, then adds the center, major-radius and minor-radius
 * points under three holder keys. Import reads those three points into fields and passes them to
 * the subclass factory along with the entity and base plane.
 */
using com.renvonix.geometry;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
public abstract class EllipticalFigureSponsorXYZ : PlanarFigureSponsorXYZ {
 // data
   private PointXYZ center;
   private PointXYZ majorRadiusPoint;
   private PointXYZ minorRadiusPoint;
 // constructor
  public EllipticalFigureSponsorXYZ(STEPConverter converter, java.lang.Class sponsorClass, string entityName) : base(converter, sponsorClass, entityName) {
  }
  
  public override void exportObject(RoseObject entity, object source) {
    base.exportObject(entity, source);

    EllipticalFigureXYZ figure = (EllipticalFigureXYZ)source;
    entity.putObject(getExportObject(figure.getCenter()), "centerHolder");
    entity.putObject(getExportObject(figure.getMajorRadiusPoint()), "majorRadiusHolder");
    entity.putObject(getExportObject(figure.getMinorRadiusPoint()), "minorRadiusHolder");
  }

  public override PlanarFigureXYZ newImportPlanarFigure(RoseObject entity, PlaneXYZ basePlane) {

    EllipticalFigureSponsorXYZ myself = this;
    // Must run before the factory call below, because the fields it fills are the point arguments
    // passed there.
    myself.importEllipticalFigureData(entity);

    return myself.newImportEllipticalFigure(entity, basePlane, center, majorRadiusPoint, minorRadiusPoint);
  }

  private void importEllipticalFigureData(RoseObject entity) {
    center 			= (PointXYZ)getImportObject(entity.getObject("centerHolder"));
    majorRadiusPoint 	= (PointXYZ)getImportObject(entity.getObject("majorRadiusHolder"));
    minorRadiusPoint 	= (PointXYZ)getImportObject(entity.getObject("minorRadiusHolder"));
  }

  /// <summary>
  /// Subclasses build the concrete figure from points already imported; the three points match the
  /// holder keys exportObject writes.
  /// </summary>
  public abstract EllipticalFigureXYZ newImportEllipticalFigure(RoseObject entity, PlaneXYZ basePlane, PointXYZ center, PointXYZ majorRadius, PointXYZ minorRadius);

} // public abstract class EllipticalFigureSponsorXYZ
}
