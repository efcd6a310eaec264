/*
 * Fills the converter's entity converter list for translating between the .dwg format and
 * drawings. Each registerConverters call first calls removeAllConverters, then adds 28 entity
 * converters, one per line, in a fixed order. The typeGetter argument is used only by the hatch
 * converter.
 */
using com.renvonix.dwg;
namespace com.renvonix.drawing.dwg
{
	/// <summary>
	/// <P>DwgDrawingConverter - helps with conversion between .dwg format and drawings.</P>
	/// </summary>
	public class DwgDrawingConverter:DwgConverter
	{
		
		/// <summary> Register entity converters</summary>
		public override void  registerConverters(IRunTimeEntityTypes typeGetter)
		{
			// This runs ahead of every addEntityConverter call below, so it must stay first if the
			// list is meant to be rebuilt on each call rather than appended to.
			removeAllConverters();
			addEntityConverter(new AngularDimensionConverter());
			addEntityConverter(new AnnotationConverter());
			addEntityConverter(new AttributeDefinitionConverter());
			addEntityConverter(new AttributeConverter());
			addEntityConverter(new BlockDefinitionConverter());
			addEntityConverter(new CircleConverter());
			addEntityConverter(new CircularArcConverter());
			addEntityConverter(new CircularDimensionConverter());
			addEntityConverter(new CompositeFigureConverter());
			addEntityConverter(new EllipseConverter());
			addEntityConverter(new EllipticalArcConverter());
			addEntityConverter(new InsertConverter());
			addEntityConverter(new ViewPortConverter());
			addEntityConverter(new LeaderConverter());
			addEntityConverter(new LightWeightPolyLineConverter());
			addEntityConverter(new LinearDimensionConverter());
			addEntityConverter(new LineConverter());
			addEntityConverter(new MTextConverter());
			addEntityConverter(new OrdinateDimensionConverter());
			addEntityConverter(new PointConverter());
			addEntityConverter(new PolyLineConverter());
			addEntityConverter(new RectangleConverter());
			addEntityConverter(new SolidConverter());
			addEntityConverter(new SplineConverter());
			addEntityConverter(new TextConverter());
			addEntityConverter(new ToleranceConverter());	
			addEntityConverter(new ShapeConverter());
			// HatchConverter is the only converter built with typeGetter, so callers must pass one
			// even if no other converter needs it.
			addEntityConverter(new HatchConverter(typeGetter));
			
		}
	}
}
