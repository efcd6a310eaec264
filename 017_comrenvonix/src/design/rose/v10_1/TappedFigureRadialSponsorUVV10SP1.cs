/*
 * Imports a radial tapped figure by reading its locator figure and thread. It then creates the
 * figure through TappedFigureUV.createTappedFigureUV, with angles chosen from the stored
 * useMetricRepresentation flag.
 */
namespace com.renvonix.design.rose.v10_1
{
	using com.ms.vjsharp.cor;

	using java.lang;

	using com.renvonix.design.server;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public class TappedFigureRadialSponsorUVV10SP1 : com.renvonix.rose.ConversionSponsor
	{
		public TappedFigureRadialSponsorUVV10SP1(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.geometry.TappedFigureRadialUV)), "TappedFigureRadialUV")
		{
		}

		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
		}
		[JavaFlags(0x4)]
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			FigureUV locator = (FigureUV) getImportObject(entity.getObject("locator"));
			ITappedThread thread = (ITappedThread) getImportObject(entity.getObject("thread"));
			bool useDegreeMeasure = entity.getBoolean("useMetricRepresentation");
			// When the flag is true, the span angle is 5 degrees and the planar offset 80 degrees;
			// when it is false, both are AngleUV.ZERO.
			AngleUV spanAngle = useDegreeMeasure ? AngleUV.fromDegrees(5.0) : AngleUV.ZERO;
			AngleUV planarOffset = useDegreeMeasure ? AngleUV.fromDegrees(80.0) : AngleUV.ZERO;
			// Only the span angle and planar offset depend on the flag; the other angle argument
			// is always AngleUV.ZERO.
			return TappedFigureUV.createTappedFigureUV(locator, thread, null, AngleUV.ZERO, false, spanAngle, planarOffset);
		}
	}
}
