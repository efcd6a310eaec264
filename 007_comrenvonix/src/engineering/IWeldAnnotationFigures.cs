/*
 * Declares a read-only catalogue of weld annotation symbols, each given as a pair of get-only
 * properties: a string name followed by a FigureUV figure. The pairs are grouped by prefix, with
 * ISO first, then JIS, which has only spot and seam, then ANSI. A caller finds a symbol by reading
 * the name and figure properties that share its stem. The interface holds no values or state of
 * its own, so each implementation decides what every property returns and whether it builds a
 * figure once or on every read.
 */
namespace com.renvonix.engineering
{
    #region Using directives

    using com.renvonix.geometry;

    #endregion


    /// <summary>
    /// Names and figures are paired by position and stem, not by an exact prefix. FLAT_NAME,
    /// CONCAVE_NAME, FLAT_CONTOUR_NAME, CONVEX_CONTOUR_NAME and CONCAVE_CONTOUR_NAME lack the ANSI_
    /// prefix that their following figures carry, while ANSI_CONVEX_NAME keeps it. Code that builds
    /// a name from a standard prefix and a stem will not find those five. The members are
    /// properties rather than const fields, so adding a symbol means declaring both members here
    /// and implementing both in every implementing class, or that class stops compiling.
    /// </summary>
    public interface IWeldAnnotationFigures
    {
        /* --- Constants List --- */
        /* -- ISO_BUTT_NAME -- */
        string ISO_BUTT_NAME { get; }
        
        /* -- ISO_BUTT_FIGURE -- */
        FigureUV ISO_BUTT_FIGURE { get; }
        
        /* -- ISO_SQUARE_BUTT_NAME -- */
        string ISO_SQUARE_BUTT_NAME { get; }
        
        /* -- ISO_SQUARE_BUTT_FIGURE -- */
        FigureUV ISO_SQUARE_BUTT_FIGURE { get; }
        
        /* -- ISO_SINGLE_V_BUTT_NAME -- */
        string ISO_SINGLE_V_BUTT_NAME { get; }
        
        /* -- ISO_SINGLE_V_BUTT_FIGURE -- */
        FigureUV ISO_SINGLE_V_BUTT_FIGURE { get;}
        
        /* -- ISO_SINGLE_BEVEL_BUTT_NAME -- */
        string ISO_SINGLE_BEVEL_BUTT_NAME { get;}
        
        /* -- ISO_SINGLE_BEVEL_BUTT_FIGURE -- */
        FigureUV ISO_SINGLE_BEVEL_BUTT_FIGURE { get;}
        
        /* -- ISO_SINGLE_V_BUTT_WITH_ROOT_NAME -- */
        string ISO_SINGLE_V_BUTT_WITH_ROOT_NAME { get;}
        
        /* -- ISO_SINGLE_V_BUTT_WITH_ROOT_FIGURE -- */
        FigureUV ISO_SINGLE_V_BUTT_WITH_ROOT_FIGURE { get;}
        
        /* -- ISO_SINGLE_BEVEL_BUTT_WITH_ROOT_NAME -- */
        string ISO_SINGLE_BEVEL_BUTT_WITH_ROOT_NAME{ get;}
        
        /* -- ISO_SINGLE_BEVEL_BUTT_WITH_ROOT_FIGURE -- */
        FigureUV ISO_SINGLE_BEVEL_BUTT_WITH_ROOT_FIGURE { get;}
        
        /* -- ISO_SINGLE_U_BUTT_NAME -- */
        string ISO_SINGLE_U_BUTT_NAME { get;}
        
        /* -- ISO_SINGLE_U_BUTT_FIGURE -- */
        FigureUV ISO_SINGLE_U_BUTT_FIGURE { get;}
        
        /* -- ISO_SINGLE_J_BUTT_NAME -- */
        string ISO_SINGLE_J_BUTT_NAME { get;}
        
        /* -- ISO_SINGLE_J_BUTT_FIGURE -- */
        FigureUV ISO_SINGLE_J_BUTT_FIGURE { get;}
        
        /* -- ISO_BACKING_RUN_NAME -- */
        string ISO_BACKING_RUN_NAME { get;}
        
        /* -- ISO_BACKING_RUN_FIGURE -- */
        FigureUV ISO_BACKING_RUN_FIGURE { get;}
        
        /* -- ISO_FILLET_NAME -- */
        string ISO_FILLET_NAME { get;}
        
        /* -- ISO_FILLET_FIGURE -- */
        FigureUV ISO_FILLET_FIGURE { get;}
        
        /* -- ISO_PLUG_OR_SLOT_NAME -- */
        string ISO_PLUG_OR_SLOT_NAME { get;}
        
        /* -- ISO_PLUG_OR_SLOT_FIGURE -- */
        FigureUV ISO_PLUG_OR_SLOT_FIGURE { get;}
        
        /* -- ISO_SPOT_NAME -- */
        string ISO_SPOT_NAME { get;}
        
        /* -- ISO_SPOT_FIGURE -- */
        FigureUV ISO_SPOT_FIGURE { get;}
        
        /* -- ISO_SEAM_NAME -- */
        string ISO_SEAM_NAME { get;}
        
        /* -- ISO_SEAM_FIGURE -- */
        FigureUV ISO_SEAM_FIGURE { get;}
        
        /* -- JIS_SPOT_NAME -- */
        string JIS_SPOT_NAME { get;}
        
        /* -- JIS_SPOT_FIGURE -- */
        FigureUV JIS_SPOT_FIGURE { get;}
        
        /* -- JIS_SEAM_NAME -- */
        string JIS_SEAM_NAME { get;}
        
        /* -- JIS_SEAM_FIGURE -- */
        FigureUV JIS_SEAM_FIGURE { get;}

        /* -- ANSI_SQUARE_NAME -- */
        string ANSI_SQUARE_NAME { get;}
        
        /* -- ANSI_SQUARE_FIGURE -- */
        FigureUV ANSI_SQUARE_FIGURE { get;}
        
        /* -- ANSI_SCARF_NAME -- */
        string ANSI_SCARF_NAME { get;}
        
        /* -- ANSI_SCARF_FIGURE -- */
        FigureUV ANSI_SCARF_FIGURE { get;}
        
        /* -- ANSI_V_GROOVE_NAME -- */
        string ANSI_V_GROOVE_NAME { get;}
        
        /* -- ANSI_V_GROOVE_FIGURE -- */
        FigureUV ANSI_V_GROOVE_FIGURE { get;}
        
        /* -- ANSI_BEVEL_NAME -- */
        string ANSI_BEVEL_NAME { get;}
        
        /* -- ANSI_BEVEL_FIGURE -- */
        FigureUV ANSI_BEVEL_FIGURE { get;}
        
        /* -- ANSI_U_GROOVE_NAME -- */
        string ANSI_U_GROOVE_NAME { get;}
        
        /* -- ANSI_U_GROOVE_FIGURE -- */
        FigureUV ANSI_U_GROOVE_FIGURE { get;}
        
        /* -- ANSI_J_GROOVE_NAME -- */
        string ANSI_J_GROOVE_NAME { get;}
        
        /* -- ANSI_J_GROOVE_FIGURE -- */
        FigureUV ANSI_J_GROOVE_FIGURE { get;}
        
        /* -- ANSI_FLARE_V_NAME -- */
        string ANSI_FLARE_V_NAME { get;}
        
        /* -- ANSI_FLARE_V_FIGURE -- */
        FigureUV ANSI_FLARE_V_FIGURE { get;}
        
        /* -- ANSI_FLARE_BEVEL_NAME -- */
        string ANSI_FLARE_BEVEL_NAME { get;}
        
        /* -- ANSI_FLARE_BEVEL_FIGURE -- */
        FigureUV ANSI_FLARE_BEVEL_FIGURE { get;}
        
        /* -- ANSI_FILLET_NAME -- */
        string ANSI_FILLET_NAME { get;}
        
        /* -- ANSI_FILLET_FIGURE -- */
        FigureUV ANSI_FILLET_FIGURE { get;}
        
        /* -- ANSI_PLUG_OR_SLOT_NAME -- */
        string ANSI_PLUG_OR_SLOT_NAME { get;}
        
        /* -- ANSI_PLUG_OR_SLOT_FIGURE -- */
        FigureUV ANSI_PLUG_OR_SLOT_FIGURE { get;}
        
        /* -- ANSI_STUD_NAME -- */
        string ANSI_STUD_NAME { get;}
        
        /* -- ANSI_STUD_FIGURE -- */
        FigureUV ANSI_STUD_FIGURE { get;}
        
        /* -- ANSI_SPOT_OR_PROJECTION_NAME -- */
        string ANSI_SPOT_OR_PROJECTION_NAME { get;}
        
        /* -- ANSI_SPOT_OR_PROJECTION_FIGURE -- */
        FigureUV ANSI_SPOT_OR_PROJECTION_FIGURE { get;}
        
        /* -- ANSI_SEAM_NAME -- */
        string ANSI_SEAM_NAME { get;}
        
        /* -- ANSI_SEAM_FIGURE -- */
        FigureUV ANSI_SEAM_FIGURE { get;}
        
        /* -- ANSI_BACK_OR_BACKING_NAME -- */
        string ANSI_BACK_OR_BACKING_NAME { get;}
        
        /* -- ANSI_BACK_OR_BACKING_FIGURE -- */
        FigureUV ANSI_BACK_OR_BACKING_FIGURE { get;}
        
        /* -- ANSI_MELT_THROUGH_NAME -- */
        string ANSI_MELT_THROUGH_NAME { get;}
        
        /* -- ANSI_MELT_THROUGH_FIGURE -- */
        FigureUV ANSI_MELT_THROUGH_FIGURE { get;}
        
        /* -- ANSI_SURFACING_NAME -- */
        string ANSI_SURFACING_NAME { get;}
        
        /* -- ANSI_SURFACING_FIGURE -- */
        FigureUV ANSI_SURFACING_FIGURE { get;}
        
        /* -- ANSI_FLANGE_EDGE_NAME -- */
        string ANSI_FLANGE_EDGE_NAME { get;}
        
        /* -- ANSI_FLANGE_EDGE_FIGURE -- */
        FigureUV ANSI_FLANGE_EDGE_FIGURE { get;}
        
        /* -- ANSI_FLANGE_CORNER_NAME -- */
        string ANSI_FLANGE_CORNER_NAME { get;}
        
        /* -- ANSI_FLANGE_CORNER_FIGURE -- */
        FigureUV ANSI_FLANGE_CORNER_FIGURE { get;}
        
        /* -- ANSI_CONSUMABLE_INSERT_NAME -- */
        string ANSI_CONSUMABLE_INSERT_NAME { get;}
        
        /* -- ANSI_CONSUMABLE_INSERT_FIGURE -- */
        FigureUV ANSI_CONSUMABLE_INSERT_FIGURE { get;}
        
        /* -- FLAT_NAME -- */
        string FLAT_NAME { get;}
        
        /* -- ANSI_FLAT_FIGURE -- */
        FigureUV ANSI_FLAT_FIGURE { get;}
        
        /* -- ANSI_CONVEX_NAME -- */
        string ANSI_CONVEX_NAME { get;}
        
        /* -- ANSI_CONVEX_FIGURE -- */
        FigureUV ANSI_CONVEX_FIGURE { get;}
        
        /* -- CONCAVE_NAME -- */
        string CONCAVE_NAME { get;}
        
        /* -- ANSI_CONCAVE_FIGURE -- */
        FigureUV ANSI_CONCAVE_FIGURE { get;}
        
        /* -- ANSI_FILLET_WITH_FLAT_NAME -- */
        string ANSI_FILLET_WITH_FLAT_NAME { get;}
        
        /* -- ANSI_FILLET_WITH_FLAT_FIGURE -- */
        FigureUV ANSI_FILLET_WITH_FLAT_FIGURE { get;}
        
        /* -- ANSI_FILLET_WITH_CONVEX_NAME -- */
        string ANSI_FILLET_WITH_CONVEX_NAME { get;}
        
        /* -- ANSI_FILLET_WITH_CONVEX_FIGURE -- */
        FigureUV ANSI_FILLET_WITH_CONVEX_FIGURE { get;}
        
        /* -- ANSI_FILLET_WITH_CONCAVE_NAME -- */
        string ANSI_FILLET_WITH_CONCAVE_NAME { get;}
        
        /* -- ANSI_FILLET_WITH_CONCAVE_FIGURE -- */
        FigureUV ANSI_FILLET_WITH_CONCAVE_FIGURE { get;}
        
        /* -- FLAT_CONTOUR_NAME -- */
        string FLAT_CONTOUR_NAME { get;}
        
        /* -- ANSI_FLAT_CONTOUR_FIGURE -- */
        FigureUV ANSI_FLAT_CONTOUR_FIGURE { get;}
        
        /* -- CONVEX_CONTOUR_NAME -- */
        string CONVEX_CONTOUR_NAME { get;}
        
        /* -- ANSI_CONVEX_CONTOUR_FIGURE -- */
        FigureUV ANSI_CONVEX_CONTOUR_FIGURE { get;}
        
        /* -- CONCAVE_CONTOUR_NAME -- */
        string CONCAVE_CONTOUR_NAME { get;}
        
        /* -- ANSI_CONCAVE_CONTOUR_FIGURE -- */
        FigureUV ANSI_CONCAVE_CONTOUR_FIGURE { get;}
        
        /* -- ANSI_FILLET_WITH_FLAT_CONTOUR_NAME -- */
        string ANSI_FILLET_WITH_FLAT_CONTOUR_NAME { get;}
        
        /* -- ANSI_FILLET_WITH_FLAT_CONTOUR_FIGURE -- */
        FigureUV ANSI_FILLET_WITH_FLAT_CONTOUR_FIGURE { get;}
        
        /* -- ANSI_FILLET_WITH_CONVEX_CONTOUR_NAME -- */
        string ANSI_FILLET_WITH_CONVEX_CONTOUR_NAME { get;}
        
        /* -- ANSI_FILLET_WITH_CONVEX_CONTOUR_FIGURE -- */
        FigureUV ANSI_FILLET_WITH_CONVEX_CONTOUR_FIGURE { get;}
        
        /* -- ANSI_FILLET_WITH_CONCAVE_CONTOUR_NAME -- */
        string ANSI_FILLET_WITH_CONCAVE_CONTOUR_NAME { get;}
        
        /* -- ANSI_FILLET_WITH_CONCAVE_CONTOUR_FIGURE -- */
        FigureUV ANSI_FILLET_WITH_CONCAVE_CONTOUR_FIGURE { get;}
        
        /* -- ANSI_DOUBLE_V_GROOVE_SPACER_NAME -- */
        string ANSI_DOUBLE_V_GROOVE_SPACER_NAME { get;}
        
        /* -- ANSI_DOUBLE_V_GROOVE_SPACER_FIGURE -- */
        FigureUV ANSI_DOUBLE_V_GROOVE_SPACER_FIGURE { get;}
        
        /* -- ANSI_DOUBLE_BEVEL_GROOVE_SPACER_NAME -- */
        string ANSI_DOUBLE_BEVEL_GROOVE_SPACER_NAME { get;}
        
        /* -- ANSI_DOUBLE_BEVEL_GROOVE_SPACER_FIGURE -- */
        FigureUV ANSI_DOUBLE_BEVEL_GROOVE_SPACER_FIGURE { get;}
        
        /* -- ANSI_DOUBLE_U_GROOVE_SPACER_NAME -- */
        string ANSI_DOUBLE_U_GROOVE_SPACER_NAME { get;}
        
        /* -- ANSI_DOUBLE_U_GROOVE_SPACER_FIGURE -- */
        FigureUV ANSI_DOUBLE_U_GROOVE_SPACER_FIGURE { get;}
        
        /* -- ANSI_DOUBLE_J_GROOVE_SPACER_NAME -- */
        string ANSI_DOUBLE_J_GROOVE_SPACER_NAME { get;}
        
        /* -- ANSI_DOUBLE_J_GROOVE_SPACER_FIGURE -- */
        FigureUV ANSI_DOUBLE_J_GROOVE_SPACER_FIGURE { get;}
        
        /* -- ANSI_DOUBLE_FLARE_V_SPACER_NAME -- */
        string ANSI_DOUBLE_FLARE_V_SPACER_NAME { get;}
        
        /* -- ANSI_DOUBLE_FLARE_V_SPACER_FIGURE -- */
        FigureUV ANSI_DOUBLE_FLARE_V_SPACER_FIGURE { get;}
        
        /* -- ANSI_DOUBLE_FLARE_BEVEL_SPACER_NAME -- */
        string ANSI_DOUBLE_FLARE_BEVEL_SPACER_NAME { get;}
        
        /* -- ANSI_DOUBLE_FLARE_BEVEL_SPACER_FIGURE -- */
        FigureUV ANSI_DOUBLE_FLARE_BEVEL_SPACER_FIGURE { get;}
    }
}
