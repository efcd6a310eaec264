using com.fenvovio.jgl;
using com.renvonix.engineering.app;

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
        addCommand("CMD_EXTRUDE_CUT", new asv(this));
        addCommand("CMD_UNBEND", new asw(this));
        addCommand("CMD_REBEND", new asx(this));
        addCommand("CMD_UNFOLD", new asy(this));
        addCommand("CMD_INSERT_CONTOUR_FLANGE", new asz(this));
        addCommand("CMD_INSERT_LOFTED_FLANGE", new ata(this));
        // Unlike most sheet-metal keys, this one has no CMD_ prefix; callers must use it exactly
        // as written.
        addCommand("EXPLODE_STATES", new atb(this));
        addCommand("MAKE_DRAWING_OF_DESIGN", new atc(this));
        addCommand("SAVE_DESIGN", new atd(this));
        addCommand("UNDO", new ate(this));
        addCommand("REDO", new atf(this));
        addCommand("CUT", new atg(this));
        addCommand("PASTE", new ath(this));
        addCommand("PASTE_STAMPER", new ati(this));
        addCommand("DELETE", new atj(this));
        addCommand("SELECTALL", new atk(this));
        addCommand("MODIFY_SELECTION", new atl(this));
        addCommand("HIDE_SELECTION", new atm(this));
        addCommand("SUPPRESS", new atn(this));
        addCommand("SELECT_COLOR", new ato(this));
        addCommand("CMD_FEATURE_COLOR_RIGHT_MENU", new atp(this));
        addCommand("CMD_FEATURE_COLOR_MAIN_MENU", new atq(this));
        addCommand("RENAME", new RenameFunction(this));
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
        addCommand("FILLET_EDGE", new auo(this));
        addCommand("NEW_FILLET_EDGE", new aup(this));
        addCommand("CHAMFER_EDGE", new auq(this));
        addCommand("NEW_CHAMFER_EDGE", new aur(this));
        addCommand("CHAMFER_VERTEX", new aus(this));
        addCommand("NEW_CHAMFER_VERTEX", new aut(this));
        addCommand("PATTERN_LINEAR", new auu(this));
        addCommand("PATTERN_CIRCULAR", new auv(this));
        addCommand("TOPOLOGY_PATTERN_LINEAR", new auw(this));
        addCommand("TOPOLOGY_PATTERN_CIRCULAR", new aux(this));
        addCommand("PATTERN_MIRROR", new auy(this));
        addCommand("LOPREMOVE_FACE", new auz(this));
        addCommand("LOPOFFSET_FACE", new ava(this));
        addCommand("LOPMOVE_FACE", new avb(this));
        addCommand("CATALOG_FEATURE_SM", new avc(this));
        addCommand("EXPORT_CATALOG_FEATURE", new avd(this));
        // This key is registered twice in a row; the second entry, the popup-menu taper, wins.
        addCommand("ACIS_DRAFT", new ave(this));
        addCommand("ACIS_DRAFT", new avf(this));
        addCommand("LAYERS", new avg(this));
        addCommand("AUTO_REGENERATE", new avh(this));
        addCommand("UPDATE_ON_ACTIVE_CONFIG", new avi(this));
        // REGENERATE_SM and REGENERATE both end in newRegenerate.
        addCommand("REGENERATE_SM", new avj(this));
        addCommand("REGENERATE", new avk(this));
        addCommand("GENERATE_TO_END_SM", new avl(this));
        addCommand("EDIT_PARTS_SUBASSEM_CONTEXT", new avm(this));
        addCommand("PLANE_GENERAL", new avn(this));
        addCommand("INSERT_POINT", new avo(this));
        addCommand("AXIS", new avp(this));
        addCommand("INSERT_SURFACE", new avq(this));
        addCommand("TOGGLE_GRID", new avr(this));
        addCommand("EDIT_FEATURE", new avs(this));
        addCommand("EDIT_FEATURE_SKETCH", new avt(this));
        addCommand("PART_CONFIGURATION_COMMAND", new avu(this));
        addCommand("ASSEMBLY_CONFIGURATION_COMMAND", new avv(this));
        addCommand("ASSEMBLY_CONFIGURATION_POPUP_COMMAND", new avw(this));
        addCommand("ACTIVATE_CONFIGURATION_COMMAND", new avx(this));
        addCommand("LOCK_CONFIGURATION_COMMAND", new avy(this));
        addCommand("UNLOCK_CONFIGURATION_COMMAND", new avz(this));
        addCommand("INSERT_DATUM", new awa(this));
        addCommand("INSERT_DATUM_TARGET", new awb(this));
        addCommand("INSERT_WELD", new awc(this));
        addCommand("INSERT_FINISH", new awd(this));
        addCommand("INSERT_GDT", new awe(this));
        addCommand("INSERT_NOTE", new awf(this));
        addCommand("SKETCH_CONSTRAINTS_HORIZONTAL", new awg(this));
        addCommand("SKETCH_CONSTRAINTS_VERTICAL", new awh(this));
        addCommand("SKETCH_CONSTRAINTS_PARALLEL", new awi(this));
        addCommand("SKETCH_CONSTRAINTS_PERPENDICULAR", new awj(this));
        addCommand("SKETCH_CONSTRAINTS_TANGENT", new awk(this));
        addCommand("SKETCH_CONSTRAINTS_EQUAL", new awl(this));
        addCommand("SKETCH_CONSTRAINTS_COLLINEAR", new awm(this));
        addCommand("SKETCH_CONSTRAINTS_CONCENTRIC", new awn(this));
        addCommand("SKETCH_CONSTRAINTS_CORADIAL", new awo(this));
        addCommand("SKETCH_CONSTRAINTS_MIDPOINT", new awp(this));
        addCommand("SKETCH_CONSTRAINTS_SYMMETRIC", new awq(this));
        addCommand("SKETCH_CONSTRAINTS_INTERSECTION", new awr(this));
        addCommand("SKETCH_CONSTRAINTS_COINCIDENT", new aws(this));
        addCommand("SKETCH_CONSTRAINTS_FIXED", new awt(this));
        addCommand("SKETCH_QUICK_DIMENSION", new awu(this));
        addCommand("SKETCH_ORDINATE_DIMENSION", new awv(this));
        addCommand("SELECT_SKETCH", new aww(this));
        addCommand("SKETCH_MODE", new awx(this));
        addCommand("SKETCH_NODE", new awy(this));
        addCommand("SKETCH_RECTANGLE_TWOPOINT", new awz(this));
        addCommand("SKETCH_RECTANGLE_THREEPOINT", new axa(this));
        addCommand("SKETCH_ELLIPSE", new axb(this));
        addCommand("SKETCH_ELLIPSEARC", new axc(this));
        addCommand("SKETCH_POLYGON", new axd(this));
        addCommand("SKETCH_DRAG_CIRCLE", new axe(this));
        addCommand("SKETCH_CIRCLEARC_CENTER_START_END", new axf(this));
        addCommand("SKETCH_CIRCLEARC_THREEPOINT", new axg(this));
        addCommand("SKETCH_CIRCLEARC_TANGENT", new axh(this));
        addCommand("SKETCH_LINE", new axi(this));
        addCommand("SKETCH_BSPLINE_CP", new axj(this));
        addCommand("SKETCH_BSPLINE_INTERP", new axk(this));
        addCommand("SKETCH_SPLINE_REF", new axl(this));
        addCommand("SKETCH_REF_RECTANGLE_TWOPOINT", new axm(this));
        addCommand("SKETCH_REF_RECTANGLE_THREEPOINT", new axn(this));
        addCommand("SKETCH_REF_ELLIPSE", new axo(this));
        addCommand("SKETCH_REF_ELLIPSEARC", new axp(this));
        addCommand("SKETCH_REF_CIRCLE", new axq(this));
        addCommand("SKETCH_REF_CIRCLEARC_CENTER_START_END", new axr(this));
        addCommand("SKETCH_REF_CIRCLEARC_THREEPOINT", new axs(this));
        addCommand("SKETCH_REF_CIRCLEARC_TANGENT", new axt(this));
        addCommand("SKETCH_REF_LINE", new axu(this));
        addCommand("SKETCH_REF_LINE_POPUP_TOOLBAR", new axv(this));
        addCommand("SKETCH_REF_BSPLINE_CP", new axw(this));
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
        addCommand("SKETCH_LINEAR_PATTERN", new ays(this));
        addCommand("SKETCH_CIRCULAR_PATTERN", new ayt(this));
        addCommand("SKETCH_ANALYZE", new ayu(this));
        addCommand("SKETCH_AUTO_DIMENSION", new ayv(this));
        addCommand("POLAR_SNAP_AND_CONSTRAINT_SETTINGS", new ayw(this));
        addCommand("SKETCH_BSPLINE_MOD_CTRL_PT", new ayx(this));
        addCommand("SKETCH_BSPLINE_MOD_CRV_PT", new ayy(this));
        addCommand("SKETCH_BSPLINE_MOD_INS_KNOT", new ayz(this));
        addCommand("SKETCH_BSPLINE_MOD_REM_KNOT", new aza(this));
        addCommand("EQUATION", new azb(this));
        addCommand("DIRECT_COORDINATE_ENTRY", new azc(this));
        addCommand("SKETCH_TRANSLATION", new azd(this));
        addCommand("SKETCH_ROTATION", new aze(this));
        addCommand("EDIT_DIMENSION", new azf(this));
        addCommand("ENGINEERING_PROPERTIES", new azg(this));
        addCommand("SET_LAYER", new azh(this));
        addCommand("TOGGLE_REAL_TIME_DIMENSION", new azi(this));
        addCommand("SNAP_GRID", new azj(this));
        addCommand("CREATE_CUSTOM_SYMBOL", new azk(this));
        addCommand("CREATE_TEXTNOTE", new azl(this));
        addCommand("DEFINE_TAGGED_FIELDS", new azm(this));
        // 3d sketch commands
        addCommand("CMD_SKETCH3D_MODE", new azn(this));
        addCommand("CMD_SKETCH3D_EDIT", new azo(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_PARALLEL", new azp(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_PERPENDICULAR", new azq(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_TANGENT_CONTINUOUS", new azr(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_TANGENT", new azs(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_COLLINEAR", new azt(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_ANCHOR", new azu(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_DIRECTION", new azv(this));
        addCommand("CMD_SKETCH3D_CONSTRAINT_COINCIDENT", new azw(this));
        addCommand("CMD_SKETCH3D_LINE", new azx(this));
        addCommand("CMD_SKETCH3D_REFERENCE_LINE", new azy(this));
        addCommand("CMD_SKETCH3D_SPLINE", new azz(this));
        // CSE, TSE and SER keys map to centre, three-point and tangent arcs; the key spelling
        // CIRCULEARC must be kept as it is, since it is the lookup string.
        addCommand("CMD_SKETCH3D_CIRCULEARC_CSE", new baa(this));
        addCommand("CMD_SKETCH3D_CIRCULEARC_TSE", new bab(this));
        addCommand("CMD_SKETCH3D_CIRCULEARC_SER", new bac(this));
        addCommand("CMD_SKETCH3D_NODE", new bad(this));
        addCommand("CMD_SKETCH3D_FILLET", new bae(this));
        addCommand("CMD_SKETCH3D_SPLINE_INSERT_INTERP_PNT", new baf(this));
        addCommand("CMD_SKETCH3D_DIMENSION", new bag(this));
        addCommand("CMD_SKETCH3D_DCE", new bah(this));
        addCommand("CMD_SKETCH3D_CCS", new bai(this));
        addCommand("CMD_SKETCH3D_ROTATE_PLANE", new RotatePlaneFunction(this));
        addCommand("CMD_SKETCH3D_ELEVATE", new ElevationModeFunction(this));
        addCommand("CMD_SKETCH3D_ELEVATION", new ElevationDirectEntryFunction(this));
        addCommand("CMD_SKETCH3D_SHOW_GUIDES", new ShowGuideLinesFunction(this));
        addCommand("CMD_SKETCH3D_IMPORT", new SketchFromFileFunction(this));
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

    /// <summary>
    /// Builds a paste command from the editor alone; PasteStamperFunction uses the same factory
    /// method with an explicit item and flag.
    /// </summary>

    /// <summary>
    /// Pastes an item taken from the editor's paste store, unlike PasteFunction, which hands the
    /// factory only the editor.
    /// </summary>

    /// <summary>
    /// The configuration wrappers call create... factory methods rather than new... ones, and carry
    /// no end-of-execute markers.
    /// </summary>

    public class SketchRefBsplineInterpolateFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchBSplineFromInterpolationPoints((DesignEditor)obj, true);
        }//end execute
    }

    public class SketchRefSplineRefFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchSplineFromReferencePoints((DesignEditor)obj, true);
        }//end execute
    }

    public class SketchConvertPrimitiveRegularFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchConvertRegularPrimitives((DesignEditor)obj);
        }//end execute
    }

    public class SketchConvertPrimitiveConstructionFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchConvertConstructionPrimitives((DesignEditor)obj);
        }//end execute
    }

    public class SketchExtendFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchExtend((DesignEditor)obj);
        }//end execute
    }

    public class TrimSketchFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchTrim((DesignEditor)obj);
        }//end execute
    }

    public class OffsetSketchFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchOffset((DesignEditor)obj);
        }//end execute
    }

    public class MirrorSketchFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchMirror((DesignEditor)obj);
        }//end execute
    }

    public class SketchFilletFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchFillet((DesignEditor)obj);
        }//end execute
    }

    public class SketchProjectFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SketchCommandFactory.newSketchProject((DesignEditor)obj);
        }//end execute
    }

    public class SketchInsertDesignAxisFunction : UnaryFunction
    {
        public virtual object execute(object design)
        {
            return SketchCommandFactory.newSketchInsertAxis((DesignEditor)design);
        }//end execute
    }

    public class SketchInsertDesignPointFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return SketchCommandFactory.newSketchInsertPoint((DesignEditor)obj);
        }//end execute
    }

    public class SketchChamferFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchChamfer((DesignEditor)obj);
        }//end execute
    }

    public class SketchShapeRoundFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleRound((DesignEditor) obj, false);
        }//end execute
    }

    public class SketchShapeSquareFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleSquare((DesignEditor) obj, false);
        }//end execute
    }

    public class SketchShapeObroundFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleObRound((DesignEditor) obj, false);
        }//end execute
    }

    public class SketchShapeRectangleFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleRectangle((DesignEditor) obj, false);
        }//end execute
    }

    public class SketchShapeRectangleWithRadiusFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleRectangleWithRCorner((DesignEditor) obj, false);
        }//end execute
    }

    public class SketchShapeSingleDFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return EngineeringCommandFactory.newSketchHoleSingleD((DesignEditor) obj, false);
        }//end execute
    }

    public class SketchShapeDoubleDFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchHoleDoubleD((com.renvonix.design.app.DesignEditor) obj, false);
        }//end execute
    }

    public class SketchShapeTextFunction : UnaryFunction
    {
        public virtual object execute(object obj)
        {
            return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchText((com.renvonix.design.app.DesignEditor) obj, false);
        }//end execute
    }

    // 3d sketch commands

}//end class
}//end package com.renvonix.design.app
