/*
 * Binds the edit command names to function objects, each of which turns a DrawingBrowser argument
 * into a command. The constructor fills the map through addCommand, inherited from
 * ViewDrawingCommandMap, and passes the map itself to every function it creates. Each nested
 * function class shown casts its execute argument to DrawingBrowser and passes it to one static
 * factory method. RoutedCommandFactory handles cut, paste and undo/redo, and
 * EngineeringCommandFactory handles symbols, selection, layers, notes and datums. The factory's
 * result is returned unchanged. Because of the cast, execute must receive a DrawingBrowser or
 * null: any other object throws InvalidCastException before a factory is reached.
 */
using com.fenvovio.jgl;
using com.renvonix.ui;

namespace com.renvonix.drawing.app {
	public partial class EditDrawingCommandMap : ViewDrawingCommandMap {

		/// <summary>
		/// Registers every edit command in one pass. The base constructor runs before this body, so
		/// any entries ViewDrawingCommandMap adds while it is constructed already exist; what
		/// happens when a key here repeats an existing one is up to addCommand. Each function
		/// receives this while construction is still under way, so a function should not count on
		/// the map being complete until this constructor returns.
		/// </summary>
		public EditDrawingCommandMap() {
			// Keys are stored exactly as written here. A caller asking for "CUT" reaches this
			// CutFunction, whose execute then builds the command, so a key must match one of these
			// strings to be found.
			addCommand("CUT", new CutFunction(this));
			addCommand("PASTE", new PasteFunction(this));
			addCommand("PASTE_STAMPER", new PasteStamperFunction(this));
			addCommand("UNDO", new UndoFunction(this));
			addCommand("REDO", new RedoFunction(this));
			addCommand("CREATE_CUSTOM_SYMBOL", new CreateCustomSymbolFunction(this));
			addCommand("INSERT_CUSTOM_SYMBOL", new InsertCustomSymbolFunction(this));
			addCommand("MODIFY_SELECTION", new ModifySelectionFunction(this));
			addCommand("SET_LAYER", new SetLayerFunction(this));
			addCommand("INSERT_NOTE", new InsertNoteFunction(this));
			addCommand("INSERT_DATUM", new InsertDatumFunction(this));
			addCommand("INSERT_DATUM_TARGET", new InsertDatumTargetFunction(this));
			addCommand("INSERT_WELD", new InsertWeldFunction(this));
			addCommand("INSERT_FINISH", new InsertFinishFunction(this));
			addCommand("INSERT_GDT", new InsertGdtFunction(this));
			addCommand("SKETCH_QUICK_DIMENSION", new SketchQuickDimensionFunction(this));
			addCommand("SKETCH_ORDINATE_DIMENSION", new SketchOrdinateDimensionFunction(this));
			addCommand("SKETCH_RECTANGLE_TWOPOINT", new SketchRectangleTwoPointFunction(this));
			addCommand("SKETCH_RECTANGLE_THREEPOINT", new SketchRectangleThreePointFunction(this));
			// The key and the class name differ here: SELECT_SKETCH is served by
			// SketchEditFunction and EDIT_FIGURE by SketchEditSecondFunction. Search by class as
			// well as by key when tracing either command.
			addCommand("SELECT_SKETCH", new SketchEditFunction(this));
			addCommand("EDIT_FIGURE", new SketchEditSecondFunction(this));
			addCommand("CHANGE_CROSS_HATCH", new ChangeCrossHatchFunction(this));
			addCommand("SKETCH_MODE", new SketchModeFunction(this));
			// ACTIVATE_VIEW is bound to SketchModeSecondFunction, not to a class named after
			// views. ACTIVATE_SHEET on the next line has its own ActivateSheetFunction.
			addCommand("ACTIVATE_VIEW", new SketchModeSecondFunction(this));
			addCommand("ACTIVATE_SHEET", new ActivateSheetFunction(this));
			addCommand("SKETCH_MODE", new SketchModeThirdFunction(this));
			addCommand("SKETCH_ELLIPSE", new SketchEllipseFunction(this));
			addCommand("SKETCH_ELLIPSEARC", new SketchEllipseArcFunction(this));
			addCommand("SKETCH_POLYGON", new SketchPolygonFunction(this));
			addCommand("SKETCH_DRAG_CIRCLE", new SketchCircleFunction(this));
			addCommand("SKETCH_CIRCLEARC_CENTER_START_END", new SketchCircleArcFunction(this));
			addCommand("SKETCH_CIRCLEARC_THREEPOINT", new SketchCircleArcThreePointFunction(this));
			addCommand("SKETCH_CIRCLEARC_TANGENT", new SketchCircleArcTangentFunction(this));
			addCommand("SKETCH_LINE", new SketchLineFunction(this));
			addCommand("SKETCH_NODE", new SketchNodeFunction(this));
			addCommand("SKETCH_BSPLINE_CP", new SketchBSplineCpFunction(this));
			addCommand("SKETCH_BSPLINE_INTERP", new SketchBSplineInterpFunction(this));
			addCommand("SKETCH_SPLINE_REF", new SketchSplineRefFunction(this));
			addCommand("OFFSET_SKETCH", new OffsetSketchFunction(this));
			addCommand("MIRROR_SKETCH", new MirrorSketchFunction(this));
			addCommand("SKETCH_LINEAR_PATTERN", new SketchLinearPatternFunction(this));
			addCommand("SKETCH_CIRCULAR_PATTERN", new SketchCircularPatternFunction(this));
			addCommand("SKETCH_CONVERT_PRIMITIVE_REGULAR", new SketchConvertPrimitiveRegularFunction(this));
			addCommand("SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION", new SketchConvertPrimitiveConstructionFunction(this));
			addCommand("SKETCH_EXTEND", new SketchExtendFunction(this));
			addCommand("TRIM_SKETCH", new TrimSketchFunction(this));
			addCommand("SKETCH_FILLET", new SketchFilletFunction(this));
			addCommand("SKETCH_CHAMFER", new SketchChamferFunction(this));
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
			addCommand("SKETCH_ANALYZE", new SketchAnalyzeFunction(this));
			addCommand("SKETCH_AUTO_DIMENSION", new SketchAutoDimensionFunction(this));
			addCommand("POLAR_SNAP_AND_CONSTRAINT_SETTINGS", new PolarSnapAndConstraintSettingsFunction(this));
			addCommand("DIRECT_COORDINATE_ENTRY", new DirectCoordinateEntryFunction(this));
			addCommand("SKETCH_TRANSLATION", new SketchTranslationFunction(this));
			addCommand("SKETCH_ROTATION", new SketchRotationFunction(this));
			addCommand("SKETCH_BSPLINE_MOD_CTRL_PT", new SketchBSplineModCtrlPtFunction(this));
			addCommand("SKETCH_BSPLINE_MOD_CRV_PT", new SketchBSplineModCrvPtFunction(this));
			addCommand("SKETCH_BSPLINE_MOD_INS_KNOT", new SketchBSplineModInsKnotFunction(this));
			addCommand("SKETCH_BSPLINE_MOD_REM_KNOT", new SketchBSplineModRemKnotFunction(this));
			addCommand("DEFINE_TAGGED_FIELDS", new DefineTaggedFieldsFunction(this));
			addCommand("CREATE_LABELTEXT", new CreateLabelTextFunction(this));
			// PROPERTIES uses PropertiesFunction, while ENGINEERING_PROPERTIES further down uses
			// ShowPropertiesFunction. The two keys are served by two separate classes.
			addCommand("PROPERTIES", new PropertiesFunction(this));
			addCommand("TOGGLE_REAL_TIME_DIMENSION", new ToggleRealTimeDimensionFunction(this));
			addCommand("DELETE", new DeleteFunction(this));
			addCommand("MOVE_TO_SHEET", new MoveToSheetFunction(this));
			addCommand("SHEET_PROPERTIES", new SheetPropertiesFunction(this));
			addCommand("EDIT_3D_MODEL", new Edit3DModelFunction(this));
			addCommand("NEW_SHEET", new NewSheetFunction(this));
			addCommand("REORDER_SHEET", new ReorderSheetFunction(this));
			addCommand("RELATE_BOM", new RelateBOMFunction(this));
			addCommand("UNRELATE_BOM", new UnrelateBOMFunction(this));
			addCommand("SPLIT_BOM_VIEW", new SplitBOMViewFunction(this));
			addCommand("EDIT_BOM_TABLE", new EditBOMTableFunction(this));
			// HIDE_SELECTION is bound to HideSelectionSecondFunction, while
			// HIDE_DESIGN_IN_DRAWING_VIEW further down is bound to HideSelectionFunction. Swapping
			// these similar names would move behaviour from one key to the other.
			addCommand("HIDE_SELECTION", new HideSelectionSecondFunction(this));
			// INSERT_BOM_VIEW and CMD_BILL_OF_MATERIALS below use two different classes,
			// InsertBOMViewFunction and BOMInsertViewFunction, whose names differ only in word
			// order.
			addCommand("INSERT_BOM_VIEW", new InsertBOMViewFunction(this));
			addCommand("REPROJECT_DESIGN_DIMENSIONS", new ReprojectDesignDimensionsFunction(this));
			addCommand("INSERT_CALLOUT", new InsertCalloutFunction(this));
			addCommand("INSERT_CENTERS_FOR_VIEW", new InsertCentersForViewFunction(this));
			addCommand("INSERT_CENTER_FOR_EDGE", new InsertCenterForEdgeFunction(this));
			addCommand("REMOVE_CENTER_FOR_EDGE", new RemoveCenterForEdgeFunction(this));
			addCommand("INSERT_COSMETIC_THREADS_FOR_VIEW", new InsertCosmeticThreadsForViewFunction(this));
			addCommand("INSERT_COSMETIC_THREAD_FOR_HOLE", new InsertCosmeticThreadForHoleFunction(this));
			addCommand("REMOVE_COSMETIC_THREAD_FOR_HOLE", new RemoveCosmeticThreadForHoleFunction(this));
			addCommand("INSERT_HOLE_ANNOTATIONS_FOR_VIEW", new InsertHoleAnnotationsForViewFunction(this));
			addCommand("INSERT_HOLE_ANNOTATION_FOR_HOLE", new InsertHoleAnnotationForHoleFunction(this));
			addCommand("REMOVE_HOLE_ANNOTATION_FOR_HOLE", new RemoveHoleAnnotationForHoleFunction(this));
			addCommand("INSERT_EXTERNAL_THREAD_CALLOUTS_FOR_VIEW", new InsertExternalThreadCalloutsForViewFunction(this));
			addCommand("INSERT_EXTERNAL_THREAD_CALLOUT_FOR_BOSS", new InsertExternalThreadCalloutForBossFunction(this));
			addCommand("REMOVE_EXTERNAL_THREAD_CALLOUT_FOR_BOSS", new RemoveExternalThreadCalloutForBossFunction(this));
			addCommand("ENGINEERING_PROPERTIES", new ShowPropertiesFunction(this));
			addCommand("RENAME", new RenameFunction(this));
			addCommand("SHOW_HIDDEN_LINES", new ShowHiddenLinesFunction(this));
			addCommand("SHOW_TANGENT_EDGES", new ShowTangentEdgesFunction(this));
			addCommand("SHOW_EXPLODED_AUX_DATA", new ShowExplodedViewAuxDataFunction(this));
			addCommand("CREATE_DEPENDENT_VIEWS", new CreateDependentViewsFunction(this));
			addCommand("TOGGLE_GRID", new ToggleGridFunction(this));
			addCommand("SNAP_GRID", new SnapToGridFunction(this));
			addCommand("TOGGLE_VIEW_DESIGN_PROJECTION", new ToggleViewDesignProjectionFunction(this));
			addCommand("TOGGLE_VIEW_DESIGN_SECTION", new ToggleViewDesignSectionFunction(this));
			addCommand("SHOW_VIEW_DESIGN_IN_EXPLORER", new ShowViewDesignInExplorerFunction(this));
			addCommand("HIDE_DESIGN_IN_DRAWING_VIEW", new HideSelectionFunction(this));
			addCommand("SCALE", new ScaleFunction(this));
			addCommand("EQUATION", new EditEquationFunction(this));
			addCommand("EDIT_DIMENSION", new EditDimensionFunction(this));
			addCommand("BREAK_ALIGNMENT", new BreakAlignmentFunction(this));
			addCommand("CMD_BILL_OF_MATERIALS", new BOMInsertViewFunction(this));
			addCommand("INSERT_IMAGE", new InsertImageCommandFunction(this));
			addCommand("CMD_DIMENSION_STYLES", new EditDimensionStylesFunction(this));
			addCommand("LAYERS", new LayersFunction(this));
			addCommand("REFINE_EDGE", new RefineEdgeFunction(this));
			addCommand("PROJECT_DRAFT_VIEW", new ProjectDraftViewFunction(this));
			addCommand("PROJECT_SHEET_DRAFT_VIEWS", new ProjectSheetDraftViewsFunction(this));
			addCommand("REPROJECT_OUTDATED_VIEWS", new ReprojectOutdatedViewsFunction(this));
			addCommand("MANAGE_DESIGN_PROPERTIES", new ManageDesignPropertiesFunction(this));
			addCommand("THREE_VIEW", new ThreeViewFunction(this));
			addCommand("AUXILLIARY_VIEW", new AuxiliaryViewFunction(this));
			addCommand("CMD_PARTIAL_VIEW", new PartialViewFunction(this));
			addCommand("DETAIL_VIEW", new DetailViewFunction(this));
			addCommand("SECTION_VIEW", new SectionViewFunction(this));
			addCommand("REVERSE_SECTION_VIEW", new ReverseSectionViewFunction(this));
			addCommand("BROKEN_VIEW", new BrokenViewFunction(this));
			addCommand("BROKEN_VIEW_ITEM", new BrokenViewItemFunction(this));
			addCommand("EXPLODE_BLOCK", new ExplodeBlockFunction(this));
			addCommand("ACTIVATE_TABLE", new ActivateTableFunction(this));
			addCommand("INSERT_GENERAL_TABLE", new InsertGeneralTableFunction(this));
			addCommand("INSERT_ROW_ABOVE", new InsertRowAboveFunction(this));
			addCommand("INSERT_ROW_BELOW", new InsertRowBelowFunction(this));
			addCommand("INSERT_COLUMN_LEFT", new InsertColumnLeftFunction(this));
			addCommand("INSERT_COLUMN_RIGHT", new InsertColumnRightFunction(this));
			addCommand("DELETE_ROWS_COLUMNS", new DeleteRowsColumnsFunction(this));
			addCommand("DELETE_TABLE", new DeleteTableFunction(this));
			addCommand("SET_ROW_HEIGHT", new SetRowHeightFunction(this));
			addCommand("SET_COLUMN_WIDTH", new SetColumnWidthFunction(this));
			addCommand("MERGE", new MergeTableCellsFunction(this));
			addCommand("UNMERGE", new UnmergeTableCellsFunction(this));
			addCommand("CLEAR_CONTENTS", new ClearCellContentsFunction(this));

		} // EditDrawingCommandMap


	/// <summary>
	/// Turns the CUT key into a routed cut command for the browser it is given. The cast decides
	/// the input range: a DrawingBrowser passes through, null stays null and reaches newCut as
	/// null, and any other object throws InvalidCastException.
	/// </summary>
	public class CutFunction : UnaryFunction	{
		/// <summary>
		/// Set once by the constructor to the map that registered this function, giving it a path
		/// back to that map.
		/// </summary>
		private EditDrawingCommandMap owner;
		/// <summary>
		/// Returns whatever newCut returns, typed as object, so the caller must cast the result to
		/// the command type it expects.
		/// </summary>
		public virtual object execute(object @object) {
			return RoutedCommandFactory.newCut((DrawingBrowser) @object);
		} // execute

		/// <summary>
		/// Called from the map's constructor with this, so b is the map while it is still being
		/// built.
		/// </summary>
		public CutFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // CutFunction


	/// <summary>
	/// Builds the routed paste command. It follows the same argument rule as CutFunction: a DrawingBrowser
	/// or null, otherwise the cast throws.
	/// </summary>
	public class PasteFunction : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			return RoutedCommandFactory.newPaste((DrawingBrowser) @object);
		} // execute

		public PasteFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // PasteFunction


	/// <summary>
	/// PASTE_STAMPER differs from PasteFunction only in the factory method it calls,
	/// newPasteStamper; the argument rule and the owner field are the same.
	/// </summary>
	public class PasteStamperFunction : UnaryFunction	{
		private EditDrawingCommandMap owner;
		/// <summary>
		/// A browser of the wrong type fails at the cast, before newPasteStamper is called.
		/// </summary>
		public virtual object execute(object @object) {
			return RoutedCommandFactory.newPasteStamper((DrawingBrowser) @object);
		} // execute

		public PasteStamperFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // PasteStamperFunction


	/// <summary>
	/// Builds the routed undo command for the given DrawingBrowser. RedoFunction below mirrors it
	/// with newRedo and takes the same argument.
	/// </summary>
	public class UndoFunction : UnaryFunction	{
		private EditDrawingCommandMap owner;
		/// <summary>
		/// The same browser object is expected here and by RedoFunction, so the two commands are
		/// built from one argument type.
		/// </summary>
		public virtual object execute(object @object) {
			return RoutedCommandFactory.newUndo((DrawingBrowser) @object);
		} // execute

		public UndoFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // UndoFunction


	/// <summary>
	/// Builds the routed redo command. It pairs with UndoFunction and uses the same DrawingBrowser argument.
	/// </summary>
	public class RedoFunction : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			return RoutedCommandFactory.newRedo((DrawingBrowser) @object);
		} // execute

		public RedoFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // RedoFunction


	/// <summary>
	/// CREATE_CUSTOM_SYMBOL is bound to the engineering factory's named-block command. From here on
	/// the functions call EngineeringCommandFactory by its full namespace, because that namespace
	/// is not brought in by this file's using directives.
	/// </summary>
	public class CreateCustomSymbolFunction : UnaryFunction	{
		private EditDrawingCommandMap owner;
		/// <summary>
		/// Forwards the cast browser to newNamedBlock and returns its result without inspecting it.
		/// </summary>
		public virtual object execute(object @object) {
			return com.renvonix.engineering.app.EngineeringCommandFactory.newNamedBlock((DrawingBrowser) @object);
		} // execute

		public CreateCustomSymbolFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // CreateCustomSymbolFunction


	/// <summary>
	/// INSERT_CUSTOM_SYMBOL maps to the engineering factory's insert-block command, the counterpart
	/// of CreateCustomSymbolFunction.
	/// </summary>
	public class InsertCustomSymbolFunction : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertBlock((DrawingBrowser) @object);
		} // execute

		public InsertCustomSymbolFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // InsertCustomSymbolFunction


	/// <summary>
	/// MODIFY_SELECTION is bound to newEditSelection. The key and the factory method use different
	/// words, so search for both when tracing this command.
	/// </summary>
	public class ModifySelectionFunction : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			return com.renvonix.engineering.app.EngineeringCommandFactory.newEditSelection((DrawingBrowser) @object);
		} // execute

		public ModifySelectionFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // ModifySelectionFunction


	/// <summary>
	/// SET_LAYER calls newSetLayerSelection. The argument rule matches the other functions: a
	/// DrawingBrowser or null, otherwise the cast throws.
	/// </summary>
	public class SetLayerFunction : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			return com.renvonix.engineering.app.EngineeringCommandFactory.newSetLayerSelection((DrawingBrowser) @object);
		} // execute

		public SetLayerFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // SetLayerFunction


	/// <summary>
	/// INSERT_NOTE forwards the browser to newInsertNote and returns that factory's command
	/// unchanged.
	/// </summary>
	public class InsertNoteFunction : UnaryFunction	{
		private EditDrawingCommandMap owner;
		/// <summary>
		/// Any conversion or checking of the browser beyond the cast is left to the factory method.
		/// </summary>
		public virtual object execute(object @object) {
			return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertNote((DrawingBrowser) @object);
		} // execute

		public InsertNoteFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // InsertNoteFunction


	/// <summary>
	/// INSERT_DATUM calls newInsertDatum. INSERT_DATUM_TARGET is served by the separate class
	/// below, which calls newInsertDatumTarget.
	/// </summary>
	public class InsertDatumFunction : UnaryFunction	{
		private EditDrawingCommandMap owner;
		/// <summary>
		/// The result is the factory's object as is; no wrapping or null check happens here.
		/// </summary>
		public virtual object execute(object @object) {
			return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertDatum((DrawingBrowser) @object);
		} // execute

		public InsertDatumFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // InsertDatumFunction


	public partial class InsertDatumTargetFunction : UnaryFunction	{
		/// <summary>
		/// This class is declared partial, so other declarations of it may add members. This part
		/// supplies the owner field, execute and the constructor.
		/// </summary>
		private EditDrawingCommandMap owner;
		/// <summary>
		/// Casts and forwards like the other functions: a non-DrawingBrowser argument throws
		/// InvalidCastException, and null reaches newInsertDatumTarget as null.
		/// </summary>
		public virtual object execute(object @object) {
			return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertDatumTarget((DrawingBrowser) @object);
		} // execute

		/// <summary>
		/// Like the other constructors here, this one only stores the registering map. It is run
		/// once, when the map's constructor registers INSERT_DATUM_TARGET.
		/// </summary>
		public InsertDatumTargetFunction(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
		} // InsertDatumTargetFunction
	}
}
