/*
 * Abstract base for 2D circular figures. It exports the figure's center and radius holders as
 * referenced objects under "centerHolder" and "radiusHolder". Its importObject overload resolves
 * those same two attributes and installs them on a figure that the subclass supplies.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.rose
{
	public abstract class CircularFigureSponsorUV:ConversionSponsor
	{
		[JavaFlags(0)]
		public CircularFigureSponsorUV(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			CircularFigureUV figure = (CircularFigureUV) source;
			entity.putObject(getExportObject(figure.getCenterHolder()), "centerHolder");
			entity.putObject(getExportObject(figure.getRadiusHolder()), "radiusHolder");
		}
		
		[JavaFlags(0x4)]
		public virtual void  importObject(RoseObject entity, CircularFigureUV circularFigure)
		{
			// The resolved objects must be an OwnedPointHolderUV and an OwnedDoubleValueHolder, or
			// the casts fail.
			circularFigure.setCenterHolder((OwnedPointHolderUV) getImportObject(entity.getObject("centerHolder")));
			circularFigure.setRadiusHolder((OwnedDoubleValueHolder) getImportObject(entity.getObject("radiusHolder")));
		}
	}
}
