/*
 * Turns a stored Hatch entity into a Hatch object on import, and export does nothing. The outline
 * figure and pattern are resolved as other imported objects, and scale and angle are read as plain
 * doubles. Colour, line thickness and gap are not read from the entity at all but set to fixed
 * values.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.drawing.server;
using com.renvonix.rose;
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.rose.v6
{
	/// <summary>
	/// Summary description for HatchSponsorV6.
	/// </summary>
	public sealed class HatchSponsorV6 : ConversionSponsor
	{
		public HatchSponsorV6(com.renvonix.rose.STEPConverter converter):
			base(converter, java.lang.Class.FromType(typeof(Hatch)), "Hatch")
		{
		}

		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, Object source)
		{
		}

		public sealed override Object importObject(com.renvonix.rose.RoseObject entity)
		{
            HatchSponsorV6 that = this;
            CompositeFigureUV figure = that.getImportedFigure(entity);
            HatchPattern hatchPattern = that.getImportedHatchPattern(entity);            

			// The stored scale is divided by 25.4, the number of millimetres in an inch; a stored
			// 50.8 becomes 2.0.
			double hatchingScale = that.getHatchingScale(entity) / 25.4;

			// The angle is passed on exactly as stored, with no unit conversion.
			double hatchingAngleRadians = that.getHatchingAngle(entity);
			// Colour, thickness and gap below are the same constants for every imported hatch.
			int hatchingColor = unchecked((int)0xFF000000);
			int hatchingThickness = 1;
			double defaultHatchingGap = 0;

			Hatch returnValue = new Hatch(figure, hatchPattern, hatchingScale, hatchingAngleRadians,
				hatchingColor, hatchingThickness, defaultHatchingGap);
			
			return returnValue;	
		}
		
		private CompositeFigureUV getImportedFigure(com.renvonix.rose.RoseObject entity)
		{
			return (CompositeFigureUV)getImportObject(entity.getObject("figure"));
		}

		private HatchPattern getImportedHatchPattern(com.renvonix.rose.RoseObject entity)
		{
			return (HatchPattern)getImportObject(entity.getObject("hatchPattern"));
		}

        private double getHatchingAngle(com.renvonix.rose.RoseObject entity)
        {
            return entity.getDouble("hatchingAngle");
        }

		private double getHatchingScale(com.renvonix.rose.RoseObject entity)
		{
			return entity.getDouble("hatchingScale");
		}
    }
}
