/*
 * Picks the schema name and conversion sponsors to use when importing a design file, based on the
 * version string recorded in that file. The constructor compares the file's version with a
 * no-argument ProductVersion. When they match, nothing changes. Otherwise an if-chain on the
 * major, minor and schema numbers picks one name and one setup method. The setup methods form a
 * single chain from RC1 to V11: each one calls the next newer level first and then makes its own
 * calls on the converter. Unnamed versions either throw, when newer than the running product, or
 * go to a build-number lookup of schema files. Callers read the outcome through getSchemaName and
 * deleteLoadedDesign.
 */
using System;
using com.ms.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.design.rose;
using com.renvonix.design.rose.rc1;
using com.renvonix.design.rose.v1;
using com.renvonix.design.rose.v2;
using com.renvonix.design.rose.v3;
using com.renvonix.design.rose.v3_1;
using com.renvonix.design.rose.v4;
using com.renvonix.design.rose.v5;
using com.renvonix.design.rose.v5_1;
using com.renvonix.design.rose.v6;
using com.renvonix.design.rose.v7;
using com.renvonix.design.rose.v8;
using com.renvonix.design.rose.v8_2;
using com.renvonix.design.rose.v9;
using com.renvonix.design.rose.v10;
using com.renvonix.design.rose.v10_1;
using com.renvonix.design.rose.v11;
using com.renvonix.drawing.rose.v4;
using com.renvonix.drawing.rose.v5;
using com.renvonix.drawing.rose.v5_1;
using com.renvonix.drawing.rose.v6;
using com.renvonix.drawing.rose.v10;
using com.renvonix.parametrics.rose.v6;

namespace com.renvonix.rose
{
    public partial class SchemaVersionManager
    {
        /// <summary>
        /// Starts as the default "Renvonix_schema". It changes only when a constructor branch runs
        /// or an intermediate-build schema file is found, and is never changed after construction.
        /// </summary>
        private string schemaName;
        /// <summary>
        /// Every constructor branch reaches setupV11, which sets this to true. A found intermediate
        /// schema also sets it. It stays false when the file's version quad equals the current one.
        /// </summary>
        private bool mustDeleteLoadedDesign;
        /// <summary>
        /// Build numbers searched by determineBestSchema. This stays null until
        /// buildAvailableSchemasList runs, so that call must come first.
        /// </summary>
        private int[] schemaList;
        /// <summary>
        /// Gates the intermediate-build lookup. The constructor sets it to true and nothing else in
        /// this class changes it.
        /// </summary>
        private bool supportIntermediateBuilds;
        /// <summary>
        /// Build numbers that may have intermediate schema files. With this array empty,
        /// determineBestSchema always returns the default name, so the registry and file checks
        /// never run.
        /// </summary>
        private static readonly int[] SUPPORTED_BUILDS = new int[0];

        /// <summary>
        /// All version handling happens inside the constructor. By the time it returns, the
        /// converter's sponsors have already been changed. A RoseException escapes only for a
        /// version that matches no branch and is newer than the running one.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/rose/RoseException;")]
        public SchemaVersionManager(STEPConverter converter, string versionString)
        {
            // schemaName and mustDeleteLoadedDesign keep these values when the file's version
            // equals the running one. They also keep them when the final lookup finds no schema
            // file.
            schemaName = "Renvonix_schema";
            mustDeleteLoadedDesign = false;
            supportIntermediateBuilds = true;
            // A null versionString gives a null version. The test below counts that as a mismatch,
            // and the first branch then sends it to the RC1 setup.
            ProductVersion productVersion = versionString == null?null:new ProductVersion(versionString);
            // The no-argument version is used as the running product's version. The error message
            // below names it that way.
            ProductVersion productVersion2 = new ProductVersion();
            // Equal version quads skip every setup call, leaving the converter untouched and the
            // default schema name in place.
            if(productVersion == null || !productVersion2.getVersionQuad().Equals(productVersion.getVersionQuad()))
            {
                if(productVersion == null || productVersion.getMajorVersion() == 0)
                {
                    // A missing version and major version 0 both select RC1. RC1 is the oldest
                    // level, so it has the longest setup chain, running every level from V11 down
                    // to RC1.
                    schemaName = "RenvonixRC1";
                    setupRC1(converter);
                }
                else
                    if(productVersion.getMajorVersion() == 1 && productVersion.getSchemaVersion() == 0)
                    {
                        // Majors 1 and 2 are matched on the schema number alone. So 1.3.0 lands
                        // here, but 1.0.1 reaches the final else.
                        schemaName = "RenvonixV1";
                        setupV1(converter);
                    }
                    else
                        if(productVersion.getMajorVersion() == 2 && productVersion.getSchemaVersion() == 0)
                        {
                            // Same test as for V1: any minor number with schema number 0 selects
                            // V2.
                            schemaName = "RenvonixV2";
                            setupV2(converter);
                        }
                        else
                            if(productVersion.getMajorVersion() == 3 && productVersion.getMinorVersion() == 0)
                            {
                                // Majors 3 and 4 are matched on the minor number alone, and the
                                // schema number is not looked at. So 3.0.7 still selects V3.
                                schemaName = "RenvonixV3";
                                setupV3(converter);
                            }
                            else
                                if(productVersion.getMajorVersion() == 3 && productVersion.getMinorVersion() == 1)
                                {
                                    // 3.1 starts the chain one step later than 3.0. It skips only
                                    // the annotation and redline sponsors that setupV3 adds.
                                    schemaName = "RenvonixV3_1";
                                    setupV31(converter);
                                }
                                else
                                    if(productVersion.getMajorVersion() == 4 && productVersion.getMinorVersion() == 0)
                                    {
                                        schemaName = "RenvonixV4";
                                        setupV4(converter);
                                    }
                                    else
                                        if(productVersion.getMajorVersion() == 5 && productVersion.getMinorVersion() == 0 && productVersion.getSchemaVersion() == 0)
                                        {
                                            // Major 5 needs exact minor and schema numbers. 5.0.1
                                            // matches none of the three major-5 branches and
                                            // reaches the final else.
                                            schemaName = "RenvonixV5";
                                            setupV5(converter);
                                        }
                                        else
                                            if(productVersion.getMajorVersion() == 5 && productVersion.getMinorVersion() == 0 && productVersion.getSchemaVersion() == 2)
                                            {
                                                // 5.0.2 is treated as the V5_1 level, the same as
                                                // 5.1.0 in the next branch. Both get identical
                                                // sponsors and the same name.
                                                schemaName = "RenvonixV5_1";
                                                setupV51(converter);
                                            }
                                            else
                                                if(productVersion.getMajorVersion() == 5 && productVersion.getMinorVersion() == 1 && productVersion.getSchemaVersion() == 0)
                                                {
                                                    schemaName = "RenvonixV5_1";
                                                    setupV51(converter);
                                                }
                                                else
                                                    if(productVersion.getMajorVersion() == 6 && productVersion.getMinorVersion() == 0 && productVersion.getSchemaVersion() == 0)
                                                    {
                                                        // 6.0.0 and 7.0.0 need all three numbers exact. A
                                                        // file at 6.0.1 or 6.1.0 reaches the final else.
                                                        schemaName = "RenvonixV6";
                                                        setupV6(converter);
                                                    }
                                                    else
                                                        if(productVersion.getMajorVersion() == 7 && productVersion.getMinorVersion() == 0 && productVersion.getSchemaVersion() == 0)
                                                        {
                                                            schemaName = "RenvonixV7";
                                                            setupV7(converter);
                                                        }
                                                        else
                                                            if(productVersion.getMajorVersion() == 7 && productVersion.getMinorVersion() == 0 && productVersion.getSchemaVersion() == 2)
                                                            {
                                                                // 7.0.2 gets its own name. Its setup is also the
                                                                // first step of setupV7, so a 7.0.0 file gets these
                                                                // sponsors plus the V7 calls made after them.
                                                                schemaName = "RenvonixV7SP2";
                                                                setupV7SP2(converter);
                                                            }
                                                            else
                                                                if(productVersion.getMajorVersion() == 8 && productVersion.getMinorVersion() == 0)
                                                                {
                                                                    // Major 8 is matched on the minor number alone. 8.0
                                                                    // selects V8, 8.2 selects V8_2, and 8.1 reaches the
                                                                    // final else.
                                                                    schemaName = "RenvonixV8";
                                                                    setupV8(converter);
                                                                }
                                                                else
                                                                    if(productVersion.getMajorVersion() == 8 && productVersion.getMinorVersion() == 2)
                                                                    {
                                                                        schemaName = "RenvonixV8_2";
                                                                        setupV8_2(converter);
                                                                    }
                                                                    else
                                                                        if(productVersion.getMajorVersion() == 9 && productVersion.getMinorVersion() == 0)
                                                                        {
                                                                            schemaName = "RenvonixV9";
                                                                            setupV9(converter);
                                                                        }
                                                                        else
                                                                            if(productVersion.getMajorVersion() == 9 && productVersion.getMinorVersion() == 1)
                                                                            {
                                                                                schemaName = "RenvonixV9_1";
                                                                                setupV9_1(converter);
                                                                            }
                                                                            else
                                                                                if(productVersion.getMajorVersion() == 9 && productVersion.getMinorVersion() == 2)
                                                                                {
                                                                                    // 9.2 reuses the V9_1 name and setup, so 9.1 and 9.2
                                                                                    // files are handled identically.
                                                                                    schemaName = "RenvonixV9_1";
                                                                                    setupV9_1(converter);
                                                                                }
                                                                                else
                                                                                    if(productVersion.getMajorVersion() == 10 && productVersion.getMinorVersion() == 0 && productVersion.getSchemaVersion() == 0)
                                                                                    {
                                                                                        // 10.0.0 and 10.0.1 are told apart by the schema
                                                                                        // number. A 10.1 or 10.0.2 file reaches the final
                                                                                        // else.
                                                                                        schemaName = "RenvonixV10";
                                                                                        setupV10(converter);
                                                                                    }
                                                                                    else
                                                                                        if(productVersion.getMajorVersion() == 10 && productVersion.getMinorVersion() == 0 && productVersion.getSchemaVersion() == 1)
                                                                                        {
                                                                                            schemaName = "RenvonixV10SP1";
                                                                                            setupV10SP1(converter);
                                                                                        }
                                                                                        else
                                                                                            if(productVersion.getMajorVersion() == 11)
                                                                                            {
                                                                                                // Any version with major 11 takes this branch,
                                                                                                // whatever its minor and schema numbers. That is the
                                                                                                // shortest chain, since setupV11 calls no other
                                                                                                // setup.
                                                                                                schemaName = "RenvonixV11";
                                                                                                setupV11(converter);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                // Only versions outside every branch above get here.
                                                                                                // For example, if the running version were 11.0.0, a
                                                                                                // file at 12.0.0 throws here. A file at 6.1.0 is
                                                                                                // older, so it continues to the build-number lookup.
                                                                                                if(checkForBackwards(productVersion, productVersion2))
                                                                                                {
                                                                                                    // The message carries both version quads, so the
                                                                                                    // caller sees the file's version next to the running
                                                                                                    // one.
                                                                                                    StringBuffer stringBuffer = new StringBuffer().append(" imported file version: ").append(productVersion.getVersionQuad()).append(" is higher than current Renvonix version: ").append(productVersion2.getVersionQuad());
                                                                                                    throw new RoseException(stringBuffer.ToString(), false);
                                                                                                }
                                                                                                // When no schema file is found for the build,
                                                                                                // schemaName stays at the default and mustDeleteLoadedDesign stays
                                                                                                // false.
                                                                                                if(supportIntermediateBuilds)
                                                                                                    setUpSupportForIntermediateBuilds(productVersion);
                                                                                            }
            }
        }

        /// <summary>
        /// Returns the name fixed during construction. Nothing in this class changes it afterwards,
        /// so repeated calls give the same value.
        /// </summary>
        public virtual string getSchemaName()
        {
            string string_ = schemaName;
            return (string_);
        }

        /// <summary>
        /// True once any setup chain ran or an intermediate schema file was adopted. False when the
        /// versions matched, or when the lookup found no usable file.
        /// </summary>
        public virtual bool deleteLoadedDesign()
        {
            bool bool_ = mustDeleteLoadedDesign;
            return (bool_);
        }

        /// <summary>
        /// Fills schemaList only while intermediate builds are supported. Otherwise schemaList
        /// stays null and determineBestSchema cannot be called.
        /// </summary>
        private void buildAvailableSchemasList()
        {
            if(supportIntermediateBuilds)
                schemaList = SUPPORTED_BUILDS;
        }

        /// <summary>
        /// Reports whether version is newer than currentVersion, comparing major, then minor, then
        /// schema number. Each later number decides only when the earlier ones are equal, and build
        /// numbers are not compared. Example: 10.2.0 against 10.1.5 is true at the minor step, and
        /// 10.1.3 against 10.1.3 is false.
        /// </summary>
        private bool checkForBackwards(ProductVersion version, ProductVersion currentVersion)
        {
            bool bool_;
            if(version.getMajorVersion() > currentVersion.getMajorVersion())
                bool_ = true;
            else
                if(version.getMajorVersion() == currentVersion.getMajorVersion())
                {
                    // With equal majors, a higher minor decides at once and a lower one gives
                    // false.
                    if(version.getMinorVersion() > currentVersion.getMinorVersion())
                        bool_ = true;
                    else
                        if(version.getMinorVersion() == currentVersion.getMinorVersion())
                        {
                            // Equal major and minor leave the schema number to decide. All three
                            // equal counts as not newer, so no exception is thrown.
                            if(version.getSchemaVersion() > currentVersion.getSchemaVersion())
                                bool_ = true;
                            else
                                bool_ = false;
                        }
                        else
                            bool_ = false;
                }
                else
                    bool_ = false;
            return (bool_);
        }

        /// <summary>
        /// Returns "Renvonix" plus the exact build if it is listed. Otherwise it uses the smallest
        /// listed build above fileBuildNumber, and otherwise the default name. Example: list {100,
        /// 200, 300} and file build 150 gives "Renvonix200". File build 350 gives the default. An
        /// empty list always gives the default.
        /// </summary>
        /// <summary>Whether the schema file is there.</summary>
        private bool checkForSchemaFile(string path)
        {
            // java.io.File.exists gives false when nothing is at the path. Only presence is
            // tested; the file is not opened or read.
            return new java.io.File(path).exists();
        }

        private string determineBestSchema(int fileBuildNumber)
        {
            // Returned when the list has neither an exact match nor any build above
            // fileBuildNumber. That includes the case of an empty list.
            string schema = "Renvonix_schema";
            // -1 means no listed build above fileBuildNumber has been seen yet.
            int nearestLaterBuild = -1;
            for(int index = 0; index < schemaList.Length; index++)
            {
                int schemaBuild = schemaList[index];
                // An exact match returns at once and ends the scan. An exact match is always
                // closer than any later build.
                if(fileBuildNumber == schemaBuild)
                    return "Renvonix" + schemaBuild;
                // Keeps the smallest build above the file's, whatever the list order. With {300,
                // 200} and file build 150, 300 is kept first and then replaced by 200, giving
                // "Renvonix200".
                if(schemaBuild > fileBuildNumber && (nearestLaterBuild == -1 || nearestLaterBuild > schemaBuild))
                    nearestLaterBuild = schemaBuild;
            }

            if(nearestLaterBuild != -1)
                return "Renvonix" + nearestLaterBuild;
            return schema;
        }

        /// <summary>
        /// Runs the whole V1 chain first and then makes the RC1 calls. For an RC1 file, these calls
        /// come after those of every newer level for each entity they touch.
        /// </summary>
        private void setupRC1(STEPConverter converter)
        {
            setupV1(converter);
            // These two use registerConversionSponsor, like the first V1 calls. The RC1 entries
            // below use replaceConversionSponsor instead.
            converter.registerConversionSponsor(new com.renvonix.design.rose.rc1.ReferenceAxisSponsorXYZ(converter));
            converter.registerConversionSponsor(new com.renvonix.design.rose.rc1.ReferencePlaneSponsorXYZ(converter));
            converter.replaceConversionSponsor(new AngleMateOperationSponsorRC1(converter));
            converter.replaceConversionSponsor(new BlindEndConditionSponsorRC1(converter));
            converter.replaceConversionSponsor(new ChamferDDOperationSponsorRC1(converter));
            converter.replaceConversionSponsor(new ChamferVertexOperationSponsorRC1(converter));
            converter.replaceConversionSponsor(new CircularPatternOperationSponsorRC1(converter));
            converter.replaceConversionSponsor(new DistanceMateOperationSponsorRC1(converter));
            converter.replaceConversionSponsor(new ExtrudeSketchOperationSponsorRC1(converter));
            converter.replaceConversionSponsor(new FilletOperationSponsorRC1(converter));
            converter.replaceConversionSponsor(new LinearPatternOperationSponsorRC1(converter));
            converter.replaceConversionSponsor(new MidPlaneEndConditionSponsorRC1(converter));
            converter.replaceConversionSponsor(new MateTargetSponsorRC1(converter));
            converter.replaceConversionSponsor(new OperationTargetProxySponsorRC1(converter));
            converter.replaceConversionSponsor(new RevolveSketchOperationSponsorRC1(converter));
            converter.replaceConversionSponsor(new ShellOperationSponsorRC1(converter));
            converter.replaceConversionSponsor(new SweepSketchOperationSponsorRC1(converter));
            // Reads back the sponsor the chain left under "DesignWorkspace". The cast requires it
            // to be a DesignWorkspaceSponsor. setupRC1 is the only setup that calls
            // setRegenerationStatus.
            DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)converter.getCurrentConversionSponsor("DesignWorkspace");
            designWorkspaceSponsor.setRegenerationStatus(true);
        }

        /// <summary>
        /// Also reached from setupRC1. It runs the V2 chain first, then makes nine register calls
        /// and five replace calls. The V2 chain already sets mustDeleteLoadedDesign.
        /// </summary>
        private void setupV1(STEPConverter converter)
        {
            setupV2(converter);
            converter.registerConversionSponsor(new MeasurementLineFormatSponsorV1(converter));
            converter.registerConversionSponsor(new PointSponsorXYZV1(converter));
            converter.registerConversionSponsor(new PointSponsorUVV1(converter));
            converter.registerConversionSponsor(new AxisSponsorXYZV1(converter));
            converter.registerConversionSponsor(new AxisSponsorUVV1(converter));
            converter.registerConversionSponsor(new VectorSponsorXYZV1(converter));
            converter.registerConversionSponsor(new VectorSponsorUVV1(converter));
            converter.registerConversionSponsor(new TransformSponsorXYZV1(converter));
            converter.registerConversionSponsor(new PlaneSponsorXYZV1(converter));
            converter.replaceConversionSponsor(new AngularDimensionSponsorUVV1(converter));
            converter.replaceConversionSponsor(new CircularDimensionSponsorUVV1(converter));
            converter.replaceConversionSponsor(new LinearDimensionSponsorUVV1(converter));
            converter.replaceConversionSponsor(new MeasurementFormatSponsorV1(converter));
            converter.replaceConversionSponsor(new OperationTargetProxySponsorV1(converter));
        }

        /// <summary>
        /// From here down the chain, each setup sets mustDeleteLoadedDesign. Any older-file import through these
        /// methods marks the loaded design for replacement.
        /// </summary>
        private void setupV2(STEPConverter converter)
        {
            // Running the newer chain first means that for a V2 file, V3 through V11 are done
            // before these calls. For example, ExtrudeSketch is handled here after V11's work, and
            // for RC1 files its RC1 sponsor is installed later still.
            setupV3(converter);
            converter.registerConversionSponsor(new OwnedAngleHolderSponsorUVV2(converter));
            converter.registerConversionSponsor(new OwnedDoubleValueHolderSponsorV2(converter));
            converter.registerConversionSponsor(new PointHolderSponsorUVV2(converter));
            converter.replaceConversionSponsor(new MeasurementSegmentFormatSponsorV2(converter));
            converter.replaceConversionSponsor(new AngularDimensionSponsorUVV2(converter));
            converter.replaceConversionSponsor(new CircularDimensionSponsorUVV2(converter));
            converter.replaceConversionSponsor(new CircleSponsorUVV2(converter));
            converter.replaceConversionSponsor(new CircularArcSponsorUVV2(converter));
            converter.replaceConversionSponsor(new CompositeFigureSponsorUVV2(converter));
            converter.replaceConversionSponsor(new DesignSketchSponsorV2(converter));
            converter.replaceConversionSponsor(new EllipseSponsorUVV2(converter));
            converter.replaceConversionSponsor(new EllipticalArcSponsorUVV2(converter));
            converter.replaceConversionSponsor(new LinearDimensionSponsorUVV2(converter));
            converter.replaceConversionSponsor(new LineSponsorUVV2(converter));
            converter.replaceConversionSponsor(new NodeSponsorUVV2(converter));
            converter.replaceConversionSponsor(new OwnedAxisHolderSponsorUVV2(converter));
            converter.replaceConversionSponsor(new RectangleSponsorUVV2(converter));
            converter.replaceConversionSponsor(new PolyLineSponsorUVV2(converter));
            converter.replaceConversionSponsor(new ReferenceAxisSponsorUVV2(converter));
            converter.replaceConversionSponsor(new ReferenceCircleSponsorUVV2(converter));
            converter.replaceConversionSponsor(new ReferencePointSponsorUVV2(converter));
            converter.replaceConversionSponsor(new SplineSponsorUVV2(converter));
            converter.replaceConversionSponsor(new ExtrudeSketchOperationSponsorV2(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Used for 3.0 files and from setupV2. It adds only annotation and redline sponsors on top
        /// of the V3_1 chain.
        /// </summary>
        private void setupV3(STEPConverter converter)
        {
            setupV31(converter);
            converter.replaceConversionSponsor(new AnnotationHolderSponsorV3(converter));
            converter.replaceConversionSponsor(new RedlineSponsorV3(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Serves 3.1 files directly, and every older level through setupV3. It sets BlockPrimitive
        /// before setupV4's caller-side order would matter only for V4 and newer.
        /// </summary>
        private void setupV31(STEPConverter converter)
        {
            setupV4(converter);
            converter.replaceConversionSponsor(new BlockPrimitiveSponsorV3_1(converter));
            converter.replaceConversionSponsor(new DesignAssociatedAxisSponsorV3_1(converter));
            converter.replaceConversionSponsor(new DesignPointSponsorV3_1(converter));
            converter.replaceConversionSponsor(new DimensionBundleSponsorV3_1(converter));
            converter.replaceConversionSponsor(new HoleOperationSponsorV3_1(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// BlockPrimitive is also handled in setupV31. For 3.x and older files, that call comes
        /// after this V4 one, because setupV31 calls this method first.
        /// </summary>
        private void setupV4(STEPConverter converter)
        {
            setupV5(converter);
            converter.replaceConversionSponsor(new BlockInstanceSponsorV4(converter));
            converter.replaceConversionSponsor(new BlockPrimitiveSponsorV4(converter));
            converter.replaceConversionSponsor(new DrawingSponsorV4(converter));
            converter.replaceConversionSponsor(new BOMViewSponsorV4(converter));
            converter.replaceConversionSponsor(new SectionViewSponsorV4(converter));
            converter.replaceConversionSponsor(new DetailViewSponsorV4(converter));
            converter.replaceConversionSponsor(new LineStyleManagerSponsorV4(converter));
            converter.replaceConversionSponsor(new LineStyleSponsorV4(converter));
            converter.replaceConversionSponsor(new DesignMemberSponsorV4(converter));
            converter.replaceConversionSponsor(new DesignAssemblySponsorV4(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// DesignPart has sponsors at V11, V9, V8_2, V7_2, V6, V5_1 and here. For a 5.0.0 file,
        /// this V5 call is the last of them to run.
        /// </summary>
        private void setupV5(STEPConverter converter)
        {
            setupV51(converter);
            converter.replaceConversionSponsor(new DesignPartSponsorV5(converter));
            converter.replaceConversionSponsor(new PrincipalViewSponsorV5(converter));
            converter.replaceConversionSponsor(new AuxiliaryViewSponsorV5(converter));
            converter.replaceConversionSponsor(new DetailViewSponsorV5(converter));
            converter.replaceConversionSponsor(new SectionViewSponsorV5(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Reached for both 5.0.2 and 5.1.0 files, and from setupV5 for all older levels. This is
        /// the level where the mate and plane-constraint sponsors are installed.
        /// </summary>
        private void setupV51(STEPConverter converter)
        {
            setupV6(converter);
            converter.replaceConversionSponsor(new AngleMateOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new CoincidentMateOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new ConcentricMateOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new DistanceMateOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new ParallelMateOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new TangentMateOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new OffsetPlaneConstraintOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new AxisAnglePlaneConstraintOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new OffsetPointPlaneConstraintOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new TwoAxesPlaneConstraintOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new ThreePointPlaneConstraintOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new TangentPlaneConstraintOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new TangentSlopePlaneConstraintOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new CoincidentPlaneConstraintOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new PointAxisPlaneConstraintOperationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new LimitToleranceAnnotationSponsorV5_1(converter));
            converter.replaceConversionSponsor(new DesignPartSponsorV5_1(converter));
            converter.replaceConversionSponsor(new DesignAssemblySponsorV5_1(converter));
            converter.replaceConversionSponsor(new DrawingSheetSponsorV5_1(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Covers parameters, views, threads, flanges, annotations and dimensions. Its dimension
        /// sponsors run after V9's for V6 files, and before V2's and V1's for those older files.
        /// </summary>
        private void setupV6(STEPConverter converter)
        {
            setupV7(converter);
            converter.replaceConversionSponsor(new AngleParameterSponsorV6(converter));
            converter.replaceConversionSponsor(new DoubleParameterSponsorV6(converter));
            converter.replaceConversionSponsor(new IntegerParameterSponsorV6(converter));
            converter.replaceConversionSponsor(new PrincipalViewSponsorV6(converter));
            converter.replaceConversionSponsor(new AuxiliaryViewSponsorV6(converter));
            converter.replaceConversionSponsor(new SectionViewSponsorV6(converter));
            converter.replaceConversionSponsor(new DetailViewSponsorV6(converter));
            converter.replaceConversionSponsor(new TappedThreadSponsorV6(converter));
            converter.replaceConversionSponsor(new FlangeOperationSponsorV6(converter));
            converter.replaceConversionSponsor(new FlangeAxisProducerSponsorV6(converter));
            converter.replaceConversionSponsor(new AxisAnglePlaneProducerSponsorV6(converter));
            converter.replaceConversionSponsor(new DesignPartSponsorV6(converter));
            converter.replaceConversionSponsor(new HatchSponsorV6(converter));
            converter.replaceConversionSponsor(new TextBundleSponsorV6(converter));
            converter.replaceConversionSponsor(new BasicToleranceAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new DeviationToleranceAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new LimitToleranceAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new MAXToleranceAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new MINToleranceAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new NoToleranceAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new SymmetricToleranceAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new TaggedFieldDefinitionSponsorV6(converter));
            converter.replaceConversionSponsor(new DatumAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new DatumTargetAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new FinishAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new GDTAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new SymbolAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new TextNoteSponsorV6(converter));
            converter.replaceConversionSponsor(new WeldAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new CalloutAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new SectionAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new DistanceMateOperationSponsorV6(converter));
            converter.replaceConversionSponsor(new HoleAnnotationSponsorV6(converter));
            converter.replaceConversionSponsor(new DecoratorPrimitiveSponsorV6(converter));
            converter.replaceConversionSponsor(new AngularDimensionSponsorUVV6(converter));
            converter.replaceConversionSponsor(new LinearDimensionSponsorUVV6(converter));
            converter.replaceConversionSponsor(new CircularDimensionSponsorUVV6(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Unlike most setups, this one does not set mustDeleteLoadedDesign itself; setupV7SP2,
        /// called first, does. Its AssemblyConfiguration and DesignMemberConfiguration calls repeat
        /// ones already made in setupV7SP2, so a 7.0.0 file makes each of them twice.
        /// </summary>
        private void setupV7(STEPConverter converter)
        {
            setupV7SP2(converter);
            converter.replaceConversionSponsor(new DesignAssemblySponsorV7(converter));
            converter.replaceConversionSponsor(new AssemblyConfigurationSponsorV7(converter));
            converter.replaceConversionSponsor(new DesignMemberConfigurationSponsorV7(converter));
            converter.replaceConversionSponsor(new OperationTargetProxySponsorV7(converter));
            converter.replaceConversionSponsor(new DesignInclusionSponsorV7(converter));
        }

        /// <summary>
        /// Used for 7.0.2 files and as the first step of setupV7. Besides its V7_2 sponsors, it
        /// also installs two V7 configuration sponsors and the V7 block instance sponsor.
        /// </summary>
        private void setupV7SP2(STEPConverter converter)
        {
            setupV8(converter);
            converter.replaceConversionSponsor(new LoftOperationSponsorV7_2(converter));
            converter.replaceConversionSponsor(new DesignSketchSponsorV7_2(converter));
            converter.replaceConversionSponsor(new SweepSketchOperationSponsorV7_2(converter));
            converter.replaceConversionSponsor(new DesignPartSponsorV7_2(converter));
            converter.replaceConversionSponsor(new DesignAssemblySponsorV7_2(converter));
            converter.replaceConversionSponsor(new FinishAnnotationSponsorV7_2(converter));
            converter.replaceConversionSponsor(new DimensionSponsorXYZV7_2(converter));
            converter.replaceConversionSponsor(new AssemblyConfigurationSponsorV7(converter));
            converter.replaceConversionSponsor(new DesignMemberConfigurationSponsorV7(converter));
            converter.replaceConversionSponsor(new BlockInstanceSponsorV7(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Only TappedFigureRadial is handled at this level. The V10SP1 version of it runs earlier
        /// in the chain, so for V8 and older files this call comes after it.
        /// </summary>
        private void setupV8(STEPConverter converter)
        {
            setupV8_2(converter);
            converter.replaceConversionSponsor(new TappedFigureRadialSponsorUVV8(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Replaces the part, assembly, inclusion and member sponsors after the V9 chain has run.
        /// </summary>
        private void setupV8_2(STEPConverter converter)
        {
            setupV9(converter);
            converter.replaceConversionSponsor(new DesignPartSponsorV8_2(converter));
            converter.replaceConversionSponsor(new DesignAssemblySponsorV8_2(converter));
            converter.replaceConversionSponsor(new DesignInclusionSponsorV8_2(converter));
            converter.replaceConversionSponsor(new DesignMemberSponsorV8_2(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Adds flange, part, dimension and datum-target sponsors, including an ordinate dimension
        /// sponsor that no other level here installs.
        /// </summary>
        private void setupV9(STEPConverter converter)
        {
            setupV9_1(converter);
            converter.replaceConversionSponsor(new FlangeAxisProducerSponsorV9(converter));
            converter.replaceConversionSponsor(new DesignPartSponsorV9(converter));
            converter.replaceConversionSponsor(new FlangeOperationSponsorV9(converter));
            converter.replaceConversionSponsor(new AngularDimensionSponsorUVV9(converter));
            converter.replaceConversionSponsor(new LinearDimensionSponsorUVV9(converter));
            converter.replaceConversionSponsor(new CircularDimensionSponsorUVV9(converter));
            converter.replaceConversionSponsor(new OrdinateDimensionSponsorUVV9(converter));
            converter.replaceConversionSponsor(new DatumTargetAnnotationSponsorV9(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Makes no sponsor calls of its own. A 9.1 or 9.2 file gets exactly the V10 chain, with
        /// the flag set.
        /// </summary>
        private void setupV9_1(STEPConverter converter)
        {
            setupV10(converter);
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Runs after setupV10SP1, so for 10.0.0 files these view and hole annotation calls come
        /// last.
        /// </summary>
        private void setupV10(STEPConverter converter)
        {
            setupV10SP1(converter);
            converter.replaceConversionSponsor(new DetailViewAnnotationSponsorV10(converter));
            converter.replaceConversionSponsor(new PrincipalViewSponsorV10(converter));
            converter.replaceConversionSponsor(new AuxiliaryViewSponsorV10(converter));
            converter.replaceConversionSponsor(new HoleAnnotationSponsorV10(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Used for 10.0.1 files and from setupV10. It adds layer manager, tapped figure and
        /// distance mate sponsors after the V11 calls.
        /// </summary>
        private void setupV10SP1(STEPConverter converter)
        {
            setupV11(converter);
            converter.replaceConversionSponsor(new EntityLayerManagerSponsorV10SP1(converter));
            converter.replaceConversionSponsor(new TappedFigureRadialSponsorUVV10SP1(converter));
            converter.replaceConversionSponsor(new DistanceMateOperationSponsorV10SP1(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// End of the chain: it calls no other setup. Every constructor branch reaches this method,
        /// so its calls are the earliest of any import and mustDeleteLoadedDesign ends up true on
        /// all of them.
        /// </summary>
        private void setupV11(STEPConverter converter)
        {
            converter.replaceConversionSponsor(new DesignPartSponsorV11(converter));
            converter.replaceConversionSponsor(new DesignAssemblySponsorV11(converter));
            converter.replaceConversionSponsor(new DesignSectionViewSponsorV11(converter));
            converter.replaceConversionSponsor(new ConstraintEqualDistanceSponsorUVV11(converter));
            converter.replaceConversionSponsor(new InsertSurfaceOperationSponsorV11(converter));
            converter.replaceConversionSponsor(new ReferenceAxisSponsorUVV11(converter));
            converter.replaceConversionSponsor(new ReferenceAxisSponsorXYZV11(converter));
            converter.replaceConversionSponsor(new ReferenceCircleSponsorUVV11(converter));
            converter.replaceConversionSponsor(new ReferenceCircleSponsorXYZV11(converter));
            converter.replaceConversionSponsor(new ReferencePlaneSponsorXYZV11(converter));
            converter.replaceConversionSponsor(new ReferencePointSponsorXYZV11(converter));
            converter.replaceConversionSponsor(new ReferencePointSponsorUVV11(converter));
            mustDeleteLoadedDesign = true;
        }

        /// <summary>
        /// Maps the file's build number to a schema name, and adopts it only when a matching .rose
        /// file exists. The registry location is tried first and the product's home directory
        /// second. If neither holds the file, schemaName and mustDeleteLoadedDesign keep their
        /// earlier values.
        /// </summary>
        private void setUpSupportForIntermediateBuilds(ProductVersion version)
        {
            // Has to run before determineBestSchema, which reads schemaList.
            buildAvailableSchemasList();
            string determineBestSchema = this.determineBestSchema(version.getBuildNumber());
            // The default name means no listed build fits, so no file lookup is done. In C#, == on
            // two strings compares their contents.
            if(!(determineBestSchema == "Renvonix_schema"))
            {
                // For example, a listed build 200 yields "Renvonix200.rose".
                string string_ = new StringBuffer().append(determineBestSchema).append(".rose").ToString();
                string path = null;
                bool schemaFileFound = false;
                // Reads an installation path from a key under LOCAL_MACHINE. When the key is
                // missing, path stays null and the search moves on to the fallback folder.
                com.ms.wfc.app.RegistryKey subKey = com.ms.wfc.app.Registry.LOCAL_MACHINE.getSubKey("Software\\Step Tools, Inc.\\ST-Developer\\9.0", true);
                if(subKey != null)
                    path = __n214b0f1c28eed475ce67c68b.genCastToString(subKey.getValue("ROSE_DB"));
                // The registry path is checked only when one was read, with the file name joined
                // to it by a backslash.
                if(path != null)
                    schemaFileFound = checkForSchemaFile(new StringBuffer().append(path).append("\\").append(string_).ToString());
                // The fallback looks in the Program folder under ApplicationContext's home
                // directory. It is used both when the registry gave no path and when the file was
                // not at that path.
                if(path == null || !schemaFileFound)
                {
                    path = new StringBuffer().append(ApplicationContext.getHomeDirectoryPath()).append("\\").append("Program").ToString();
                    schemaFileFound = checkForSchemaFile(new StringBuffer().append(path).append("\\").append(string_).ToString());
                }
                // Only a file found in one of the two places changes the result. The stored name
                // is the one without the .rose extension.
                if(schemaFileFound)
                {
                    mustDeleteLoadedDesign = true;
                    schemaName = determineBestSchema;
                }
            }
        }

        /// <summary>
        /// Declares a public MemberwiseClone that hides object's protected one. The returned copy
        /// comes from base.MemberwiseClone, which in .NET is shallow, so the copy shares the same
        /// schemaList array. The result of ObjectImpl.clone is not used.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            object object_ = base.MemberwiseClone();
            return (object_);
        }

        /// <summary>
        /// The text comes entirely from ObjectImpl.jloToString, with no schema name or flag added.
        /// </summary>
        [JavaFlags(4227073)]
        public override string ToString()
        {
            string string_ = ObjectImpl.jloToString(this);
            return (string_);
        }
    }
}
