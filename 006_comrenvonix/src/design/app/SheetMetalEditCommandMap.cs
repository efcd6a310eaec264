/*
 * Builds the command table used while editing a sheet-metal design. The constructor binds command
 * key strings to function objects through the inherited addCommand, and the base
 * SheetMetalViewCommandMap constructor runs before it does. When a key's function runs, its
 * execute receives the editor as a plain object, casts it to DesignEditor and passes it to a
 * static factory on SheetMetalCommandFactory, SketchCommandFactory or EngineeringCommandFactory.
 * Execute then returns whatever command object that factory builds. The 28 nested functions
 * defined below keep no state and take no constructor arguments, while most registrations hand the
 * map itself to their function.
 */
using com.fenvovio.jgl;
using com.renvonix.engineering.app;

namespace com.renvonix.design.app
{
public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap
{
    /// <summary>
    /// The base constructor has finished before this body starts, so anything it registers is in
    /// place before these calls. Functions built with this receive a map whose derived constructor
    /// is still running, so they should not depend on keys registered later in this body while they
    /// are being constructed.
    /// </summary>
    public SheetMetalEditCommandMap()
    {
        // CMD_INSERT_STOCK leads to SheetMetalCommandFactory.newTab through InsertStockFunction
        // below, so trace this key by that factory call, not by its name.
        addCommand("CMD_INSERT_STOCK", new InsertStockFunction());
        addCommand("CMD_INSERT_FLANGE", new InsertFlangeFunction());
        // CMD_INSERT_CLOSED_CORNER leads to newCornerSeam. The key and the factory method are
        // named differently.
        addCommand("CMD_INSERT_CLOSED_CORNER", new InsertClosedCornerFunction());
        addCommand("CMD_FORM_DIMPLE", new FormDimpleFunction());
        // CMD_PARAMETERS leads to newSetParameters. These seven sheet-metal functions are built
        // with no arguments and see only the editor passed to execute.
        addCommand("CMD_PARAMETERS", new ParametersFunction());
        addCommand("CMD_CORNER_ROUND", new CornerRoundFunction());
        addCommand("CMD_CORNER_CHAMFER", new CornerChamferFunction());
        addCommand("CMD_EXTRUDE_CUT", new ExtrudeCutFunction(this));
        addCommand("CMD_UNBEND", new UnbendFunction(this));
        addCommand("CMD_REBEND", new RebendFunction(this));
        addCommand("CMD_UNFOLD", new UnfoldFunction(this));
        addCommand("CMD_INSERT_CONTOUR_FLANGE", new InsertContourFlangeFunction(this));
        addCommand("CMD_INSERT_LOFTED_FLANGE", new InsertLoftedFlangeFunction(this));
        // Keys mix forms with and without the CMD_ prefix, so a new or renamed key must match
        // exactly the string its caller looks up.
        addCommand("EXPLODE_STATES", new ExplodeStatesFunction(this));
        addCommand("MAKE_DRAWING_OF_DESIGN", new MakeDrawingOfDesignFunction(this));
        addCommand("SAVE_DESIGN", new SaveDesignFunction(this));
        addCommand("UNDO", new UndoFunction(this));
        addCommand("REDO", new RedoFunction(this));
        addCommand("CUT", new CutFunction(this));
        addCommand("PASTE", new PasteFunction(this));
        addCommand("PASTE_STAMPER", new PasteStamperFunction(this));
        addCommand("DELETE", new DeleteFunction(this));
        addCommand("SELECTALL", new SelectAllFunction(this));
        addCommand("MODIFY_SELECTION", new ModifySelectionFunction(this));
        addCommand("HIDE_SELECTION", new HideSelectionFunction(this));
        addCommand("SUPPRESS", new SuppressFunction(this));
        addCommand("SELECT_COLOR", new SelectColorFunction(this));
        addCommand("CMD_FEATURE_COLOR_RIGHT_MENU", new FeatureColorRightMenuFunction(this));
        addCommand("CMD_FEATURE_COLOR_MAIN_MENU", new FeatureColorMainMenuFunction(this));
        addCommand("RENAME", new RenameFunction(this));
        // The solid features come in boss and cut families of extrude, revolve, sweep and loft.
        // The thin variants that follow cover only extrude, revolve and sweep, with no loft key.
        addCommand("BOSS_EXTRUDE", new BossExtrudeFunction(this));
        addCommand("BOSS_REVOLVE", new BossRevolveFunction(this));
        addCommand("BOSS_SWEEP", new BossSweepFunction(this));
        addCommand("BOSS_LOFT", new BossLoftFunction(this));
        addCommand("CUT_EXTRUDE", new CutExtrudeFunction(this));
        addCommand("CUT_REVOLVE", new CutRevolveFunction(this));
        addCommand("CUT_SWEEP", new CutSweepFunction(this));
        addCommand("CUT_LOFT", new CutLoftFunction(this));
        addCommand("THIN_BOSS_EXTRUDE", new ThinBossExtrudeFunction(this));
        addCommand("THIN_BOSS_REVOLVE", new ThinBossRevolveFunction(this));
        addCommand("THIN_BOSS_SWEEP", new ThinBossSweepFunction(this));
        addCommand("THIN_CUT_EXTRUDE", new ThinCutExtrudeFunction(this));
        addCommand("THIN_CUT_REVOLVE", new ThinCutRevolveFunction(this));
        addCommand("THIN_CUT_SWEEP", new ThinCutSweepFunction(this));
        // The three boolean operations are registered under CMD_-prefixed keys, while the
        // neighbouring feature keys have no prefix.
        addCommand("CMD_BOOLEAN_UNITE", new BooleanUniteFunction(this));
        addCommand("CMD_BOOLEAN_SUBTRACT", new BooleanSubtractFunction(this));
        addCommand("CMD_BOOLEAN_INTERSECT", new BooleanIntersectFunction(this));
        addCommand("CUT_SHELL", new CutShellFunction(this));
        // CUT_HOLE_SM and CUT_HOLE both end in newCutHole, so both keys give the same kind of
        // command.
        addCommand("CUT_HOLE_SM", new CutHoleFunction(this));
        addCommand("CUT_HOLE", new SecondCutHoleFunction(this));
        addCommand("CMD_TRIM_MODEL", new TrimModelFunction(this));
        addCommand("CMD_THICKEN_SURFACE", new ThickenSurfaceFunction(this));
        // The FILLET_EDGE and NEW_FILLET_EDGE keys, and the chamfer pairs after them, are separate
        // keys with separate function classes, so changing one of a pair leaves the other as it
        // was.
        addCommand("FILLET_EDGE", new FilletEdgeFunction(this));
        addCommand("NEW_FILLET_EDGE", new NewFilletEdgeFunction(this));
        addCommand("CHAMFER_EDGE", new ChamferEdgeFunction(this));
        addCommand("NEW_CHAMFER_EDGE", new NewChamferEdgeFunction(this));
        addCommand("CHAMFER_VERTEX", new ChamferVertexFunction(this));
        addCommand("NEW_CHAMFER_VERTEX", new NewChamferVertexFunction(this));
        // The PATTERN_ keys and the TOPOLOGY_PATTERN_ keys use different function classes, and
        // only the plain family has a mirror entry.
        addCommand("PATTERN_LINEAR", new PatternLinearFunction(this));
        addCommand("PATTERN_CIRCULAR", new PatternCircularFunction(this));
        addCommand("TOPOLOGY_PATTERN_LINEAR", new TopologyPatternLinearFunction(this));
        addCommand("TOPOLOGY_PATTERN_CIRCULAR", new TopologyPatternCircularFunction(this));
        addCommand("PATTERN_MIRROR", new PatternMirrorFunction(this));
        addCommand("LOPREMOVE_FACE", new LopremoveFaceFunction(this));
        addCommand("LOPOFFSET_FACE", new LopoffsetFaceFunction(this));
        addCommand("LOPMOVE_FACE", new LopmoveFaceFunction(this));
        // CATALOG_FEATURE_SM has no plain counterpart here, unlike REGENERATE_SM and CUT_HOLE_SM.
        addCommand("CATALOG_FEATURE_SM", new CatalogFeatureSmFunction(this));
        addCommand("EXPORT_CATALOG_FEATURE", new ExportCatalogFeatureFunction(this));
        // This key is registered twice in a row; the second entry, the popup-menu taper, wins.
        addCommand("ACIS_DRAFT", new FaceAndEdgeTaperFunction(this));
        addCommand("ACIS_DRAFT", new FaceAndEdgeTaperForPopupMenuFunction(this));
        addCommand("LAYERS", new LayersFunction(this));
        addCommand("AUTO_REGENERATE", new AutoRegenerateFunction(this));
        addCommand("UPDATE_ON_ACTIVE_CONFIG", new UpdateOnActiveConfigFunction(this));
        // REGENERATE_SM and REGENERATE both end in newRegenerate.
        addCommand("REGENERATE_SM", new RegenerateSmFunction(this));
        addCommand("REGENERATE", new RegenerateFunction(this));
        // GENERATE_TO_END_SM is registered only in its _SM form.
        addCommand("GENERATE_TO_END_SM", new GenerateToEndSmFunction(this));
        addCommand("EDIT_PARTS_SUBASSEM_CONTEXT", new EditPartsSubassemContextFunction(this));
        addCommand("PLANE_GENERAL", new PlaneGeneralFunction(this));
        addCommand("INSERT_POINT", new InsertPointFunction(this));
        addCommand("AXIS", new AxisFunction(this));
        addCommand("INSERT_SURFACE", new InsertSurfaceFunction(this));
        addCommand("TOGGLE_GRID", new ToggleGridFunction(this));
        addCommand("EDIT_FEATURE", new EditFeatureFunction(this));
        addCommand("EDIT_FEATURE_SKETCH", new EditFeatureSketchFunction(this));
        // Six configuration keys follow: part and assembly configuration, an assembly popup
        // variant, and activate, lock and unlock.
        addCommand("PART_CONFIGURATION_COMMAND", new PartConfigurationCommandFunction(this));
        addCommand("ASSEMBLY_CONFIGURATION_COMMAND", new AssemblyConfigurationCommandFunction(this));
        addCommand("ASSEMBLY_CONFIGURATION_POPUP_COMMAND", new AssemblyConfigurationPopupCommandFunction(this));
        addCommand("ACTIVATE_CONFIGURATION_COMMAND", new ActivateConfigurationCommandFunction(this));
        addCommand("LOCK_CONFIGURATION_COMMAND", new LockConfigurationCommandFunction(this));
        addCommand("UNLOCK_CONFIGURATION_COMMAND", new UnlockConfigurationCommandFunction(this));
        // The datum, weld, finish, GD&T and note insertions each get their own key and function.
        addCommand("INSERT_DATUM", new InsertDatumFunction(this));
        addCommand("INSERT_DATUM_TARGET", new InsertDatumTargetFunction(this));
        addCommand("INSERT_WELD", new InsertWeldFunction(this));
        addCommand("INSERT_FINISH", new InsertFinishFunction(this));
        addCommand("INSERT_GDT", new InsertGdtFunction(this));
        addCommand("INSERT_NOTE", new InsertNoteFunction(this));
        // The 14 sketch constraint keys run from HORIZONTAL to FIXED and share the
        // SKETCH_CONSTRAINTS_ prefix.
        addCommand("SKETCH_CONSTRAINTS_HORIZONTAL", new SketchConstraintsHorizontalFunction(this));
        addCommand("SKETCH_CONSTRAINTS_VERTICAL", new SketchConstraintsVerticalFunction(this));
        addCommand("SKETCH_CONSTRAINTS_PARALLEL", new SketchConstraintsParallelFunction(this));
        addCommand("SKETCH_CONSTRAINTS_PERPENDICULAR", new SketchConstraintsPerpendicularFunction(this));
        addCommand("SKETCH_CONSTRAINTS_TANGENT", new SketchConstraintsTangentFunction(this));
        addCommand("SKETCH_CONSTRAINTS_EQUAL", new SketchConstraintsEqualFunction(this));
        addCommand("SKETCH_CONSTRAINTS_COLLINEAR", new SketchConstraintsCollinearFunction(this));
        addCommand("SKETCH_CONSTRAINTS_CONCENTRIC", new SketchConstraintsConcentricFunction(this));
        addCommand("SKETCH_CONSTRAINTS_CORADIAL", new SketchConstraintsCoradialFunction(this));
        addCommand("SKETCH_CONSTRAINTS_MIDPOINT", new SketchConstraintsMidpointFunction(this));
        addCommand("SKETCH_CONSTRAINTS_SYMMETRIC", new SketchConstraintsSymmetricFunction(this));
        addCommand("SKETCH_CONSTRAINTS_INTERSECTION", new SketchConstraintsIntersectionFunction(this));
        addCommand("SKETCH_CONSTRAINTS_COINCIDENT", new SketchConstraintsCoincidentFunction(this));
        addCommand("SKETCH_CONSTRAINTS_FIXED", new SketchConstraintsFixedFunction(this));
        addCommand("SKETCH_QUICK_DIMENSION", new SketchQuickDimensionFunction(this));
        addCommand("SKETCH_ORDINATE_DIMENSION", new SketchOrdinateDimensionFunction(this));
        addCommand("SELECT_SKETCH", new SelectSketchFunction(this));
        addCommand("SKETCH_MODE", new SketchModeFunction(this));
        addCommand("SKETCH_NODE", new SketchNodeFunction(this));
        addCommand("SKETCH_RECTANGLE_TWOPOINT", new SketchRectangleTwoPointFunction(this));
        addCommand("SKETCH_RECTANGLE_THREEPOINT", new SketchRectangleThreePointFunction(this));
        addCommand("SKETCH_ELLIPSE", new SketchEllipseFunction(this));
        addCommand("SKETCH_ELLIPSEARC", new SketchEllipseArcFunction(this));
        addCommand("SKETCH_POLYGON", new SketchPolygonFunction(this));
        addCommand("SKETCH_DRAG_CIRCLE", new SketchDragCircleFunction(this));
        addCommand("SKETCH_CIRCLEARC_CENTER_START_END", new SketchCircleArcCenterStartEndFunction(this));
        addCommand("SKETCH_CIRCLEARC_THREEPOINT", new SketchCircleArcThreePointFunction(this));
        addCommand("SKETCH_CIRCLEARC_TANGENT", new SketchCircleArcTangentFunction(this));
        addCommand("SKETCH_LINE", new SketchLineFunction(this));
        addCommand("SKETCH_BSPLINE_CP", new SketchBSplineCpFunction(this));
        addCommand("SKETCH_BSPLINE_INTERP", new SketchBSplineInterpFunction(this));
        addCommand("SKETCH_SPLINE_REF", new SketchSplineRefFunction(this));
        addCommand("SKETCH_REF_RECTANGLE_TWOPOINT", new SketchRefRectangleTwoPointFunction(this));
        addCommand("SKETCH_REF_RECTANGLE_THREEPOINT", new SketchRefRectangleThreePointFunction(this));
        addCommand("SKETCH_REF_ELLIPSE", new SketchRefEllipseFunction(this));
        addCommand("SKETCH_REF_ELLIPSEARC", new SketchRefEllipseArcFunction(this));
        addCommand("SKETCH_REF_CIRCLE", new SketchRefCircleFunction(this));
        addCommand("SKETCH_REF_CIRCLEARC_CENTER_START_END", new SketchRefCircleArcCenterStartEndFunction(this));
        addCommand("SKETCH_REF_CIRCLEARC_THREEPOINT", new SketchRefCircleArcThreePointFunction(this));
        addCommand("SKETCH_REF_CIRCLEARC_TANGENT", new SketchRefCircleArcTangentFunction(this));
        addCommand("SKETCH_REF_LINE", new SketchRefLineFunction(this));
        // The popup-toolbar variant of the reference line is a separate key with its own function.
        addCommand("SKETCH_REF_LINE_POPUP_TOOLBAR", new SketchRefLinePopupToolbarFunction(this));
        addCommand("SKETCH_REF_BSPLINE_CP", new SketchRefBSplineCpFunction(this));
        // These two reference-spline keys use functions defined below that are built without the
        // map. Their execute passes true as the factory's second argument.
        addCommand("SKETCH_REF_BSPLINE_INTERP", new SketchRefBsplineInterpolateFunction());
        addCommand("SKETCH_REF_SPLINE_REF", new SketchRefSplineRefFunction());
        addCommand("SKETCH_CONVERT_PRIMITIVE_REGULAR", new SketchConvertPrimitiveRegularFunction());
        addCommand("SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION", new SketchConvertPrimitiveConstructionFunction());
        addCommand("SKETCH_EXTEND", new SketchExtendFunction());
        addCommand("TRIM_SKETCH", new TrimSketchFunction());
        addCommand("OFFSET_SKETCH", new OffsetSketchFunction());
        addCommand("MIRROR_SKETCH", new MirrorSketchFunction());
        addCommand("SKETCH_FILLET", new SketchFilletFunction());
        // Project, insert design axis and insert design point go to SketchCommandFactory, while
        // the other parameterless sketch functions go to EngineeringCommandFactory.
        addCommand("SKETCH_PROJECT", new SketchProjectFunction());
        addCommand("SKETCH_INSERT_DESIGNAXIS", new SketchInsertDesignAxisFunction());
        addCommand("SKETCH_INSERT_DESIGNPOINT", new SketchInsertDesignPointFunction());
        addCommand("SKETCH_CHAMFER", new SketchChamferFunction());
        // The seven hole shapes and the text shape all pass false as the factory's second
        // argument.
        addCommand("SKETCH_SHAPE_ROUND", new SketchShapeRoundFunction());
        addCommand("SKETCH_SHAPE_SQUARE", new SketchShapeSquareFunction());
        addCommand("SKETCH_SHAPE_OBROUND", new SketchShapeObroundFunction());
        addCommand("SKETCH_SHAPE_RECTANGLE", new SketchShapeRectangleFunction());
        addCommand("SKETCH_SHAPE_RECTANGLEWITHR", new SketchShapeRectangleWithRadiusFunction());
        addCommand("SKETCH_SHAPE_SINGLED", new SketchShapeSingleDFunction());
        addCommand("SKETCH_SHAPE_DOUBLED", new SketchShapeDoubleDFunction());
        addCommand("SKETCH_SHAPE_TEXT", new SketchShapeTextFunction());
        // Registrations return to passing the map from here to the end of the constructor.
        addCommand("SKETCH_LINEAR_PATTERN", new SketchLinearPatternFunction(this));
        addCommand("SKETCH_CIRCULAR_PATTERN", new SketchCircularPatternFunction(this));
        addCommand("SKETCH_ANALYZE", new SketchAnalyzeFunction(this));
        addCommand("SKETCH_AUTO_DIMENSION", new SketchAutoDimensionFunction(this));
        addCommand("POLAR_SNAP_AND_CONSTRAINT_SETTINGS", new PolarSnapAndConstraintSettingsFunction(this));
        // The four B-spline modification keys share the SKETCH_BSPLINE_MOD_ prefix and differ only
        // in their suffix.
        addCommand("SKETCH_BSPLINE_MOD_CTRL_PT", new SketchBSplineModCtrlPtFunction(this));
        addCommand("SKETCH_BSPLINE_MOD_CRV_PT", new SketchBSplineModCrvPtFunction(this));
        addCommand("SKETCH_BSPLINE_MOD_INS_KNOT", new SketchBSplineModInsKnotFunction(this));
        addCommand("SKETCH_BSPLINE_MOD_REM_KNOT", new SketchBSplineModRemKnotFunction(this));
        addCommand("EQUATION", new EquationFunction(this));
        addCommand("DIRECT_COORDINATE_ENTRY", new DirectCoordinateEntryFunction(this));
        addCommand("SKETCH_TRANSLATION", new SketchTranslationFunction(this));
        addCommand("SKETCH_ROTATION", new SketchRotationFunction(this));
        // EDIT_DIMENSION and the keys after it are registered in the same way, with the map passed
        // in.
        addCommand("EDIT_DIMENSION", new EditDimensionFunction(this));
        addCommand("ENGINEERING_PROPERTIES", new EngineeringPropertiesFunction(this));
        addCommand("SET_LAYER", new SetLayerFunction(this));
        addCommand("TOGGLE_REAL_TIME_DIMENSION", new ToggleRealTimeDimensionFunction(this));
        addCommand("SNAP_GRID", new SnapGridFunction(this));
        addCommand("CREATE_CUSTOM_SYMBOL", new CreateCustomSymbolFunction(this));
        addCommand("CREATE_TEXTNOTE", new CreateTextnoteFunction(this));
        addCommand("DEFINE_TAGGED_FIELDS", new DefineTaggedFieldsFunction(this));
        // 3d sketch commands
        addCommand("CMD_SKETCH3D_MODE", new Sketch3DModeFunction(this));
        // Every 3D sketch key carries the CMD_SKETCH3D_ prefix.
        addCommand("CMD_SKETCH3D_EDIT", new Sketch3DEditFunction(this));
        // The eight 3D constraint keys are parallel, perpendicular, tangent continuous, tangent,
        // collinear, anchor, direction and coincident.
        addCommand("CMD_SKETCH3D_CONSTRAINT_PARALLEL", new Sketch3DConstraintParallelFunction(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_PERPENDICULAR", new Sketch3DConstraintPerpendicularFunction(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_TANGENT_CONTINUOUS", new Sketch3DConstraintTangentContinuousFunction(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_TANGENT", new Sketch3DConstraintTangentFunction(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_COLLINEAR", new Sketch3DConstraintCollinearFunction(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_ANCHOR", new Sketch3DConstraintAnchorFunction(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_DIRECTION", new Sketch3DConstraintDirectionFunction(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_COINCIDENT", new Sketch3DConstraintCoincidentFunction(this));
        addCommand("CMD_SKETCH3D_LINE", new Sketch3DLineFunction(this));
        addCommand("CMD_SKETCH3D_REFERENCE_LINE", new Sketch3DReferenceLineFunction(this));
        addCommand("CMD_SKETCH3D_SPLINE", new Sketch3DSplineFunction(this));
        addCommand("CMD_SKETCH3D_CIRCULEARC_CSE", new Sketch3DCirculearcCseFunction(this));
        addCommand("CMD_SKETCH3D_CIRCULEARC_TSE", new Sketch3DCirculearcTseFunction(this));
        addCommand("CMD_SKETCH3D_CIRCULEARC_SER", new Sketch3DCirculearcSerFunction(this));
        addCommand("CMD_SKETCH3D_NODE", new Sketch3DNodeFunction(this));
        addCommand("CMD_SKETCH3D_FILLET", new Sketch3DFilletFunction(this));
        addCommand("CMD_SKETCH3D_SPLINE_INSERT_INTERP_PNT", new Sketch3DSplineInsertInterpPntFunction(this));
        addCommand("CMD_SKETCH3D_DIMENSION", new Sketch3DDimensionFunction(this));
        addCommand("CMD_SKETCH3D_DCE", new Sketch3DDceFunction(this));
        addCommand("CMD_SKETCH3D_CCS", new Sketch3DCcsFunction(this));
        // The last five 3D keys map to functions without the Sketch3D prefix, such as
        // RotatePlaneFunction and SketchFromFileFunction, so search by those names when tracing
        // them.
        addCommand("CMD_SKETCH3D_ROTATE_PLANE", new RotatePlaneFunction(this));
        addCommand("CMD_SKETCH3D_ELEVATE", new ElevationModeFunction(this));
        addCommand("CMD_SKETCH3D_ELEVATION", new ElevationDirectEntryFunction(this));
        addCommand("CMD_SKETCH3D_SHOW_GUIDES", new ShowGuideLinesFunction(this));
        // This is the final registration. Nothing follows the key additions in the constructor.
        addCommand("CMD_SKETCH3D_IMPORT", new SketchFromFileFunction(this));
    }//end constructor

    /// <summary>
    /// A stateless function object that the map holds under CMD_INSERT_STOCK.
    /// </summary>
    public class InsertStockFunction : UnaryFunction
    {
        /// <summary>
        /// If the argument is not a DesignEditor, the cast throws InvalidCastException. A null
        /// argument passes the cast as null and goes on to the factory.
        /// </summary>
        public virtual object execute(object design)
        {
            // The factory's result is returned unchanged and typed as object, with no check made
            // here.
            return SheetMetalCommandFactory.newTab((DesignEditor)design);
        }//end execute
    }

    /// <summary>
    /// Registered under CMD_INSERT_FLANGE. It follows the same cast-and-delegate pattern as
    /// InsertStockFunction.
    /// </summary>
    public class InsertFlangeFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newFlange((DesignEditor)design);
        }//end execute
    }

    /// <summary>
    /// The key says closed corner, but the call made here is newCornerSeam.
    /// </summary>
    public class InsertClosedCornerFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newCornerSeam((DesignEditor)design);
        }//end execute
    }

    /// <summary>
    /// This function takes the editor for CMD_FORM_DIMPLE and returns the result of newFormDimple.
    /// </summary>
    public class FormDimpleFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newFormDimple((DesignEditor)design);
        }//end execute
    }

    /// <summary>
    /// CMD_PARAMETERS leads here, and this function builds the set-parameters command.
    /// </summary>
    public class ParametersFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSetParameters((DesignEditor)design);
        }//end execute
    }

    /// <summary>
    /// CMD_CORNER_ROUND leads here. Its counterpart CornerChamferFunction follows the same pattern
    /// with a different factory method.
    /// </summary>
    public class CornerRoundFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newCornerRound((DesignEditor)design);
        }//end execute
    }

    public partial class CornerChamferFunction : UnaryFunction
    {
        /// <summary>
        /// Being virtual, this execute can be replaced in a subclass without changing the
        /// registration.
        /// </summary>
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newCornerChamfer((DesignEditor)design);
        }//end execute
    }




    /// <summary>
    /// The true argument is the only difference between this call and a plain interpolation-spline
    /// call to the same factory method.
    /// </summary>
    public class SketchRefBsplineInterpolateFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Any object that is not a DesignEditor fails at this cast before the factory is
            // reached.
            return EngineeringCommandFactory.newSketchBSplineFromInterpolationPoints((DesignEditor)obj, true);
        }//end execute
    }

    /// <summary>
    /// This function is registered under SKETCH_REF_SPLINE_REF and passes true, like the B-spline
    /// function above.
    /// </summary>
    public class SketchRefSplineRefFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchSplineFromReferencePoints((DesignEditor)obj, true);
        }//end execute
    }

    /// <summary>
    /// This function and the construction variant below differ only in which
    /// EngineeringCommandFactory method they call.
    /// </summary>
    public class SketchConvertPrimitiveRegularFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchConvertRegularPrimitives((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// Registered under SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION, this is the counterpart of the
    /// regular conversion above.
    /// </summary>
    public class SketchConvertPrimitiveConstructionFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchConvertConstructionPrimitives((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// SKETCH_EXTEND leads here, and the editor goes to newSketchExtend with no extra argument.
    /// </summary>
    public class SketchExtendFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchExtend((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// The key is TRIM_SKETCH, but the factory method is newSketchTrim, with the words reversed.
    /// </summary>
    public class TrimSketchFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchTrim((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// OFFSET_SKETCH follows the same reversed naming and calls newSketchOffset.
    /// </summary>
    public class OffsetSketchFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchOffset((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// MIRROR_SKETCH calls newSketchMirror.
    /// </summary>
    public class MirrorSketchFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchMirror((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// SKETCH_FILLET calls newSketchFillet. Its chamfer counterpart is SketchChamferFunction,
    /// further down.
    /// </summary>
    public class SketchFilletFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchFillet((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// This is the first of the three functions that go to SketchCommandFactory rather than
    /// EngineeringCommandFactory.
    /// </summary>
    public class SketchProjectFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SketchCommandFactory.newSketchProject((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// SKETCH_INSERT_DESIGNAXIS leads here, and the factory method called is newSketchInsertAxis.
    /// </summary>
    public class SketchInsertDesignAxisFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SketchCommandFactory.newSketchInsertAxis((DesignEditor)design);
        }//end execute
    }

    /// <summary>
    /// SKETCH_INSERT_DESIGNPOINT leads here and calls newSketchInsertPoint. This is the last of the
    /// SketchCommandFactory users.
    /// </summary>
    public class SketchInsertDesignPointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SketchCommandFactory.newSketchInsertPoint((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// The chamfer goes back to EngineeringCommandFactory, unlike the three functions just above.
    /// </summary>
    public class SketchChamferFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchChamfer((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// The hole shape functions from here on each pass false as the second argument to their
    /// factory method.
    /// </summary>
    public class SketchShapeRoundFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleRound((DesignEditor) obj, false);
        }//end execute
    }

    /// <summary>
    /// This is the square hole shape, with the same false argument as the round shape.
    /// </summary>
    public class SketchShapeSquareFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleSquare((DesignEditor) obj, false);
        }//end execute
    }

    /// <summary>
    /// The key is OBROUND, and the factory method is spelled newSketchHoleObRound.
    /// </summary>
    public class SketchShapeObroundFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleObRound((DesignEditor) obj, false);
        }//end execute
    }

    /// <summary>
    /// This is the plain rectangle hole shape. The rounded-corner variant follows.
    /// </summary>
    public class SketchShapeRectangleFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleRectangle((DesignEditor) obj, false);
        }//end execute
    }

    /// <summary>
    /// SKETCH_SHAPE_RECTANGLEWITHR leads here and calls newSketchHoleRectangleWithRCorner.
    /// </summary>
    public class SketchShapeRectangleWithRadiusFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleRectangleWithRCorner((DesignEditor) obj, false);
        }//end execute
    }

    /// <summary>
    /// SKETCH_SHAPE_SINGLED leads here, and the editor goes to newSketchHoleSingleD.
    /// </summary>
    public class SketchShapeSingleDFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleSingleD((DesignEditor) obj, false);
        }//end execute
    }

    /// <summary>
    /// SKETCH_SHAPE_DOUBLED leads here, and DoubleD is the twin of SingleD.
    /// </summary>
    public class SketchShapeDoubleDFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // The fully qualified names refer to the same factory and editor type that the shorter
            // forms above reach through the using directive and the enclosing namespace.
            return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchHoleDoubleD((com.renvonix.design.app.DesignEditor) obj, false);
        }//end execute
    }

    /// <summary>
    /// Text is registered as a sketch shape, next to the hole shapes.
    /// </summary>
    public class SketchShapeTextFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // The text factory gets the same false second argument as the hole shapes.
            return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchText((com.renvonix.design.app.DesignEditor) obj, false);
        }//end execute
    }

    // 3d sketch commands

}//end class
}//end package com.renvonix.design.app
