/*
 * Converts DimensionAnnotation objects to and from STEP-style entities, on top of the common
 * annotation handling in AnnotationSponsor. On import it rebuilds the annotation from its
 * measurement, tolerance bundle and header properties, then restores anchor, leaders, texts, flags
 * and scale. Its two helper methods find the sponsor of the converter's root object. When that is
 * a design or drawing workspace sponsor, they return that workspace's dimension options or default
 * dimension style.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.drawing;
using com.renvonix.drawing.server;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public sealed class DimensionAnnotationSponsor : AnnotationSponsor
    {
        public DimensionAnnotationSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(DimensionAnnotation)), "DimensionAnnotation")
        {
        }

        public override void exportObject(RoseObject entity, Object source)
        {
            // The base export runs first, writing the shared annotation attributes before the
            // dimension-specific ones.
            base.exportObject(entity, source);
            DimensionAnnotation dimAnnotation = (DimensionAnnotation)source;
            entity.putObject(getExportObject(dimAnnotation.getPrimaryMeasurement()), "measurement");
            entity.putObject(getExportObject(dimAnnotation.getPrimaryMeasurementBundle()), "measurementBundle");
            entity.putObject(getExportObject(dimAnnotation.getPrimaryToleranceBundle()), "toleranceBundle");
            entity.putString(dimAnnotation.getPrefixString(), "prefixString");
            entity.putString(dimAnnotation.getSuffixString(), "suffixString");
            entity.putString(dimAnnotation.getLowerText(), "lowerText");
            entity.putString(dimAnnotation.getUpperText(), "upperText");
            entity.putBoolean(dimAnnotation.getIsDual(), "isDual");
            entity.putBoolean(dimAnnotation.getShowAsReference(), "showAsReference");
        }

        public override Object importObject(RoseObject entity)
        {
            Measurement measurement = (Measurement)getImportObject(entity.getObject("measurement"));
            TextBundle toleranceBundle = (TextBundle)getImportObject(entity.getObject("toleranceBundle"));
            EntityHeaderProperties headerProperties = getImportedHeaderProperties(entity);
            DimensionAnnotation dimAnnotation = null;
            // Constructed with only unit options, the header, the measurement and the tolerance
            // bundle; the remaining attributes are applied through setters below.
            dimAnnotation = new DimensionAnnotation(getUnitOptions(), headerProperties, measurement, toleranceBundle);
            dimAnnotation.setAnchorPoint(getImportedAnchorPoint(entity));
            dimAnnotation.setLeaders(getImportedLeaders(entity));
            dimAnnotation.setHasLeader(getImportedHasLeader(entity));
            // "measurementBundle" is imported after the annotation is built, so it replaces
            // whatever the constructor set up.
            TextBundle primaryMeasurementBundle = (TextBundle)getImportObject(entity.getObject("measurementBundle"));
            dimAnnotation.setPrimaryMeasurementBundle(primaryMeasurementBundle);
            dimAnnotation.setSuffixString(entity.getString("suffixString"));
            dimAnnotation.setPrefixString(entity.getString("prefixString"));
            dimAnnotation.setLowerText(entity.getString("lowerText"));
            dimAnnotation.setUpperText(entity.getString("upperText"));
            double scale = getScale(entity);
            // A non-zero scale is stored in postponedSponsorScale instead of being applied through
            // a setter; 0.0 means no stored scale.
            if (scale != 0.0)
            {
                dimAnnotation.postponedSponsorScale = new java.lang.Double(scale);
            }
            dimAnnotation.setIsDual(entity.getBoolean("isDual"));
            dimAnnotation.setShowAsReference(entity.getBoolean("showAsReference"));
            return dimAnnotation;
        }

        /// <summary>
        /// The result depends on which sponsor owns the converter's root object, so the same
        /// annotation can get design or drawing options.
        /// </summary>
        public DimensionOptions getDimensionOptions()
        {
            DimensionOptions dimensionOptions = null;
            String rootObject = getConverter().getRootObject();
            ConversionSponsor rootSponsor = getConversionSponsor(rootObject);
            if (rootSponsor is DesignWorkspaceSponsor)
            {
                dimensionOptions = ((DesignWorkspaceSponsor)rootSponsor).getDimensionOptions();
            }
            else if (rootSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor)
            {
                dimensionOptions = ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor)rootSponsor).getDimensionOptions();
            }
            else
            {
                // For any other root object a fresh default DimensionOptions is returned, so this
                // method never returns a null from this branch.
                dimensionOptions = new DimensionOptions();
            }
            return dimensionOptions;
        }

        public DimensionStyle getDefaultDimensionStyle()
        {
            DimensionStyle dimensionStyle = null;
            String rootObject = getConverter().getRootObject();
            ConversionSponsor rootSponsor = getConversionSponsor(rootObject);
            if (rootSponsor is DesignWorkspaceSponsor)
            {
                dimensionStyle = ((DesignWorkspaceSponsor)rootSponsor).getDimensionStyle();
            }
            else if (rootSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor)
            {
                dimensionStyle = ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor)rootSponsor).getDimensionStyle();
            }
            else 
            {
                // Unlike getDimensionOptions, there is no fallback here, so callers must handle a
                // null style.
                dimensionStyle = null;
            }
            return dimensionStyle;
        }
    }
}
