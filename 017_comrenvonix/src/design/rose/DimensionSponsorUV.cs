/*
 * Writes 2D dimension objects into converter entity records and reads them back. exportObject
 * stores the style (as an id or as an embedded object), the annotations, the header properties,
 * the optional dual annotation, the driver as a tagged union and the four suppression flags.
 * importObject refuses to run, so a subclass must build the dimension itself and pass it to
 * importObjectLocal, which fills it from the same attribute names. The style and unit lookups go
 * through the sponsor of the converter's root workspace, which can be a design or a drawing
 * workspace. A static helper copies format and tolerance settings from a legacy annotation into a
 * DimensionStyle.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
	public abstract class DimensionSponsorUV : com.renvonix.rose.ConversionSponsor, IReferenceDependent
	{
		public abstract void addDependenceToReference(object dependent, com.renvonix.rose.RoseObject referenceDependent, IReferenceFigureUV @ref);
		public abstract void exportDependentIndex(OwnedValue holder, com.renvonix.rose.RoseObject referenceDependent);
		public DimensionSponsorUV(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, string entityName) : base(converter, sponsorClass, entityName)
		{
		}
		
		/// <summary>
		/// The "id" slot is -1 when the style has no id, and only in that case is the full style
		/// embedded under "dimStyle". importObjectLocal uses the sign of "id" to choose between the
		/// embedded style and a lookup by id.
		/// </summary>
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			DimensionUV dimension = (DimensionUV) source;
			java.lang.Integer id = dimension.getDimensionStyleId();
			if (id == null)
				entity.putInteger(-1, "id");
			else
				entity.putInteger(id.intValue(), "id");

			if (id == null)
				entity.putObject(getExportObject(dimension.getDimensionStyle()), "dimStyle");

			entity.putObject(getExportObject(dimension.getMeasurementAnnotation()), "measurementAnnotation");
			entity.putObject(getExportObject(dimension.getHeaderProperties()), "headerProperties");

			// The dual annotation and its text offset are written only as a pair. Import reads the
			// offset either way but applies it only when an annotation came back with it.
			if (dimension.getDualMeasurementAnnotation() != null)
			{
				entity.putObject(getExportObject(dimension.getDualMeasurementAnnotation()), "alternateAnnotation");
				entity.putObject(getExportObject(dimension.getDualTextOffset()), "alternateTextOffset");
			}

			object driver = dimension.getDriver();
			// A null driver or a Pair driver is not written, so the record has no "driver"
			// attribute and import leaves the driver untouched.
			if (driver != null && !(driver is Pair))
			{
				// The union's tag name records which of the three accepted driver kinds is stored.
				// The kinds are tested in this order, and any other kind aborts the export with a
				// RoseException naming this sponsor's class and the driver's class.
				com.renvonix.rose.RoseObject union = newExportUnion("DriverType");

				if (driver is ConstraintUV)
					union.putUnionObject(getExportObject(driver), "_ConstraintUV");
				else if (driver is ConstraintXYZ)
					union.putUnionObject(getExportObject(driver), "_ConstraintXYZ");
				else if (driver is IParameter)
					union.putUnionObject(getExportObject(driver), "_Parameter");
				else
				{
					string details = new java.lang.StringBuffer().append(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName()).append(LString.getLocalizedString("SERVER__UNKNOWN_SELECT")).append(driver == null ? LString.getLocalizedString("SERVER_NULL_CLASS") : com.ms.vjsharp.lang.ObjectImpl.getClass(driver).getName()).ToString();
					throw new com.renvonix.rose.RoseException(details, false);
				}

				entity.putObject(union, "driver");
			}

			entity.putBoolean(dimension.getSuppressFirstDimensionLine(), "suppressFirstDimensionLine");
			entity.putBoolean(dimension.getSuppressFirstExtensionLine(), "suppressFirstExtensionLine");
			entity.putBoolean(dimension.getSuppressSecondDimensionLine(), "suppressSecondDimensionLine");
			entity.putBoolean(dimension.getSuppressSecondExtensionLine(), "suppressSecondExtensionLine");
		}


		/// <summary>
		/// Every import of a dimension has to go through a subclass that constructs the DimensionUV
		/// and then calls importObjectLocal.
		/// </summary>
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			throw new com.renvonix.rose.RoseException("importObject shouldn't be called", false);
		}
		
		/// <summary>
		/// Fills a dimension the caller has already created. The style is applied after the
		/// annotations, driver, dual annotation and flags, and then syncAnnotationDimStyles and the
		/// postponed scaling run. The "measurementAnnotation" attribute must import to a non-null
		/// annotation, because performPostponedScale is called on it unconditionally.
		/// </summary>
		public virtual void importObjectLocal(com.renvonix.rose.RoseObject entity, DimensionUV dimension)
		{
			int id = entity.getInteger("id");
			DimensionStyle dimStyle = null;

			// Example: export wrote -1 because the style had no id, so the embedded style is
			// imported. A stored 3 instead calls getDimensionStyle(3) on the root workspace's
			// sponsor. If that lookup returns null, setDimensionStyle is skipped below and the
			// dimension keeps its current style.
			if (id < 0)
				dimStyle = (DimensionStyle) getImportObject(entity.getObject("dimStyle"));
			else
				dimStyle = getDimensionStyle(id);

			DimensionAnnotation measurement = (DimensionAnnotation) getImportObject(entity.getObject("measurementAnnotation"));
			dimension.setMeasurementAnnotation(measurement);

			EntityHeaderProperties headerProperties = (EntityHeaderProperties) getImportObject(entity.getObject("headerProperties"));
			// A record without header properties gets a default EntityHeaderProperties(0, null)
			// instead of leaving the header null.
			if (headerProperties == null)
				headerProperties = new EntityHeaderProperties(0, null);				
			dimension.setHeaderProperties(headerProperties);

			com.renvonix.rose.RoseObject union = entity.getObject("driver");
			if (union != null)
			{
				// getAttribute returns the union's tag name, such as "_Parameter", which is then
				// used to fetch the stored object.
				object driver = getImportObject(union.getObject(union.getAttribute()));

				if (driver is ConstraintUV || driver is ConstraintXYZ || driver is IParameter)
					dimension.setDriver(driver, false);
				else if (driver is DesignOperation || driver == null)
					dimension.setDriver(null, false);
				else
				{
					string details = new java.lang.StringBuffer().append(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName()).append(LString.getLocalizedString("SERVER__UNKNOWN_SELECT")).append(driver == null ? LString.getLocalizedString("SERVER_NULL_CLASS") : com.ms.vjsharp.lang.ObjectImpl.getClass(driver).getName()).ToString();
					throw new com.renvonix.rose.RoseException(details, false);
				}
			}

			PointUV alternateTextOffset = (PointUV) getImportObject(entity.getObject("alternateTextOffset"));
			DimensionAnnotation dualMeasurement = (DimensionAnnotation) getImportObject(entity.getObject("alternateAnnotation"));
			if (dualMeasurement != null)
				dimension.setDualAnnotation(dualMeasurement, alternateTextOffset);

			dimension.setSuppressFirstDimensionLine(entity.getBoolean("suppressFirstDimensionLine"));
			dimension.setSuppressFirstExtensionLine(entity.getBoolean("suppressFirstExtensionLine"));
			dimension.setSuppressSecondDimensionLine(entity.getBoolean("suppressSecondDimensionLine"));
			dimension.setSuppressSecondExtensionLine(entity.getBoolean("suppressSecondExtensionLine"));

			if (dimStyle != null)
				dimension.setDimensionStyle(dimStyle);

			dimension.syncAnnotationDimStyles();
			measurement.performPostponedScale();

			if (dualMeasurement != null)
				dualMeasurement.performPostponedScale();
		}
		
		/// <summary>
		/// Resolves the default style through the sponsor registered under the converter's root
		/// object name. The result is null when that sponsor is neither a design nor a drawing
		/// workspace sponsor.
		/// </summary>
		public DimensionStyle getDimensionStyle()
		{
			string rootWorkspaceName = getConverter().getRootObject(true);
			com.renvonix.rose.ConversionSponsor sponsor = getConversionSponsor(rootWorkspaceName);
			DimensionStyle result;

			if (sponsor is DesignWorkspaceSponsor)
				result = ((DesignWorkspaceSponsor) sponsor).getDimensionStyle();
			else if (sponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor)
				result = ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor) sponsor).getDimensionStyle();
			else
				result = null;

			return result;
		}
		
		/// <summary>
		/// Does the same lookup as the parameterless overload, but by style id. The result is null
		/// for an unsupported root sponsor, and the caller treats null as "keep the current style".
		/// </summary>
		public DimensionStyle getDimensionStyle(int dimStyleId)
		{			
			string rootWorkspaceName = getConverter().getRootObject(true);
			com.renvonix.rose.ConversionSponsor sponsor = getConversionSponsor(rootWorkspaceName);
			DimensionStyle result;

			if (sponsor is DesignWorkspaceSponsor)
				result = ((DesignWorkspaceSponsor) sponsor).getDimensionStyle(dimStyleId);
			else if (sponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor)
				result = ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor) sponsor).getDimensionStyle(dimStyleId);
			else
				result = null;

			return result;
		}
		
		/// <summary>
		/// Unlike the style lookups, this falls back to a fresh UnitOptions, so callers never
		/// receive null.
		/// </summary>
		public UnitOptions getUnitOptions()
		{			
			string rootWorkspaceName = getConverter().getRootObject(true);
			com.renvonix.rose.ConversionSponsor sponsor = getConversionSponsor(rootWorkspaceName);
			UnitOptions result;

			if (sponsor is DesignWorkspaceSponsor)
				result = ((DesignWorkspaceSponsor) sponsor).getUnitOptions();
			else if (sponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor)
				result = ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor) sponsor).getUnitOptions();
			else
				result = new UnitOptions();

			return result;
		}

		/// <summary>
		/// Copies the primary measurement's format of a legacy annotation into dimStyle. isDual
		/// selects the primary or the dual fields, and isLinear selects the length or the angle
		/// settings. The format's trailing precision becomes the length or angle precision.
		/// Tolerances are migrated only in the non-dual case.
		/// </summary>
		public static void migrateUnitAndToleranceValues(LegacyDimensionAnnotation legacyAnnotation, DimensionStyle dimStyle, bool isLinear, bool isDual)
		{
			// Because this is true, isLinear ^ useTrackASoftware equals !isLinear. A linear
			// dimension passes false and an angular one passes true, which matches the angle flag
			// of the tolerance setters that DimensionStyleSponsor uses for its "...AngleValue"
			// attributes.
			bool useTrackASoftware = true;
			Measurement measurement = legacyAnnotation.getPrimaryMeasurement();
			MeasurementFormat format;
			bool showLeadingZero;
			bool showTrailingZeros;
			int tolerancePrecison;
			int lengthAngleFormat;
			int lengthAngleUnits;

			format = measurement.getFormat();

			showLeadingZero = format.getShowLeadingZero();
			// Only a trailing-zeros status of 1 shows trailing zeros. Any other value hides them.
			showTrailingZeros = (format.getTrailingZerosStatus() == 1) ? true : false;
			tolerancePrecison = format.getTrailingPrecision();
			lengthAngleFormat = format.getPrimarySegmentType();
			lengthAngleUnits = format.getUnits();

			if (!isDual)
			{
				dimStyle.showPrimaryLeadingZero = showLeadingZero;
				dimStyle.showPrimaryDimTrailingZeros = showTrailingZeros;

				if (isLinear)
				{
					dimStyle.setLengthUnits(lengthAngleUnits, isDual);
					dimStyle.lengthFormat = lengthAngleFormat;
					dimStyle.lengthPrecision = tolerancePrecison;
				}
				else
				{
					dimStyle.setAngleUnits(lengthAngleUnits, isDual);
					dimStyle.anglePrecision = tolerancePrecison;
				}

				Tolerance t = measurement.getTolerance();
				// The tolerance type is reset to 0 first, so a measurement without a tolerance
				// clears any type already present in the style.
				dimStyle.toleranceType = 0;

				if (t != null)
				{
					dimStyle.toleranceType = t.getToleranceType();
					dimStyle.setToleranceUpperValue(t.getToleranceUpper(), isLinear ^ useTrackASoftware);
					dimStyle.setToleranceLowerValue(t.getToleranceLower(), isLinear ^ useTrackASoftware);
				}
			}
			else
			{
				// The dual branch sets only the dual leading/trailing zero flags, the units and
				// the formats. The style's tolerance settings are left as they are.
				dimStyle.showDualLeadingZero = showLeadingZero;
				dimStyle.showDualDimTrailingZeros = showTrailingZeros;

				if (isLinear)
				{
					dimStyle.setLengthUnits(lengthAngleUnits, isDual);
					dimStyle.dualLengthFormat = lengthAngleFormat;
					dimStyle.dualLengthPrecision = tolerancePrecison;
				}
				else
				{
					dimStyle.setAngleUnits(lengthAngleUnits, isDual);
					dimStyle.dualAnglePrecision = tolerancePrecison;
				}	
			}		
		}
	}
}
