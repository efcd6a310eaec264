/*
 * Imports stored UV dimensions by filling a DimensionUV the caller already holds; importObject
 * refuses to run and export does nothing. importObjectLocal reads the legacy primary and alternate
 * annotations, bundle placement, header properties, driver, dual text offset and override options
 * from the entity. It passes them to migrateLegacyDimension, which builds new annotations and a
 * per-dimension style starting as a copy of the dimension's current style. migrateDimensionOptions
 * then applies the flag-selected overrides to that style and to the dimension's line-suppression
 * switches. Further helpers read dimension options, style and unit options from whichever
 * workspace sponsor is the converter's root.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.engineering;
using com.renvonix.drawing;

using com.renvonix.rose;
using com.renvonix.design.rose;
using com.renvonix.drawing.rose;

namespace com.renvonix.design.rose.v9
{

    /// @roseuidp 403C73C9016A
    public abstract class DimensionSponsorUVV9 : ConversionSponsor, IReferenceDependent
    {
         /// @roseuidp 3B059A2B0261
        public DimensionSponsorUVV9(STEPConverter converter, java.lang.Class sponsorClass, string entityName):
            base(converter, sponsorClass, entityName)
        {
        }

  /// @roseuidp 3B05AF4E00BD
        public override void exportObject(RoseObject entity, Object source)
        {
        }

        /** @roseuidp 3B05AF5201A8 */
        public override Object importObject(RoseObject entity)
        {
            // Dimensions cannot be imported standalone. Callers use importObjectLocal with a
            // dimension they have already created.
            throw new RoseException("importObject shouldn't be called", false);
        }

        /** @roseuidp 3B17F03600EB */
        public virtual  void importObjectLocal(RoseObject entity, DimensionUV dimension)
        {
            // Kept in legacy form here and converted to a new annotation only in
            // migrateLegacyDimension.
            LegacyDimensionAnnotation tmpMeasurementAnnotation =
               (LegacyDimensionAnnotation) getImportObject(entity.getObject("measurementAnnotation"));
            java.lang.Integer tmpAnnotationPlacement = null;

            // Placement comes from the bundle only when one exists. A null placement later leaves
            // the copied style's placement as it was.
            DimensionBundle tmpBundle = (DimensionBundle) getImportObject(entity.getObject("bundle"));
            if (tmpBundle != null)
            {
                tmpAnnotationPlacement = new java.lang.Integer(tmpBundle.getAnnotationPlacement());
            }

            int tmpDualDimPosition = entity.getInteger("altDimToPrimaryDimPosition");

            EntityHeaderProperties tmpEntityHeader =
                (EntityHeaderProperties)getImportObject(entity.getObject("headerProperties"));

            // A missing header becomes an empty one built from 0 and null, so setHeaderProperties
            // always receives an object.
            if ( tmpEntityHeader == null )
                tmpEntityHeader = new EntityHeaderProperties( 0, null );

            //Fist we need to set the header properties if ther were any before
            //calling the setDriver! Otherwise it will reset the feature topology
            //for the dimension
            dimension.setHeaderProperties( tmpEntityHeader );

            RoseObject driver = entity.getObject("driver");
            if (driver != null)
            {
                // The driver is a select wrapper: its attribute names the member entity holding
                // the real driver.
                Object tmpDriver = getImportObject(driver.getObject(driver.getAttribute()));
                // Constraints and parameters become the driver. A design operation, or a driver
                // that failed to import, clears it. Any other type stops the import with an
                // exception naming this sponsor and the unexpected type.
                if (tmpDriver is ConstraintUV || tmpDriver is ConstraintXYZ || (tmpDriver is IParameter))
                {
                    dimension.setDriver( tmpDriver, false);
                }
                else if ( tmpDriver is com.renvonix.design.ops.DesignOperation || tmpDriver == null)
                {
                    dimension.setDriver( null, false );
                }
                else
                {
                    throw new RoseException(this.GetType().FullName
                        + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT")
                        + ((tmpDriver == null) ? com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS")
                        : tmpDriver.GetType().FullName), false);
                }
            }

            PointUV tmpDualTextOffset = (PointUV)getImportObject(entity.getObject("alternateTextOffset"));
            LegacyDimensionAnnotation tmpDualMeasurementAnnotation =
                  (LegacyDimensionAnnotation) getImportObject(entity.getObject("alternateAnnotation"));

            // Override options are imported only when some override flag is set. With flags of 0
            // they stay null, and migrateDimensionOptions applies no per-dimension overrides.
            int overrideFlags = entity.getInteger("overrideFlags");
            DimensionOptions importedOverrideDimensionOptions = null;
            if (overrideFlags != 0)
            {
                importedOverrideDimensionOptions =
                    (DimensionOptions)getImportObject(entity.getObject("overrideDimensionOptions"));
            }

            migrateLegacyDimension(dimension, tmpMeasurementAnnotation, overrideFlags,
                importedOverrideDimensionOptions, tmpAnnotationPlacement, tmpDualMeasurementAnnotation,
                tmpDualTextOffset, tmpDualDimPosition);
        }

        /// <summary>
        /// Order matters here. The primary annotation is set on the dimension before
        /// migrateDimensionOptions runs, because that method reads it back through
        /// getMeasurementAnnotation. The new style is assigned to the dimension only at the end,
        /// just before syncAnnotationDimStyles.
        /// </summary>
        public static void migrateLegacyDimension(DimensionUV dimension, LegacyDimensionAnnotation legacyPrimaryAnnotation,
                                  int overrideFlags, DimensionOptions dimensionOptions, java.lang.Integer annotationPlacement,
                                  LegacyDimensionAnnotation legacyDualAnnotation, PointUV dualTextOffset,
                                  int dualDimPosition)
        {
            DimensionAnnotation tmpMeasurementAnnotation = new DimensionAnnotation(legacyPrimaryAnnotation);
            dimension.setMeasurementAnnotation( tmpMeasurementAnnotation );

            DimensionStyle localDimStyle = new DimensionStyle( null, "localDimStyle" );
            // Copying the current style first means any setting not migrated below keeps the
            // dimension's existing value.
            localDimStyle.setEqualTo( dimension.getDimensionStyle() );
            tmpMeasurementAnnotation.setDimensionStyle( localDimStyle );

            if ( annotationPlacement != null )
            {
                localDimStyle.annotationPlacement = annotationPlacement.intValue();
            }

            localDimStyle.dualDimPosition = dualDimPosition;
            migrateDimensionOptions( dimension, legacyPrimaryAnnotation, localDimStyle, overrideFlags, dimensionOptions );

            // Angular dimensions get tolerances disabled; all other dimensions enable them, for
            // both primary and dual values.
            bool enableTolerances = !(dimension is com.renvonix.engineering.AngularDimensionUV);
            DimensionSponsorUV.migrateUnitAndToleranceValues( legacyPrimaryAnnotation, localDimStyle,
                enableTolerances, false );

            DimensionAnnotation tmpDualMeasurementAnnotation = null;

            // A dual annotation is built only when both the text offset and the legacy dual
            // annotation exist. Dual display is then turned on, and dual units and tolerances are
            // migrated into the same style with the dual flag true.
            if ( dualTextOffset != null && legacyDualAnnotation != null )
            {
                tmpDualMeasurementAnnotation = new DimensionAnnotation( legacyDualAnnotation );
                tmpDualMeasurementAnnotation.setIsDual( true );
                localDimStyle.showDualDimensions = true;
                DimensionSponsorUV.migrateUnitAndToleranceValues( legacyDualAnnotation, localDimStyle,
                    enableTolerances, true );

                dimension.setDualAnnotation( tmpDualMeasurementAnnotation, dualTextOffset );
            }

            dimension.setDimensionStyle( localDimStyle );
            dimension.syncAnnotationDimStyles();
        }

        /// <summary>
        /// Copies legacy display settings onto the dimension and the shared style. The parenthesis
        /// rule depends on whether the dimension has a driver, so setDriver must already have run.
        /// Each bit in overrideFlags copies one field from dimensionOptions.
        /// </summary>
        private static void migrateDimensionOptions(DimensionUV dimension, LegacyDimensionAnnotation legacyAnnotation,
                                                    DimensionStyle dimStyle, int overrideFlags,
                                                    DimensionOptions dimensionOptions)
        {
            // Handle the 'reference' annotation on drivenDimension, this will mean
            // that a driven dimension has parenthesis showing but then if the
            // driver is set, then it should turn off parenthesis by default
            Object driver = dimension.getDriver();
            // Legacy parentheses on an undriven dimension become a reference annotation, with
            // style parentheses off. On a driven dimension, reference marking is cleared and style
            // parentheses are turned on. Otherwise the style copies the legacy value, which is
            // false on that branch.
            if (driver == null && legacyAnnotation.showParenthesis)
            {
                dimension.getMeasurementAnnotation().setShowAsReference(true);
                dimStyle.showParenthesis = false;
            }
            else if (driver != null && legacyAnnotation.showParenthesis)
            {
                dimension.getMeasurementAnnotation().setShowAsReference(false);
                dimStyle.showParenthesis = true;
            }
            else
            {
                dimStyle.showParenthesis = legacyAnnotation.showParenthesis;

            }
            dimStyle.showDimensionUnits = legacyAnnotation.showDimensionUnits;

            // These bits come from the legacy annotation's own flags, not from the overrideFlags
            // argument. Bit 131072 copies the overridden tolerance font.
            int overrideFlagsOnAnnotation = legacyAnnotation.getOverrideFlags();
            if ( (overrideFlagsOnAnnotation & 131072) == 131072 )
            {
                dimStyle.toleranceFont = legacyAnnotation.overriddenToleranceFont;
            }

            // reset dimension lines to false here so that any that are not overridden
            // for this dimension will default to the OFF setting (based upon legacy 4.0
            // dimension code)
            dimension.suppressFirstDimensionLine = false;
            dimension.suppressSecondDimensionLine = false;
            dimension.suppressFirstExtensionLine = false;
            dimension.suppressSecondExtensionLine = false;

            // Font attributes can be overridden even if there aren't individual dimension overrides
            // so we check that first
            if ( ( overrideFlagsOnAnnotation & 2 ) == 2 )
            {
                // The text font is taken from the annotation's own override options, not from the
                // dimensionOptions argument, so it applies even when that argument is null.
                DimensionOptions tmpOptions = legacyAnnotation.getOverrideDimensionOptions();
                dimStyle.dimTextFont = tmpOptions.dimTextFont;
            }

            // If overrideDimension was not found, then we default to use the DimensionOptions from the
            // workspace (with some differences noted already above where we always use the tolerance font
            // from the workspace, always turn off dimension lines etc)
            if ( dimensionOptions == null )
            {
                // Nothing left to do since we have migrated everything already above
            }
            else if ( dimensionOptions != null )
            {
                // Each bit copies exactly one field. For example, overrideFlags 513 (512 + 1)
                // copies only the first dimension-line suppression and the annotation placement;
                // every other setting stays as copied from the dimension's style.
                if (( overrideFlags & 512 ) == 512 )
                {
                    dimension.suppressFirstDimensionLine = dimensionOptions.suppressFirstDimensionLine;
                }
                if (( overrideFlags & 256 ) == 256 )
                {
                    dimension.suppressFirstExtensionLine = dimensionOptions.suppressFirstExtensionLine;
                }
                if (( overrideFlags & 2048 ) == 2048 )
                {
                    dimension.suppressSecondDimensionLine = dimensionOptions.suppressSecondDimensionLine;
                }
                if (( overrideFlags & 1024 ) == 1024 )
                {
                    dimension.suppressSecondExtensionLine = dimensionOptions.suppressSecondExtensionLine;
                }
                if (( overrideFlags & 1 ) == 1 )
                {
                    dimStyle.annotationPlacement = dimensionOptions.annotationPlacement;
                }
                if (( overrideFlags & 64 ) == 64 )
                {
                    dimStyle.extensionGap = dimensionOptions.extensionGap;
                }
                if (( overrideFlags & 128 ) == 128 )
                {
                    dimStyle.extensionOvershoot = dimensionOptions.extensionOvershoot;
                }
                if (( overrideFlags & 4 ) == 4 )
                {
                    dimStyle.firstArrowHead = dimensionOptions.firstArrowHead;
                }
                if (( overrideFlags & 16 ) == 16 )
                {
                    dimStyle.dimLineOvershoot = dimensionOptions.dimLineOvershoot;
                }
                if (( overrideFlags & 32 ) == 32 )
                {
                    dimStyle.dimLinePlacement = dimensionOptions.dimLinePlacement;
                }
                if (( overrideFlags & 8 ) == 8 )
                {
                    dimStyle.secondArrowHead = dimensionOptions.secondArrowHead;
                }
                if (( overrideFlags & 4096 ) == 4096 )
                {
                    dimStyle.shoulderLength = dimensionOptions.shoulderLength;
                }
                // Bit 2 of overrideFlags sets textGap here, separate from bit 2 of the
                // annotation's own flags, which set the text font above.
                if (( overrideFlags & 2 ) == 2 )
                {
                    dimStyle.textGap = dimensionOptions.textGap;
                }
                if (( overrideFlags & 8192 ) == 8192 )
                {
                    dimStyle.diametricDimensionOption = dimensionOptions.diametricDimensionOption;
                    // A diametric option value of 3 forces radial format on the primary
                    // annotation; any other value forces diametric format.
                    if (dimStyle.diametricDimensionOption == 3)
                    {
                        dimension.getMeasurementAnnotation().ensureRadialFormat();
                    }
                    else
                    {
                        dimension.getMeasurementAnnotation().ensureDiametricFormat();
                    }
                }
            } // if ( dimensionOptions != null )
        }

        public abstract void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref);

        public abstract void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent);

        /// <summary>
        /// Design and drawing workspace sponsors supply their own options. Any other root sponsor
        /// yields a freshly built default DimensionOptions.
        /// </summary>
        public com.renvonix.engineering.DimensionOptions getDimensionOptions()
        {
            String rootName = getConverter().getRootObject();
            ConversionSponsor tmpSponsor = getConversionSponsor(rootName);
            if (tmpSponsor is DesignWorkspaceSponsor)
            {
                return ((DesignWorkspaceSponsor)tmpSponsor).getDimensionOptions();
            }
            else if (tmpSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor)
            {
                return ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor)tmpSponsor).getDimensionOptions();
            }
            else
            {
                return new com.renvonix.engineering.DimensionOptions();
            }
        }

        /// <summary>
        /// Unlike the options and unit helpers, this returns null when the root sponsor is neither
        /// a design nor a drawing workspace sponsor.
        /// </summary>
        public DimensionStyle getDimensionStyle()
        {
            String rootName = getConverter().getRootObject();
            ConversionSponsor tmpSponsor = getConversionSponsor(rootName);
            if (tmpSponsor is DesignWorkspaceSponsor)
            {
                return ((DesignWorkspaceSponsor)tmpSponsor).getDimensionStyle();
            }
            else if (tmpSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor)
            {
                return ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor)tmpSponsor).getDimensionStyle();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Falls back to a new default UnitOptions when the root sponsor is neither workspace kind.
        /// </summary>
        public UnitOptions getUnitOptions()
        {
            String rootName = getConverter().getRootObject();
            ConversionSponsor tmpSponsor = getConversionSponsor(rootName);
            if (tmpSponsor is DesignWorkspaceSponsor)
            {
                return ((DesignWorkspaceSponsor)tmpSponsor).getUnitOptions();
            }
            else if (tmpSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor)
            {
                return ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor)tmpSponsor).getUnitOptions();
            }
            else
            {
                return new UnitOptions();
            }
        }

        /// <summary>
        /// Imports the override options without checking any override flags, unlike
        /// importObjectLocal, which skips them when the flags are 0.
        /// </summary>
        public DimensionOptions getImportedOverrideDimensionOptions(RoseObject entity)
        {
            DimensionOptions tmpDimOptions =
                (DimensionOptions)getImportObject(entity.getObject("overrideDimensionOptions"));
            return tmpDimOptions;
        }
    }
}
