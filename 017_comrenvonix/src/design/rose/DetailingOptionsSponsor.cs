/*
 * Maps a DetailingOptions object field by field onto a STEP-style entity and back. exportObject
 * and importObject use the same attribute names, and any rename or new field has to be made in
 * both. Booleans and integers are stored directly. The nested objects (center-line bundle, hatch,
 * hatch angle offset, fonts and arrow head) go through getExportObject and getImportObject, so
 * their own sponsors handle them.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
    public class DetailingOptionsSponsor : ConversionSponsor
    {
        public DetailingOptionsSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(DetailingOptions)), "DetailingOptions")
        {
        }

        public override void exportObject(RoseObject entity, Object source)
        {
            DetailingOptions options = (DetailingOptions)source;
            // The attribute name strings are the file format; they must stay identical to the keys
            // that importObject reads.
            entity.putBoolean(options.autoCreateBendCenters, "autoCreateBendCenters");
            entity.putBoolean(options.autoCreateCenterLines, "autoCreateCenterLines");
            entity.putBoolean(options.autoCreateCenterMarks, "autoCreateCenterMarks");
            entity.putBoolean(options.autoCreateCosmeticThreads, "autoCreateCosmeticThreads");
            entity.putBoolean(options.autoCreateHoleCallouts, "autoCreateHoleCallouts");
            entity.putBoolean(options.autoCreateExternalThreadCallouts, "autoCreateExternalThreadCallouts");
            entity.putBoolean(options.autoProjectDesignDimensions, "autoProjectDesignDimensions");
            entity.putBoolean(options.useThirdAngleProjection, "useThirdAngleProjection");
            // Nested values are stored as child entities, which lets the sponsor registered for
            // each type serialize them.
            entity.putObject(getExportObject(options.centerLineBundle), "centerLineBundle");
            entity.putObject(getExportObject(options.hatch), "hatch");
            entity.putBoolean(options.autoOffsetHatchAngle, "autoOffsetHatchAngle");
            entity.putObject(getExportObject(options.hatchingAngleOffset), "hatchingAngleOffset");
            entity.putObject(getExportObject(options.detailViewFont), "detailViewFont");
            entity.putObject(getExportObject(options.detailViewArrow), "detailViewArrow");
            entity.putInteger(options.detailViewLayerId, "detailViewLayerId");
            entity.putInteger(options.sectionViewStyle, "sectionViewStyle");
            entity.putObject(getExportObject(options.sectionViewFont), "sectionViewFont");
        }

        public override Object importObject(RoseObject entity)
        {
            // Starts from a fresh DetailingOptions and overwrites every exported field, so nothing
            // from the constructor's defaults survives for fields that are present.
            DetailingOptions options = new DetailingOptions();
            options.autoCreateBendCenters = entity.getBoolean("autoCreateBendCenters");
            options.autoCreateCenterLines = entity.getBoolean("autoCreateCenterLines");
            options.autoCreateCenterMarks = entity.getBoolean("autoCreateCenterMarks");
            options.autoCreateCosmeticThreads = entity.getBoolean("autoCreateCosmeticThreads");
            options.autoCreateHoleCallouts = entity.getBoolean("autoCreateHoleCallouts");
            options.autoCreateExternalThreadCallouts = entity.getBoolean("autoCreateExternalThreadCallouts");
            options.autoProjectDesignDimensions = entity.getBoolean("autoProjectDesignDimensions");
            options.useThirdAngleProjection = entity.getBoolean("useThirdAngleProjection");
            // The casts assume each child entity imports to the expected type; a mismatch throws
            // InvalidCastException here.
            options.centerLineBundle = (CenterLineBundle)getImportObject(entity.getObject("centerLineBundle"));
            options.hatch = (Hatch)getImportObject(entity.getObject("hatch"));
            options.autoOffsetHatchAngle = entity.getBoolean("autoOffsetHatchAngle");
            options.hatchingAngleOffset = (AngleUV)getImportObject(entity.getObject("hatchingAngleOffset"));
            options.detailViewFont = (FontDescription)getImportObject(entity.getObject("detailViewFont"));
            options.detailViewArrow = (ArrowHead)getImportObject(entity.getObject("detailViewArrow"));
            options.detailViewLayerId = entity.getInteger("detailViewLayerId");
            options.sectionViewStyle = entity.getInteger("sectionViewStyle");
            options.sectionViewFont = (FontDescription)getImportObject(entity.getObject("sectionViewFont"));
            // A new object is returned on each call, so callers never share options between
            // imports.
            return options;
        }
    }
}
