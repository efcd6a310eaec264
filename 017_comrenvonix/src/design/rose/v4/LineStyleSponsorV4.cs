/*
 * Rebuilds one layer from a persisted line-style record, copying id, color, name, scale, comment,
 * visibility, deletability and weight field by field. The nested linePattern record is converted
 * through getImportObject. exportObject writes nothing, so this path is import only.
 */
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.engineering;
namespace com.renvonix.design.rose.v4
{
	public sealed class LineStyleSponsorV4 : ConversionSponsor
	{
		public LineStyleSponsorV4(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.EntityLayer)), "LineStyle")
		{
		}
		
		public override void exportObject(RoseObject entity, object source)
		{
			return ;
		}
		
		public override object importObject(RoseObject entity)
		{
			EntityLayer lineStyle = new EntityLayer();
			lineStyle.setId(entity.getInteger("id"));
			int colorInt = entity.getInteger("color");
			// A stored color of -1 is replaced with -16777216; any other value, such as 255, is
			// kept unchanged.
			lineStyle.setColor((colorInt == - 1)?- 16777216:colorInt);
			lineStyle.setName(entity.getString("name"));
			lineStyle.setLineScale(entity.getDouble("lineScale"));
			lineStyle.setComment(entity.getString("comment"));
			lineStyle.setIsVisible(entity.getBoolean("isVisible"));
			lineStyle.setIsDeletable(entity.getBoolean("isDeletable"));
			lineStyle.setWeight(entity.getDouble("weight"));
			LinePattern linePattern = (LinePattern) getImportObject(entity.getObject("linePattern"));
			lineStyle.setLinePattern(linePattern);
			return lineStyle;
		}
	}
}
