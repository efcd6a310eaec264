/*
 * Converts a Hatch to and from a "Hatch" Rose entity. Export stores the pattern and figure as
 * nested entities, and the angle, scale, color, weight, tweak distance and inheritance flags as
 * scalars. Import resolves the nested entities through the converter and hands all eight values to
 * the Hatch constructor in one call.
 */
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.drawing.rose
{
	
	public sealed class HatchSponsor : com.renvonix.rose.ConversionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public HatchSponsor(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.engineering.Hatch)), "Hatch")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			
			Hatch hatchObj = (Hatch) source;
			entity.putObject(getExportObject(hatchObj.getHatchPattern()), "hatchPattern");
			entity.putObject(getExportObject(hatchObj.getFigure()), "figure");
			entity.putDouble(hatchObj.getHatchingAngle(), "hatchingAngle");
			entity.putDouble(hatchObj.getHatchingScale(), "hatchingScale");
			entity.putInteger(hatchObj.getHatchingColor(), "hatchingColor");
			entity.putInteger(hatchObj.getHatchingWeight(), "hatchingWeight");
			entity.putDouble(hatchObj.getTweakDistance(), "tweakDistance");
			// The inheritance flags go under the key "inheritanceBits", not a name matching the
			// getter, and import reads that same key.
			entity.putInteger(hatchObj.getInheritanceFlags(), "inheritanceBits");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			
			com.renvonix.geometry.CompositeFigureUV figure = getImportedFigure(entity);
			com.renvonix.geometry.HatchPattern hatchPattern = getImportedHatchPattern(entity);
			// Scale is read before angle to match the constructor's parameter order (figure,
			// pattern, scale, angle, ...), which differs from the order in which export writes
			// them.
			double hatchingScale = getHatchingScale(entity);
			double hatchingAngle = getHatchingAngle(entity);
			int color = entity.getInteger("hatchingColor");
			int weight = entity.getInteger("hatchingWeight");
			double tweak = entity.getDouble("tweakDistance");
			int bits = entity.getInteger("inheritanceBits");
			Hatch hatch = new Hatch(figure, hatchPattern, hatchingScale, hatchingAngle, color, weight, tweak, bits);
			
			return hatch;
		}
		
		/// <summary>
		/// Resolves the nested "figure" entity and casts it to CompositeFigureUV.
		/// </summary>
		private com.renvonix.geometry.CompositeFigureUV getImportedFigure(com.renvonix.rose.RoseObject entity)
		{
			return (com.renvonix.geometry.CompositeFigureUV) getImportObject(entity.getObject("figure"));
		}
		
		/// <summary>
		/// Ignores the entity and returns the section view currently held by the sponsor registered
		/// as "SectionView".
		/// </summary>
		private ISectionView getImportedSectionView(com.renvonix.rose.RoseObject entity)
		{
			return ((SectionViewSponsor) getConversionSponsor("SectionView")).getSectionView();
		}
		
		/// <summary>
		/// Resolves the nested "hatchPattern" entity, which the HatchPattern sponsor converts back.
		/// </summary>
		private com.renvonix.geometry.HatchPattern getImportedHatchPattern(com.renvonix.rose.RoseObject entity)
		{
			return (com.renvonix.geometry.HatchPattern) getImportObject(entity.getObject("hatchPattern"));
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
