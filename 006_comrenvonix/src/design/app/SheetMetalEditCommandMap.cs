using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap
{
    /// <summary>
    /// Registers every edit command for sheet-metal parts under its command name. The names are the
    /// keys that menus and toolbars look up, so renaming a key here breaks every caller that uses
    /// the old string. Each entry is built once, when the map is built.
    /// </summary>
    public SheetMetalEditCommandMap()
    {
        // The key says stock but the factory builds a tab command; the key and the factory method
        // are named apart, so search for the key when tracing a menu item.
        addCommand("CMD_INSERT_STOCK", new InsertStockFunction());
        addCommand("CMD_INSERT_FLANGE", new InsertFlangeFunction());
        addCommand("CMD_INSERT_CLOSED_CORNER", new InsertClosedCornerFunction());
        addCommand("CMD_FORM_DIMPLE", new FormDimpleFunction());
        addCommand("CMD_PARAMETERS", new ParametersFunction());
        addCommand("CMD_CORNER_ROUND", new CornerRoundFunction());
        addCommand("CMD_CORNER_CHAMFER", new CornerChamferFunction());
        addCommand("CMD_EXTRUDE_CUT", new ExtrudeCutFunction());
        addCommand("CMD_UNBEND", new UnbendFunction());
        addCommand("CMD_REBEND", new RebendFunction());
        addCommand("CMD_UNFOLD", new UnfoldFunction());
        addCommand("CMD_INSERT_CONTOUR_FLANGE", new InsertContourFlangeFunction());
        addCommand("CMD_INSERT_LOFTED_FLANGE", new InsertLoftedFlangeFunction());
        // Unlike most sheet-metal keys, this one has no CMD_ prefix; callers must use it exactly
        // as written.
        addCommand("EXPLODE_STATES", new ExplodeStatesFunction());
        addCommand("MAKE_DRAWING_OF_DESIGN", new MakeDrawingOfDesignFunction());
        addCommand("SAVE_DESIGN", new SaveDesignFunction());
        addCommand("UNDO", new UndoFunction());
        addCommand("REDO", new RedoFunction());
        addCommand("CUT", new CutFunction());
        addCommand("PASTE", new PasteFunction());
        addCommand("PASTE_STAMPER", new PasteStamperFunction());
        addCommand("DELETE", new DeleteFunction());
        addCommand("SELECTALL", new SelectAllFunction());
        addCommand("MODIFY_SELECTION", new ModifySelectionFunction());
        addCommand("HIDE_SELECTION", new HideSelectionFunction());
        addCommand("SUPPRESS", new SuppressFunction());
        addCommand("SELECT_COLOR", new SelectColorFunction());
        addCommand("CMD_FEATURE_COLOR_RIGHT_MENU", new FeatureColorRightMenuFunction());
        addCommand("CMD_FEATURE_COLOR_MAIN_MENU", new FeatureColorMainMenuFunction());
        addCommand("RENAME", new RenameFunction());
        addCommand("BOSS_EXTRUDE", new BossExtrudeFunction());
        addCommand("BOSS_REVOLVE", new BossRevolveFunction());
        addCommand("BOSS_SWEEP", new BossSweepFunction());
        addCommand("BOSS_LOFT", new BossLoftFunction());
        addCommand("CUT_EXTRUDE", new CutExtrudeFunction());
        addCommand("CUT_REVOLVE", new CutRevolveFunction());
        addCommand("CUT_SWEEP", new CutSweepFunction());
        addCommand("CUT_LOFT", new CutLoftFunction());
        addCommand("THIN_BOSS_EXTRUDE", new ThinBossExtrudeFunction());
        addCommand("THIN_BOSS_REVOLVE", new ThinBossRevolveFunction());
        addCommand("THIN_BOSS_SWEEP", new ThinBossSweepFunction());
        addCommand("THIN_CUT_EXTRUDE", new ThinCutExtrudeFunction());
        addCommand("THIN_CUT_REVOLVE", new ThinCutRevolveFunction());
        addCommand("THIN_CUT_SWEEP", new ThinCutSweepFunction());
        addCommand("CMD_BOOLEAN_UNITE", new BooleanUniteFunction());
        addCommand("CMD_BOOLEAN_SUBTRACT", new BooleanSubtractFunction());
        addCommand("CMD_BOOLEAN_INTERSECT", new BooleanIntersectFunction());
        addCommand("CUT_SHELL", new CutShellFunction());
        // CUT_HOLE_SM and CUT_HOLE both end in newPartHole, so both keys give the same kind of
        // command.
        addCommand("CUT_HOLE_SM", new CutHoleSheetMetalFunction());
        addCommand("CUT_HOLE", new CutHoleFunction());
        addCommand("CMD_TRIM_MODEL", new TrimModelFunction());
        addCommand("CMD_THICKEN_SURFACE", new ThickenSurfaceFunction());
        // The six fillet and chamfer keys, old and NEW_, all end in newPartEdgeBreak; changing one
        // wrapper does not change the others.
        addCommand("FILLET_EDGE", new FilletEdgeFunction());
        addCommand("NEW_FILLET_EDGE", new NewFilletEdgeFunction());
        addCommand("CHAMFER_EDGE", new ChamferEdgeFunction());
        addCommand("NEW_CHAMFER_EDGE", new NewChamferEdgeFunction());
        addCommand("CHAMFER_VERTEX", new ChamferVertexFunction());
        addCommand("NEW_CHAMFER_VERTEX", new NewChamferVertexFunction());
        addCommand("PATTERN_LINEAR", new PatternLinearFunction());
        addCommand("PATTERN_CIRCULAR", new PatternCircularFunction());
        addCommand("TOPOLOGY_PATTERN_LINEAR", new TopologyPatternLinearFunction());
        addCommand("TOPOLOGY_PATTERN_CIRCULAR", new TopologyPatternCircularFunction());
        addCommand("PATTERN_MIRROR", new PatternMirrorFunction());
        addCommand("LOPREMOVE_FACE", new LopRemoveFaceFunction());
        addCommand("LOPOFFSET_FACE", new LopOffsetFaceFunction());
        addCommand("LOPMOVE_FACE", new LopMoveFaceFunction());
        addCommand("CATALOG_FEATURE_SM", new CatalogFeatureFunction());
        addCommand("EXPORT_CATALOG_FEATURE", new ExportCatalogFeatureFunction());
        // This key is registered twice in a row, and both wrappers call newPartDraft.
        addCommand("ACIS_DRAFT", new AcisDraftFunction());
        addCommand("ACIS_DRAFT", new AcisDraftDuplicateFunction());
        // LAYERS and SET_LAYER both end in newCameraLayers.
        addCommand("LAYERS", new LayersFunction());
        addCommand("AUTO_REGENERATE", new AutoRegenerateFunction());
        addCommand("UPDATE_ON_ACTIVE_CONFIG", new UpdateOnActiveConfigFunction());
        // REGENERATE_SM and REGENERATE both end in newPartRegenerate.
        addCommand("REGENERATE_SM", new RegenerateSheetMetalFunction());
        addCommand("REGENERATE", new RegenerateFunction());
        // The key says generate to end; the factory method is newPartUpdateToEnd.
        addCommand("GENERATE_TO_END_SM", new GenerateToEndFunction());
        addCommand("EDIT_PARTS_SUBASSEM_CONTEXT", new EditPartsSubassemContextFunction());
        addCommand("PLANE_GENERAL", new PlaneGeneralFunction());
        addCommand("INSERT_POINT", new InsertPointFunction());
        addCommand("AXIS", new AxisFunction());
        addCommand("INSERT_SURFACE", new InsertSurfaceFunction());
        addCommand("TOGGLE_GRID", new ToggleGridFunction());
        addCommand("EDIT_FEATURE", new EditFeatureFunction());
        addCommand("EDIT_FEATURE_SKETCH", new EditFeatureSketchFunction());
        addCommand("PART_CONFIGURATION_COMMAND", new PartConfigurationFunction());
        addCommand("ASSEMBLY_CONFIGURATION_COMMAND", new AssemblyConfigurationFunction());
        addCommand("ASSEMBLY_CONFIGURATION_POPUP_COMMAND", new AssemblyConfigurationPopupFunction());
        addCommand("ACTIVATE_CONFIGURATION_COMMAND", new ActivateConfigurationFunction());
        addCommand("LOCK_CONFIGURATION_COMMAND", new LockConfigurationFunction());
        addCommand("UNLOCK_CONFIGURATION_COMMAND", new UnlockConfigurationFunction());
        addCommand("INSERT_DATUM", new InsertDatumFunction());
        addCommand("INSERT_DATUM_TARGET", new InsertDatumTargetFunction());
        addCommand("INSERT_WELD", new InsertWeldFunction());
        addCommand("INSERT_FINISH", new InsertFinishFunction());
        addCommand("INSERT_GDT", new InsertGdtFunction());
        addCommand("INSERT_NOTE", new InsertNoteFunction());
        addCommand("SKETCH_CONSTRAINTS_HORIZONTAL", new SketchConstraintsHorizontalFunction());
        addCommand("SKETCH_CONSTRAINTS_VERTICAL", new SketchConstraintsVerticalFunction());
        addCommand("SKETCH_CONSTRAINTS_PARALLEL", new SketchConstraintsParallelFunction());
        addCommand("SKETCH_CONSTRAINTS_PERPENDICULAR", new SketchConstraintsPerpendicularFunction());
        addCommand("SKETCH_CONSTRAINTS_TANGENT", new SketchConstraintsTangentFunction());
        addCommand("SKETCH_CONSTRAINTS_EQUAL", new SketchConstraintsEqualFunction());
        addCommand("SKETCH_CONSTRAINTS_COLLINEAR", new SketchConstraintsCollinearFunction());
        addCommand("SKETCH_CONSTRAINTS_CONCENTRIC", new SketchConstraintsConcentricFunction());
        addCommand("SKETCH_CONSTRAINTS_CORADIAL", new SketchConstraintsCoradialFunction());
        addCommand("SKETCH_CONSTRAINTS_MIDPOINT", new SketchConstraintsMidpointFunction());
        addCommand("SKETCH_CONSTRAINTS_SYMMETRIC", new SketchConstraintsSymmetricFunction());
        addCommand("SKETCH_CONSTRAINTS_INTERSECTION", new SketchConstraintsIntersectionFunction());
        addCommand("SKETCH_CONSTRAINTS_COINCIDENT", new SketchConstraintsCoincidentFunction());
        addCommand("SKETCH_CONSTRAINTS_FIXED", new SketchConstraintsFixedFunction());
        addCommand("SKETCH_QUICK_DIMENSION", new SketchQuickDimensionFunction());
        addCommand("SKETCH_ORDINATE_DIMENSION", new SketchOrdinateDimensionFunction());
        addCommand("SELECT_SKETCH", new SelectSketchFunction());
        addCommand("SKETCH_MODE", new SketchModeFunction());
        addCommand("SKETCH_NODE", new SketchNodeFunction());
        addCommand("SKETCH_RECTANGLE_TWOPOINT", new SketchRectangleTwoPointFunction());
        addCommand("SKETCH_RECTANGLE_THREEPOINT", new SketchRectangleThreePointFunction());
        addCommand("SKETCH_ELLIPSE", new SketchEllipseFunction());
        addCommand("SKETCH_ELLIPSEARC", new SketchEllipseArcFunction());
        addCommand("SKETCH_POLYGON", new SketchPolygonFunction());
        addCommand("SKETCH_DRAG_CIRCLE", new SketchDragCircleFunction());
        addCommand("SKETCH_CIRCLEARC_CENTER_START_END", new SketchCircleArcCenterStartEndFunction());
        addCommand("SKETCH_CIRCLEARC_THREEPOINT", new SketchCircleArcThreePointFunction());
        addCommand("SKETCH_CIRCLEARC_TANGENT", new SketchCircleArcTangentFunction());
        addCommand("SKETCH_LINE", new SketchLineFunction());
        addCommand("SKETCH_BSPLINE_CP", new SketchBsplineControlPointFunction());
        addCommand("SKETCH_BSPLINE_INTERP", new SketchBsplineInterpolateFunction());
        addCommand("SKETCH_SPLINE_REF", new SketchSplineRefFunction());
        addCommand("SKETCH_REF_RECTANGLE_TWOPOINT", new SketchRefRectangleTwoPointFunction());
        addCommand("SKETCH_REF_RECTANGLE_THREEPOINT", new SketchRefRectangleThreePointFunction());
        addCommand("SKETCH_REF_ELLIPSE", new SketchRefEllipseFunction());
        addCommand("SKETCH_REF_ELLIPSEARC", new SketchRefEllipseArcFunction());
        addCommand("SKETCH_REF_CIRCLE", new SketchRefCircleFunction());
        addCommand("SKETCH_REF_CIRCLEARC_CENTER_START_END", new SketchRefCircleArcCenterStartEndFunction());
        addCommand("SKETCH_REF_CIRCLEARC_THREEPOINT", new SketchRefCircleArcThreePointFunction());
        addCommand("SKETCH_REF_CIRCLEARC_TANGENT", new SketchRefCircleArcTangentFunction());
        addCommand("SKETCH_REF_LINE", new SketchRefLineFunction());
        addCommand("SKETCH_REF_LINE_POPUP_TOOLBAR", new SketchRefLinePopupToolbarFunction());
        addCommand("SKETCH_REF_BSPLINE_CP", new SketchRefBsplineControlPointFunction());
        addCommand("SKETCH_REF_BSPLINE_INTERP", new SketchRefBsplineInterpolateFunction());
        addCommand("SKETCH_REF_SPLINE_REF", new SketchRefSplineRefFunction());
        addCommand("SKETCH_CONVERT_PRIMITIVE_REGULAR", new SketchConvertPrimitiveRegularFunction());
        addCommand("SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION", new SketchConvertPrimitiveConstructionFunction());
        addCommand("SKETCH_EXTEND", new SketchExtendFunction());
        addCommand("TRIM_SKETCH", new TrimSketchFunction());
        addCommand("OFFSET_SKETCH", new OffsetSketchFunction());
        addCommand("MIRROR_SKETCH", new MirrorSketchFunction());
        addCommand("SKETCH_FILLET", new SketchFilletFunction());
        addCommand("SKETCH_PROJECT", new SketchProjectFunction());
        addCommand("SKETCH_INSERT_DESIGNAXIS", new SketchInsertDesignAxisFunction());
        addCommand("SKETCH_INSERT_DESIGNPOINT", new SketchInsertDesignPointFunction());
        addCommand("SKETCH_CHAMFER", new SketchChamferFunction());
        addCommand("SKETCH_SHAPE_ROUND", new SketchShapeRoundFunction());
        addCommand("SKETCH_SHAPE_SQUARE", new SketchShapeSquareFunction());
        addCommand("SKETCH_SHAPE_OBROUND", new SketchShapeObroundFunction());
        addCommand("SKETCH_SHAPE_RECTANGLE", new SketchShapeRectangleFunction());
        addCommand("SKETCH_SHAPE_RECTANGLEWITHR", new SketchShapeRectangleWithRadiusFunction());
        addCommand("SKETCH_SHAPE_SINGLED", new SketchShapeSingleDFunction());
        addCommand("SKETCH_SHAPE_DOUBLED", new SketchShapeDoubleDFunction());
        addCommand("SKETCH_SHAPE_TEXT", new SketchShapeTextFunction());
        addCommand("SKETCH_LINEAR_PATTERN", new SketchLinearPatternFunction());
        addCommand("SKETCH_CIRCULAR_PATTERN", new SketchCircularPatternFunction());
        addCommand("SKETCH_ANALYZE", new SketchAnalyzeFunction());
        addCommand("SKETCH_AUTO_DIMENSION", new SketchAutoDimensionFunction());
        addCommand("POLAR_SNAP_AND_CONSTRAINT_SETTINGS", new PolarSnapAndConstraintSettingsFunction());
        addCommand("SKETCH_BSPLINE_MOD_CTRL_PT", new SketchBsplineModifyControlPointFunction());
        addCommand("SKETCH_BSPLINE_MOD_CRV_PT", new SketchBsplineModifyCurvePointFunction());
        addCommand("SKETCH_BSPLINE_MOD_INS_KNOT", new SketchBsplineInsertKnotFunction());
        addCommand("SKETCH_BSPLINE_MOD_REM_KNOT", new SketchBsplineRemoveKnotFunction());
        addCommand("EQUATION", new EquationFunction());
        addCommand("DIRECT_COORDINATE_ENTRY", new DirectCoordinateEntryFunction());
        addCommand("SKETCH_TRANSLATION", new SketchTranslationFunction());
        addCommand("SKETCH_ROTATION", new SketchRotationFunction());
        addCommand("EDIT_DIMENSION", new EditDimensionFunction());
        addCommand("ENGINEERING_PROPERTIES", new EngineeringPropertiesFunction());
        addCommand("SET_LAYER", new SetLayerFunction());
        addCommand("TOGGLE_REAL_TIME_DIMENSION", new ToggleRealTimeDimensionFunction());
        addCommand("SNAP_GRID", new SnapGridFunction());
        addCommand("CREATE_CUSTOM_SYMBOL", new CreateCustomSymbolFunction());
        addCommand("CREATE_TEXTNOTE", new CreateTextNoteFunction());
        addCommand("DEFINE_TAGGED_FIELDS", new DefineTaggedFieldsFunction());
        // 3d sketch commands
        addCommand("CMD_SKETCH3D_MODE", new Sketch3DModeFunction());
        // The 3D edit key builds a general select-to-edit command, not one named for 3D sketching.
        addCommand("CMD_SKETCH3D_EDIT", new Sketch3DEditFunction());
        addCommand("CMD_SKETCH3D_CONSTRAINT_PARALLEL", new Sketch3DConstraintParallelFunction());
        addCommand("CMD_SKETCH3D_CONSTRAINT_PERPENDICULAR", new Sketch3DConstraintPerpendicularFunction());
        addCommand("CMD_SKETCH3D_CONSTRAINT_TANGENT_CONTINUOUS", new Sketch3DConstraintTangentContinuousFunction());
        addCommand("CMD_SKETCH3D_CONSTRAINT_TANGENT", new Sketch3DConstraintTangentFunction());
        addCommand("CMD_SKETCH3D_CONSTRAINT_COLLINEAR", new Sketch3DConstraintCollinearFunction());
        addCommand("CMD_SKETCH3D_CONSTRAINT_ANCHOR", new Sketch3DConstraintAnchorFunction());
        addCommand("CMD_SKETCH3D_CONSTRAINT_DIRECTION", new Sketch3DConstraintDirectionFunction());
        addCommand("CMD_SKETCH3D_CONSTRAINT_COINCIDENT", new Sketch3DConstraintCoincidentFunction());
        addCommand("CMD_SKETCH3D_LINE", new Sketch3DLineFunction());
        addCommand("CMD_SKETCH3D_REFERENCE_LINE", new Sketch3DReferenceLineFunction());
        addCommand("CMD_SKETCH3D_SPLINE", new Sketch3DSplineFunction());
        // CSE, TSE and SER keys map to centre, three-point and tangent arcs; the key spelling
        // CIRCULEARC must be kept as it is, since it is the lookup string.
        addCommand("CMD_SKETCH3D_CIRCULEARC_CSE", new Sketch3DCircleArcCentreFunction());
        addCommand("CMD_SKETCH3D_CIRCULEARC_TSE", new Sketch3DCircleArcThreePointFunction());
        addCommand("CMD_SKETCH3D_CIRCULEARC_SER", new Sketch3DCircleArcTangentFunction());
        addCommand("CMD_SKETCH3D_NODE", new Sketch3DNodeFunction());
        addCommand("CMD_SKETCH3D_FILLET", new Sketch3DFilletFunction());
        addCommand("CMD_SKETCH3D_SPLINE_INSERT_INTERP_PNT", new Sketch3DSplineInsertInterpolationPointFunction());
        addCommand("CMD_SKETCH3D_DIMENSION", new Sketch3DDimensionFunction());
        addCommand("CMD_SKETCH3D_DCE", new Sketch3DDirectCoordinateEntryFunction());
        addCommand("CMD_SKETCH3D_CCS", new Sketch3DCcsFunction());
        addCommand("CMD_SKETCH3D_ROTATE_PLANE", new Sketch3DRotatePlaneFunction());
        addCommand("CMD_SKETCH3D_ELEVATE", new Sketch3DElevateFunction());
        addCommand("CMD_SKETCH3D_ELEVATION", new Sketch3DElevationFunction());
        addCommand("CMD_SKETCH3D_SHOW_GUIDES", new Sketch3DShowGuidesFunction());
        addCommand("CMD_SKETCH3D_IMPORT", new Sketch3DImportFunction());
    }//end constructor

    /// <summary>
    /// Each nested class below adapts one factory method to the JGL UnaryFunction shape, so the map
    /// can hold it and build a command on demand. Each execute casts its argument to DesignEditor:
    /// a non-editor argument throws InvalidCastException, and a null argument passes through the
    /// cast as null.
    /// </summary>
    public class InsertStockFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            // The factory method is named for a tab although the command key and class name say
            // stock.
            return SheetMetalCommandFactory.newTab((DesignEditor)design);
        }//end execute
    }

    public class InsertFlangeFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newFlange((DesignEditor)design);
        }//end execute
    }

    public class InsertClosedCornerFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            // The factory method is named for a corner seam although the command key says closed
            // corner.
            return SheetMetalCommandFactory.newCornerSeam((DesignEditor)design);
        }//end execute
    }

    public class FormDimpleFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newFormDimple((DesignEditor)design);
        }//end execute
    }

    public class ParametersFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSetParameters((DesignEditor)design);
        }//end execute
    }

    public class CornerRoundFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newCornerRound((DesignEditor)design);
        }//end execute
    }

    public partial class CornerChamferFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newCornerChamfer((DesignEditor)design);
        }//end execute
    }

    public class ExtrudeCutFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            // The factory method is newCutExtrude; CutExtrudeFunction further down uses the
            // separate newPartExtrudeCut.
            return SheetMetalCommandFactory.newCutExtrude((DesignEditor)design);
        }//end execute
    }

    public class UnbendFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newUnbend((DesignEditor)design);
        }//end execute
    }

    public class RebendFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newRebend((DesignEditor)design);
        }//end execute
    }

    public class UnfoldFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newUnfold((DesignEditor)design);
        }//end execute
    }

    public class InsertContourFlangeFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newContourFlange((DesignEditor)design);
        }//end execute
    }

    public class InsertLoftedFlangeFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newLoftedFlange((DesignEditor)design);
        }//end execute
    }

    public class ExplodeStatesFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newExplodeStates((DesignEditor)obj);
        }//end execute
    }

    public class MakeDrawingOfDesignFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newMakeDrawingOfDesign((DesignEditor)design);
        }//end execute
    }

    public class SaveDesignFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSaveDesign((DesignEditor)obj);
        }//end execute
    }

    public class UndoFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newUndo((DesignEditor)obj);
        }//end execute
    }

    public class RedoFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newRedo((DesignEditor)obj);
        }//end execute
    }

    public class CutFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newCut((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// Builds a paste command from the editor alone; PasteStamperFunction uses the same factory
    /// method with an explicit item and flag.
    /// </summary>
    public class PasteFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPaste((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// Pastes an item taken from the editor's paste store, unlike PasteFunction, which hands the
    /// factory only the editor.
    /// </summary>
    public class PasteStamperFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // The paste item starts as null, so a null editor skips the lookup and reaches the
            // factory with no item.
            com.renvonix.transfer.model.pasteitem.CompPastePickItem pastePick = default(com.renvonix.transfer.model.pasteitem.CompPastePickItem);
            // The null check protects only the findAndRemovePasteItem call; the cast of a null
            // reference succeeds and the factory still receives a null editor.
            if (obj != null)
            {
                // The item is removed from the editor as it is taken, so each run of this command
                // uses a pending paste item at most once.
                pastePick = ((DesignEditor)obj).findAndRemovePasteItem();
            }
            // Unlike PasteFunction, this passes the taken item and a true flag; the item may be
            // null if none was found or the editor was null.
            return SheetMetalCommandFactory.newPaste((DesignEditor)obj, pastePick, true);
        }//end execute
    }

    public class DeleteFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newDelete((DesignEditor)obj);
        }//end execute
    }

    public class SelectAllFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSelectAll((DesignEditor)obj);
        }//end execute
    }

    public class ModifySelectionFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newModifySelection((DesignEditor)obj);
        }//end execute
    }

    public class HideSelectionFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newHideSelection((DesignEditor)obj);
        }//end execute
    }

    public class SuppressFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSuppress((DesignEditor)obj);
        }//end execute
    }

    public class SelectColorFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Passes null as the second argument, so the colour choice is left to the command
            // rather than preset here.
            return SheetMetalCommandFactory.newFeatureColorSelection((DesignEditor)obj, null);
        }//end execute
    }

    public class FeatureColorRightMenuFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // The right-menu and main-menu colour keys use two different cascade factories.
            return SheetMetalCommandFactory.newRightMenuFeatureColorCascade((DesignEditor)obj);
        }//end execute
    }

    public class FeatureColorMainMenuFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newMainMenuFeatureColorCascade((DesignEditor)obj);
        }//end execute
    }

    public class RenameFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newRename((DesignEditor)design);
        }//end execute
    }

    public class BossExtrudeFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartExtrudeBoss((DesignEditor)obj);
        }//end execute
    }

    public class BossRevolveFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartRevolveBoss((DesignEditor)obj);
        }//end execute
    }

    public class BossSweepFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartSweepBoss((DesignEditor)obj);
        }//end execute
    }

    public class BossLoftFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartLoftBoss((DesignEditor)obj);
        }//end execute
    }

    public class CutExtrudeFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartExtrudeCut((DesignEditor)obj);
        }//end execute
    }

    public class CutRevolveFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartRevolveCut((DesignEditor)obj);
        }//end execute
    }

    public class CutSweepFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartSweepCut((DesignEditor)obj);
        }//end execute
    }

    public class CutLoftFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartLoftCut((DesignEditor)obj);
        }//end execute
    }

    public class ThinBossExtrudeFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartExtrudeThinBoss((DesignEditor)obj);
        }//end execute
    }

    public class ThinBossRevolveFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartRevolveThinBoss((DesignEditor)obj);
        }//end execute
    }

    public class ThinBossSweepFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartSweepThinBoss((DesignEditor)obj);
        }//end execute
    }

    public class ThinCutExtrudeFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartExtrudeThinCut((DesignEditor)obj);
        }//end execute
    }

    public class ThinCutRevolveFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartRevolveThinCut((DesignEditor)obj);
        }//end execute
    }

    public class ThinCutSweepFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartSweepThinCut((DesignEditor)obj);
        }//end execute
    }

    public class BooleanUniteFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartBooleanUnite((DesignEditor)obj);
        }//end execute
    }

    public class BooleanSubtractFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartBooleanSubtract((DesignEditor)obj);
        }//end execute
    }

    public class BooleanIntersectFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartBooleanIntersect((DesignEditor)obj);
        }//end execute
    }

    public class CutShellFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartShell((DesignEditor)obj);
        }//end execute
    }

    public class CutHoleSheetMetalFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Same factory call as CutHoleFunction; the sheet-metal key adds no separate behaviour
            // here.
            return SheetMetalCommandFactory.newPartHole((DesignEditor)obj);
        }//end execute
    }

    public class CutHoleFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Same factory call as CutHoleSheetMetalFunction.
            return SheetMetalCommandFactory.newPartHole((DesignEditor)obj);
        }//end execute
    }

    public class TrimModelFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartTrim((DesignEditor)obj);
        }//end execute
    }

    public class ThickenSurfaceFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartThicken((DesignEditor)obj);
        }//end execute
    }

    public class FilletEdgeFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // FilletEdgeFunction, NewFilletEdgeFunction and the four chamfer wrappers all return
            // the same edge-break command.
            return SheetMetalCommandFactory.newPartEdgeBreak((DesignEditor)obj);
        }//end execute
    }

    public class NewFilletEdgeFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Same edge-break factory call as the plain fillet key.
            return SheetMetalCommandFactory.newPartEdgeBreak((DesignEditor)obj);
        }//end execute
    }

    public class ChamferEdgeFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Chamfer keys also build the edge-break command; any split between fillet and chamfer
            // is not made here.
            return SheetMetalCommandFactory.newPartEdgeBreak((DesignEditor)obj);
        }//end execute
    }

    public class NewChamferEdgeFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Same edge-break factory call as the other chamfer and fillet wrappers.
            return SheetMetalCommandFactory.newPartEdgeBreak((DesignEditor)obj);
        }//end execute
    }

    public class ChamferVertexFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // A vertex chamfer still goes through the edge-break factory.
            return SheetMetalCommandFactory.newPartEdgeBreak((DesignEditor)obj);
        }//end execute
    }

    public class NewChamferVertexFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Same edge-break factory call as ChamferVertexFunction.
            return SheetMetalCommandFactory.newPartEdgeBreak((DesignEditor)obj);
        }//end execute
    }

    public class PatternLinearFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newPartPatternLinear((DesignEditor)design);
        }//end execute
    }

    public class PatternCircularFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartPatternCircular((DesignEditor)obj);
        }//end execute
    }

    public class TopologyPatternLinearFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartTopologyPatternLinear((DesignEditor)obj);
        }//end execute
    }

    public class TopologyPatternCircularFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartTopologyPatternCircular((DesignEditor)obj);
        }//end execute
    }

    public class PatternMirrorFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartMirror((DesignEditor)obj);
        }//end execute
    }

    public class LopRemoveFaceFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newLopRemoveFace((DesignEditor)obj);
        }//end execute
    }

    public class LopOffsetFaceFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newLopOffsetFace((DesignEditor)obj);
        }//end execute
    }

    public class LopMoveFaceFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newLopMoveFace((DesignEditor)obj);
        }//end execute
    }

    public class CatalogFeatureFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartCatalogFeature((DesignEditor)obj);
        }//end execute
    }

    public class ExportCatalogFeatureFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartExportCatalogFeature((DesignEditor)obj);
        }//end execute
    }

    public class AcisDraftFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Same factory call as AcisDraftDuplicateFunction.
            return SheetMetalCommandFactory.newPartDraft((DesignEditor)obj);
        }//end execute
    }

    public class AcisDraftDuplicateFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Same factory call as AcisDraftFunction.
            return SheetMetalCommandFactory.newPartDraft((DesignEditor)obj);
        }//end execute
    }

    public class LayersFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Same factory call as SetLayerFunction.
            return SheetMetalCommandFactory.newCameraLayers((DesignEditor)obj);
        }//end execute
    }

    public class AutoRegenerateFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartAutoRegenerate((DesignEditor)obj);
        }//end execute
    }

    public class UpdateOnActiveConfigFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // The key speaks of updating on the active configuration; the factory method is
            // newPartUpdateConfig.
            return SheetMetalCommandFactory.newPartUpdateConfig((DesignEditor)obj);
        }//end execute
    }

    public class RegenerateSheetMetalFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Same factory call as RegenerateFunction.
            return SheetMetalCommandFactory.newPartRegenerate((DesignEditor)obj);
        }//end execute
    }

    public class RegenerateFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Same factory call as RegenerateSheetMetalFunction.
            return SheetMetalCommandFactory.newPartRegenerate((DesignEditor)obj);
        }//end execute
    }

    public class GenerateToEndFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartUpdateToEnd((DesignEditor)obj);
        }//end execute
    }

    public class EditPartsSubassemContextFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newEditPartsSubassemContext((DesignEditor)obj);
        }//end execute
    }

    public class PlaneGeneralFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartGeneralPlane((DesignEditor)obj);
        }//end execute
    }

    public class InsertPointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartPoint((DesignEditor)obj);
        }//end execute
    }

    public class AxisFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartAxis((DesignEditor)obj);
        }//end execute
    }

    public class InsertSurfaceFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartSurface((DesignEditor)obj);
        }//end execute
    }

    public class ToggleGridFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newToggleGridDisplay((DesignEditor)obj);
        }//end execute
    }

    public class EditFeatureFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newEditPartFeature((DesignEditor)obj);
        }//end execute
    }

    public class EditFeatureSketchFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newEditPartSketch((DesignEditor)obj);
        }//end execute
    }

    /// <summary>
    /// The configuration wrappers call create... factory methods rather than new... ones, and carry
    /// no end-of-execute markers.
    /// </summary>
    public class PartConfigurationFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.createPartConfigurationCommand((DesignEditor)design);
        }
    }

    public class AssemblyConfigurationFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.createAssemblyConfigurationCommand((DesignEditor)design);
        }
    }

    public class AssemblyConfigurationPopupFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.createAssemblyConfigurationPopupCommand((DesignEditor)obj);
        }
    }

    public class ActivateConfigurationFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.createActivateConfigurationCommand((DesignEditor)design);
        }
    }

    public class LockConfigurationFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.createLockConfigurationCommand((DesignEditor)design);
        }
    }

    public class UnlockConfigurationFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.createUnlockConfigurationCommand((DesignEditor)design);
        }
    }

    public class InsertDatumFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartDatum((DesignEditor)obj);
        }//end execute
    }

    public class InsertDatumTargetFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartDatumTarget((DesignEditor)obj);
        }//end execute
    }

    public class InsertWeldFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartWeld((DesignEditor)obj);
        }//end execute
    }

    public class InsertFinishFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartSurfaceFinish((DesignEditor)obj);
        }//end execute
    }

    public class InsertGdtFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartGdt((DesignEditor)obj);
        }//end execute
    }

    public class InsertNoteFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartNote((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsHorizontalFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintHorizontal((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsVerticalFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintVertical((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsParallelFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintParallel((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsPerpendicularFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintPerpendicular((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsTangentFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintTangent((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsEqualFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintEqual((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsCollinearFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintCollinear((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsConcentricFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintConcentric((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsCoradialFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintCoradial((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsMidpointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintMidpoint((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsSymmetricFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintSymmetric((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsIntersectionFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintIntersection((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsCoincidentFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintCoincident((DesignEditor)obj);
        }//end execute
    }

    public class SketchConstraintsFixedFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConstraintFixed((DesignEditor)obj);
        }//end execute
    }

    public class SketchQuickDimensionFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchQuickDimension((DesignEditor)obj);
        }//end execute
    }

    public class SketchOrdinateDimensionFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchOrdinateDimension((DesignEditor)obj);
        }//end execute
    }

    public class SelectSketchFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSelectSketch((DesignEditor)obj);
        }//end execute
    }

    public class SketchModeFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchMode((DesignEditor)obj);
        }//end execute
    }

    public class SketchNodeFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchNode((DesignEditor)obj);
        }//end execute
    }

    public class SketchRectangleTwoPointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRectangleTwoPoint((DesignEditor)obj);
        }//end execute
    }

    public class SketchRectangleThreePointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRectangleThreePoint((DesignEditor)obj);
        }//end execute
    }

    public class SketchEllipseFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchEllipse((DesignEditor)obj);
        }//end execute
    }

    public class SketchEllipseArcFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchEllipseArc((DesignEditor)obj);
        }//end execute
    }

    public class SketchPolygonFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchPolygon((DesignEditor)obj);
        }//end execute
    }

    public class SketchDragCircleFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchDragCircle((DesignEditor)obj);
        }//end execute
    }

    public class SketchCircleArcCenterStartEndFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // CS, STP and Tan in the factory names match the centre-start-end, three-point and
            // tangent keys.
            return SheetMetalCommandFactory.newSketchCircleArcCS((DesignEditor)obj);
        }//end execute
    }

    public class SketchCircleArcThreePointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchCircleArcSTP((DesignEditor)obj);
        }//end execute
    }

    public class SketchCircleArcTangentFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchCircleArcTan((DesignEditor)obj);
        }//end execute
    }

    public class SketchLineFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchLine((DesignEditor)obj);
        }//end execute
    }

    public class SketchBsplineControlPointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchBsplineCpt((DesignEditor)obj);
        }//end execute
    }

    public class SketchBsplineInterpolateFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // The factory method is spelled newSketchCurveInterPolate; the key says
            // BSPLINE_INTERP.
            return SheetMetalCommandFactory.newSketchCurveInterPolate((DesignEditor)obj);
        }//end execute
    }

    public class SketchSplineRefFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchSplineRef((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefRectangleTwoPointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefRectangleTwoPoint((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefRectangleThreePointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefRectangleThreePoint((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefEllipseFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefEllipse((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefEllipseArcFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefEllipseArc((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefCircleFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefCircle((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefCircleArcCenterStartEndFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefCircleArcCS((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefCircleArcThreePointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefCircleArcSTP((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefCircleArcTangentFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefCircleArcTan((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefLineFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefLine((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefLinePopupToolbarFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefLinePopupToolbar((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefBsplineControlPointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefBsplineCpt((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefBsplineInterpolateFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefCurveInterPolate((DesignEditor)obj);
        }//end execute
    }

    public class SketchRefSplineRefFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRefSplineRef((DesignEditor)obj);
        }//end execute
    }

    public class SketchConvertPrimitiveRegularFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConvertPrimitiveRegular((DesignEditor)obj);
        }//end execute
    }

    public class SketchConvertPrimitiveConstructionFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchConvertPrimitiveConstruction((DesignEditor)obj);
        }//end execute
    }

    public class SketchExtendFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchExtend((DesignEditor)obj);
        }//end execute
    }

    public class TrimSketchFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchTrim((DesignEditor)obj);
        }//end execute
    }

    public class OffsetSketchFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchOffset((DesignEditor)obj);
        }//end execute
    }

    public class MirrorSketchFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchMirror((DesignEditor)obj);
        }//end execute
    }

    public class SketchFilletFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchFillet((DesignEditor)obj);
        }//end execute
    }

    public class SketchProjectFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchProject((DesignEditor)obj);
        }//end execute
    }

    public class SketchInsertDesignAxisFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketchInsertDesignAxis((DesignEditor)design);
        }//end execute
    }

    public class SketchInsertDesignPointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchInsertDesignPoint((DesignEditor)obj);
        }//end execute
    }

    public class SketchChamferFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchChamfer((DesignEditor)obj);
        }//end execute
    }

    public class SketchShapeRoundFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchShapeRound((DesignEditor)obj);
        }//end execute
    }

    public class SketchShapeSquareFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchShapeSquare((DesignEditor)obj);
        }//end execute
    }

    public class SketchShapeObroundFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchShapeObround((DesignEditor)obj);
        }//end execute
    }

    public class SketchShapeRectangleFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchShapeRectangle((DesignEditor)obj);
        }//end execute
    }

    public class SketchShapeRectangleWithRadiusFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchShapeRectangleWithR((DesignEditor)obj);
        }//end execute
    }

    public class SketchShapeSingleDFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchShapeSingleD((DesignEditor)obj);
        }//end execute
    }

    public class SketchShapeDoubleDFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchShapeDoubleD((DesignEditor)obj);
        }//end execute
    }

    public class SketchShapeTextFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchShapeText((DesignEditor)obj);
        }//end execute
    }

    public class SketchLinearPatternFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchLinearPattern((DesignEditor)obj);
        }//end execute
    }

    public class SketchCircularPatternFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchCircularPattern((DesignEditor)obj);
        }//end execute
    }

    public class SketchAnalyzeFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchAnalyze((DesignEditor)obj);
        }//end execute
    }

    public class SketchAutoDimensionFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // The key is a sketch command, but the factory method carries the Part prefix.
            return SheetMetalCommandFactory.newPartSketchAutoDimension((DesignEditor)obj);
        }//end execute
    }

    public class PolarSnapAndConstraintSettingsFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // The key names polar snap as well as constraints; the factory method is named only
            // for constraint settings.
            return SheetMetalCommandFactory.newSetConstraintSettings((DesignEditor)obj);
        }//end execute
    }

    public class SketchBsplineModifyControlPointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchBsplineModCtrlPt((DesignEditor)obj);
        }//end execute
    }

    public class SketchBsplineModifyCurvePointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchBsplineModCrvPt((DesignEditor)obj);
        }//end execute
    }

    public class SketchBsplineInsertKnotFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchBsplineModInsKnot((DesignEditor)obj);
        }//end execute
    }

    public class SketchBsplineRemoveKnotFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchBsplineModRemKnot((DesignEditor)obj);
        }//end execute
    }

    public class EquationFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newPartEquation((DesignEditor)obj);
        }//end execute
    }

    public class DirectCoordinateEntryFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchDirectCoordinateEntry((DesignEditor)obj);
        }//end execute
    }

    public class SketchTranslationFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchTranslation((DesignEditor)obj);
        }//end execute
    }

    public class SketchRotationFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SheetMetalCommandFactory.newSketchRotation((DesignEditor)obj);
        }//end execute
    }

    public class EditDimensionFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newPartEditDimension((DesignEditor)design);
        }//end execute
    }

    public class EngineeringPropertiesFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newPartsEngineeringProperties((DesignEditor)design);
        }//end execute
    }

    public class SetLayerFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            // Same factory call as LayersFunction.
            return SheetMetalCommandFactory.newCameraLayers((DesignEditor)obj);
        }//end execute
    }

    public class ToggleRealTimeDimensionFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            // The factory method is spelled Dimention; it must be called by that exact name.
            return SheetMetalCommandFactory.newSketchRealTimeDimention((DesignEditor) design);
        }//end execute
    }

    public class SnapGridFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketchSnapGrid((DesignEditor) design);
        }//end execute
    }

    public class CreateCustomSymbolFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newCreateCustomSymbol((DesignEditor)design);
        }//end execute
    }

    public class CreateTextNoteFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newCreateTextNote((DesignEditor)design);
        }//end execute
    }

    public class DefineTaggedFieldsFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newDefineTaggedTextFields((DesignEditor)design);
        }//end execute
    }

    // 3d sketch commands
    public class Sketch3DModeFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DMode((DesignEditor)design);
        }
    }

    public class Sketch3DEditFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            // Uses the general select-to-edit factory, not a 3D-specific one.
            return SheetMetalCommandFactory.newSelectToEdit((DesignEditor)design);
        }
    }

    public class Sketch3DConstraintParallelFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DConstraintParallel((DesignEditor)design);
        }
    }

    public class Sketch3DConstraintPerpendicularFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DConstraintPerpendicular((DesignEditor)design);
        }
    }

    public class Sketch3DConstraintTangentContinuousFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            // The continuous-tangent key maps to the G2 tangent factory method.
            return SheetMetalCommandFactory.newSketch3DConstraintTangentG2((DesignEditor)design);
        }
    }

    public class Sketch3DConstraintTangentFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DConstraintTangent((DesignEditor)design);
        }
    }

    public class Sketch3DConstraintCollinearFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DConstraintCollinear((DesignEditor)design);
        }
    }

    public class Sketch3DConstraintAnchorFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DConstraintAnchor((DesignEditor)design);
        }
    }

    public class Sketch3DConstraintDirectionFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DConstraintDirection((DesignEditor)design);
        }
    }

    public class Sketch3DConstraintCoincidentFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            // The factory names in this group mix Sketch3D and Sketch3d; each call must match its
            // exact spelling.
            return SheetMetalCommandFactory.newSketch3dConstraintCoincident((DesignEditor)design);
        }
    }

    public class Sketch3DLineFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DLine((DesignEditor)design);
        }
    }

    public class Sketch3DReferenceLineFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DReferenceLine((DesignEditor)design);
        }
    }

    public class Sketch3DSplineFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DSpline((DesignEditor)design);
        }
    }

    public class Sketch3DCircleArcCentreFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DCircleArcCentre((DesignEditor)design);
        }
    }

    public class Sketch3DCircleArcThreePointFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DCircleArc3Point((DesignEditor)design);
        }
    }

    public class Sketch3DCircleArcTangentFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DCircleArcTangent((DesignEditor)design);
        }
    }

    public class Sketch3DNodeFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DNode((DesignEditor)design);
        }
    }

    public class Sketch3DFilletFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DFillet((DesignEditor)design);
        }
    }

    public class Sketch3DSplineInsertInterpolationPointFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            // This factory method lacks the Sketch3D prefix even though the key is a 3D sketch
            // command.
            return SheetMetalCommandFactory.newSplineInsertInterPolationPoint((DesignEditor)design);
        }
    }

    public class Sketch3DDimensionFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            // The dimension key maps to an edit-dimension factory for 3D sketches.
            return SheetMetalCommandFactory.newSketch3dEditDimension((DesignEditor)design);
        }
    }

    public class Sketch3DDirectCoordinateEntryFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DDCE((DesignEditor)design);
        }
    }

    public class Sketch3DCcsFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DCCS((DesignEditor)design);
        }
    }

    public class Sketch3DRotatePlaneFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DRotatePlane((DesignEditor)design);
        }
    }

    public class Sketch3DElevateFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3DElevate((DesignEditor)design);
        }
    }

    public class Sketch3DElevationFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3dElevation((DesignEditor)design);
        }
    }

    public class Sketch3DShowGuidesFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3dShowGuides((DesignEditor)design);
        }
    }

    public class Sketch3DImportFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SheetMetalCommandFactory.newSketch3dImport((DesignEditor)design);
        }
    }
}//end class
}//end package com.renvonix.design.app
