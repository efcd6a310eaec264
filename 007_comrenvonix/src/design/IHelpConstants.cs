/*
 * Holds string constants, each naming the location of a help page as a folder path and an .htm
 * file name, keyed by a user action or dialog in the design application. Every member is a public
 * const string on an interface marked as a Java interface, so callers read them by name without
 * any instance. C# const values are copied into the code that uses them when that code is
 * compiled, so changing a path here takes effect only after the code that depends on it is
 * rebuilt.
 */
namespace com.renvonix.design
{
   /// <summary>
   /// Defines constant values for locations of help documentation
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 public interface IHelpConstants
	 {
	 /// <summary>
	 /// Entries in this file are verbatim (@) literals, so no character inside them is read as an
	 /// escape sequence.
	 /// </summary>
	 public const string ABOUT_ESOLID_HELP = @"introduction/UGIntroduction.htm";
	 
	 /// <summary>
	 /// The path keeps its spaces as part of the folder name, "setting up the environment", exactly
	 /// as written.
	 /// </summary>
	 public const string CUSTOM_ORIENTATIONS_HELP = @"setting up the environment/UGCustom_Orientations.htm";
	 
	 /// <summary>
	 /// The BOSS_* group points into the "working with features" folder, except the cylinder entry,
	 /// which points into the "sketches" folder.
	 /// </summary>
	 public const string BOSS_BOX_HELP = @"working with features/UGBox.htm";
	 
	 public const string BOSS_CYLINDER_HELP = @"sketches/UGCreating_cylinders.htm";
	 
	 public const string BOSS_EXTRUDE_HELP = @"working with features/UGExtrude_Boss_dialog_box.htm";
	 
	 public const string BOSS_LOFT_HELP = @"working with features/UGLoft_Boss_dialog_box00000140.htm";
	 
	 public const string BOSS_REVOLVE_HELP = @"working with features/UGRevolve_Boss_dialog_box.htm";
	 
	 public const string BOSS_SWEEP_HELP = @"working with features/UGSweep_Boss_dialog_box.htm";
	 
	 public const string CHAMFER_EDGE_HELP = @"";
	 
	 public const string CHAMFER_VERTEX_HELP = @"";
	 
	 public const string CLOSE_WINDOW_HELP = @"";

	 public const string CREATE_NAMED_BLOCK_HELP = @"";

	 public const string COLLABORATE_HELP = @"";

	 public const string CONNECT_TO_SERVER_HELP = @"";

	 public const string COPY_HELP = @"";

	 public const string CUT_HELP = @"";

	 public const string CUT_BOX_HELP = @"";

	 public const string CUT_CYLINDER_HELP = @"";

	 /// <summary>
	 /// Some CUT_* paths use backslash separators. Because the literal is verbatim, the single
	 /// backslash between folder and file name stays one literal character in the value.
	 /// </summary>
	 public const string CUT_EXTRUDE_HELP = @"working with features\UGExtrude_Cut_dialog_box.htm";

	 public const string CUT_HOLE_HELP = @"working with features\UGInsert_Hole_dialog_box.htm";

	 public const string CUT_LOFT_HELP = @"";

	 /// <summary>
	 /// The revolve and sweep cut entries follow the same folder-backslash-file form as the extrude
	 /// and hole entries above.
	 /// </summary>
	 public const string CUT_REVOLVE_HELP = @"working with features\UGRevolve_Cut_dialog_box.htm";

	 public const string CUT_SHELL_HELP = @"";

	 public const string CUT_SWEEP_HELP = @"working with features\UGSweep_Cut_dialog_box.htm";

	 public const string DELETE_HELP = @"";

	 public const string DEMO_HELP = @"";

	 public const string DEMO_DCM_HELP = @"";

	 public const string DESIGN_PROPERTIES_HELP = @"";

	 public const string DESIGN_QUERY_HELP = @"";

	 public const string DIMENSION_ATTRIBUTES_HELP = @"";

	 public const string DRAFT_BOSS_HELP = @"";

	 public const string EDIT_CONFIGURATIONS_HELP = @"";

	 public const string EDIT_SKETCH_HELP = @"";

	 public const string EXIT_APPLICATION_HELP = @"";

	 public const string EXPORT_FILE_HELP = @"";

	 public const string IMPORT_FILE_HELP = @"";

	 public const string FILLET_EDGE_HELP = @"";

	 public const string HELP_CONTENTS_HELP = @"";

	 public const string HELP_INDEX_HELP = @"";

	 public const string HELP_SEARCH_HELP = @"";

	 public const string HORIZONTAL_DIMENSION_HELP = @"";

	 /// <summary>
	 /// The AXIS_* names cover four ways of placing an axis: center, edge, planes and points.
	 /// </summary>
	 public const string AXIS_CENTER_HELP = @"";

	 public const string AXIS_EDGE_HELP = @"";

	 public const string AXIS_PLANES_HELP = @"";

	 public const string AXIS_POINTS_HELP = @"";

	 public const string INSERT_CENTER_MARK_HELP = @"";

	 public const string INSERT_DATUM_HELP = @"";

	 public const string INSERT_DATUM_TARGET_HELP = @"";

	 public const string INSERT_DESIGN_HELP = @"";

	 public const string INSERT_HELIX_HELP = @"";

	 public const string INSERT_NOTE_HELP = @"";

	 public const string INSERT_SYMBOL_HELP = @"";

	 public const string INSERT_THREAD_HELP = @"";

	 public const string INSERT_TOLERANCE_SYMBOL_HELP = @"";

	 public const string INSERT_WELD_HELP = @"";

	 public const string LASSO_HELP = @"";

	 public const string MANAGE_TEAMS_HELP = @"";

	 public const string MATE_DESIGNS_HELP = @"";

	 public const string MIRROR_SKETCH_HELP = @"";

	 public const string MODIFY_SELECTION_HELP = @"";
	 
	 public const string MOLD_CAVITY_HELP = @"";
	 
	 public const string MOVE_PART_HELP = @"";

	 public const string NAMED_BLOCK_HELP = @"";

	 public const string NEW_DESIGN_ASSEMBLY_HELP = @"";

	 public const string NEW_DESIGN_PART_HELP = @"";

	 public const string NEW_DRAWING_HELP = @"";

	 public const string NEW_SKETCH_HELP = @"";

	 public const string NEXT_WINDOW_HELP = @"";

	 public const string OFFSET_SKETCH_HELP = @"";

	 public const string OPEN_DESIGN_HELP = @"";

	 public const string OPEN_MAILBOX_BROWSER_HELP = @"";

	 public const string OPEN_REPOSITORY_BROWSER_HELP = @"";

	 public const string PAGE_SETUP_HELP = @"";

	 public const string PAN_MODE_HELP = @"";

	 public const string PASTE_HELP = @"";

	 /// <summary>
	 /// The PLANE_* names cover three ways of placing a plane: angle, face and offset.
	 /// </summary>
	 public const string PLANE_ANGLE_HELP = @"";

	 public const string PLANE_FACE_HELP = @"";

	 public const string PLANE_OFFSET_HELP = @"";

	 public const string TOGGLE_COORDINATE_ENTRY_HELP = @"";

	 public const string PREVIOUS_WINDOW_HELP = @"";

	 public const string PRINT_DESIGN_HELP = @"";

	 public const string PRINT_PREVIEW_HELP = @"";

	 public const string PROFILE_OPTIONS_HELP = @"";

	 public const string QUICK_DIMENSION_HELP = @"";

	 public const string REDO_HELP = @"";

	 public const string REGENERATE_HELP = @"";

	 public const string SAVE_DESIGN_HELP = @"";

	 public const string SAVE_DESIGN_AS_HELP = @"";

	 public const string SELECTALL_HELP = @"";

	 public const string SET_FLAT_SHADING_HELP = @"";
	
	 public const string SET_SHADING_HELP = @"";

	 public const string SET_GRAYLINE_HELP = @"";

	 public const string SET_HIDDEN_HELP = @"";

	 public const string SET_LINE_REMOVED_HELP = @"";

	 /// <summary>
	 /// The SET_ORIENTATION_* entries run through the six view directions, then dimetric, isometric
	 /// and normal views.
	 /// </summary>
	 public const string SET_ORIENTATION_BACK_HELP = @"";

	 public const string SET_ORIENTATION_BOTTOM_HELP = @"";

	 public const string SET_ORIENTATION_DIMETRIC_HELP = @"";

	 public const string SET_ORIENTATION_FRONT_HELP = @"";

	 public const string SET_ORIENTATION_ISOMETRIC_HELP = @"";

	 public const string SET_ORIENTATION_LEFT_HELP = @"";

	 public const string SET_ORIENTATION_NORMAL_HELP = @"";

	 public const string SET_ORIENTATION_RIGHT_HELP = @"";

	 public const string SET_ORIENTATION_TOP_HELP = @"";

	 /// <summary>
	 /// The projection entries (orthographic, perspective) and the display style entries around
	 /// them (shaded, wireframe, hidden, grayline) are grouped under the SET_ prefix.
	 /// </summary>
	 public const string SET_ORTHOGRAPHIC_HELP = @"";

	 public const string SET_PERSPECTIVE_HELP = @"";

	 public const string SET_ROTATE_MODE_HELP = @"";

	 public const string SET_SHADED_HELP = @"";

	 public const string SET_WIREFRAME_HELP = @"";

	 /// <summary>
	 /// The SKETCH_* group spans drawing shapes, patterns, dimensions and constraints in sketch
	 /// mode.
	 /// </summary>
	 public const string SKETCH_ANGLE_DIMENSION_HELP = @"";

	 public const string SKETCH_CHAMFER_HELP = @"";

	 public const string SKETCH_CIRCLE_2POINT_HELP = @"";

	 public const string SKETCH_CIRCLE_3POINT_HELP = @"";

	 public const string SKETCH_CIRCLEARC_CENTER_START_END_HELP = @"";

	 public const string SKETCH_CIRCLEARC_3POINT_HELP = @"";

	 public const string SKETCH_CIRCULAR_PATTERN_HELP = @"";

	 public const string SKETCH_COMPLEX_HELP = @"";

	 public const string SKETCH_COMPOSITE_HELP = @"";

	 public const string SKETCH_DISTANCE_DIMENSION_HELP = @"";

	 public const string SKETCH_DRAG_CIRCLE_HELP = @"";

	 public const string SKETCH_EDIT_HELP = @"";

	 public const string SKETCH_ELLIPSE_HELP = @"";

	 public const string SKETCH_ELLIPSEARC_HELP = @"";

	 public const string SKETCH_EXTEND_HELP = @"";

	 public const string SKETCH_FILLET_HELP = @"";

	 public const string SKETCH_LINE_HELP = @"";

	 public const string SKETCH_LINEAR_PATTERN_HELP = @"";

	 public const string SKETCH_MODE_HELP = @"";

	 public const string SKETCH_NGON_HELP = @"";

	 public const string SKETCH_OPEN_POLYGON_HELP = @"";

	 public const string SKETCH_POLYGON_HELP = @"";

	 public const string SKETCH_POLYLINE_HELP = @"";

	 public const string SKETCH_CONSTRAINTS_HELP = @"";

	 public const string SKETCH_CONSTRAINTS_DISPLAY_HELP = @"";

	 public const string SKETCH_QUICK_DIMENSION_HELP = @"";

	 public const string SKETCH_ORDINATE_DIMENSION_HELP = @"";

	 public const string SKETCH_RECTANGLE_HELP = @"";

	 public const string SKETCH_ROTATED_DISTANCE_HELP = @"";

	 public const string SKETCH_SPLINE_HELP = @"";

	 /// <summary>
	 /// The SNAP_* group has one entry per snap target: center, endpoint, grid, intersection,
	 /// midpoint, nearest, perpendicular, quadrant and tangent.
	 /// </summary>
	 public const string SNAP_CENTER_HELP = @"";

	 public const string SNAP_ENDPOINT_HELP = @"";

	 public const string SNAP_GRID_HELP = @"";

	 public const string SNAP_INTERSECTION_HELP = @"";

	 public const string SNAP_MIDPOINT_HELP = @"";

	 public const string SNAP_NEAREST_HELP = @"";

	 public const string SNAP_PERPENDICULAR_HELP = @"";

	 public const string SNAP_QUADRANT_HELP = @"";

	 public const string SNAP_TANGENT_HELP = @"";

	 public const string STORED_FEATURE_HELP = @"";

	 /// <summary>
	 /// The THIN_* group mirrors the BOSS_* and CUT_* groups for thin-wall variants. Where a path
	 /// is set, it uses the backslash form seen in the CUT_* entries.
	 /// </summary>
	 public const string THIN_BOSS_EXTRUDE_HELP = @"sketches\UGExtrude_Boss_dialog_box_thin_wal.htm";

	 public const string THIN_BOSS_LOFT_HELP = @"";

	 public const string THIN_BOSS_REVOLVE_HELP = @"working with features\UGRevolve_Cut_dialog_box_thin_wall.htm";

	 public const string THIN_BOSS_SWEEP_HELP = @"";

	 /// <summary>
	 /// The thin cut extrude page name is the cut extrude page name with a "_thin_wall" suffix, in
	 /// the same folder.
	 /// </summary>
	 public const string THIN_CUT_EXTRUDE_HELP = @"working with features\UGExtrude_Cut_dialog_box_thin_wall.htm";

	 public const string THIN_CUT_LOFT_HELP = @"working with features\UGLoft_Cut_dialog_box.htm";

	 public const string THIN_CUT_REVOLVE_HELP = @"";

	 public const string THIN_CUT_SWEEP_HELP = @"";

	 /// <summary>
	 /// The TOGGLE_* entries name on/off switches for windows, such as chat, design explorer and
	 /// hint viewer, and for display elements, such as centers, planes, sketches and wireframe.
	 /// </summary>
	 public const string TOGGLE_APPLICANTS_WINDOW_HELP = @"";

	 public const string TOGGLE_CENTERS_HELP = @"";

	 public const string TOGGLE_CHAT_WINDOW_HELP = @"";

	 public const string TOGGLE_DESIGN_EXPLORER_HELP = @"";

	 public const string TOGGLE_FREE_PASSES_WINDOW_HELP = @"";

	 public const string TOGGLE_HINT_VIEWER_HELP = @"";
	
	 public const string TOGGLE_PLANES_HELP = @"";

	 public const string TOGGLE_SELECT_HELP = @"";

	 public const string TOGGLE_SKETCHES_HELP = @"";

	 public const string TOGGLE_WIREFRAME_HELP = @"";

	 public const string TRACE_HELP = @"";

	 public const string TRIM_SKETCH_HELP = @"";

	 public const string TWOD_THREED_HELP = @"";

	 public const string UNDO_HELP = @"";

	 public const string VERTICAL_DIMENSION_HELP = @"";

	 public const string WEB_SITE_HELP = @"";

	 /// <summary>
	 /// The ZOOM_* group closes the list with the view zoom actions: fit, in, mode, out, rectangle
	 /// and selection.
	 /// </summary>
	 public const string ZOOM_FIT_HELP = @"";

	 public const string ZOOM_IN_HELP = @"";

	 public const string ZOOM_MODE_HELP = @"";

	 public const string ZOOM_OUT_HELP = @"";

	 public const string ZOOM_RECTANGLE_HELP = @"";

	 public const string ZOOM_SELECTION_HELP = @"";

   } /* end class IHelpConstants */
}
