/*
 * Abstract base for UV elliptical figures that stores the center, major-radius and minor-radius
 * holders as separate entity attributes. Export writes the three holders through getExportObject.
 * The two-argument importObject expects the caller to have built the figure already and sets its
 * three holders from the same keys.
 */
using System;
using com.renvonix.rose;
using com.renvonix.geometry;

namespace com.renvonix.design.rose
{
	public abstract class EllipticalFigureSponsorUV : ConversionSponsor
	{
		public EllipticalFigureSponsorUV(STEPConverter converter, java.lang.Class sponsorClass, String entityName) 
			: base(converter, sponsorClass, entityName)
		{
		}

        public override void exportObject(RoseObject entity, object source) 
        {
			EllipticalFigureUV figure = (EllipticalFigureUV)source;
            entity.putObject( getExportObject(figure.getCenterHolder()), "centerHolder" );
            entity.putObject( getExportObject(figure.getMajorRadiusHolder()), "majorRadiusHolder" );
            entity.putObject( getExportObject(figure.getMinorRadiusHolder()), "minorRadiusHolder" );
        }

		/// <summary>
		/// This overload takes the figure to fill. Each holder read from the entity must import as
		/// an OwnedPointHolderUV, or the cast throws InvalidCastException.
		/// </summary>
		public virtual void  importObject(RoseObject entity, EllipticalFigureUV figure)
		{
			figure.setCenterHolder( 
				 (OwnedPointHolderUV)getImportObject(  entity.getObject("centerHolder")));
			figure.setMajorRadiusHolder( 
				 (OwnedPointHolderUV)getImportObject(  entity.getObject("majorRadiusHolder")));
			figure.setMinorRadiusHolder( 
				 (OwnedPointHolderUV)getImportObject(  entity.getObject("minorRadiusHolder")));
		}
	}
}
