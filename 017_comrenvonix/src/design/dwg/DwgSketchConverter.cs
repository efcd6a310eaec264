/*
 * Sets up a DWG converter that handles only a fixed group of entity kinds: block definitions,
 * inserts, viewports, and basic sketch geometry.
 */
namespace com.renvonix.design.dwg
{
	using com.renvonix.dwg;
	public class DwgSketchConverter : DwgConverter
	{
		public DwgSketchConverter()
		{
		}
		public override void registerConverters(com.renvonix.dwg.IRunTimeEntityTypes typeGetter)
		{
			// removeAllConverters runs first so that converters from an earlier registration do
			// not stay alongside these eleven.
			removeAllConverters();
			addEntityConverter(new com.renvonix.dwg.BlockDefinitionConverter());
			addEntityConverter(new com.renvonix.dwg.CircleConverter());
			addEntityConverter(new com.renvonix.dwg.CircularArcConverter());
			addEntityConverter(new com.renvonix.dwg.EllipseConverter());
			addEntityConverter(new com.renvonix.dwg.EllipticalArcConverter());
			addEntityConverter(new com.renvonix.dwg.InsertConverter());
			addEntityConverter(new com.renvonix.dwg.ViewPortConverter());
			addEntityConverter(new com.renvonix.dwg.LightWeightPolyLineConverter());
			addEntityConverter(new com.renvonix.dwg.LineConverter());
			addEntityConverter(new com.renvonix.dwg.PolyLineConverter());
			addEntityConverter(new com.renvonix.dwg.SplineConverter());
		}
	} // end of class
} // end of namespace
