/*
 * Turns a stored dimension entity into the header, driver, annotations and style of a DimensionUV
 * that the caller has already built. importObjectLocal imports the entity's referenced objects
 * through getImportObject and starts a local DimensionStyle as a copy of the dimension's current
 * style. It then overlays the bundle and legacy annotation values on that style and assigns it to
 * the dimension last. Export does nothing, and the plain importObject entry point throws, so
 * subclasses call importObjectLocal with their own dimension. The option getters find the
 * workspace sponsor registered under the converter's root object name and read its settings,
 * falling back to defaults.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.drawing.rose;
using com.renvonix.engineering;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose.v6
{
	[JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependent;")]
	public abstract class DimensionSponsorUVV6 : ConversionSponsor, IReferenceDependent
	{
		/// <summary>
		/// Subclasses implement this: it records that a dependent relies on a UV reference figure,
		/// as IReferenceDependent requires.
		/// </summary>
		public abstract void addDependenceToReference(object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref);

		/// <summary>
		/// Subclasses implement this too: it writes the dependent's index for the given reference
		/// entity into the holder.
		/// </summary>
		public abstract void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent);

		public DimensionSponsorUVV6(STEPConverter converter, java.lang.Class sponsorClass, string entityName) : base(converter, sponsorClass, entityName)
		{
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, object source)
		{
		}

		[JavaFlags(4)]
		public override object importObject(RoseObject entity)
		{
			// A dimension cannot be built from the entity alone, because the concrete DimensionUV
			// comes from the subclass, so this path raises an exception.
			throw new RoseException("importObject shouldn't be called", false);
		}

		[JavaFlags(4)]
		public virtual void importObjectLocal(RoseObject entity, DimensionUV dimension)
		{
			LegacyDimensionAnnotation legacyDimensionAnnotation = (LegacyDimensionAnnotation)this.getImportObject(entity.getObject("measurementAnnotation"));
			// This stays boxed and null until a bundle is found, so the check further down can
			// tell a missing bundle apart from a placement value of zero.
			java.lang.Integer annotationPlacement = null;
			DimensionBundle dimensionBundle = (DimensionBundle)this.getImportObject(entity.getObject("bundle"));
			// The bundle is tested for null here and again before its other values are read, so a
			// dimension with no bundle keeps the values copied from its own style.
			if (dimensionBundle != null)
			{
				annotationPlacement = new java.lang.Integer(dimensionBundle.getAnnotationPlacement());
			}
			int dualDimPosition = entity.getInteger("altDimToPrimaryDimPosition");
			EntityHeaderProperties entityHeaderProperties = (EntityHeaderProperties)this.getImportObject(entity.getObject("headerProperties"));
			if (entityHeaderProperties == null)
			{
				// A missing header falls back to one built from 0 and null, so setHeaderProperties
				// is never given null here.
				entityHeaderProperties = new EntityHeaderProperties(0, null);
			}
			dimension.setHeaderProperties(entityHeaderProperties);
			RoseObject driverEntity = entity.getObject("driver");
			if (driverEntity != null)
			{
				// The driver entity is a select. getAttribute names the chosen attribute, and the
				// object stored under that attribute is what gets imported.
				object importedDriver = this.getImportObject(driverEntity.getObject(driverEntity.getAttribute()));
				// UV or XYZ constraints and parameters are kept as drivers. A design operation, or
				// an import that yields null, clears the driver. Any other type stops the import
				// with an exception that names this sponsor's class and the unexpected type.
				if (importedDriver is ConstraintUV || importedDriver is ConstraintXYZ || importedDriver is IParameter)
				{
					dimension.setDriver(importedDriver, false);
				}
				else
				{
					if (importedDriver is DesignOperation || importedDriver == null)
					{
						dimension.setDriver(null, false);
					}
					else
					{
						throw new RoseException(new java.lang.StringBuffer().append(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName()).append(LString.getLocalizedString("SERVER__UNKNOWN_SELECT")).append(importedDriver == null ? LString.getLocalizedString("SERVER_NULL_CLASS") : com.ms.vjsharp.lang.ObjectImpl.getClass(importedDriver).getName()).ToString(), false);
					}
				}
			}
			PointUV alternateTextOffset = (PointUV)this.getImportObject(entity.getObject("alternateTextOffset"));
			LegacyDimensionAnnotation alternateAnnotation = (LegacyDimensionAnnotation)this.getImportObject(entity.getObject("alternateAnnotation"));
			// The new style, named localDimStyle, starts equal to the dimension's current style,
			// so anything the entity does not override keeps its existing value.
			DimensionStyle dimensionStyle = new DimensionStyle(null, "localDimStyle");
			dimensionStyle.setEqualTo(dimension.getDimensionStyle());
			// The alternate-to-primary position is always taken from the entity, even when no dual
			// annotation is created below.
			dimensionStyle.dualDimPosition = dualDimPosition;
			if (annotationPlacement != null)
			{
				dimensionStyle.annotationPlacement = annotationPlacement.intValue();
			}
			if (dimensionBundle != null)
			{
				dimensionStyle.dimLineOvershoot = dimensionBundle.getDimLineOvershoot();
				dimensionStyle.dimLinePlacement = dimensionBundle.getDimLinePlacement();
				dimensionStyle.extensionGap = dimensionBundle.getExtensionGap();
				dimensionStyle.extensionOvershoot = dimensionBundle.getExtensionOvershoot();
				// The arrowheads are shallow-copied with MemberwiseClone, so the style holds its
				// own ArrowHead objects and not the bundle's instances.
				dimensionStyle.firstArrowHead = (ArrowHead)dimensionBundle.getFirstArrowHead().MemberwiseClone();
				dimensionStyle.secondArrowHead = (ArrowHead)dimensionBundle.getSecondArrowHead().MemberwiseClone();
				dimensionStyle.shoulderLength = dimensionBundle.getShoulderLength();
				dimensionStyle.textGap = dimensionBundle.getTextGap();
				// The four suppression flags go on the dimension itself, not on the style.
				dimension.suppressFirstDimensionLine = dimensionBundle.getSuppressFirstDimensionLine();
				dimension.suppressSecondDimensionLine = dimensionBundle.getSuppressSecondDimensionLine();
				dimension.suppressFirstExtensionLine = dimensionBundle.getSuppressFirstExtensionLine();
				dimension.suppressSecondExtensionLine = dimensionBundle.getSuppressSecondExtensionLine();
			}
			// The legacy annotation is wrapped and set on the dimension before the parenthesis
			// logic below, because that logic reads it back through getMeasurementAnnotation.
			DimensionAnnotation dimensionAnnotation = new DimensionAnnotation(legacyDimensionAnnotation);
			dimension.setMeasurementAnnotation(dimensionAnnotation);
			dimensionAnnotation.setDimensionStyle(dimensionStyle);
			object driver = dimension.getDriver();
			// An undriven dimension whose annotation shows parentheses becomes a reference
			// dimension, and the style then drops the parentheses. A driven one keeps the
			// parentheses in the style and is marked as not a reference. The last branch runs only
			// when the legacy flag is false, so there it turns style parentheses off.
			if (driver == null && legacyDimensionAnnotation.showParenthesis)
			{
				dimension.getMeasurementAnnotation().setShowAsReference(true);
				dimensionStyle.showParenthesis = false;
			}
			else
			{
				if (driver != null && legacyDimensionAnnotation.showParenthesis)
				{
					dimension.getMeasurementAnnotation().setShowAsReference(false);
					dimensionStyle.showParenthesis = true;
				}
				else
				{
					dimensionStyle.showParenthesis = legacyDimensionAnnotation.showParenthesis;
				}
			}
			dimensionStyle.showDimensionUnits = legacyDimensionAnnotation.showDimensionUnits;
			// The legacy tolerance font and text font replace the copied style fonts only when
			// they are present.
			if (legacyDimensionAnnotation.overriddenToleranceFont != null)
			{
				dimensionStyle.toleranceFont = legacyDimensionAnnotation.overriddenToleranceFont;
			}
			DimensionOptions overrideDimensionOptions = legacyDimensionAnnotation.getOverrideDimensionOptions();
			if (overrideDimensionOptions != null && overrideDimensionOptions.dimTextFont != null)
			{
				dimensionStyle.dimTextFont = overrideDimensionOptions.dimTextFont;
			}
			// Angular dimensions skip tolerance type conversion. The last argument of
			// migrateUnitAndToleranceValues is false for the primary annotation here and true for
			// the dual one below.
			bool convertToleranceTypes = !(dimension is AngularDimensionUV);
			DimensionSponsorUV.migrateUnitAndToleranceValues(legacyDimensionAnnotation, dimensionStyle, convertToleranceTypes, false);
			DimensionAnnotation dualAnnotation = null;
			// A dual annotation is built only when both the alternate text offset and the
			// alternate annotation were imported. If just one of them exists, showDualDimensions
			// stays as copied from the base style.
			if (alternateTextOffset != null && alternateAnnotation != null)
			{
				dualAnnotation = new DimensionAnnotation(alternateAnnotation);
				dualAnnotation.setIsDual(true);
				dimensionStyle.showDualDimensions = true;
				DimensionSponsorUV.migrateUnitAndToleranceValues(alternateAnnotation, dimensionStyle, convertToleranceTypes, true);
				dimension.setDualAnnotation(dualAnnotation, alternateTextOffset);
			}
			// The style is assigned only after every override and the dual annotation are in
			// place, and the annotations are synced with it as the final step.
			dimension.setDimensionStyle(dimensionStyle);
			dimension.syncAnnotationDimStyles();
		}

		[JavaFlags(20)]
		public DimensionOptions getDimensionOptions()
		{
			// The converter's root object name selects the sponsor. Design and drawing workspace
			// sponsors supply their own options, and any other sponsor yields a fresh
			// DimensionOptions.
			string rootObject = this.getConverter().getRootObject();
			ConversionSponsor conversionSponsor = this.getConversionSponsor(rootObject);
			DimensionOptions result;
			if (conversionSponsor is DesignWorkspaceSponsor)
			{
				result = ((DesignWorkspaceSponsor)conversionSponsor).getDimensionOptions();
			}
			else
			{
				if (conversionSponsor is DrawingWorkspaceSponsor)
				{
					result = ((DrawingWorkspaceSponsor)conversionSponsor).getDimensionOptions();
				}
				else
				{
					result = new DimensionOptions();
				}
			}
			return result;
		}

		[JavaFlags(20)]
		public DimensionStyle getDimensionStyle()
		{
			// This is the same lookup, but with no workspace sponsor the result is null rather
			// than a default style, so callers must handle null.
			string rootObject = this.getConverter().getRootObject();
			ConversionSponsor conversionSponsor = this.getConversionSponsor(rootObject);
			DimensionStyle result;
			if (conversionSponsor is DesignWorkspaceSponsor)
			{
				result = ((DesignWorkspaceSponsor)conversionSponsor).getDimensionStyle();
			}
			else
			{
				if (conversionSponsor is DrawingWorkspaceSponsor)
				{
					result = ((DrawingWorkspaceSponsor)conversionSponsor).getDimensionStyle();
				}
				else
				{
					result = null;
				}
			}
			return result;
		}

		[JavaFlags(20)]
		public UnitOptions getUnitOptions()
		{
			// This is the same lookup once more; an unrecognised sponsor yields a new default
			// UnitOptions.
			string rootObject = this.getConverter().getRootObject();
			ConversionSponsor conversionSponsor = this.getConversionSponsor(rootObject);
			UnitOptions result;
			if (conversionSponsor is DesignWorkspaceSponsor)
			{
				result = ((DesignWorkspaceSponsor)conversionSponsor).getUnitOptions();
			}
			else
			{
				if (conversionSponsor is DrawingWorkspaceSponsor)
				{
					result = ((DrawingWorkspaceSponsor)conversionSponsor).getUnitOptions();
				}
				else
				{
					result = new UnitOptions();
				}
			}
			return result;
		}

		[JavaFlags(20)]
		public DimensionOptions getImportedOverrideDimensionOptions(RoseObject entity)
		{
			// This imports the object referenced by the entity's overrideDimensionOptions
			// attribute and casts the result to DimensionOptions.
			return (DimensionOptions)this.getImportObject(entity.getObject("overrideDimensionOptions"));
		}
	}
}
