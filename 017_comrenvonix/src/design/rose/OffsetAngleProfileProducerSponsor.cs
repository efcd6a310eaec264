/*
 * Adds the offset, angle and two center offsets of offset-angle profile producers to the
 * lofted-flange profile conversion. Export appends these four parameters after the base
 * attributes. Import lets a subclass create the producer through importOffsetAngleProfileProducer
 * and then sets the four parameters on the returned object.
 */
using System;
using com.renvonix.rose;

using com.renvonix.design.server;
using com.fenvovio.jgl;
using com.renvonix.parametrics.server;
using com.renvonix.geometry;
using java.io;
using com.fenvovio.jgl.algorithms;


namespace com.renvonix.design.rose
{
	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public abstract class OffsetAngleProfileProducerSponsor : LoftedFlangeProfileProducerSponsor
	{

		public OffsetAngleProfileProducerSponsor(STEPConverter converter, java.lang.Class sponsorClass, String entityName) : base(converter, sponsorClass, entityName)
		{
		}
		/// <summary>
		///  converts 
		///  from a Java class 
		///  to a ROSE object
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			base.exportObject(entity, source);
			OffsetAngleProfileProducer serverObject = (OffsetAngleProfileProducer) source;
			// The attribute names differ from the getters: getOffset is stored as normalOffset and
			// getAngle as profileAngle, and import reads these same names.
			entity.putObject(getExportObject(serverObject.getOffset()), "normalOffset");
			entity.putObject(getExportObject(serverObject.getAngle()), "profileAngle");
			entity.putObject(getExportObject(serverObject.getCenterOffsetU()), "centerOffsetU");
			entity.putObject(getExportObject(serverObject.getCenterOffsetV()), "centerOffsetV");
		}

		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override sealed Object importLoftedFlangeProfileProducer(RoseObject entity)
		{
			// The import method is sealed, so subclasses only supply the concrete producer. Its
			// result must be an OffsetAngleProfileProducer or the cast fails, and any values the
			// subclass set for these four parameters are replaced below.
			OffsetAngleProfileProducer offsetAngle = (OffsetAngleProfileProducer) importOffsetAngleProfileProducer(entity);
			DoubleParameter normalOffset = (DoubleParameter) getImportObject(entity.getObject("normalOffset"));
			AngleParameter profileAngle = (AngleParameter) getImportObject(entity.getObject("profileAngle"));
			DoubleParameter centerOffsetU = (DoubleParameter) getImportObject(entity.getObject("centerOffsetU"));
			DoubleParameter centerOffsetV = (DoubleParameter) getImportObject(entity.getObject("centerOffsetV"));
			
			offsetAngle.setAngle(profileAngle);
			offsetAngle.setOffset(normalOffset);
			offsetAngle.setCenterOffsetU(centerOffsetU);
			offsetAngle.setCenterOffsetV(centerOffsetV);
			return offsetAngle;
		}

		public abstract Object importOffsetAngleProfileProducer(RoseObject entity);
	}
}
