using com.fenvovio.jgl;
using com.renvonix.ui;

namespace com.renvonix.drawing.app {
	public partial class EditDrawingCommandMap : ViewDrawingCommandMap {

		/// <summary>
		/// Builds the edit-mode table on top of the view-mode entries the base map provides. Each
		/// entry pairs a command name with a JGL UnaryFunction. The map calls that function with
		/// the drawing browser to build a fresh command object, so nothing is built until the
		/// command is asked for.
		/// </summary>
		public EditDrawingCommandMap() {
			// Every function object is handed this map as its owner. The command itself is built
			// only from the browser passed to execute.
			addCommand("CUT", new bzu(this));
			addCommand("PASTE", new bzv(this));
			addCommand("PASTE_STAMPER", new bzw(this));
			addCommand("UNDO", new bzx(this));
			addCommand("REDO", new bzy(this));
			addCommand("CREATE_CUSTOM_SYMBOL", new bzz(this));
			addCommand("INSERT_CUSTOM_SYMBOL", new caa(this));
			addCommand("MODIFY_SELECTION", new cab(this));
			addCommand("SET_LAYER", new cac(this));
			addCommand("INSERT_NOTE", new cad(this));
			addCommand("INSERT_DATUM", new cae(this));
			addCommand("INSERT_DATUM_TARGET", new caf(this));
			addCommand("INSERT_WELD", new InsertWeldFunction(this));
			addCommand("INSERT_FINISH", new InsertFinishFunction(this));
			addCommand("INSERT_GDT", new InsertGdtFunction(this));
			addCommand("SKETCH_QUICK_DIMENSION", new SketchQuickDimensionFunction(this));
			addCommand("SKETCH_ORDINATE_DIMENSION", new SketchOrdinateDimensionFunction(this));
			addCommand("SKETCH_RECTANGLE_TWOPOINT", new SketchRectangleTwoPointFunction(this));
			addCommand("SKETCH_RECTANGLE_THREEPOINT", new SketchRectangleThreePointFunction(this));
			addCommand("SELECT_SKETCH", new SketchEditFunction(this));
			addCommand("EDIT_FIGURE", new SketchEditSecondFunction(this));
			addCommand("CHANGE_CROSS_HATCH", new ChangeCrossHatchFunction(this));
			addCommand("SKETCH_MODE", new SketchModeFunction(this));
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
			addCommand("SKETCH_LINE", new cbb(this));
			addCommand("SKETCH_NODE", new cbc(this));
			addCommand("SKETCH_BSPLINE_CP", new cbd(this));
			addCommand("SKETCH_BSPLINE_INTERP", new cbe(this));
			addCommand("SKETCH_SPLINE_REF", new cbf(this));
			addCommand("OFFSET_SKETCH", new cbg(this));
			addCommand("MIRROR_SKETCH", new cbh(this));
			addCommand("SKETCH_LINEAR_PATTERN", new cbi(this));
			addCommand("SKETCH_CIRCULAR_PATTERN", new cbj(this));
			addCommand("SKETCH_CONVERT_PRIMITIVE_REGULAR", new cbk(this));
			addCommand("SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION", new cbl(this));
			addCommand("SKETCH_EXTEND", new cbm(this));
			addCommand("TRIM_SKETCH", new cbn(this));
			addCommand("SKETCH_FILLET", new cbo(this));
			addCommand("SKETCH_CHAMFER", new cbp(this));
			addCommand("SKETCH_CONSTRAINTS_HORIZONTAL", new cbq(this));
			addCommand("SKETCH_CONSTRAINTS_VERTICAL", new cbr(this));
			addCommand("SKETCH_CONSTRAINTS_PARALLEL", new cbs(this));
			addCommand("SKETCH_CONSTRAINTS_PERPENDICULAR", new cbt(this));
			addCommand("SKETCH_CONSTRAINTS_TANGENT", new cbu(this));
			addCommand("SKETCH_CONSTRAINTS_EQUAL", new cbv(this));
			addCommand("SKETCH_CONSTRAINTS_COLLINEAR", new cbw(this));
			addCommand("SKETCH_CONSTRAINTS_CONCENTRIC", new cbx(this));
			addCommand("SKETCH_CONSTRAINTS_CORADIAL", new cby(this));
			addCommand("SKETCH_CONSTRAINTS_MIDPOINT", new cbz(this));
			addCommand("SKETCH_CONSTRAINTS_SYMMETRIC", new cca(this));
			addCommand("SKETCH_CONSTRAINTS_INTERSECTION", new ccb(this));
			addCommand("SKETCH_CONSTRAINTS_COINCIDENT", new ccc(this));
			addCommand("SKETCH_CONSTRAINTS_FIXED", new ccd(this));
			addCommand("SKETCH_ANALYZE", new cce(this));
			addCommand("SKETCH_AUTO_DIMENSION", new ccf(this));
			addCommand("POLAR_SNAP_AND_CONSTRAINT_SETTINGS", new ccg(this));
			addCommand("DIRECT_COORDINATE_ENTRY", new cch(this));
			addCommand("SKETCH_TRANSLATION", new cci(this));
			addCommand("SKETCH_ROTATION", new ccj(this));
			addCommand("SKETCH_BSPLINE_MOD_CTRL_PT", new cck(this));
			addCommand("SKETCH_BSPLINE_MOD_CRV_PT", new ccl(this));
			addCommand("SKETCH_BSPLINE_MOD_INS_KNOT", new ccm(this));
			addCommand("SKETCH_BSPLINE_MOD_REM_KNOT", new ccn(this));
			addCommand("DEFINE_TAGGED_FIELDS", new cco(this));
			addCommand("CREATE_LABELTEXT", new ccp(this));
			addCommand("PROPERTIES", new ccq(this));
			addCommand("TOGGLE_REAL_TIME_DIMENSION", new ccr(this));
			addCommand("DELETE", new ccs(this));
			addCommand("MOVE_TO_SHEET", new cct(this));
			addCommand("SHEET_PROPERTIES", new ccu(this));
			addCommand("EDIT_3D_MODEL", new ccv(this));
			addCommand("NEW_SHEET", new ccw(this));
			addCommand("REORDER_SHEET", new ccx(this));
			addCommand("RELATE_BOM", new ccy(this));
			addCommand("UNRELATE_BOM", new ccz(this));
			addCommand("SPLIT_BOM_VIEW", new cda(this));
			addCommand("EDIT_BOM_TABLE", new cdb(this));
			addCommand("HIDE_SELECTION", new cdc(this));
			addCommand("INSERT_BOM_VIEW", new cdd(this));
			addCommand("REPROJECT_DESIGN_DIMENSIONS", new cde(this));
			addCommand("INSERT_CALLOUT", new cdf(this));
			addCommand("INSERT_CENTERS_FOR_VIEW", new cdg(this));
			addCommand("INSERT_CENTER_FOR_EDGE", new cdh(this));
			addCommand("REMOVE_CENTER_FOR_EDGE", new cdi(this));
			addCommand("INSERT_COSMETIC_THREADS_FOR_VIEW", new cdj(this));
			addCommand("INSERT_COSMETIC_THREAD_FOR_HOLE", new cdk(this));
			addCommand("REMOVE_COSMETIC_THREAD_FOR_HOLE", new cdl(this));
			addCommand("INSERT_HOLE_ANNOTATIONS_FOR_VIEW", new cdm(this));
			addCommand("INSERT_HOLE_ANNOTATION_FOR_HOLE", new cdn(this));
			addCommand("REMOVE_HOLE_ANNOTATION_FOR_HOLE", new cdo(this));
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
			addCommand("LAYERS", new cel(this));
			addCommand("REFINE_EDGE", new cem(this));
			addCommand("PROJECT_DRAFT_VIEW", new cen(this));
			addCommand("PROJECT_SHEET_DRAFT_VIEWS", new ceo(this));
			addCommand("REPROJECT_OUTDATED_VIEWS", new cep(this));
			addCommand("MANAGE_DESIGN_PROPERTIES", new ceq(this));
			addCommand("THREE_VIEW", new cer(this));
			addCommand("AUXILLIARY_VIEW", new ces(this));
			addCommand("CMD_PARTIAL_VIEW", new cet(this));
			addCommand("DETAIL_VIEW", new ceu(this));
			addCommand("SECTION_VIEW", new cev(this));
			addCommand("REVERSE_SECTION_VIEW", new cew(this));
			addCommand("BROKEN_VIEW", new cex(this));
			addCommand("BROKEN_VIEW_ITEM", new cey(this));
			addCommand("EXPLODE_BLOCK", new cez(this));
			addCommand("ACTIVATE_TABLE", new cfa(this));
			addCommand("INSERT_GENERAL_TABLE", new cfb(this));
			addCommand("INSERT_ROW_ABOVE", new cfc(this));
			addCommand("INSERT_ROW_BELOW", new cfd(this));
			addCommand("INSERT_COLUMN_LEFT", new cfe(this));
			addCommand("INSERT_COLUMN_RIGHT", new cff(this));
			addCommand("DELETE_ROWS_COLUMNS", new cfg(this));
			addCommand("DELETE_TABLE", new cfh(this));
			addCommand("SET_ROW_HEIGHT", new SetRowHeightFunction(this));
			addCommand("SET_COLUMN_WIDTH", new SetColumnWidthFunction(this));
			addCommand("MERGE", new MergeTableCellsFunction(this));
			addCommand("UNMERGE", new UnmergeTableCellsFunction(this));
			addCommand("CLEAR_CONTENTS", new ClearCellContentsFunction(this));

		} // EditDrawingCommandMap


	/// <summary>
	/// Builds the routed cut command for the browser given to execute. The argument must be a
	/// DrawingBrowser or null. Any other type throws InvalidCastException at the cast, before the
	/// factory is reached.
	/// </summary>
	public class bzu : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			// A null argument passes the cast unchanged, so what happens on null is decided by the
			// factory.
			object _result = RoutedCommandFactory.newCut((DrawingBrowser) @object);
			return _result;
		} // execute

		/// <summary>
		/// Keeps the map that registered this function. Building the command does not read it.
		/// </summary>
		public bzu(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // bzu


	/// <summary>
	/// Builds the routed paste command. It follows the same argument rule as bzu: a DrawingBrowser
	/// or null, otherwise the cast throws.
	/// </summary>
	public class bzv : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			object _result = RoutedCommandFactory.newPaste((DrawingBrowser) @object);
			return _result;
		} // execute

		public bzv(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // bzv


	/// <summary>
	/// Builds the routed stamper paste command. It takes the same browser argument as the other
	/// routed commands.
	/// </summary>
	public class bzw : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			object _result = RoutedCommandFactory.newPasteStamper((DrawingBrowser) @object);
			return _result;
		} // execute

		public bzw(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // bzw


	/// <summary>
	/// Builds the routed undo command for the given browser. Each call returns the object made by
	/// the factory for that call.
	/// </summary>
	public class bzx : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			object _result = RoutedCommandFactory.newUndo((DrawingBrowser) @object);
			return _result;
		} // execute

		public bzx(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // bzx


	/// <summary>
	/// Builds the routed redo command. It pairs with bzx and uses the same DrawingBrowser argument.
	/// </summary>
	public class bzy : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			object _result = RoutedCommandFactory.newRedo((DrawingBrowser) @object);
			return _result;
		} // execute

		public bzy(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // bzy


	/// <summary>
	/// CREATE_CUSTOM_SYMBOL maps to the engineering factory's named-block command. The symbol name
	/// in the table and the block name in the factory refer to the same action.
	/// </summary>
	public class bzz : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			// This uses the engineering factory, not RoutedCommandFactory. It still receives the
			// drawing browser, cast the same way.
			object _result = com.renvonix.engineering.app.EngineeringCommandFactory.newNamedBlock((DrawingBrowser) @object);
			return _result;
		} // execute

		public bzz(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // bzz


	/// <summary>
	/// INSERT_CUSTOM_SYMBOL maps to the engineering factory's insert-block command, the counterpart
	/// of bzz.
	/// </summary>
	public class caa : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			object _result = com.renvonix.engineering.app.EngineeringCommandFactory.newInsertBlock((DrawingBrowser) @object);
			return _result;
		} // execute

		public caa(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // caa


	/// <summary>
	/// MODIFY_SELECTION maps to the engineering factory's edit-selection command for the browser.
	/// </summary>
	public class cab : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			object _result = com.renvonix.engineering.app.EngineeringCommandFactory.newEditSelection((DrawingBrowser) @object);
			return _result;
		} // execute

		public cab(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // cab


	/// <summary>
	/// SET_LAYER maps to the engineering factory's set-layer-selection command. The layer change is
	/// built against the browser, and the factory is given no layer value here.
	/// </summary>
	public class cac : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			object _result = com.renvonix.engineering.app.EngineeringCommandFactory.newSetLayerSelection((DrawingBrowser) @object);
			return _result;
		} // execute

		public cac(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // cac


	/// <summary>
	/// Builds the insert-note command through the engineering factory.
	/// </summary>
	public class cad : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			object _result = com.renvonix.engineering.app.EngineeringCommandFactory.newInsertNote((DrawingBrowser) @object);
			return _result;
		} // execute

		public cad(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // cad


	/// <summary>
	/// Builds the insert-datum command through the engineering factory.
	/// </summary>
	public class cae : UnaryFunction	{
		private EditDrawingCommandMap owner;
		public virtual object execute(object @object) {
			object _result = com.renvonix.engineering.app.EngineeringCommandFactory.newInsertDatum((DrawingBrowser) @object);
			return _result;
		} // execute

		public cae(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
	} // cae


	public partial class caf : UnaryFunction	{
		/// <summary>
		/// Keeps the map that registered this function, as the other function classes do.
		/// </summary>
		private EditDrawingCommandMap owner;
		/// <summary>
		/// Builds the insert-datum-target command through the engineering factory. The argument
		/// must be a DrawingBrowser or null, otherwise the cast throws InvalidCastException.
		/// </summary>
		public virtual object execute(object @object) {
			object _result = com.renvonix.engineering.app.EngineeringCommandFactory.newInsertDatumTarget((DrawingBrowser) @object);
			return _result;
		} // execute

		public caf(EditDrawingCommandMap b)
  		{ 
			owner = b;
		}
		} // caf
	}
}
