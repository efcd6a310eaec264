/*
 * Converts rectangle profile producers to and from STEP. On export, the offset-angle base writes
 * its attributes and then width, height and corner radius are added as exported parameters. On
 * import, the same three attributes are read back as double parameters and a producer is built
 * from them alone.
 */
using System;
namespace com.renvonix.design.rose
{
	using com.renvonix.design.server;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.dcm;
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.design;
	using com.renvonix.design.rose;
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;
	using com.renvonix.parametrics;
	using com.renvonix.parametrics.server;
	using com.renvonix.utils;
	using com.renvonix.topology;
	using com.fenvovio.jgl;

	public class RectangleProfileProducerSponsor:OffsetAngleProfileProducerSponsor
	{

		public RectangleProfileProducerSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.RectangleProfileProducer)), "RectangleProfileProducer")
		{
		}

		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			com.renvonix.design.server.RectangleProfileProducer rectProducer = (com.renvonix.design.server.RectangleProfileProducer) source;
			// Each parameter goes through getExportObject, and the result is stored under the
			// attribute name that the import step reads back.
			entity.putObject(this.getExportObject(rectProducer.getRectangleWidth()), "rectangleWidth"); //$NON-NLS-1$
			entity.putObject(this.getExportObject(rectProducer.getRectangleHeight()), "rectangleHeight"); //$NON-NLS-1$
			entity.putObject(this.getExportObject(rectProducer.getRoundRadius()), "roundRadius"); //$NON-NLS-1$
		}

		public sealed override System.Object importOffsetAngleProfileProducer(RoseObject entity)
		{
			// Each attribute must import as a DoubleParameter, or the cast throws.
			DoubleParameter rectangleWidth = (DoubleParameter) this.getImportObject(entity.getObject("rectangleWidth")); //$NON-NLS-1$
			DoubleParameter rectangleHeight = (DoubleParameter) this.getImportObject(entity.getObject("rectangleHeight")); //$NON-NLS-1$
			DoubleParameter roundRadius = (DoubleParameter) this.getImportObject(entity.getObject("roundRadius")); //$NON-NLS-1$
			// Only the three rectangle parameters come from the file; every other constructor
			// argument is null here.
			return new com.renvonix.design.server.RectangleProfileProducer(null, null, null, null, null, rectangleWidth, rectangleHeight, roundRadius, null);
		}
	}
}
