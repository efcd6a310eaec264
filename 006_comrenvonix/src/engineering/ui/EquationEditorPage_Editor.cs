/*
 * Shows the parameters of an engineering session in a three-column grid (name, equation, result)
 * and lets the user filter, search, add, modify, delete, re-link, import and export them as CSV.
 * Data reaches the grid through ParameterPresenter, which caches a filtered parameter sequence and
 * fills each cell on demand. Edits go back to the session through ParameterEquationDecorator for
 * in-grid editing, or through AddModifyPage and its InnerEquationDecorator for the floating
 * add/modify window. When its handle is created the page opens a parameter transaction unless one
 * is already open, and processOk closes or processCancel cancels only a transaction it opened
 * itself. The nested classes share the page's allowCommit, isAddModifyDialogVisible, helperDialog,
 * session and a name-keyed validity map, which turns invalid equations red.
 */
#pragma warning disable 109


namespace com.renvonix.engineering.ui
{
	using System.Collections.Generic;
	using com.renvonix.engineering.client;
	using com.renvonix.client;
	using com.renvonix.collaboration.ui;
	using com.renvonix.parametrics;
	using com.renvonix.executive.locale;
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using com.renvonix.utils;
	using com.renvonix.engineering.app;
	using com.renvonix.ui;
	using com.renvonix.ui.grid;
	using com.ms.win32;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.data;
	using com.ms.wfc.ui;
	using com.fenvovio.jgl.algorithms;
	using com.fenvovio.jgl.adapters;
	using com.renvonix.design;
	using ui = com.ms.wfc.ui;
	/// <summary>
	///<para> This is the main Equation Edit Page. It is able to do the job itself, without the mediator if the user desires. </para>
	/// <para>Note that since we cannot inherit from both StandardPage and EquationEditorMediator, the implementation is much more
	/// complex than what would otherwise be expected when using the mediator design pattern.</para>
	/// </summary>
	public partial class EquationEditorPage : StandardPage, IDialogObserver, IParametricsConstants
	{
		/// <summary>
		/// Filled once by the static constructor from the locale's list separator. Export joins
		/// fields with it and processForCSVDelimiter tests for it; parseCSVFile reads the list
		/// separator again at parse time instead.
		/// </summary>
		private static readonly string DELIMITER_CSV;
		private const string DOUBLE_QUOTE = "\"";
		/// <summary>
		/// Column indices. They must match the order passed to equationGrid.setColumns in initForm
		/// (name, equation, result), because every cell lookup in this class uses these constants.
		/// </summary>
		private const int NAME_COLUMN = 0;
		private const int EQUATION_COLUMN = 1;
		private const int RESULT_COLUMN = 2;
		/// <summary>
		/// View filter modes. The values match the order of the items given to viewCombo.setItems,
		/// and onViewTypeChanged passes the combo's selected index straight to the presenter.
		/// </summary>
		private const int VIEW_PARAMS_ALL = 0;
		private const int VIEW_PARAMS_EQNS = 1;
		private const int VIEW_PARAMS_UNUSED = 2;
		/// <summary>
		/// Maps a parameter name to a java Boolean that is true when its equation is valid.
		/// updateValidityMap clears and refills it. A name with no entry reads as valid, and
		/// because the key is the name, the map is rebuilt after a rename.
		/// </summary>
		private com.fenvovio.jgl.HashMap validityMap = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// Cleared by EquationGrid.processDialogKey when Escape is pressed during a cell edit.
		/// ParameterEquationDecorator.setParameterValue then skips the session write and sets it
		/// back to true, so one Escape discards exactly one commit.
		/// </summary>
		private bool allowCommit = true;
		private EquationDecorator decorator = null;
		/// <summary>
		/// Placeholder written for an export field that has no equation, comment or driver source.
		/// On import it is compared case-insensitively and turned back into a null equation or an
		/// empty string.
		/// </summary>
		private const string UNAVAILABLE = "Unavailable";
		/// <summary>
		/// The four editors below are shared by every equation cell: getEditorForParameter returns
		/// one per parameter type, so all rows of the same type reuse the same control.
		/// </summary>
		private DistanceEdit distanceEdit;
		private AngleEdit angleEdit;
		private IntegerEdit integerEdit;
		private DoubleEdit scalarEdit;
		/// <summary>
		/// Matcher for the exact-match pass in findParameter and selectParameterRow; the prefix
		/// fallback in findParameter does not use it.
		/// </summary>
		private com.renvonix.utils.StringSearchConsort stringSearchConsort = new com.renvonix.utils.StringSearchConsort();
		private IEngineeringWorkspaceEditor workspaceEditor;
		private IEngineeringSession session;
		private MeasurementFormat distanceFormat;
		private MeasurementFormat angleFormat;
		/// <summary>
		/// The two Measurement objects are reused by formatValue, which rebinds them to a parameter
		/// on every call, so they only hold the most recently formatted parameter.
		/// </summary>
		private com.renvonix.engineering.Measurement distanceMeasurement;
		private com.renvonix.engineering.Measurement angleMeasurement;
		private ParameterPresenter presenter;
		private AddModifyPage addModifyPage;
		/// <summary>
		/// True while the add/modify window is open. canEnableOk keeps the host's OK disabled and
		/// updateControlsEnableStatus disables the other buttons while it is set; closing,
		/// cancelling or committing a modify clears it.
		/// </summary>
		private bool isAddModifyDialogVisible = false;
		/// <summary>
		/// Set by onBeforeGridEdit and cleared by onAfterGridEdit. processOk reads it to decide
		/// whether an in-progress cell edit must be checked and stopped before the transaction is
		/// closed.
		/// </summary>
		private bool isEditing = false;
		/// <summary>This is the dialog that's hosting this page. Used so we can add the OK/Cancel buttons.</summary>
		private com.renvonix.ui.StandardDialog helperDialog = null;
		/// <summary>Optional handler for this page, typically will be running attached to a block parameter group list.</summary>
		private com.renvonix.engineering.client.EquationEditorMediator mediator = null;
		/// <summary>This should only be created in the case when this oPage is created without the use of a mediator.</summary>
		private com.renvonix.ui.PageHelper helper;
		/// <summary>
		/// Records whether onCreateHandle opened the current parameter transaction, so that
		/// processOk and processCancel close or cancel only that one and leave a transaction opened
		/// elsewhere alone.
		/// </summary>
		private bool hasOpenedNewParameterTransaction = false;
		private com.renvonix.engineering.client.EngineeringContext context;
		/// <summary>
		/// Filled during construction by validateParameterXRefs. getCell draws the names of
		/// parameters in this set in red, and linkEquation removes each parameter it re-points.
		/// </summary>
		private com.fenvovio.jgl.HashSet missingXRefParameters = new com.fenvovio.jgl.HashSet();
		/// <summary>
		/// Captured at the start of dispose, while the grid and session can still be read, for
		/// callers that run after the page is torn down.
		/// </summary>
		private com.renvonix.parametrics.IParameter lastSelectedParameter = null;
		/// <summary>
		/// These localized captions are used both as control text in initResources and as the
		/// strings customizePage measures to size the controls.
		/// </summary>
		private string searchString = LString.getLocalizedString("RENVONIX_SEARCH");
		private string addString = LString.getLocalizedString("DLG_CustomOrientationDialog_401");
		private string modifyString = LString.getLocalizedString("DLG_EquationEditorPage_1187");
		private string deleteString = LString.getLocalizedString("DLG_MailboxTreeView_34");
		private string importString = LString.getLocalizedString("DLG_EquationEditorPage_1188");
		private string exportString = LString.getLocalizedString("DLG_EquationEditorPage_1189");
		private string linkString = LString.getLocalizedString("RENVONIX_LINK");
		private string allString = LString.getLocalizedString("RENVONIX_ALL_PARAMETERS");
		private string equationString = LString.getLocalizedString("RENVONIX_EQUATION_PARAMETERS");
		private string unusedString = LString.getLocalizedString("RENVONIX_UNUSED_PARAMETERS");
		private string paramString = LString.getLocalizedString("RENVONIX_PARAMETERS_");
		private string typeString = LString.getLocalizedString("RENVONIX_TYPE_1");
		private string ownerString = LString.getLocalizedString("RENVONIX_OWNER");
		private string commentString = LString.getLocalizedString("RENVONIX_COMMENT");
		/// <summary>
		/// Pixel margin and gap used by customizePage; AddModifyPage declares its own larger
		/// values.
		/// </summary>
		private int BORDER = 2;
		private int SPACING = 5;
		/// <summary>
		/// Export replaces this ring-above character with the degree sign, and import replaces it
		/// back, except under the 932 code page checked below.
		/// </summary>
		private readonly string RING_ABOVE_SYMBOL = "\u02DA";
		private readonly string DEGREE_SYMBOL = "\u00B0";
		/// <summary>the Japanese code page for reading CSV file.</summary>
		private readonly int JAPANESE_CODE_PAGE = 932;
		/// <summary>
		///<para> Realizes and initializes most of the gui from the wfc designer. </para>
		///<para> The main equation editing page. This is used at many different locations throughout the application. It is used </para>
		///<para> at the top level as a part modeling tool. It is also used by the assembly editor at several points </para>
		///<para> for a much more restricted functionality. Currently that class only uses the equation importing and exporting methods. </para>
		///<para> The assembly editor used to also use the addition, modification, and deletion methods. </para>
		///<para> This page handles displaying parameters, editing equations, modifying parameters, importing equations </para>
		///<para> etc... This page must be able to operate at a wide range of circumstances. It must be able to </para>
		///<para> operate when there is no part open, when there are no blocks or parameters, etc... </para>
		/// </summary>
		#region Windows Forms Designer generated code
		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		/// <summary>
		/// Designer-created controls. initForm places them at baseline positions, and customizePage
		/// moves and resizes them from the measured caption sizes.
		/// </summary>
		private com.renvonix.ui.FlatComboBox viewCombo = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatEdit findEdit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatButton findButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatLabel paramLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel paramCountLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel matchLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.grid.Column nameColumn = new com.renvonix.ui.grid.Column();
		private com.renvonix.ui.grid.Column equationColumn = new com.renvonix.ui.grid.Column();
		private com.renvonix.ui.grid.Column resultColumn = new com.renvonix.ui.grid.Column();
		/// <summary>
		/// No initializer: the constructor assigns an EquationGrid before initForm runs, because
		/// initForm configures the grid.
		/// </summary>
		private com.renvonix.ui.grid.Grid equationGrid;
		private com.renvonix.ui.FlatButton addButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatButton modifyButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatButton deleteButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatButton importButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatButton exportButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatButton linkButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatGroupBox propertiesGroup = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatLabel commentLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel ownerLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel typeLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel commentResultLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel ownerResultLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel typeResultLabel = new com.renvonix.ui.FlatLabel();

		/// <summary>
		/// Collects the externally driven parameters whose source file is not there; true when any is.
		/// </summary>
		private bool validateParameterXRefs()
		{
			// Walks every session parameter, not only the viewable ones. A driven parameter counts
			// as missing when it has no driver or when File.Exists reports its source document ID
			// absent. The set ignores duplicates and is not cleared here, and the result is true
			// when the set holds anything.
			com.fenvovio.jgl.ForwardIterator it = session.getParameters().start();
			while (!it.atEnd())
			{
				IParameter parameter = (IParameter)it.nextElement();
				if (parameter.isExternallyDriven() && (parameter.getExternalDriver() == null || !global::System.IO.File.Exists(parameter.getExternalDriver().getSourceDocumentID())))
				{
					missingXRefParameters.add(parameter);
				}
			}
			return !missingXRefParameters.isEmpty();
		}
		/// <summary>
		/// Delegates with a null mediator, so initMediator is skipped and helper stays null.
		/// </summary>
		public EquationEditorPage(IEngineeringWorkspaceEditor owner) : this(owner, null)
		{
		}

		/// <summary>
		/// The order matters: the grid is created before initForm configures it, and the session
		/// and context are read before the cross-reference check. The editors are configured before
		/// the decorator and initResources use them, and the presenter is bound only after initForm
		/// has set up the columns.
		/// </summary>
		public EquationEditorPage(IEngineeringWorkspaceEditor owner, EquationEditorMediator mediator) : base()
		{
			// thisPage is not used by the constructor's steps.
			EquationEditorPage thisPage = this;
			equationGrid = new EquationGrid(this);
			this.setLocalizationMode(1);
			workspaceEditor = owner;
			this.mediator = mediator;
			context = workspaceEditor.getEngineeringContext();
			session = workspaceEditor.getParameterSession();
			//if there are XREF'd parameters in the model for which the user has not made remapping decisions,
			//that means there could be some missing XREF'd parameters that would be overlooked.  Let's warn
			//the user that they should make sure there are no missing XRef'd parameters before proceeding.
			if (validateParameterXRefs() && XRefParameterWarningPage.shouldPromptUser())
			{
				XRefParameterWarningPage.showDialog(workspaceEditor);
			}
			angleFormat = context.getDefaultAngleFormat();
			// The Measurement objects are created at zero and only serve as formatters in
			// formatValue.
			angleMeasurement = new Measurement(0.0, angleFormat);
			distanceFormat = context.getDefaultDistanceFormat();
			// The distance format is prepared before it is wrapped in distanceMeasurement and
			// before its trailing precision is copied to scalarEdit.
			context.prepareDistanceMeasurementFormat(distanceFormat);
			distanceMeasurement = new Measurement(0.0, distanceFormat);
			distanceEdit = new DistanceEdit();
			angleEdit = new AngleEdit();
			scalarEdit = new DoubleEdit();
			integerEdit = new IntegerEdit();
			distanceEdit.setShowSpinner(false);
			distanceEdit.setContext(context);
			angleEdit.setShowSpinner(false);
			angleEdit.setContext(context);
			scalarEdit.setShowSpinner(false);
			// Scale values take their decimal precision from the distance format, so both kinds
			// display the same number of decimals.
			scalarEdit.setPrecision(distanceFormat.getTrailingPrecision());
			scalarEdit.setContext(context);
			scalarEdit.setSpinnerIncrement(context.getUnitOptionsMediator().getDistanceIncrements());
			integerEdit.setShowSpinner(false);
			integerEdit.setContext(context);
			// The decorator starts bound to distanceEdit; onBeforeGridEdit rebinds it to whichever
			// shared editor the selected row uses.
			decorator = new ParameterEquationDecorator(this, workspaceEditor, distanceEdit);
			initForm();
			setHelpID("Equation_Editor");
			// Only a page built with a mediator gets a PageHelper routing OK/Cancel through
			// InnerPageHelper.
			if (mediator != null)
			{
				initMediator();
			}
			initResources();
			// If the workspace editor forbids editing, the whole grid becomes read-only, whatever
			// each parameter's canEdit says.
			equationGrid.setCanEdit(workspaceEditor.canEdit());
			presenter = new ParameterPresenter(this);
			equationGrid.setPresenter(presenter);
			// bind sets the row count to the number of parameters plus one. Row 0 is skipped by
			// getCell, afterEdit and the search loops, so parameter i is shown in grid row i+1.
			presenter.bind(equationGrid);
			// This fires onViewTypeChanged with index 0, and setViewMode then does nothing because
			// the presenter already starts in VIEW_PARAMS_ALL.
			viewCombo.setSelectedIndex(VIEW_PARAMS_ALL);
		}

		/// <summary>
		/// AddModifyPage calls helperDialog.checkOk when its window opens, cancels or commits, so
		/// this is re-evaluated at each of those points.
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			// Not waiting for editing to get finished
			return isAddModifyDialogVisible == false;
		}

		/// <summary>
		/// Returning false keeps the hosting dialog open and leaves any transaction this page
		/// opened still open.
		/// </summary>
		public virtual bool processOk(StandardDialog dialog)
		{
			bool valid = true;
			com.renvonix.ui.grid.Cell cell;
			// During a cell edit, the selected cell's editor text is checked with
			// ParametricsHelper.isNameValid, whichever column is selected, and the edit is then
			// stopped and committed even if the check failed.
			if (isEditing)
			{
				cell = equationGrid.getCell(equationGrid.getSelRow(), equationGrid.getSelCol());
				valid = ParametricsHelper.isNameValid(cell.getEditor().getText());
				equationGrid.stopEdit(true);
			}
			if (valid)
			{
				// Only a transaction opened by onCreateHandle is closed; clearing the flag makes a
				// second OK close nothing more.
				if (hasOpenedNewParameterTransaction)
				{
                    session.closeParameterTransaction();
					hasOpenedNewParameterTransaction = false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Called from InnerStandardDialog.forceClose and from InnerPageHelper. Clearing the flag
		/// means only the first of several calls cancels anything.
		/// </summary>
		public virtual void processCancel(StandardDialog dialog)
		{
			if (hasOpenedNewParameterTransaction)
			{
                session.cancelParameterTransaction();
				hasOpenedNewParameterTransaction = false;
			}
		}

		/// <summary>Cleans up certain resources when the editor page is closed</summary>
		public override void dispose()
		{
			// Must run before the session and grid are dropped: afterwards
			// getCurrentSelectedParameter would throw on the null session, and its catch would
			// give null.
			lastSelectedParameter = getCurrentSelectedParameter();
			if (addModifyPage != null)
			{
				// The floating add/modify page is disposed before base.dispose tears down this
				// page's controls.
				addModifyPage.dispose();
			}
			base.dispose();
			// Fields are nulled after base.dispose, so any handler that runs later and touches
			// session, presenter or an editor will throw.
			stringSearchConsort = null;
			workspaceEditor = null;
			session = null;
			distanceFormat = null;
			angleFormat = null;
			distanceMeasurement = null;
			angleMeasurement = null;
			presenter = null;
			addModifyPage = null;
			helperDialog = null;
			mediator = null;
			context = null;
			missingXRefParameters = null;
			decorator = null;
			distanceEdit = null;
			angleEdit = null;
			integerEdit = null;
			scalarEdit = null;
		}

		/// <summary>Gets the currently selected parameter, or null if there isn't one selected</summary>
		public virtual IParameter getCurrentSelectedParameter()
		{
			// Resolves the selection by reading the name cell of the selected row and looking that
			// text up in the session. Any exception while reading the cell or looking up the name
			// is caught and gives null.
			IParameter parameter = null;
			try
			{
				com.renvonix.ui.grid.Cell cell = equationGrid.getCell(equationGrid.getSelRow(), NAME_COLUMN);
				string paramName = cell.getText();
				parameter = session.findParameter(paramName);
			}
			catch (System.Exception e)
			{
				parameter = null;
			}
			return parameter;
		}

		/// <summary>Returns the last selected parameter. Useful in situations when we can't know the current selected parameter inside this page (like inside AddModifyPage.dispose())</summary>
		public virtual IParameter getLastSelectedParameter()
		{
			return lastSelectedParameter;
		}

		/// <summary>Most of our dialog's width is client area.</summary>
		public override ui.Point getMinTrackSize()
		{
			// Fixed minimum tracking size of 348 by 385 pixels for the hosting resizable dialog.
			return new ui.Point(348, 385);
		}

		/// <summary>Gets the parameters that are visible with the current filter.</summary>
		public virtual com.fenvovio.jgl.Sequence getViewableParameters()
		{
			// Builds a new Array on each call, keeping session order but only the parameters
			// workspaceEditor.canViewParameter accepts. updateValidityMap and
			// ParameterPresenter.updateParams both start from this list.
			com.fenvovio.jgl.Sequence parameters = session.getParameters();
			com.fenvovio.jgl.Sequence viewableParameters = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iterator = parameters.start();
			while (!iterator.atEnd())
			{
				IParameter parameter = (IParameter)iterator.nextElement();
				if (workspaceEditor.canViewParameter(parameter))
				{
					viewableParameters.add(parameter);
				}
			}
			return viewableParameters;
		}

		/// <summary>Sets the current parameter</summary>
		public virtual void setCurrentSelectedParameter(IParameter parameter)
		{
			// Sorts first so that rows match the presenter's current order, then finds the row by
			// name. processChangeCell restores plain text on the old row and loads the editor on
			// the new one. Any exception, including one from a null parameter, is swallowed and
			// leaves the grid as it was.
			try
			{
				string name = parameter.getName();
				presenter.sort();
				int oldRow = equationGrid.getSelRow();
				EquationEditorPage thisPage = this;
				thisPage.selectParameterRow(name);
				int newRow = equationGrid.getSelRow();
				thisPage.processChangeCell(oldRow, newRow);
			}
			catch (System.Exception e)
			{
			}
		}

		/// <summary>
		/// Both branches call customizePage before showing and store the host in helperDialog,
		/// which processOk, the find-box focus handlers and the file dialogs' unhook/rehook rely
		/// on. The modal branch returns the dialog result; the other returns NONE at once.
		/// </summary>
		public virtual int showEditorPage(bool showModal)
		{
			EquationEditorPage thisPage = this;
			if (showModal)
			{
				customizePage();
				helperDialog = new InnerStandardDialog(this, workspaceEditor.getStandardBrowser(), this, StandardDialog.OKCANCEL);
				helperDialog.setBorderStyle(ui.FormBorderStyle.SIZABLE);
				return helperDialog.showDialog(workspaceEditor.getStandardBrowser(), null);
			}
			else
			{
				customizePage();
				helperDialog = PageHelper.showPageInResizableDialog(workspaceEditor.getStandardBrowser(), this, helper);
				return com.ms.wfc.ui.DialogResult.NONE;
			}
		}

		/// <summary>
		/// The session is cast to IEngineeringSessionReplicated to reach setParameterComment, so it
		/// must implement that interface.
		/// </summary>
		public virtual void submitComment(IParameter parameter, string comment)
		{
			if (parameter != null)
			{
				// parameter will be null when parameter deleted, cycle, off-view, etc...
				((IEngineeringSessionReplicated)session).setParameterComment(parameter, comment);
			}
		}

		/// <summary>
		/// Lays out the page from measured caption sizes, with minimum floors for widths and
		/// heights. Example: if the seven button captions all measure 40 px, the floor of 65
		/// becomes maxButtonWidth. With a 150 px view width and a 60 px find box, thisWidth is
		/// 65+150+60+50 = 325.
		/// </summary>
		private void customizePage()
		{
			ui.Point searchSize = GraphicsHelper.getTextSize(this, searchString);
			ui.Point addSize = GraphicsHelper.getTextSize(this, addString);
			ui.Point modSize = GraphicsHelper.getTextSize(this, modifyString);
			ui.Point delSize = GraphicsHelper.getTextSize(this, deleteString);
			ui.Point importSize = GraphicsHelper.getTextSize(this, importString);
			ui.Point exportSize = GraphicsHelper.getTextSize(this, exportString);
			ui.Point linkSize = GraphicsHelper.getTextSize(this, linkString);
			ui.Point allParamSize = GraphicsHelper.getTextSize(this, allString);
			ui.Point equationParamSize = GraphicsHelper.getTextSize(this, equationString);
			ui.Point unusedParamSize = GraphicsHelper.getTextSize(this, unusedString);
			ui.Point paramSize = GraphicsHelper.getTextSize(this, paramString);
			ui.Point typeSize = GraphicsHelper.getTextSize(this, typeString);
			ui.Point ownerSize = GraphicsHelper.getTextSize(this, ownerString);
			ui.Point commentSize = GraphicsHelper.getTextSize(this, commentString);
			int maxButtonWidth = java.lang.Math.max(java.lang.Math.max(java.lang.Math.max(java.lang.Math.max(java.lang.Math.max(java.lang.Math.max(java.lang.Math.max(searchSize.x, addSize.x), modSize.x), delSize.x), importSize.x), exportSize.x), linkSize.x), 65);
			int buttonHeight = java.lang.Math.max(addSize.y, 22);
			int maxViewWidth = java.lang.Math.max(java.lang.Math.max(java.lang.Math.max(allParamSize.x, equationParamSize.x), unusedParamSize.x), 150);
			int viewHeight = java.lang.Math.max(21, allParamSize.y);
			int labelHeight = java.lang.Math.max(paramSize.y, 21);
			// the separation between the labels is huge since the button heights are large.
			int propertiesHeight = 20 + typeSize.y + ownerSize.y + commentSize.y + 2 * SPACING;
			int thisWidth = maxButtonWidth + maxViewWidth + findEdit.getWidth() + 50;
			// Example with the floor values (BORDER 2, view 21, label 21, grid 172, group 69):
			// 2+21+5+21+25+172+10+69+10 = 335 px.
			int thisHeight = BORDER + viewHeight + SPACING + labelHeight + 5 * SPACING + equationGrid.getHeight() + 2 * SPACING + propertiesHeight + 2 * SPACING;
			this.setSize(thisWidth, thisHeight);
			viewCombo.setLocation(new ui.Point(BORDER, BORDER));
			viewCombo.setSize(new ui.Point(maxViewWidth, viewHeight));
			// The find box starts 40 px right of the view combo; with a 150 px combo, x = 2+150+40
			// = 192.
			int x = BORDER + maxViewWidth + 40;
			// This works out to the find box's current width, because thisWidth was built by
			// adding that width to the same terms subtracted here; the box keeps its size and only
			// moves.
			findEdit.setWidth((thisWidth - maxViewWidth - maxButtonWidth - 50));
			findEdit.setLocation(new ui.Point(x, BORDER));
			// The find button sits SPACING past the find box; continuing the example, x = 192+60+5
			// = 257. All action buttons below share this x.
			x = x + findEdit.getWidth() + SPACING;
			findButton.setLocation(new ui.Point(x, BORDER));
			// The first action button clears the find row and the label row: with 22 px buttons
			// and 21 px labels, y = 2+22+5+21 = 50. Each following button adds
			// buttonHeight+SPACING, or 27 px.
			int y = BORDER + buttonHeight + SPACING + labelHeight;
			addButton.setLocation(new ui.Point(x, y));
			y = y + buttonHeight + SPACING;
			modifyButton.setLocation(new ui.Point(x, y));
			y = y + buttonHeight + SPACING;
			deleteButton.setLocation(new ui.Point(x, y));
			y = y + buttonHeight + SPACING;
			importButton.setLocation(new ui.Point(x, y));
			y = y + buttonHeight + SPACING;
			exportButton.setLocation(new ui.Point(x, y));
			y = y + buttonHeight + SPACING;
			linkButton.setLocation(new ui.Point(x, y));
			// resize the buttons to be the same
			findButton.setSize(new ui.Point(maxButtonWidth, buttonHeight));
			addButton.setSize(new ui.Point(maxButtonWidth, buttonHeight));
			modifyButton.setSize(new ui.Point(maxButtonWidth, buttonHeight));
			deleteButton.setSize(new ui.Point(maxButtonWidth, buttonHeight));
			importButton.setSize(new ui.Point(maxButtonWidth, buttonHeight));
			exportButton.setSize(new ui.Point(maxButtonWidth, buttonHeight));
			linkButton.setSize(new ui.Point(maxButtonWidth, buttonHeight));
			// The label row is measured from the combo's actual height, not from the computed
			// viewHeight.
			y = BORDER + viewCombo.getHeight() + SPACING;
			paramLabel.setLocation(new ui.Point(BORDER, y));
			paramLabel.setSize(new ui.Point(paramSize.x, labelHeight));
			// The grid spans from the left edge to the button column; in the example, 150+40+60 =
			// 250 px.
			int gridWidth = maxViewWidth + 40 + findEdit.getWidth();
			y = y + 5*SPACING;
			equationGrid.setLocation(new ui.Point(BORDER, y));
			equationGrid.setWidth(gridWidth);
			y = y + equationGrid.getHeight() + 2 * SPACING;
			propertiesGroup.setSize(new ui.Point(gridWidth, propertiesHeight));
			propertiesGroup.setLocation(new ui.Point(BORDER, y));
			typeLabel.setSize(new ui.Point(typeSize.x, typeSize.y));
			ownerLabel.setSize(new ui.Point(ownerSize.x, ownerSize.y));
			commentLabel.setSize(new ui.Point(commentSize.x, commentSize.y));
			// Inside the group box the type caption is pinned at (4,14), and owner and comment are
			// stacked below it with a SPACING gap, keeping the x set in initForm.
			typeLabel.setLocation(new ui.Point(4, 14));
			ownerLabel.setLocation(new ui.Point(ownerLabel.getLocation().x, typeLabel.getLocation().y + typeLabel.getHeight() + SPACING));
			commentLabel.setLocation(new ui.Point(commentLabel.getLocation().x, ownerLabel.getLocation().y + ownerLabel.getHeight() + SPACING));
			// Value labels start after the widest caption plus 2*SPACING. Example: captions of 30,
			// 40 and 55 px put them at x = 65.
			x = java.lang.Math.max(java.lang.Math.max(typeSize.x, ownerSize.x), commentSize.x) + 2 * SPACING;
			typeResultLabel.setLocation(new ui.Point(x, typeLabel.getLocation().y));
			ownerResultLabel.setLocation(new ui.Point(x, ownerLabel.getLocation().y));
			commentResultLabel.setLocation(new ui.Point(x, commentLabel.getLocation().y));
			// Value labels fill the rest of the group width after a further 2*SPACING; in the 250
			// px example, 250-75 = 175 px. All three use the type caption's height.
			x = x + 2 * SPACING;
			typeResultLabel.setSize(new ui.Point((gridWidth - x), typeSize.y));
			ownerResultLabel.setSize(new ui.Point((gridWidth - x), typeSize.y));
			commentResultLabel.setSize(new ui.Point((gridWidth - x), typeSize.y));
		}

		/// <summary>
		/// Raw-value overload. parseCSVFile uses it for numbers it has already converted to a typed
		/// value, so no equation parsing happens.
		/// </summary>
		private void submitEquation(IParameter parameter, object val)
		{
            session.setParameterValue(parameter, val);
		}

		/// <summary>This is the essential method for the update of a parameter. It sets up 
		/// the parsing and filtering necessary to appropriately determine boundary conditions</summary>
		private void submitEquation(IParameter parameter, string equationString)
		{
			EquationEditorPage thisPage = this;
			if (parameter == null || equationString == null)
			{
				return ;
			}
			int type = parameter.getType();
			if (type == IParametricsConstants.TYPE_DISTANCE || type == IParametricsConstants.TYPE_ANGLE)
			{
				IEquationPreprocessor preprocessor = thisPage.getEquationPreprocessorForParameter(parameter, equationString);
				if (preprocessor.isSyntaxLegal() && preprocessor.isDimensionalityValid())
				{
                    session.setParameterValue(parameter, new com.fenvovio.jgl.Pair(preprocessor.getFinalNormalizedModelUnitForm(), preprocessor.getUnitCompletedForm()));
				}
			}
			else if (parameter.getType() == IParametricsConstants.TYPE_SCALE || parameter.getType() == IParametricsConstants.TYPE_INTEGER)
			{
                session.setParameterValue(parameter, new com.fenvovio.jgl.Pair(equationString, equationString));
			}
		}

		/// <summary>Opens a parameter transaction when the page is created, unless one is already open</summary>
		public override void onCreateHandle(Event e)
		{
			// base.onCreateHandle runs first so the page has its handle before the session
			// transaction is opened and the controls are refreshed.
			EquationEditorPage thisPage = this;
			base.onCreateHandle(e);
			// A transaction that is already open, for example from a caller, is reused and left
			// for its opener to close.
			if (session.getCurrentParameterTransaction() != null)
			{
				hasOpenedNewParameterTransaction = false;
			}
			else
			{
                session.openParameterTransaction();
				hasOpenedNewParameterTransaction = true;
			}
			// This will cause the controls to
			// update themselves properly
			thisPage.onEnterCell(null, null);
		}

		/// <summary>Handler for the Add button, brings up a floating window for adding the equation</summary>
		private void addEquation(object source, Event e)
		{
			// Each click creates a new AddModifyPage in adding mode and replaces the field. The
			// visible flag is set before the button refresh, so Add, Modify, Delete, Import,
			// Export and Link all turn off while the window is open.
			EquationEditorPage thisPage = this;
			addModifyPage = new AddModifyPage(this, this, true);
			isAddModifyDialogVisible = true;
			thisPage.updateControlsEnableStatus();
			addModifyPage.enableTypeModification(true);
			addModifyPage.showModeless(this);
		}

		/// <summary>
		/// Used to enable Delete. An empty selection gives false, as does any selected row whose
		/// name does not resolve to a session parameter or whose parameter refuses canRemove.
		/// </summary>
		private bool canAllItemsBeRemoved(int[] selectedRows)
		{
			if (selectedRows.Length == 0)
			{
				return false;
			}
			for (int i = 0; i < selectedRows.Length; i++)
			{
				IParameter parameter = session.findParameter(equationGrid.getCell(selectedRows[i], NAME_COLUMN).getText());
				if (parameter == null || parameter.canRemove() == false)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>Deletes the selected equation, or all of the selected equations if multiple ones are selected.</summary>
		private void deleteEquation(object source, Event e)
		{
			// Works from the bottom of the selection up. Example: with rows 2 and 5 selected, row
			// 5 goes first, so row 2 is still row 2 when it is removed.
			int[] selectedRows = equationGrid.getSelRowNums();
			//delete from bottom to top, so row numbering is constant
			for (int i = selectedRows.Length-1; i >= 0; i--)
			{
				int currentRow = selectedRows[i];
				string parameterName = equationGrid.getCell(currentRow, NAME_COLUMN).getText();
				IParameter parameter = session.findParameter(parameterName);
				// The refusal and warning apply only to a single-row selection. With several rows,
				// removeParameter is called without a canRemove check, and the Delete button's
				// enable rule in canAllItemsBeRemoved is what keeps such rows out.
				if (selectedRows.Length == 1 && !parameter.canRemove())
				{
					// The warning text differs between a parameter that has dependencies and no
					// owner and every other parameter that cannot be removed.
					if (parameter.hasDependencies() && parameter.getOwner() == null)
					{
						WarningPage.show(LString.getLocalizedString("DLG_EquationEditorPage_1169", parameterName), LString.getLocalizedString("DLG_EquationEditorPage_1170"));
					}
					else
					{
						WarningPage.show(LString.getLocalizedString("DLG_EquationEditorPage_1171", parameterName), LString.getLocalizedString("DLG_EquationEditorPage_1170"));
					}
					return;
				}
				else
				{
                    session.removeParameter(parameter);
					// removeRow rebuilds the presenter's list from the session, so the session
					// removal on the previous line has to happen first.
					presenter.removeRow(new RemoveStripEvent(currentRow, currentRow));
					int currentColumn = equationGrid.getSelCol();
					int newColumn, newRow;
					// Rotates the selected column 0→1, 1→2, 2→0, and any other value →2; for
					// example, deleting while column 1 is selected leaves column 2 selected.
					if (currentColumn == 0)
					{
						newColumn = 1;
					}
					else if (currentColumn == 1)
					{
						newColumn = 2;
					}
					else if (currentColumn == 2)
					{
						newColumn = 0;
					}
					else
					{
						newColumn = 2;
					}
					// If a row still exists at the same index, it is selected; otherwise the
					// previous row is. Example: with a header plus three rows, deleting row 3
					// leaves a row count of 3, which is not greater than 3, so row 2 is selected.
					if (equationGrid.getRowCount() > currentRow)
					{
						equationGrid.setSelection(currentRow, newColumn);
					}
					else
					{
						equationGrid.setSelection((currentRow <= 0 ? currentRow : currentRow - 1), newColumn);
					}
					equationGrid.update();
				}
			}
		}

		/// <summary>Exports the selected equations to a csv file</summary>
		private void exportEquation(object source, Event e)
		{
			// The host dialog is unhooked while the save dialog is up, and the finally block
			// rehooks it on every path, including exceptions.
			try
			{
				if (helperDialog != null)
				{
					helperDialog.unhook();
				}
				ui.SaveFileDialog saveFileDialog = new ui.SaveFileDialog();
				saveFileDialog.setInitialDir(ApplicationContext.getRoamingProfileDataPath());
				saveFileDialog.setOverwritePrompt(true);
				saveFileDialog.setRestoreDirectory(true);
				saveFileDialog.setAddExtension(true);
				saveFileDialog.setValidateNames(true);
				saveFileDialog.setFilter(LString.getLocalizedString("DLG_EquationEditorPage_1172"));
				saveFileDialog.setDefaultExt("csv");
				saveFileDialog.setTitle(LString.getLocalizedString("DLG_ExportFileCommand_483"));
				if (saveFileDialog.showDialog() == ui.DialogResult.OK)
				{
					try
					{
						string filename = saveFileDialog.getFileName();
						java.io.File outFile = new java.io.File(filename);
						java.io.FileWriter fileStream = new java.io.FileWriter(outFile);
						// Only selected rows are exported, in selection order, one CRLF-terminated
						// line each: name, equation, value, type, comment, driver source.
						int[] selRows = equationGrid.getSelRowNums();
						for (int i = 0; i < selRows.Length; i++)
						{
							EquationEditorPage thisPage = this;
							IParameter parameter = session.findParameter(equationGrid.getCell(selRows[i], NAME_COLUMN).getText());
							if (parameter != null)
							{
								string parameterName = parameter.getName();
								string parameterType = "";
								string parameterValue = "";
								// we need an identifier here, if we are exporting the parameters, we need to be able to distinguish the parameter we want to import.
								if (parameter is IAngleParameter)
								{
									parameterType = "Angle";
									AngleUV val = (AngleUV)parameter.getValue();
									parameterValue = java.lang.Double.toString(val.getDegrees());
								}
								else if (parameter is IDoubleParameter)
								{
									if (parameter.getType() == IParametricsConstants.TYPE_DISTANCE)
									{
										parameterType = "Distance";
										parameterValue = parameter.getValue() + "";
									}
									else if (parameter.getType() == IParametricsConstants.TYPE_SCALE)
									{
										parameterType = "Scale";
										parameterValue = parameter.getValue() + "";
									}
								}
								else
								{
									parameterType = "Count";
									parameterValue = ((java.lang.Integer)parameter.getValue()).ToString();
								}
								string parameterEquation = null;
								// A driven parameter exports getEquation and any other parameter
								// exports getExpression; with no equation, the placeholder is
								// written instead.
								if (parameter.hasEquation())
								{
									if (parameter.isExternallyDriven())
									{
										parameterEquation = parameter.getEquation();
									}
									else
									{
										parameterEquation = parameter.getExpression();
									}
								}
								else
								{
									parameterEquation = UNAVAILABLE;
								}
								string parameterComment = null;
								if ((parameter.getComment() == null || parameter.getComment().CompareTo("") == 0))
								{
									parameterComment = UNAVAILABLE;
								}
								else
								{
									parameterComment = parameter.getComment();
								}
								string driverSourceEquation = null;
								// The sixth field holds the expression of a driven parameter, and
								// the placeholder when the parameter is not driven or its
								// expression is empty.
								if (parameter.isExternallyDriven())
								{
									if (parameter.getExpression() == null || parameter.getExpression().CompareTo("") == 0)
									{
										driverSourceEquation = UNAVAILABLE;
									}
									else
									{
										driverSourceEquation = parameter.getExpression();
									}
								}
								else
								{
									driverSourceEquation = UNAVAILABLE;
								}
								// The equation is localized, including the placeholder. Unless the
								// code page is 932, ring-above characters become degree signs, the
								// mirror of the swap in parseCSVFile.
								parameterEquation = ParametricsHelper.localizeEquation(parameterEquation);
								if (Localizer.getLocale().getDefaultAnsiCodePage() != JAPANESE_CODE_PAGE)
								{
									parameterEquation = StringHelper.stringReplace(parameterEquation, RING_ABOVE_SYMBOL + "", DEGREE_SYMBOL + "");
								}
								parameterValue = Localizer.localizeNumber(parameterValue);
								// Only the equation, value and comment go through CSV quoting;
								// name, type and driver source are written as they are.
								parameterEquation = thisPage.processForCSVDelimiter(parameterEquation);
								parameterValue = thisPage.processForCSVDelimiter(parameterValue);
								parameterComment = thisPage.processForCSVDelimiter(parameterComment);
								fileStream.write(parameterName + DELIMITER_CSV + parameterEquation + DELIMITER_CSV + parameterValue + DELIMITER_CSV + parameterType + DELIMITER_CSV + parameterComment + DELIMITER_CSV + driverSourceEquation + "\r\n");
							}
						}
						fileStream.close();
					}
					catch (System.Exception ex)
					{
						// A FileNotFoundException from opening the output gets a message box; any
						// other failure is reported through ApplicationContext.
						if (ex is java.io.FileNotFoundException)
						{
							FlatMessageBox.show(LString.getLocalizedString("DLG_EquationEditorPage_1173"), LString.getLocalizedString("DLG_MailboxTreeView_40"), FlatMessageBox.ICONEXCLAMATION);
						}
						else
						{
							ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
						}
					}
				}
			}
			catch (System.Exception o)
			{
				ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(o));
			}
			finally
			{
				if (helperDialog != null)
				{
					helperDialog.rehook();
				}
			}
		}

		/// <summary>The event that searches for a given parameter</summary>
		private void findParameter(object source, Event e)
		{
			// Case-insensitive search over grid rows from 1 upward. If the upper-cased text is a
			// valid parameter name, the name column is searched; otherwise the result column is.
			// Blank text does nothing at all.
			try
			{
				com.fenvovio.jgl.SList matches = new com.fenvovio.jgl.SList();
				string search = findEdit.getText().Trim().ToUpper();
				int searchColumnIndex = !ParametricsHelper.isNameValid(search) ? RESULT_COLUMN : NAME_COLUMN;
				int searchLength = search.Length;
				if (searchLength > 0)
				{
					bool exact = true;
					int numRows = equationGrid.getRowCount();
					//first try for an exact match.
					for (int i = 1; i < equationGrid.getRowCount(); i++)
					{
						string testString = equationGrid.getCell(i, searchColumnIndex).getText().ToUpper();
						if (stringSearchConsort.isPatternMatched(testString, search))
						{
							matches.add(new java.lang.Integer(i));
						}
					}
					if (matches.isEmpty())
					{
						exact=false;

						//no match means try a partial match.
						for (int i = 1; i < equationGrid.getRowCount(); i++)
						{
							string testString = equationGrid.getCell(i, searchColumnIndex).getText().ToUpper();
							int partialIndex = java.lang.Math.min(searchLength, testString.Length);
							if (StringUtil.compare(search, testString.Substring(0, partialIndex)) == 0)
							{
								matches.add(new java.lang.Integer(i));
							}
						}
					}
					// Clears the old selection, moves the current cell to the equation column of
					// the first match, then selects every matched row.
					equationGrid.clearSelRows();
					int numMatches = matches.size();
					if (!matches.isEmpty())
					{
						equationGrid.setCell(((java.lang.Integer)matches.front()).intValue(), EQUATION_COLUMN);
					}
					while (!matches.isEmpty())
					{
						equationGrid.setSelRow(((java.lang.Integer)matches.popFront()).intValue(), true);
					}
					// displays the matches found.
					string typeMatch = numMatches > 0 && exact ? LString.getLocalizedString("RENVONIX_EXACT") : numMatches > 0 && !exact ? LString.getLocalizedString("RENVONIX_PARTIAL") : "";
					// The label shows the count, the exact or partial word (none when there are no
					// matches), and a singular or plural caption, with plural used for any count
					// other than 1.
					matchLabel.setText(numMatches + " " + typeMatch + " " + (numMatches != 1 ? LString.getLocalizedString("DLG_EquationEditorPage_1175") : LString.getLocalizedString("DLG_EquationEditorPage_1174")));
					// With no match, the find text is selected again so the user can retype;
					// otherwise focus moves to the grid.
					if (numMatches == 0)
					{
						findEdit.selectAll();
						findEdit.focus();
					}
					else
					{
						equationGrid.focus();
					}
				}
			}
			catch (System.Exception o)
			{
				ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(o));
			}
		}

		/// <summary>
		/// Gives null for a null parameter or one without an equation. A driven parameter's
		/// expression is shown as it is, and every other expression is localized with
		/// ParametricsHelper.localizeEquation.
		/// </summary>
		private string formatEquation(IParameter parameter)
		{
			string result;
			// This means that a valid equation always takes precedence over an existing value, in the display.
			if (parameter == null)
			{
				result = null;
			}
			else if (parameter.hasEquation() == false)
			{
				result = null;
			}
			else if (parameter.isExternallyDriven())
			{
				result = parameter.getExpression();
			}
			else
			{
				result = ParametricsHelper.localizeEquation(parameter.getExpression());
			}
			return result;
		}

		/// <summary>
		/// Distance and angle values go through their reusable Measurement objects and the page's
		/// formats; scale and integer values become localized numbers. unitStr is set only in
		/// branches that return, so the last line always sees null: a valid parameter of another
		/// kind shows " ", an invalid one just the localized text.
		/// </summary>
		private string formatValue(IParameter parameter)
		{
			string unitStr = null;
			if (parameter is IDoubleParameter)
			{
				if (parameter.getType() == IParametricsConstants.TYPE_DISTANCE)
				{
					unitStr = distanceFormat.getPrimaryUnitString();
					distanceMeasurement.setParameter(parameter);
					return distanceMeasurement.getLineString(true, false);
				}
				else if (parameter.getType() == IParametricsConstants.TYPE_SCALE)
				{
					return Localizer.localizeNumber(parameter.getValue() + "");
				}
			}
			else if (parameter is IAngleParameter)
			{
				unitStr = angleFormat.getPrimaryUnitString();
				angleMeasurement.setParameter(parameter);
				return angleMeasurement.getLineString(true, false);
			}
			else if (parameter is IIntegerParameter)
			{
				return Localizer.localizeNumber(parameter.getValue() + "");
			}
			return parameter.isValid() ? " " + unitStr : LString.getLocalizedString("RENVONIX__7") + unitStr;
		}

		/// <summary>
		/// Returns one of the shared page editors, or null for a type outside the four handled
		/// here.
		/// </summary>
		private MeasurementEdit getEditorForParameter(int paramType)
		{
			switch (paramType)
			{
				case IParametricsConstants.TYPE_DISTANCE:
					return distanceEdit;
				case IParametricsConstants.TYPE_ANGLE:
					return angleEdit;
				case IParametricsConstants.TYPE_INTEGER:
					return integerEdit;
				case IParametricsConstants.TYPE_SCALE:
					return scalarEdit;
			}
			return null;
		}

		/// <summary>
		/// Angle and distance text is preprocessed with the page's formats and the delimiters of
		/// the context's angle or distance factory. Scale and integer text uses the format and
		/// parser delimiters of their shared editor. Any other type gives null.
		/// </summary>
		private IEquationPreprocessor getEquationPreprocessorForParameter(IParameter parameter, string equationString)
		{
			EquationEditorPage thisPage = this;
			if (parameter.getType() == IParametricsConstants.TYPE_ANGLE)
			{
				DelimiterSet delimiters = context.getAngleFactory().getDelimiters();
				return session.getEquationPreprocessor(parameter.getType(), equationString, angleFormat, delimiters);
			}
			else if (parameter.getType() == IParametricsConstants.TYPE_DISTANCE)
			{
				DelimiterSet delimiters = context.getDistanceFactory().getDelimiters();
				return session.getEquationPreprocessor(parameter.getType(), equationString, distanceFormat, delimiters);
			}
			else if (parameter.getType() == IParametricsConstants.TYPE_SCALE)
			{
				MeasurementEdit edit = thisPage.getEditorForParameter(parameter.getType());
				return session.getEquationPreprocessor(parameter.getType(), equationString, edit.getMeasurementFormat(), edit.getParser().getDelimiters());
			}
			else if (parameter.getType() == IParametricsConstants.TYPE_INTEGER)
			{
				MeasurementEdit edit = thisPage.getEditorForParameter(parameter.getType());
				return session.getEquationPreprocessor(parameter.getType(), equationString, edit.getMeasurementFormat(), edit.getParser().getDelimiters());
			}
			return null;
		}

		/// <summary>
		/// Maps a type to the same localized captions AddModifyPage puts on its type radios, with a
		/// separate fallback caption for unknown types.
		/// </summary>
		private string getTypeName(int type)
		{
			switch (type)
			{
				case IParametricsConstants.TYPE_DISTANCE:
					return LString.getLocalizedString("DLG_EquationEditorPage_1181");
				case IParametricsConstants.TYPE_SCALE:
					return LString.getLocalizedString("DLG_EquationEditorPage_1194");
				case IParametricsConstants.TYPE_ANGLE:
					return LString.getLocalizedString("DLG_EquationEditorPage_1180");
				case IParametricsConstants.TYPE_INTEGER:
					return LString.getLocalizedString("DLG_EquationEditorPage_1179");
				default:
					return LString.getLocalizedString("RENVONIX__8");
			}
		}

		/// <summary>
		/// True when the equation contains a run of characters that are neither digits nor
		/// whitespace and that the angle or distance delimiter set recognizes. Example: "12.5 + 3"
		/// yields the runs "." and "+", each passed to findDelimiter. Other types, blank text and
		/// any exception give false.
		/// </summary>
		private bool hasUnits(int paramType, string equation)
		{
			try
			{
				if (equation == null || equation.Trim().Length == 0)
				{
					return false;
				}
				DelimiterSet delimiters = null;
				if (paramType == IParametricsConstants.TYPE_ANGLE)
				{
					delimiters = context.getAngleFactory().getDelimiters();
				}
				else if (paramType == IParametricsConstants.TYPE_DISTANCE)
				{
					delimiters = context.getDistanceFactory().getDelimiters();
				}
				if (delimiters == null)
				{
					return false;
				}
				System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(equation, "[^\\d\\s]+");
				// An equation with no such run, such as "12 34", makes matches[0] throw; the catch
				// below turns that into false.
				for (System.Text.RegularExpressions.Match match = matches[0]; match.Success; match = match.NextMatch())
				{
					if (delimiters.findDelimiter(match.Value) != null)
					{
						return true;
					}
				}
			}
			catch (System.Exception e)
			{
				return false;
			}
			return false;
		}

		/// <summary>Handler for the import button, allows selecting a csv file to import</summary>
		private void importEquation(object source, Event e)
		{
			// Same unhook/rehook pattern as export. The file dialog is disposed in its own
			// finally, and a GeneralUserException from parseCSVFile lands in the inner catch and
			// is reported.
			EquationEditorPage thisPage = this;
			try
			{
				if (helperDialog != null)
				{
					helperDialog.unhook();
				}
				ui.OpenFileDialog fileDialog = new ui.OpenFileDialog();
				try
				{
					fileDialog.setTitle(LString.getLocalizedString("DLG_EquationEditorPage_1176"));
					fileDialog.setDefaultExt("csv");
					fileDialog.setInitialDir(ApplicationContext.getRoamingProfileDataPath());
					fileDialog.setFilter(LString.getLocalizedString("DLG_EquationEditorPage_1177"));
					fileDialog.setRestoreDirectory(true);
					if (fileDialog.showDialog() == ui.DialogResult.OK)
					{
						thisPage.parseCSVFile(fileDialog.getFileName());
					}
				}
				catch (System.Exception ox)
				{
					ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ox));
				}
				finally
				{
					fileDialog.dispose();
				}
			}
			catch (System.Exception o)
			{
				ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(o));
			}
			finally
			{
				if (helperDialog != null)
				{
					helperDialog.rehook();
				}
			}
		}

		/// <summary>
		/// Only called when a mediator was passed to the constructor.
		/// </summary>
		private void initMediator()
		{
			helper = new InnerPageHelper(this, this, mediator);
		}

		private void initResources()
		{
			// Runs after initForm, so it overrides any designer text; it also applies style-sheet
			// colours to the four shared editors' inner controls.
			this.setText(LString.getLocalizedString("Equation_Editor"));
			findButton.setText(searchString);
			paramLabel.setText(paramString);
			nameColumn.setName_text(LString.getLocalizedString("DLG_ConfigurationPage_1003"));
			equationColumn.setName_text(LString.getLocalizedString("DLG_EquationEditorPage_1190"));
			resultColumn.setName_text(LString.getLocalizedString("DLG_EquationEditorPage_1191"));
			addButton.setText(addString);
			modifyButton.setText(modifyString);
			deleteButton.setText(deleteString);
			importButton.setText(importString);
			exportButton.setText(exportString);
			linkButton.setText(linkString);
			propertiesGroup.setText("");
			typeLabel.setText(typeString);
			ownerLabel.setText(ownerString);
			commentLabel.setText(commentString);
			distanceEdit.getEditor().setForeColor(com.renvonix.ui.StyleSheet.getSingleton().getStandardTextColor());
			distanceEdit.getEditor().setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getEditBackgroundColor());
			angleEdit.getEditor().setForeColor(com.renvonix.ui.StyleSheet.getSingleton().getStandardTextColor());
			angleEdit.getEditor().setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getEditBackgroundColor());
			integerEdit.getEditor().setForeColor(com.renvonix.ui.StyleSheet.getSingleton().getStandardTextColor());
			integerEdit.getEditor().setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getEditBackgroundColor());
			scalarEdit.getEditor().setForeColor(com.renvonix.ui.StyleSheet.getSingleton().getStandardTextColor());
			scalarEdit.getEditor().setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getEditBackgroundColor());
		}

		/// <summary>Check if the dimensionality and sytax are both valid, return true if so</summary>
		private bool isDimensionalityAndSyntaxValid(IParameter inputParameter)
		{
			// Looks the parameter up by name in the map that updateValidityMap and updateValidity
			// maintain.
			java.lang.Boolean valid = (java.lang.Boolean)validityMap.get(inputParameter.getName());
			if (valid != null)
			{
				return valid.booleanValue();
			}
			// it should not happen, but it happens overtime just to protect because the above function assume it always in map
			return true;
		}

		/// <summary>Brings up the link part dialog</summary>
		private void linkEquation(object source, Event e)
		{
			// Works only on the current selection. The Link button is enabled only for a single
			// driven parameter, and the page dialog chooses the new source file.
			IParameter thisParameter = getCurrentSelectedParameter();
			if (thisParameter != null)
			{
				LinkParameterPage pg = new LinkParameterPage(workspaceEditor, thisParameter);
				if (pg.showModalDialog() == com.ms.wfc.ui.DialogResult.OK)
				{
					string sourceFile = pg.getSelectedFile();
					bool linkSiblings = pg.linkSimilarParameters();
					// The old driver's document and item IDs are read before the driver is
					// replaced. The new driver keeps the old item ID and points at the chosen
					// file.
					ExternalParameterDriver inputDriver = thisParameter.getExternalDriver();
					string inputSourceFileID = inputDriver == null ? null : inputDriver.getSourceDocumentID();
					string inputSourceItemID = inputDriver == null ? null : inputDriver.getSourceItemID();
					string selectedfile = pg.getSelectedFile();
                    session.setParameterDriver(thisParameter, new ExternalParameterDriver(selectedfile, inputSourceItemID));
					missingXRefParameters.remove(thisParameter);
					// With sibling linking, every driven parameter whose driver named the same old
					// document is re-pointed to the chosen file with its own item ID and dropped
					// from the missing set.
					if (linkSiblings)
					{
						com.fenvovio.jgl.ForwardIterator it = session.getParameters().start();
						while (!it.atEnd())
						{
							IParameter paramSibling = (IParameter)it.nextElement();
							// if it is intentionally driven we are gonna change the sibling as well,
							// but we need to get the source item ID from their own driver
							if (paramSibling.isExternallyDriven() && paramSibling.getExternalDriver() != null && inputSourceFileID.Equals(paramSibling.getExternalDriver().getSourceDocumentID()))
							{
                                session.setParameterDriver(paramSibling, new ExternalParameterDriver(selectedfile, paramSibling.getExternalDriver().getSourceItemID()));
								missingXRefParameters.remove(paramSibling);
							}
						}
					}
					// Repainting makes getCell run again, which removes the red name colour for
					// re-linked parameters.
					equationGrid.invalidate();
				}
			}
		}

		/// <summary>handler for the modify button, brings up a floating window for modifying the equation</summary>
		private void modifyEquation(object source, Event e)
		{
			EquationEditorPage thisPage = this;
			IParameter currentParameter = null;
			// Does nothing without a selection. The visible flag is set before
			// setEditingParameter, which only loads a parameter while that flag is true and the
			// page is in modify mode. Type radios are disabled because a modify keeps the
			// parameter's type.
			if ((currentParameter = getCurrentSelectedParameter()) != null)
			{
				addModifyPage = new AddModifyPage(this, this, false);
				isAddModifyDialogVisible = true;
				thisPage.updateControlsEnableStatus();
				addModifyPage.setEditingParameter(currentParameter);
				addModifyPage.enableTypeModification(false);
				addModifyPage.showModeless(this);
			}
		}

		private void notifyWorkspaceEditor()
		{
			// Only an EngineeringBrowser gets its change alerter notified; other editors are left
			// alone.
			if (workspaceEditor is EngineeringBrowser)
			{
                ((EngineeringBrowser)workspaceEditor).getChangeAlerter().noteChanges();
			}
		}

		private void onAfterGridEdit(object source, com.renvonix.ui.grid.AfterEditEvent e)
		{
			isEditing = false;
		}

		private void onBeforeGridEdit(object source, BeforeEditEvent e)
		{
			// The decorator is rebound to the editor of the selected row's equation cell, so a
			// commit from that editor reaches ParameterEquationDecorator.setParameterValue for the
			// selected parameter.
			int row = equationGrid.getSelRow();
			com.renvonix.ui.grid.Cell currentCell = equationGrid.getCell(row, EQUATION_COLUMN);
			ui.Control editor = currentCell.getEditor();
			if (editor is MeasurementEdit)
			{
				if (decorator.getBuddy() != editor)
				{
					decorator.setBuddy((MeasurementEdit)editor);
				}
				decorator.updateBuddyValidity();
			}
			isEditing = true;
		}

		/// <summary>
		/// While the find box has focus, the host stops handling Return and has no accept button,
		/// so Enter reaches onEditKeyPress and runs a search instead of pressing OK. It needs
		/// helperDialog to be set by showEditorPage.
		/// </summary>
		private void onEditGotFocus(object source, Event e)
		{
			helperDialog.setHandleReturn(false);
			helperDialog.setAcceptButton((ui.IButtonControl)null);
		}

		private void onEditKeyPress(object source, ui.KeyPressEvent e)
		{
			EquationEditorPage thisPage = this;
			if (e.getKeyChar() == '\r')
			{
				thisPage.findParameter(null, null);
			}
		}

		/// <summary>
		/// Restores Return handling and the accept button that onEditGotFocus removed.
		/// </summary>
		private void onEditLostFocus(object source, Event e)
		{
			helperDialog.setHandleReturn(true);
			helperDialog.resetAcceptButton();
		}

		private void onEnterCell(object source, EnterCellEvent e)
		{
			// With exactly one selected row that resolves to a parameter while the add/modify
			// window is open, grid editing is switched off and the parameter is handed to that
			// page (which accepts it only in modify mode). The window is brought forward with the
			// caret at the start.
			EquationEditorPage thisPage = this;
			IParameter parameter = null;
			int[] selRows = equationGrid.getSelRowNums();
			if (selRows.Length == 1)
			{
				com.renvonix.ui.grid.Cell nameCell = equationGrid.getCell(selRows[0], NAME_COLUMN);
				string name = nameCell.getText();
				parameter = session.findParameter(name);
				if (parameter != null && isAddModifyDialogVisible)
				{
					string value = addModifyPage.getParameterEquation();
					equationGrid.setCanEdit(false);
					value = value + name;
					addModifyPage.setEditingParameter(parameter);
					addModifyPage.getDialog().select();
					addModifyPage.getCurrentEditor().getEditor().setSelectionStart(0);
					addModifyPage.getCurrentEditor().getEditor().setSelectionEnd(0);
				}
			}
			// A null event, as sent from onCreateHandle, skips loading the editor for the entered
			// row.
			if (e != null && selRows.Length > 0)
			{
				int row = e.row;
				thisPage.setEditorOnCell(row);
			}
			// The rollover target is null unless exactly one resolvable row is selected.
			workspaceEditor.getEngineeringContext().rollover(parameter);
			thisPage.updateProperties();
			thisPage.updateControlsEnableStatus();
		}

		/// <summary>Called when the user resizes the parameter grid</summary>
		private void onGridResize(object source, Event e)
		{
			// Splits the width 20/60/20 among name, equation and result; a 250 px grid gives 50,
			// 150 and 50.
			int newWidth = equationGrid.getWidth();
			equationGrid.getCol(0).setSize(com.ms.vjsharp.util.Utilities.doubleToInt(0.2 * newWidth));
			equationGrid.getCol(1).setSize(com.ms.vjsharp.util.Utilities.doubleToInt(0.6 * newWidth));
			equationGrid.getCol(2).setSize(com.ms.vjsharp.util.Utilities.doubleToInt(0.2 * newWidth));
		}

		private void onHitCell(object source, com.renvonix.ui.grid.HitCellEvent e)
		{
			// Restores the formatted equation text in the selected row's equation cell, undoing
			// what setEditorOnCell showed.
			EquationEditorPage thisPage = this;
			int row = equationGrid.getSelRow();
			thisPage.unSetEditorOnCell(row);
		}

		private void onHoverCell(object source, com.renvonix.ui.grid.HoverCellEvent e)
		{
			// A tooltip appears only over the equation column of a driven parameter, showing its
			// equation, or its expression when it has none. Anywhere else the tip is cleared, and
			// exceptions are ignored.
			try
			{
				string tip = null;
				if (e.col == 1)
				{
					com.renvonix.ui.grid.Cell nameCell = equationGrid.getCell(e.row, 0);
					string name = nameCell.getText();
					IParameter parameter = session.findParameter(name);
					if (parameter != null && parameter.isExternallyDriven())
					{
						tip = LString.getLocalizedString("RENVONIX_DRIVEN_BY_") + (parameter.hasEquation() ? parameter.getEquation() : parameter.getExpression());
					}
				}
				presenter.setToolTipText(tip);
			}
			catch (System.Exception o)
			{
			}
		}

		private void onListLostFocus(object source, Event e)
		{
			EquationEditorPage thisPage = this;
			// Refreshes the buttons only when the selection sits on row 0.
			if (equationGrid.getSelRow() == 0)
			{
				thisPage.updateControlsEnableStatus();
			}
		}

		/// <summary>handler for view type combo box</summary>
		private void onViewTypeChanged(object sender, Event e)
		{
			// An index of -1 (no selection) falls back to showing all parameters.
			int viewMode = viewCombo.getSelectedIndex();
			if (viewMode < 0)
			{
				viewMode = VIEW_PARAMS_ALL;
			}
			presenter.setViewMode(viewMode);
		}

		/// <summary>Parses the CSV file specified by the input filename for the import button.</summary>
		/// <param name="filename">- the file to read from</param>
		private void parseCSVFile(string filename)
		{
			// Reads records of name, equation, value, type, comment and an optional sixth
			// driver-source field, using the locale's list separator read at this moment. Only
			// names not already in the session are created, and all of them are created before any
			// value or equation is applied.
			EquationEditorPage thisPage = this;
			string listDelimiter = Localizer.getLocale().getListSeparator();
			string currentLine = null;
			com.fenvovio.jgl.Sequence tokens = null;
			java.io.FileInputStream inputStream = null;

			try
			{
				inputStream = new java.io.FileInputStream(filename);
				CSVParser parser = new CSVParser(inputStream);
				parser.setSeparator(listDelimiter);
				tokens = parser.parse();
				com.fenvovio.jgl.Sequence parametersRead = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence valuesRead = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence commentsRead = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.ForwardIterator it = tokens.start();
				while (!it.atEnd())
				{
					com.fenvovio.jgl.Sequence paramAndVals = (com.fenvovio.jgl.Sequence)it.nextElement();
					int numTokens = paramAndVals.size();
					com.fenvovio.jgl.ForwardIterator currentToken = paramAndVals.start();
					string name = (string)currentToken.nextElement();
					string equation = ParametricsHelper.internalizeEquation((string)currentToken.nextElement());
					// The reverse of export's symbol swap: degree signs become ring-above
					// characters unless the code page is 932.
					if (Localizer.getLocale().getDefaultAnsiCodePage() != JAPANESE_CODE_PAGE)
					{
						equation = StringHelper.stringReplace(equation, DEGREE_SYMBOL + "", RING_ABOVE_SYMBOL + "");
					}
					object value = Localizer.internalizeNumber((string)currentToken.nextElement());
					string type = (string)currentToken.nextElement();
					string comment = (string)currentToken.nextElement();
					string driverSourceEquation = numTokens <= 5 ? "" : (string)currentToken.nextElement();
					//create the parameter if it doesn't exist.
					IParameter p = session.findParameter(name);
					// A row whose name already exists is skipped entirely, and so is a row with an
					// unknown type tag. The text value is converted by type: Angle from degrees,
					// Count to Integer, Distance and Scale to Double.
					if (p == null)
					{
						if (string.CompareOrdinal(type.ToLower(), "angle") == 0)
						{
							p = session.newAngleParameter(name, AngleUV.ZERO);
							value = AngleUV.fromDegrees(java.lang.Double.valueOf((string)value).doubleValue());
						}
						else if (string.CompareOrdinal(type.ToLower(), "count") == 0)
						{
							p = session.newIntegerParameter(name, new java.lang.Integer(0));
							value = java.lang.Integer.valueOf((string)value);
						}
						else if (string.CompareOrdinal(type.ToLower(), "distance") == 0)
						{
							p = session.newDistanceParameter(name, new java.lang.Double(0.0));
							value = java.lang.Double.valueOf((string)value);
						}
						else if (string.CompareOrdinal(type.ToLower(), "scale") == 0)
						{
							p = session.newScaleParameter(name, new java.lang.Double(0.0));
							value = java.lang.Double.valueOf((string)value);
						}
						else
						{
							continue;
						}
						// The placeholder equation becomes null so that the typed value is used
						// below; placeholder comment and driver fields become empty.
						if (string.CompareOrdinal(equation.ToLower(), UNAVAILABLE.ToLower()) == 0)
						{
							equation = null;
						}
						if (string.CompareOrdinal(comment.ToLower(), UNAVAILABLE.ToLower()) == 0)
						{
							comment = "";
						}
						if (string.CompareOrdinal(driverSourceEquation.ToLower(), UNAVAILABLE.ToLower()) == 0)
						{
							driverSourceEquation = "";
						}
						parametersRead.add(p);
						// A row contributes its equation text when there is one, and otherwise the
						// converted value.
						valuesRead.add((equation == null) ? value : equation);
						commentsRead.add(comment);
					}
				}

				// the load only need set the value, rather than assigning it.
				// while the update needs to assign them to keep the dependency structure nicely.
				for (int i = 0; i < parametersRead.size(); i++)
				{
					IParameter param = (IParameter)parametersRead.at(i);
					object val = valuesRead.at(i);
					string valStr = null;
					object valObject = null;
					if (val is string)
					{
						valStr = (string)val;
					}
					else
					{
						valObject = val;
					}
					string comment = (string)commentsRead.at(i);
					if (valObject != null)
					{
						thisPage.submitEquation(param, valObject);
					}
					else if (hasUnits(param.getType(), valStr))
					{
						thisPage.submitEquation(param, valStr);
					}
					else if (param.getType() == IParametricsConstants.TYPE_SCALE || param.getType() == IParametricsConstants.TYPE_INTEGER)
					{
						thisPage.submitEquation(param, valStr);
					}
					else
					{
						string newEquation = session.getEngineeringWorkspace().convertEquationFromV6ToPostV6(param.getType(), valStr);
						thisPage.submitEquation(param, newEquation);
					}
					submitComment(param, comment);
					// A row is added only if the imported parameter passes the current view filter.
					if (presenter.canPresentParameter(param))
					{
						presenter.insertRow(new InsertStripEvent(equationGrid.getRowCount()));
					}
				}
			}
			catch (System.Exception e)
			{
				// Any failure, including a bad number or a short record, becomes this user
				// exception and the cause is dropped. Parameters created before the failure are
				// not removed here.
				throw new GeneralUserException("DLG_EquationEditorPage_1178", true);
			}
			finally
			{
				// The stream is closed whether parsing succeeded or not, and a failure while
				// closing is reported rather than thrown.
				if (inputStream != null)
				{
					try 
					{
						inputStream.close();
					}
					catch (System.Exception e)
					{
						ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
					}
				}
			}
		}

		private void processChangeCell(int oldRow, int newRow)
		{
			// Restores plain text on the row being left before loading the editor on the new row.
			EquationEditorPage thisPage = this;
			thisPage.unSetEditorOnCell(oldRow);
			thisPage.setEditorOnCell(newRow);
		}

		private string processFilePathForSeparator(string inputString)
		{
			// Rebuilds the string character by character, replacing each backslash with
			// java.io.File.separator; for example "a\b" becomes "a", the separator, then "b".
			int stringLength = inputString.Length;
			if (inputString == null || stringLength == 0)
			{
				return inputString;
			}
			string outputStr = "";
			int i = 0;
			while (i < stringLength)
			{
				char currentChar = inputString[i++];
				if (currentChar != '\\')
				{
					outputStr = outputStr + currentChar;
				}
				else
				{
					outputStr = outputStr + java.io.File.separator;
				}
			}
			return outputStr;
		}

		private string processForCSVDelimiter(string inputString)
		{
			// Quotes a field only when it contains the list separator: the field is wrapped in
			// double quotes and every quote inside it is doubled. Example with a comma separator:
			// a,"b" becomes "a,""b""". Text without the separator is returned unchanged, even if
			// it contains quotes.
			if (inputString == null)
			{
				return null;
			}
			else if (inputString.IndexOf(DELIMITER_CSV) != -1)
			{
				System.Text.StringBuilder returnString = new System.Text.StringBuilder();
				returnString.Append("\"");
				for (int i = 0; i < inputString.Length; i++)
				{
					char charac = inputString[i];
					returnString.Append(charac);
					if (charac == DOUBLE_QUOTE[0])
					{
						returnString.Append("\"");
					}
				}
				returnString.Append("\"");
				return (returnString + "");
			}
			else
			{
				return inputString;
			}
		}

		/// <summary>Finds the match for the specified string and highlights the rows that match the string</summary>
		private void selectParameterRow(string parameterName)
		{
			// Exact-only, case-sensitive variant of findParameter on the name column from row 1.
			// It clears the existing selection, moves to the first match's equation column and
			// selects all matches. Empty names do nothing, and exceptions are swallowed.
			try
			{
				com.fenvovio.jgl.SList matches = new com.fenvovio.jgl.SList();
				if (parameterName.Length > 0)
				{
					//first try for an exact match.
					int numRows = equationGrid.getRowCount();
					for (int i = 1; i < equationGrid.getRowCount(); i++)
					{
						string testString = equationGrid.getCell(i, NAME_COLUMN).getText();
						if (stringSearchConsort.isPatternMatched(testString, parameterName))
						{
							matches.add(new java.lang.Integer(i));
						}
					}
					equationGrid.select();
					int[] selectedRows = equationGrid.getSelRowNums();
					for (int i = 0; i < selectedRows.Length; i++)
					{
						equationGrid.setSelRow(selectedRows[i], false);
					}
					int numMatches = matches.size();
					if (!matches.isEmpty())
					{
						equationGrid.setCell(((java.lang.Integer)matches.front()).intValue(), EQUATION_COLUMN);
					}
					while (!matches.isEmpty())
					{
						equationGrid.setSelRow(((java.lang.Integer)matches.popFront()).intValue(), true);
					}
					equationGrid.focus();
				}
			}
			catch (System.Exception o)
			{
			}
		}

		private void setEditorOnCell(int inputRow)
		{
			EquationEditorPage thisPage = this;
			// Loads the formatted equation into both the cell text and its MeasurementEdit, then
			// marks the editor valid or invalid from the validity map. Cells without a
			// MeasurementEdit and names that do not resolve are left as they are.
			com.renvonix.ui.grid.Cell nameCell = equationGrid.getCell(inputRow, NAME_COLUMN);
			if (nameCell != null)
			{
				string paramName = nameCell.getText();
				IParameter parameter = session.findParameter(paramName);
				if (parameter != null)
				{
					com.renvonix.ui.grid.Cell equationCell = equationGrid.getCell(inputRow, EQUATION_COLUMN);
					ui.Control editor = equationCell.getEditor();
					string formattedValue = thisPage.formatEquation(parameter);
					if (editor is MeasurementEdit)
					{
						equationCell.setText(formattedValue);
						((MeasurementEdit)editor).setValue(formattedValue);
						if (thisPage.isDimensionalityAndSyntaxValid(parameter))
						{
							((MeasurementEdit)editor).setValid();
						}
						else
						{
							((MeasurementEdit)editor).setInvalid("");
						}
					}
				}
			}
		}

		private void showInvalidParamWarning()
		{
			FlatMessageBox.show(helperDialog, LString.getLocalizedString("DLG_EquationEditorPage_1193"), LString.getLocalizedString("ERROR"), FlatMessageBox.ICONSTOP);
		}

		private void showProperties(bool showProperties)
		{
			propertiesGroup.setVisible(showProperties);
		}

		private void unSetEditorOnCell(int inputRow)
		{
			EquationEditorPage thisPage = this;
			// Puts the formatted equation back as the cell text without touching the editor; used
			// when leaving a row, before sorting and on a cell hit.
			com.renvonix.ui.grid.Cell nameCell = equationGrid.getCell(inputRow, NAME_COLUMN);
			if (nameCell != null)
			{
				string paramName = nameCell.getText();
				IParameter parameter = session.findParameter(paramName);
				if (parameter != null)
				{
					com.renvonix.ui.grid.Cell equationCell = equationGrid.getCell(inputRow, EQUATION_COLUMN);
					string formattedValue = thisPage.formatEquation(parameter);
					equationCell.setText(formattedValue);
				}
			}
		}

		private void updateControlsEnableStatus()
		{
			EquationEditorPage thisPage = this;
			// The parameter comes from the first selected row. Add and Import need only the
			// add/modify window to be closed. Export also needs a selection, Delete needs
			// canAllItemsBeRemoved, Modify needs one resolved editable row, and Link needs one
			// resolved driven row.
			int[] selRows = equationGrid.getSelRowNums();
			IParameter parameter = null;
			if (selRows.Length > 0)
			{
				com.renvonix.ui.grid.Cell nameCell = equationGrid.getCell(selRows[0], NAME_COLUMN);
				string paramName = nameCell.getText();
				parameter = session.findParameter(paramName);
			}
			bool isMultipleRowSelected = selRows.Length > 1;
			bool isRowSelected = selRows.Length > 0;
			bool isSingleRowSelected = selRows.Length == 1 && parameter != null;
			bool isEditable = isSingleRowSelected && parameter.canEdit();
			bool isAllRemovable = thisPage.canAllItemsBeRemoved(selRows);
			modifyButton.setEnabled(!isAddModifyDialogVisible && isSingleRowSelected && isEditable);
			addButton.setEnabled(isAddModifyDialogVisible == false);
			importButton.setEnabled(isAddModifyDialogVisible == false);
			exportButton.setEnabled(!isAddModifyDialogVisible && isRowSelected);
			deleteButton.setEnabled(!isAddModifyDialogVisible && isAllRemovable);
			linkButton.setEnabled(!isAddModifyDialogVisible && isSingleRowSelected && parameter.isExternallyDriven());
		}

		private void updateProperties()
		{
			EquationEditorPage thisPage = this;
			// The box shows details only for a single selection that resolves; otherwise the title
			// and all three values are cleared.
			string paramName = "";
			string paramOwner = "";
			string typeName = "";
			string paramComment = "";
			int[] selRows = equationGrid.getSelRowNums();
			if (selRows.Length == 1)
			{
				com.renvonix.ui.grid.Cell cell = equationGrid.getCell(selRows[0], NAME_COLUMN);
				string name = cell.getText();
				IParameter parameter = session.findParameter(name);
				if (parameter != null)
				{
					paramName = parameter.getName();
					if (parameter.getComment() != null)
					{
						paramComment = parameter.getComment();
					}
					// The owner name depends on the owner's kind: a topology operation's state, a
					// mate operation's mating, a reference geometry's own name, a block
					// dimension's definition owner plus a localized suffix, or a design part's
					// workspace. Any other owner, or a missing link in the chain, leaves it blank.
					object owner = parameter.getOwner();
					if (owner is ITopologyOperation)
					{
						ITopologyOperation op = (ITopologyOperation)owner;
						IDesignState state = op.getState();
						if (state != null)
						{
							paramOwner = state.getName();
						}
					}
					else if (owner is com.renvonix.design.IMateOperation)
					{
						com.renvonix.design.IMateOperation op = (com.renvonix.design.IMateOperation)owner;
						IMating mating = op.getMating();
						if (mating != null)
						{
							paramOwner = mating.getName();
						}
					}
					else if (owner is IDesignReferenceGeometry)
					{
						paramOwner = ((IDesignReferenceGeometry)owner).getName();
					}
					else if (owner is IBlockDimension)
					{
						IBlockDimension blockParam = (IBlockDimension)owner;
						IBlockDefinition blockDefinition = blockParam.getDefinition();
						if (blockDefinition != null)
						{
							IBlockDefinitionOwner blockOwner = blockDefinition.getOwner();
							if (blockOwner != null)
							{
								paramOwner = blockOwner.getName() + LString.getLocalizedString("RENVONIX__DIMENSION");
							}
						}
					}
					else if (owner is IDesignPart)
					{
						IDesignPart specifiedPart = (IDesignPart)owner;
						IDesignWorkspace parameterOwner = specifiedPart.getOwner();
						if (parameterOwner != null)
						{
							paramOwner = parameterOwner.getName();
						}
					}
					int type = parameter.getType();
					typeName = thisPage.getTypeName(type);
				}
			}
			propertiesGroup.setText(paramName);
			commentResultLabel.setText(paramComment);
			ownerResultLabel.setText(paramOwner);
			typeResultLabel.setText(typeName);
		}

		private void updateValidityMap()
		{
			EquationEditorPage thisPage = this;
			// Cleared first. With no session the map stays empty and every parameter reads as
			// valid; otherwise only viewable parameters are checked.
			validityMap.clear();
			if (session == null)
			{
				return ;
			}
			com.fenvovio.jgl.Sequence parameters = thisPage.getViewableParameters();
			com.fenvovio.jgl.ForwardIterator it = parameters.start();
			while (it.atEnd() == false)
			{
				IParameter nextParam = (IParameter)it.nextElement();
				thisPage.updateValidity(nextParam);
			}
		}

		/// <summary>Records in the validity map whether the parameter's equation is valid</summary>
		private void updateValidity(IParameter inputParameter)
		{
			EquationEditorPage thisPage = this;
			if (inputParameter == null)
			{
				return ;
			}
			// A parameter without an equation is always recorded as valid.
			if (inputParameter.hasEquation() == false)
			{
				validityMap.put(inputParameter.getName(), new java.lang.Boolean(true));
			}
			else
			{
				int paramType = inputParameter.getType();
				// The user expression is preferred over the stored equation. The entry is true
				// only when the preprocessor reports both valid dimensionality and legal syntax.
				string inputEquation = inputParameter.getUserExpression() != null ? inputParameter.getUserExpression() : inputParameter.getEquation();
				IEquationPreprocessor preprocessor = thisPage.getEquationPreprocessorForParameter(inputParameter, inputEquation);
				bool result = preprocessor.isDimensionalityValid() && preprocessor.isSyntaxLegal() ? true : false;
				validityMap.put(inputParameter.getName(), new java.lang.Boolean(result));
			}
		}
		/// <summary>
		///<para> This method is called by the constructor to edit components of the GUI. </para>
		///<para> The components of the GUI are defined by the wfc designer and configured here. </para>
		/// </summary>
		private void initForm()
		{
			// Baseline designer layout; customizePage later overrides most sizes and positions.
			// Handlers are bound by method-name string, so renaming a handler method must be
			// matched in these strings.
			this.setSize(new ui.Point(323, 305));
			viewCombo.setControlID("viewCombo");
			viewCombo.setLocation(new ui.Point(2, 4));
			viewCombo.setSize(new ui.Point(150, 21));
			viewCombo.setTabIndex(0);
			viewCombo.setText("");
			viewCombo.setMaxDropDownItems(3);
			viewCombo.setStyle(ui.ComboBoxStyle.DROPDOWNLIST);
			// The item order here defines the VIEW_PARAMS_* index values.
			viewCombo.setItems(new object[] {allString, equationString, unusedString});
			viewCombo.addOnSelectedIndexChanged(new EventHandler(this, "onViewTypeChanged"));
			viewCombo.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.LEFT);
			findEdit.setControlID("findEdit");
			findEdit.setLocation(new ui.Point(194, 4));
			findEdit.setSize(new ui.Point(60, 21));
			findEdit.setTabIndex(1);
			findEdit.setText("");
			findEdit.setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
			findEdit.addOnKeyPress(new ui.KeyPressEventHandler(this, "onEditKeyPress"));
			findEdit.addOnGotFocus(new EventHandler(this, "onEditGotFocus"));
			findEdit.addOnLostFocus(new EventHandler(this, "onEditLostFocus"));
			findEdit.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.LEFT | ui.ControlAnchor.RIGHT);
			findButton.setControlID("findButton");
			findButton.setLocation(new ui.Point(256, 4));
			findButton.setSize(new ui.Point(65, 21));
			findButton.setTabIndex(2);
			findButton.setDialogResult(com.ms.wfc.ui.DialogResult.NONE);
			findButton.addOnClick(new EventHandler(this, "findParameter"));
			findButton.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.RIGHT);
			paramLabel.setControlID("paramLabel");
			paramLabel.setLocation(new ui.Point(2, 27));
			paramLabel.setSize(new ui.Point(75, 21));
			paramLabel.setTabIndex(3);
			paramLabel.setTabStop(false);
			paramLabel.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.LEFT);
			paramCountLabel.setControlID("paramCountLabel");
			paramCountLabel.setLocation(new ui.Point(76, 27));
			paramCountLabel.setSize(new ui.Point(30, 21));
			paramCountLabel.setTabIndex(3);
			paramCountLabel.setTabStop(false);
			paramCountLabel.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.LEFT);
			matchLabel.setControlID("matchLabel");
			matchLabel.setLocation(new ui.Point(184, 27));
			matchLabel.setSize(new ui.Point(130, 21));
			matchLabel.setTabIndex(4);
			matchLabel.setTabStop(false);
			matchLabel.setText("");
			matchLabel.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.RIGHT);
			nameColumn.setSize(50);
			nameColumn.setTextAlignment(17);
			nameColumn.setAllowResizing(true);
			equationColumn.setSize(120);
			equationColumn.setTextAlignment(17);
			equationColumn.setAllowResizing(true);
			resultColumn.setSize(80);
			resultColumn.setTextAlignment(17);
			// The result column cannot be edited; values change only through equations.
			resultColumn.setCanEdit(false);
			resultColumn.setAllowResizing(true);
			equationGrid.setLocation(new ui.Point(2, 50));
			equationGrid.setSize(new ui.Point(250, 172));
			equationGrid.setTabIndex(5);
			equationGrid.setTabStop(true);
			equationGrid.setText("");
			// Only the header row exists until presenter.bind sets the real count.
			equationGrid.setRowCount(1);
			equationGrid.setAllowColMoving(false);
			equationGrid.setAllowColResizing(false);
			equationGrid.setAllowSorting(true);
			equationGrid.setColCount(3);
			equationGrid.setColSize(60);
			equationGrid.setDeadBackColor(ui.Color.WHITE);
			equationGrid.setColLineSize(0);
			equationGrid.setRowLineSize(0);
			// The order of this array is what the NAME, EQUATION and RESULT column constants index
			// into.
			equationGrid.setColumns(new com.renvonix.ui.grid.Column[] {nameColumn, equationColumn, resultColumn});
			equationGrid.setColumnSizes("50,120,80");
			equationGrid.setFixedCols(0);
			equationGrid.setHighlightStyle(5);
			equationGrid.setLostFocusStyle(1);
			equationGrid.addOnAfterEdit(new AfterEditEventHandler(this, "onAfterGridEdit"));
			equationGrid.addOnBeforeEdit(new BeforeEditEventHandler(this, "onBeforeGridEdit"));
			equationGrid.addOnLostFocus(new EventHandler(this, "onListLostFocus"));
			equationGrid.addOnHoverCell(new HoverCellEventHandler(this, "onHoverCell"));
			equationGrid.setAnchor(ui.ControlAnchor.ALL);
			equationGrid.addOnResize(new EventHandler(this, "onGridResize"));
			equationGrid.addOnHitCell(new HitCellEventHandler(this, "onHitCell"));
			equationGrid.addOnEnterCell(new EnterCellEventHandler(this, "onEnterCell"));
			addButton.setControlID("addButton");
			addButton.setLocation(new ui.Point(256, 55));
			addButton.setSize(new ui.Point(65, 22));
			addButton.setTabIndex(6);
			addButton.setDialogResult(com.ms.wfc.ui.DialogResult.NONE);
			addButton.addOnClick(new EventHandler(this, "addEquation"));
			addButton.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.RIGHT);
			modifyButton.setControlID("modifyButton");
			modifyButton.setLocation(new ui.Point(256, 82));
			modifyButton.setSize(new ui.Point(65, 22));
			modifyButton.setTabIndex(7);
			modifyButton.setDialogResult(com.ms.wfc.ui.DialogResult.NONE);
			modifyButton.addOnClick(new EventHandler(this, "modifyEquation"));
			modifyButton.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.RIGHT);
			deleteButton.setControlID("deleteButton");
			deleteButton.setLocation(new ui.Point(256, 109));
			deleteButton.setSize(new ui.Point(65, 22));
			deleteButton.setTabIndex(8);
			deleteButton.setDialogResult(com.ms.wfc.ui.DialogResult.NONE);
			// Delete starts disabled and is enabled only by updateControlsEnableStatus.
			deleteButton.setEnabled(false);
			deleteButton.addOnClick(new EventHandler(this, "deleteEquation"));
			deleteButton.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.RIGHT);
			importButton.setControlID("importButton");
			importButton.setLocation(new ui.Point(256, 136));
			importButton.setSize(new ui.Point(65, 22));
			importButton.setTabIndex(9);
			importButton.setDialogResult(com.ms.wfc.ui.DialogResult.NONE);
			importButton.addOnClick(new EventHandler(this, "importEquation"));
			importButton.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.RIGHT);
			exportButton.setControlID("exportButton");
			exportButton.setLocation(new ui.Point(256, 163));
			exportButton.setSize(new ui.Point(65, 22));
			exportButton.setTabIndex(10);
			exportButton.setDialogResult(com.ms.wfc.ui.DialogResult.NONE);
			exportButton.addOnClick(new EventHandler(this, "exportEquation"));
			exportButton.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.RIGHT);
			linkButton.setControlID("linkButton");
			linkButton.setLocation(new ui.Point(256, 190));
			linkButton.setSize(new ui.Point(65, 22));
			linkButton.setTabIndex(10);
			linkButton.setDialogResult(com.ms.wfc.ui.DialogResult.NONE);
			linkButton.addOnClick(new EventHandler(this, "linkEquation"));
			linkButton.setAnchor(ui.ControlAnchor.TOP | ui.ControlAnchor.RIGHT);
			propertiesGroup.setControlID("propertiesGroup");
			propertiesGroup.setLocation(new ui.Point(2, 228));
			propertiesGroup.setSize(new ui.Point(250, 76));
			propertiesGroup.setTabIndex(11);
			propertiesGroup.setTabStop(false);
			propertiesGroup.setAnchor(ui.ControlAnchor.BOTTOM | ui.ControlAnchor.LEFT | ui.ControlAnchor.RIGHT);
			typeLabel.setControlID("typeLabel");
			typeLabel.setLocation(new ui.Point(4, 14));
			typeLabel.setSize(new ui.Point(56, 20));
			typeLabel.setTabIndex(13);
			typeLabel.setTabStop(false);
			ownerLabel.setControlID("ownerLabel");
			ownerLabel.setLocation(new ui.Point(4, 34));
			ownerLabel.setSize(new ui.Point(56, 20));
			ownerLabel.setTabIndex(13);
			ownerLabel.setTabStop(false);
			commentLabel.setControlID("commentLabel");
			commentLabel.setLocation(new ui.Point(4, 54));
			commentLabel.setSize(new ui.Point(56, 20));
			commentLabel.setTabIndex(12);
			commentLabel.setTabStop(false);
			typeResultLabel.setControlID("typeResultLabel");
			typeResultLabel.setLocation(new ui.Point(64, 14));
			typeResultLabel.setSize(new ui.Point(100, 20));
			typeResultLabel.setTabIndex(13);
			typeResultLabel.setTabStop(false);
			typeResultLabel.setAnchor(ui.ControlAnchor.BOTTOM | ui.ControlAnchor.LEFT | ui.ControlAnchor.RIGHT);
			ownerResultLabel.setControlID("ownerResultLabel");
			ownerResultLabel.setLocation(new ui.Point(64, 34));
			ownerResultLabel.setSize(new ui.Point(100, 20));
			ownerResultLabel.setTabIndex(13);
			ownerResultLabel.setTabStop(false);
			ownerResultLabel.setAnchor(ui.ControlAnchor.BOTTOM | ui.ControlAnchor.LEFT | ui.ControlAnchor.RIGHT);
			commentResultLabel.setControlID("commentResultLabel");
			commentResultLabel.setLocation(new ui.Point(64, 54));
			commentResultLabel.setSize(new ui.Point(100, 20));
			commentResultLabel.setTabIndex(12);
			commentResultLabel.setTabStop(false);
			commentResultLabel.setAnchor(ui.ControlAnchor.BOTTOM | ui.ControlAnchor.LEFT | ui.ControlAnchor.RIGHT);
			propertiesGroup.setNewControls(new ui.Control[] {commentLabel, ownerLabel, commentResultLabel, ownerResultLabel, typeLabel, typeResultLabel});
			this.setNewControls(new ui.Control[] {viewCombo, findEdit, findButton, paramLabel, paramCountLabel, matchLabel, equationGrid, addButton, modifyButton, deleteButton, importButton, exportButton, linkButton, propertiesGroup});
		}
		#endregion
		/// <summary>
		/// Connects the shared grid editor to the session for the currently selected parameter; the
		/// page rebinds its buddy before each grid edit.
		/// </summary>
		private class ParameterEquationDecorator : EquationDecorator
		{
			private readonly EquationEditorPage editorPage;

			public ParameterEquationDecorator(EquationEditorPage thisPage, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
			{
				editorPage = thisPage;
			}

			public override IParameter getParameter()
			{
				return editorPage.getCurrentSelectedParameter();
			}

			/// <summary>Does the work of setting the direct parameter.</summary>
			public override void setParameterValue(object value)
			{
				// The session write is skipped when Escape cleared allowCommit or when the page
				// has been disposed. The cell and editor are then refreshed from the stored
				// equation, or both cleared when there is none. Example: Escape during an edit
				// leaves the session untouched, restores the cell, and sets allowCommit back to
				// true.
				com.renvonix.ui.grid.Cell cell;
				if (editorPage.allowCommit && editorPage.session != null)
				{
                    editorPage.session.setParameterValue(getParameter(), value);
				}
				if (getParameter().hasEquation())
				{
					buddy.setValue(editorPage.formatEquation(getParameter()));
					cell = editorPage.equationGrid.getCell(editorPage.equationGrid.getSelRow(), EQUATION_COLUMN);
					cell.setText(buddy.getText());
				}
				else
				{
					cell = editorPage.equationGrid.getCell(editorPage.equationGrid.getSelRow(), EQUATION_COLUMN);
					buddy.setValue(null);
					cell.setText(null);
				}
				editorPage.allowCommit = true;
			}

			/// <summary>
			/// Moves the change, mouse and text handlers and equation acceptance from the old buddy
			/// to the new one; passing the current buddy again does nothing.
			/// </summary>
			public override void setBuddy(MeasurementEdit buddy)
			{
				if (this.buddy != buddy)
				{
					if (this.buddy != null)
					{
						this.buddy.setDecorator(null);
						this.buddy.removeOnValueChanged(buddyValueChangedHandler);
						this.buddy.getEditor().removeOnMouseEnter(buddyMouseEnterHandler);
						this.buddy.getEditor().removeOnMouseLeave(buddyMouseLeaveHandler);
						this.buddy.setAcceptEquations(false);
						this.buddy.getEditor().removeOnTextChanged(buddyTextChangeHandler);
					}
					this.buddy = buddy;
					if (this.buddy != null)
					{
						this.buddy.setDecorator(this);
						this.buddy.setAcceptEquations(true);
						buddy.addOnValueChanged(buddyValueChangedHandler);
						buddy.getEditor().addOnMouseEnter(buddyMouseEnterHandler);
						buddy.getEditor().addOnMouseLeave(buddyMouseLeaveHandler);
						this.buddy.getEditor().addOnTextChanged(buddyTextChangeHandler);
					}
				}
			}

			/// <summary>
			/// The tooltip shows the selected parameter's formatted result value.
			/// </summary>
			public override string getToolTipValueToDisplay()
			{
				return editorPage.formatValue(getParameter());
			}
		}

		private class ParameterPresenter : IGridPresenter
		{
			private com.renvonix.ui.grid.Grid grid;
			private com.fenvovio.jgl.Sequence @params;
			private int sortCol;
			private bool sortAscending = true;
			private int viewMode;
			private RenvonixToolTip toolTip;
			private readonly EquationEditorPage editorPage;

			public ParameterPresenter(EquationEditorPage thisPage)
			{
				editorPage = thisPage;
				sortAscending = true;
				viewMode = VIEW_PARAMS_ALL;
				toolTip = null;
				// All three delays are zero so the hover tip appears and is removed as soon as
				// onHoverCell changes it.
				toolTip = new RenvonixToolTip();
				toolTip.setInitialDelay(0);
				toolTip.setAutomaticDelay(0);
				toolTip.setAutoPopDelay(0);
			}

			public virtual void afterEdit(com.renvonix.ui.grid.AfterEditEvent e)
			{
				// Row 0 is ignored. A name edit renames only when the new name is valid, then
				// rebuilds the name-keyed validity map; an invalid name shows a warning. A
				// non-blank equation edit copies the editor text into the cell, recomputes
				// validity and colours the text red if it is invalid.
				com.renvonix.ui.grid.Cell nameCell = grid.getCell(grid.getSelRow(), NAME_COLUMN);
				IParameter thisParameter = editorPage.session.findParameter(nameCell.getText());
				int thisColumn = grid.getSelCol();
				if (grid.getSelRow() == 0)
				{
					//do nothing.
				}
				else
				{
					if (thisColumn == NAME_COLUMN)
					{
						string newName = e.text;
						if (ParametricsHelper.isNameValid(newName))
						{
                            editorPage.session.setParameterName(thisParameter, newName);
							editorPage.updateValidityMap();
						}
						else
						{
							editorPage.showInvalidParamWarning();
						}
					}
					else if (thisColumn == EQUATION_COLUMN && e.text.Trim().Length != 0)
					{
						com.renvonix.ui.grid.Cell equationCell = grid.getCell(grid.getSelRow(), EQUATION_COLUMN);
						ui.Control editor = equationCell.getEditor();
						equationCell.setText(editor.getText());
						editorPage.updateValidity(thisParameter);
						if (editorPage.isDimensionalityAndSyntaxValid(thisParameter))
						{
							equationCell.setForeColor(com.renvonix.ui.StyleSheet.getSingleton().getStandardTextColor());
						}
						else
						{
							equationCell.setForeColor(ui.Color.RED);
						}
						if (editor is MeasurementEdit)
						{
							editorPage.allowCommit = true;
						}
					}
					// For any row other than 0, the grid is repainted and the workspace editor
					// notified, even when the rename was refused.
					editorPage.equationGrid.invalidate();
					editorPage.notifyWorkspaceEditor();
				}
			}

			public virtual void beforeSort(com.renvonix.ui.grid.BeforeSortEvent e)
			{
				// Clicking the current sort column flips the direction, and a new column starts
				// ascending. Example: starting on column 0 ascending, a click on the name header
				// gives descending, and a click on the result header then gives ascending by
				// value. An empty list changes nothing.
				bool toggle = true;
				com.fenvovio.jgl.Sequence parameters = getParameters();
				if (parameters != null && parameters.isEmpty() == false)
				{
					if (sortCol == e.colPos)
					{
						sortAscending ^= toggle;
					}
					else
					{
						sortAscending = true;
						sortCol = e.colPos;
					}
					// Plain text is restored on the current row before sorting and the editor is
					// reloaded after, because rows show different parameters once sorted.
					int oldRow = editorPage.equationGrid.getRow();
					editorPage.unSetEditorOnCell(oldRow);
					sort();
					int newRow = editorPage.equationGrid.getRow();
					editorPage.setEditorOnCell(newRow);
				}
			}

			public virtual void bind(com.renvonix.ui.grid.Grid grid)
			{
				this.grid = grid;
				// One extra row for the header row 0.
				grid.setRowCount(getParameters().size() + 1);
			}

			/// <summary>
			/// Applies the same filters as updateParams, so callers can tell whether a new
			/// parameter will appear: all, those with an equation or equation dependencies, or
			/// those that canRemove. Null gives false.
			/// </summary>
			public virtual bool canPresentParameter(IParameter parameter)
			{
				if (parameter != null)
				{
					if (viewMode == VIEW_PARAMS_ALL)
					{
						return true;
					}
					else if (viewMode == VIEW_PARAMS_EQNS)
					{
						return parameter.hasEquation() || parameter.hasEquationDependencies() ? true : false;
					}
					else if (viewMode == VIEW_PARAMS_UNUSED)
					{
						return parameter.canRemove();
					}
				}
				return false;
			}

			public virtual void getCell(com.renvonix.ui.grid.GetCellEvent e)
			{
				ParameterPresenter thisPresenter = this;
				string value = "";
				// Called for each painted cell. The header row is skipped, and the list is built
				// lazily on first use.
				if (e.cell.rowPos == 0)
				{
					return ;
				}
				if (@params == null)
				{
					thisPresenter.updateParams();
				}
				if (@params.size() > 0)
				{
					com.renvonix.ui.grid.Cell cell = e.cell;
					IParameter parameter = (IParameter)@params.at(cell.rowPos - 1);
					com.renvonix.ui.grid.Row row = grid.getRow(cell.rowPos);
					com.renvonix.ui.grid.Column col = grid.getCol(cell.colPos);
					// Editability is set on the whole row each time a cell is fetched, from that
					// cell's column and the parameter's canEdit.
					row.setCanEdit(col.getCanEdit() && parameter.canEdit());
					bool canEdit = parameter.canEdit();
					switch (cell.colPos)
					{
						case NAME_COLUMN:
							cell.setText(parameter.getName());
							// Names of parameters whose external source is missing are drawn red;
							// others get a null colour.
							cell.setForeColor(editorPage.missingXRefParameters.get(parameter) == null ? null : ui.Color.RED);
							break;
						case EQUATION_COLUMN:
							if (parameter.hasEquation())
							{
								cell.setText(editorPage.formatEquation(parameter));
							}
							else
							{
								cell.setText(parameter.getExpression());
							}
							// The shared editor for the parameter's type is installed the first
							// time the cell lacks a MeasurementEdit.
							if ((cell.getEditor() is MeasurementEdit) == false && parameter != null)
							{
								MeasurementEdit edit = editorPage.getEditorForParameter(parameter.getType());
								cell.setEditor(edit);
							}
							if (editorPage.isDimensionalityAndSyntaxValid(parameter))
							{
								cell.setForeColor(com.renvonix.ui.StyleSheet.getSingleton().getStandardTextColor());
							}
							else
							{
								cell.setForeColor(ui.Color.RED);
							}
							break;
						case RESULT_COLUMN:
							cell.setText(editorPage.formatValue(parameter));
							break;
					}
				}
			}

			/// <summary>
			/// Never returns null; an empty Array stands in when the list could not be built.
			/// </summary>
			public virtual com.fenvovio.jgl.Sequence getParameters()
			{
				ParameterPresenter thisPresenter = this;
				if (@params == null)
				{
					thisPresenter.updateParams();
				}
				return @params != null ? @params : new com.fenvovio.jgl.Array();
			}

			public virtual void insertRow(InsertStripEvent e)
			{
				ParameterPresenter thisPresenter = this;
				// A grid row is inserted at the given position and the list rebuilt from the
				// session; the cells are filled later by getCell.
				grid.insertRows(e.position, 1);
				thisPresenter.updateParams();
			}

			public virtual void removeRow(RemoveStripEvent e)
			{
				ParameterPresenter thisPresenter = this;
				// Removes exactly one grid row, then rebuilds the list.
				grid.removeRows(e.first, e.first);
				thisPresenter.updateParams();
			}

			public virtual void setToolTipText(string text)
			{
				if (text != null)
				{
					toolTip.setToolTip(editorPage.equationGrid, text);
				}
				else
				{
					toolTip.removeAll();
				}
			}

			public virtual void setViewMode(int viewMode)
			{
				ParameterPresenter thisPresenter = this;
				// A repeated mode is ignored; a new mode rebuilds the filtered list and rebinds
				// the grid.
				if (this.viewMode != viewMode)
				{
					this.viewMode = viewMode;
					thisPresenter.updateParams();
					editorPage.equationGrid.bind();
				}
			}

			public virtual void sort()
			{
				// Sorts @params in place using the current column and direction.
				com.fenvovio.jgl.algorithms.Sorting.sort(@params, new InnerBinaryPredicate(this));
			}

			public virtual void setField(string fieldName, com.renvonix.ui.grid.Column col, int colPos)
			{
			}

			public virtual void unbind(com.renvonix.ui.grid.Grid grid)
			{
			}

			private void updateParams()
			{
				// The validity map is rebuilt first so getCell's colour lookups match the
				// refreshed list. The count label and the workspace change alert follow on every
				// rebuild.
				editorPage.updateValidityMap();
				com.fenvovio.jgl.Sequence paramsTemp = editorPage.getViewableParameters();
				if (viewMode == VIEW_PARAMS_ALL)
				{
					@params = paramsTemp;
				}
				else if (viewMode == VIEW_PARAMS_EQNS)
				{
					com.fenvovio.jgl.Sequence eqnParams = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.ForwardIterator it = paramsTemp.start();
					while (it.atEnd() == false)
					{
						IParameter p = (IParameter)it.nextElement();
						if (p.hasEquation() || p.hasEquationDependencies())
						{
							eqnParams.add(p);
						}
					}
					@params = eqnParams;
				}
				else if (viewMode == VIEW_PARAMS_UNUSED)
				{
					com.fenvovio.jgl.Sequence unusedParams = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.ForwardIterator it = paramsTemp.start();
					while (it.atEnd() == false)
					{
						IParameter p = (IParameter)it.nextElement();
						if (p.canRemove())
						{
							unusedParams.add(p);
						}
					}
					@params = unusedParams;
				}
				editorPage.paramCountLabel.setText(@params != null ? System.Convert.ToString(@params.size()) : System.Convert.ToString(0));
				editorPage.notifyWorkspaceEditor();
			}

			/// <summary>
			/// Strict ordering predicate: less-than when ascending, greater-than when descending.
			/// The equation column compares getEquation with null treated as an empty string, and
			/// two nulls are not ordered. The result column compares getDoubleValue. Example:
			/// ascending, values 2.0 and 5.0 give true, so 2.0 comes first.
			/// </summary>
			public class InnerBinaryPredicate : com.fenvovio.jgl.BinaryPredicate
			{
				private readonly EquationEditorPage.ParameterPresenter presenter;

				public virtual bool execute(object first, object second)
				{
					bool result = false;
					int sortColumn = presenter.sortCol;
					if (sortColumn == NAME_COLUMN)
					{
						if (presenter.sortAscending)
						{
							result = StringUtil.compare(((IParameter)first).getName(), ((IParameter)second).getName()) < 0 ? true : false;
						}
						else
						{
							result = StringUtil.compare(((IParameter)first).getName(), ((IParameter)second).getName()) > 0 ? true : false;
						}
					}
					else if (sortColumn == EQUATION_COLUMN)
					{
						string firstStr = ((IParameter)first).getEquation();
						string secondStr = ((IParameter)second).getEquation();
						if (firstStr == null && secondStr == null)
						{
							result = false;
						}
						else
						{
							if (firstStr == null)
							{
								firstStr = "";
							}
							if (secondStr == null)
							{
								secondStr = "";
							}
							if (presenter.sortAscending)
							{
								result = StringUtil.compare(firstStr, secondStr) < 0 ? true : false;
							}
							else
							{
								result = StringUtil.compare(firstStr, secondStr) > 0 ? true : false;
							}
						}
					}
					else if (sortColumn == RESULT_COLUMN)
					{
						if (presenter.sortAscending)
						{
							result = ((IParameter)first).getDoubleValue() < ((IParameter)second).getDoubleValue() ? true : false;
						}
						else
						{
							result = ((IParameter)first).getDoubleValue() > ((IParameter)second).getDoubleValue() ? true : false;
						}
					}
					return result;
				}

				public InnerBinaryPredicate(ParameterPresenter thisPresenter)
				{
					presenter = thisPresenter;
				}
			}
		}

		/// <summary>
		/// Floating window for adding (addingEquation true) or modifying a parameter. Four type
		/// editors share one spot and only the current one is visible, and its decorator writes to
		/// the session. canCommitValue restricts those writes to OK presses.
		/// </summary>
		private class AddModifyPage : StandardPage, IDialogObserver
		{
			private IParameter editingParameter;
			private int currentType;
			/// <summary>
			/// True only inside processOk, so value-change events from typing do not create or
			/// modify parameters.
			/// </summary>
			private bool canCommitValue;
			private DistanceEdit addModifyDistanceEdit;
			private AngleEdit addModifyAngleEdit;
			private DoubleEdit addModifyScalarEdit;
			private IntegerEdit addModifyIntegerEdit;
			private MeasurementEdit currentEditor;
			private EventHandler onTypeChangedHandler;
			private StandardDialog dialog;
			private ui.UserControl owner;
			private bool addingEquation;
			private int SPACING = 10;
			private int BORDER = 8;
			private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
			private com.renvonix.ui.FlatEdit nameEdit = new com.renvonix.ui.FlatEdit();
			private com.renvonix.ui.FlatEdit commentEdit = new com.renvonix.ui.FlatEdit();
			private com.renvonix.ui.FlatLabel nameLabel = new com.renvonix.ui.FlatLabel();
			private com.renvonix.ui.FlatLabel equationLabel = new com.renvonix.ui.FlatLabel();
			private com.renvonix.ui.FlatLabel commentLabel = new com.renvonix.ui.FlatLabel();
			private com.renvonix.ui.FlatRadioButton distanceRadio = new com.renvonix.ui.FlatRadioButton();
			private com.renvonix.ui.FlatRadioButton angleRadio = new com.renvonix.ui.FlatRadioButton();
			private com.renvonix.ui.FlatRadioButton countRadio = new com.renvonix.ui.FlatRadioButton();
			private com.renvonix.ui.FlatRadioButton scaleRadio = new com.renvonix.ui.FlatRadioButton();
			private com.renvonix.ui.FlatGroupBox typeGroup = new com.renvonix.ui.FlatGroupBox();
			private EquationDecorator addModifyDecorator;
			private readonly EquationEditorPage editorPage;

			public AddModifyPage(EquationEditorPage thisPage, ui.UserControl owner, bool addingEquation)
			{
				EquationEditorPage.AddModifyPage thisPanel = this;
				editorPage = thisPage;
				// Distance is the starting type and editor, matching the radio initForm checks and
				// the only editor it leaves visible.
				this.currentType = IParametricsConstants.TYPE_DISTANCE;
				this.canCommitValue = false;
				addModifyDistanceEdit = new DistanceEdit();
				addModifyAngleEdit = new AngleEdit();
				addModifyScalarEdit = new DoubleEdit();
				addModifyIntegerEdit = new IntegerEdit();
				currentEditor = addModifyDistanceEdit;
				onTypeChangedHandler = new EventHandler(this, "onTypeChanged");
				// The decorator is created before initForm with the distance editor as its first
				// buddy.
				addModifyDecorator = new InnerEquationDecorator(this, editorPage.workspaceEditor, currentEditor);
				initForm();
				this.owner = owner;
				this.addingEquation = addingEquation;
				addModifyDistanceEdit.setContext(thisPage.context);
				addModifyAngleEdit.setContext(thisPage.context);
				addModifyScalarEdit.setContext(thisPage.context);
				addModifyIntegerEdit.setContext(thisPage.context);
				initResources();
				initUIScheme();
				setHelpID(!addingEquation ? "Modify_Equation" : LString.getLocalizedString("RENVONIX_ADD_EQUATI"));
				currentEditor = addModifyDistanceEdit;
			}

			/// <summary>
			/// Closes the window without committing: clears the page's visible flag, re-enables
			/// grid editing, empties the editor and lets the host re-evaluate its OK button.
			/// </summary>
			public virtual void processCancel(StandardDialog dialog)
			{
				editorPage.isAddModifyDialogVisible = false;
				editorPage.equationGrid.setCanEdit(true);
				currentEditor.setValue(null);
				if (editorPage.helperDialog != null)
				{
					editorPage.helperDialog.checkOk();
				}
			}

			/// <summary>
			/// Enables OK only when the trimmed name box holds a valid parameter name.
			/// </summary>
			public virtual bool canEnableOk(StandardDialog dialog)
			{
				EquationEditorPage.AddModifyPage thisPanel = this;
				return isNameValid(nameEdit.getText());
			}

			public virtual bool processOk(StandardDialog dialog)
			{
				// commitCurrentValue runs inside the only window in which
				// InnerEquationDecorator.setParameterValue acts. The flag is cleared afterwards
				// and the page's properties box and the host's OK state are refreshed.
				canCommitValue = true;
				if (currentEditor != null)
				{
					currentEditor.commitCurrentValue();
				}
				canCommitValue = false;
				editorPage.updateProperties();
				if (editorPage.helperDialog != null)
				{
					editorPage.helperDialog.checkOk();
				}
				return true;
			}

			public override void dispose()
			{
				// Drops the four editor references after base disposal.
				base.dispose();
				addModifyDistanceEdit = null;
				addModifyAngleEdit = null;
				addModifyScalarEdit = null;
				addModifyIntegerEdit = null;
			}

			public virtual void enableTypeModification(bool isEnabled)
			{
				distanceRadio.setEnabled(isEnabled);
				angleRadio.setEnabled(isEnabled);
				countRadio.setEnabled(isEnabled);
				scaleRadio.setEnabled(isEnabled);
			}

			public virtual MeasurementEdit getCurrentEditor()
			{
				return currentEditor;
			}

			public virtual StandardDialog getDialog()
			{
				return dialog;
			}

			public virtual string getParameterEquation()
			{
				return currentEditor.getText();
			}

			/// <summary>
			/// Both getters also require the window to be open, so a closed page answers false to
			/// each.
			/// </summary>
			public virtual bool isAddingEquation()
			{
				return editorPage.isAddModifyDialogVisible && addingEquation ? true : false;
			}

			public virtual bool isModifyingEquation()
			{
				return editorPage.isAddModifyDialogVisible && !addingEquation ? true : false;
			}

			public virtual void setEditingParameter(IParameter parameter)
			{
				EquationEditorPage.AddModifyPage thisPanel = this;
				// Acts only in modify mode while the window is open. It fills the name, the
				// formatted equation (or the formatted value when there is none) in the editor for
				// the parameter's type, the comment and the type radios, then rebinds the
				// decorator.
				if (editorPage.isAddModifyDialogVisible && !addingEquation && parameter != null)
				{
					editingParameter = parameter;
					nameEdit.setText(parameter.getName());
					string equationString;
					if (parameter.hasEquation())
					{
						equationString = editorPage.formatEquation(parameter);
					}
					else
					{
						equationString = editorPage.formatValue(parameter);
					}
					thisPanel.setAsCurrentEditor(thisPanel.getAddModifyEditorForParameter(parameter.getType()));
					currentEditor.setValue(equationString);
					commentEdit.setText(parameter.getComment() == null ? "" : parameter.getComment());
					thisPanel.setParameterType(parameter.getType());
					addModifyDecorator.setBuddy(currentEditor);
					addModifyDecorator.updateBuddyValidity();
				}
			}

			public virtual void setParameterEquation(string name)
			{
				currentEditor.setText(name);
			}

			public virtual void showModeless(ui.UserControl owner)
			{
				// The host's OK is re-evaluated first so it is disabled while this window is open.
				// Both branches of the button choice give OKCANCEL.
				if (editorPage.helperDialog != null)
				{
					editorPage.helperDialog.checkOk();
				}
				dialog = new InnerStandardDialog(this, owner.getForm(), this, this, !addingEquation ? StandardDialog.OKCANCEL : StandardDialog.OKCANCEL);
				dialog.showThreadedModelessDialog();
			}

			public override void onCreateHandle(Event e)
			{
				EquationEditorPage.AddModifyPage thisPanel = this;
				// Layout is done once the handle exists, so text can be measured on this control.
				base.onCreateHandle(e);
				thisPanel.customizePage();
			}

			private void customizePage()
			{
				// Captions are measured in bold, then the normal font is restored. radioWidth is
				// the sum of the four radio captions plus 12*SPACING. Each radio gets its caption
				// plus 20 and a 10 px gap, which uses the caption sum plus 110 and leaves room for
				// the first radio's x of 7.
				this.setFont(StandardPage.BOLD_FONT);
				ui.Point nameLabelSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_CMDialog_365"));
				ui.Point equationLabelSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_EquationEditorPage_1184"));
				ui.Point commentLabelSize = GraphicsHelper.getTextSize(this, editorPage.commentString);
				ui.Point dRadioSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_EquationEditorPage_1181"));
				ui.Point aRadioSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_EquationEditorPage_1180"));
				ui.Point cRadioSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_EquationEditorPage_1179"));
				ui.Point sRadioSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_EquationEditorPage_1194"));
				this.setFont(StandardPage.NORMAL_FONT);
				int radioWidth = dRadioSize.x + aRadioSize.x + cRadioSize.x + sRadioSize.x + 12 * SPACING;
				int labelWidth = java.lang.Math.max(java.lang.Math.max(nameLabelSize.x, equationLabelSize.x), commentLabelSize.x);
				// Example: radio captions of 50, 40, 40 and 40 give 170+120 = 290. Labels of 40
				// give 40+10+172 = 222, so the page is max(290,222)+16 = 306 px wide.
				int groupWidth = java.lang.Math.max(radioWidth, labelWidth + SPACING + commentEdit.getWidth()) + 2 * BORDER;
				this.setWidth(groupWidth);
				nameLabel.setSize(nameLabelSize);
				equationLabel.setSize(equationLabelSize);
				commentLabel.setSize(commentLabelSize);
				nameEdit.setLocation(new ui.Point(BORDER + labelWidth + SPACING, nameLabel.getLocation().y));
				addModifyDistanceEdit.setLocation(new ui.Point(BORDER + labelWidth + SPACING, equationLabel.getLocation().y));
				addModifyAngleEdit.setLocation(new ui.Point(BORDER + labelWidth + SPACING, equationLabel.getLocation().y));
				addModifyIntegerEdit.setLocation(new ui.Point(BORDER + labelWidth + SPACING, equationLabel.getLocation().y));
				addModifyScalarEdit.setLocation(new ui.Point(BORDER + labelWidth + SPACING, equationLabel.getLocation().y));
				commentEdit.setLocation(new ui.Point(BORDER + labelWidth + SPACING, commentLabel.getLocation().y));
				typeGroup.setWidth(radioWidth);
				distanceRadio.setWidth(dRadioSize.x + 2 * SPACING);
				angleRadio.setWidth(aRadioSize.x + 2 * SPACING);
				angleRadio.setLocation(new ui.Point(distanceRadio.getLocation().x + distanceRadio.getWidth() + SPACING, 16));
				countRadio.setWidth(cRadioSize.x + 2 * SPACING);
				countRadio.setLocation(new ui.Point(angleRadio.getLocation().x + angleRadio.getWidth() + SPACING, 16));
				scaleRadio.setWidth(sRadioSize.x + 2 * SPACING);
				scaleRadio.setLocation(new ui.Point(countRadio.getLocation().x + countRadio.getWidth() + SPACING, 16));
			}

			private MeasurementEdit getAddModifyEditorForParameter(int paramType)
			{
				switch (paramType)
				{
					case IParametricsConstants.TYPE_DISTANCE:
						return addModifyDistanceEdit;
					case IParametricsConstants.TYPE_ANGLE:
						return addModifyAngleEdit;
					case IParametricsConstants.TYPE_INTEGER:
						return addModifyIntegerEdit;
					case IParametricsConstants.TYPE_SCALE:
						return addModifyScalarEdit;
				}
				return null;
			}

			private string getParameterComment()
			{
				return commentEdit.getText();
			}

			private string getParameterName()
			{
				return nameEdit.getText();
			}

			/// <summary>
			/// Falls back to integer whenever distance, angle and scale are all unchecked.
			/// </summary>
			private int getCurrentParameterType()
			{
				if (distanceRadio.getChecked())
				{
					return IParametricsConstants.TYPE_DISTANCE;
				}
				else if (angleRadio.getChecked())
				{
					return IParametricsConstants.TYPE_ANGLE;
				}
				else if (scaleRadio.getChecked())
				{
					return IParametricsConstants.TYPE_SCALE;
				}
				else
				{
					return IParametricsConstants.TYPE_INTEGER;
				}
			}

			private void initResources()
			{
				this.setText(!addingEquation ? LString.getLocalizedString("RENVONIX_MODIFY_EQUATION") : LString.getLocalizedString("RENVONIX_ADD_EQUATION"));
				nameLabel.setText(LString.getLocalizedString("DLG_CMDialog_365"));
				equationLabel.setText(LString.getLocalizedString("DLG_EquationEditorPage_1184"));
				commentLabel.setText(editorPage.commentString);
				nameEdit.setText("");
				commentEdit.setText("");
				typeGroup.setText(LString.getLocalizedString("DLG_EquationEditorPage_1185"));
				distanceRadio.setText(LString.getLocalizedString("DLG_EquationEditorPage_1181"));
				angleRadio.setText(LString.getLocalizedString("DLG_EquationEditorPage_1180"));
				countRadio.setText(LString.getLocalizedString("DLG_EquationEditorPage_1179"));
				scaleRadio.setText(LString.getLocalizedString("DLG_EquationEditorPage_1194"));
			}

			private void initUIScheme()
			{
				// For the FlatEdit
				nameEdit.setCaptionLabel(nameLabel);
				currentEditor.setCaptionLabel(equationLabel);
				commentEdit.setCaptionLabel(commentLabel);
			}

			private bool isNameValid(string name)
			{
				// The argument is replaced by the trimmed name-box text, so only that text is
				// checked.
				name = nameEdit.getText().Trim();
				return ParametricsHelper.isNameValid(name);
			}

			private void nameEditTextChanged(object source, Event e)
			{
				// Re-evaluates OK on every keystroke in the name box.
				if (dialog != null)
				{
					dialog.checkOk();
				}
			}

			/// <summary>handler for radio button type changes. Creates a new input area when you switch types</summary>
			private void onTypeChanged(object sender, Event e)
			{
				EquationEditorPage.AddModifyPage thisPanel = this;
				// Fires when radios are both checked and unchecked. Comparing against currentType
				// means the editor is swapped only once per real type change.
				int newType = 0;
				if (distanceRadio.getChecked())
				{
					newType = IParametricsConstants.TYPE_DISTANCE;
				}
				else if (angleRadio.getChecked())
				{
					newType = IParametricsConstants.TYPE_ANGLE;
				}
				else if (countRadio.getChecked())
				{
					newType = IParametricsConstants.TYPE_INTEGER;
				}
				else if (scaleRadio.getChecked())
				{
					newType = IParametricsConstants.TYPE_SCALE;
				}
				if (currentType != newType)
				{
					MeasurementEdit newEditor = thisPanel.getAddModifyEditorForParameter(newType);
					thisPanel.setAsCurrentEditor(newEditor);
					currentType = newType;
					addModifyDecorator.setBuddy(currentEditor);
					addModifyDecorator.updateBuddyValidity();
				}
			}

			/// <summary>Sets up the given measurement edit as the parameter editor for this panel, parses the currently displayed string into the new control</summary>
			private void setAsCurrentEditor(MeasurementEdit newEditor)
			{
				// Carries the typed text over: the old editor's raw text is moved into the new
				// one, the old editor is cleared, hidden and loses the caption label, and the new
				// one becomes visible with tab index 2.
				string unitString = "";
				if (currentEditor != null)
				{
					unitString = currentEditor.getEditor().getText();
					currentEditor.getEditor().setText("");
                    currentEditor.setVisible(false);
					currentEditor.setCaptionLabel(null);
				}
                newEditor.setVisible(true);
				newEditor.setValue(unitString);
				currentEditor = newEditor;
				currentEditor.setTabIndex(2);
				currentEditor.setCaptionLabel(equationLabel);
			}

			private void setParameterComment(string comment)
			{
				commentEdit.setText(comment);
			}

			private void setParameterName(string name)
			{
				nameEdit.setText(name);
			}

			private void setParameterType(int type)
			{
				// Checks exactly the radio for the given type; the others are unchecked through
				// onTypeChangedHandler.
				distanceRadio.setChecked(type == IParametricsConstants.TYPE_DISTANCE ? true : false);
				angleRadio.setChecked(type == IParametricsConstants.TYPE_ANGLE ? true : false);
				countRadio.setChecked(type == IParametricsConstants.TYPE_INTEGER ? true : false);
				scaleRadio.setChecked(type == IParametricsConstants.TYPE_SCALE ? true : false);
			}

			/// <summary>
			///<para> This method is called by the constructor to edit components of the GUI. </para>
			///<para> The components of the GUI are defined by the wfc designer and configured here. </para>
			/// </summary>
			private void initForm()
			{
				// The four editors share one position; only the distance editor starts visible,
				// matching the checked distance radio.
				this.setSize(new ui.Point(265, 132));
				nameLabel.setLocation(new ui.Point(2, 6));
				nameLabel.setSize(new ui.Point(53, 23));
				nameLabel.setTabIndex(0);
				nameLabel.setTabStop(false);
				nameEdit.setLocation(new ui.Point(56, 6));
				nameEdit.setSize(new ui.Point(100, 20));
				nameEdit.setTabIndex(1);
				nameEdit.addOnTextChanged(new EventHandler(this, "nameEditTextChanged"));
				equationLabel.setLocation(new ui.Point(2, 33));
				equationLabel.setSize(new ui.Point(53, 23));
				equationLabel.setTabIndex(2);
				equationLabel.setTabStop(false);
				addModifyDistanceEdit.setLocation(new ui.Point(56, 33));
				addModifyDistanceEdit.setSize(new ui.Point(172, 20));
				addModifyDistanceEdit.setTabIndex(2);
				addModifyDistanceEdit.setShowSpinner(false);
				addModifyDistanceEdit.setShowFormatted(false);
				addModifyDistanceEdit.setNotifyOnLeave(false);
				addModifyAngleEdit.setLocation(new ui.Point(56, 33));
				addModifyAngleEdit.setSize(new ui.Point(172, 20));
				addModifyAngleEdit.setVisible(false);
				addModifyAngleEdit.setShowSpinner(false);
				addModifyAngleEdit.setShowFormatted(false);
				addModifyAngleEdit.setNotifyOnLeave(false);
				addModifyIntegerEdit.setLocation(new ui.Point(56, 33));
				addModifyIntegerEdit.setSize(new ui.Point(172, 20));
				addModifyIntegerEdit.setVisible(false);
				addModifyIntegerEdit.setShowSpinner(false);
				addModifyIntegerEdit.setShowFormatted(false);
				addModifyIntegerEdit.setNotifyOnLeave(false);
				addModifyScalarEdit.setLocation(new ui.Point(56, 33));
				addModifyScalarEdit.setSize(new ui.Point(172, 20));
				addModifyScalarEdit.setVisible(false);
				addModifyScalarEdit.setShowSpinner(false);
				addModifyScalarEdit.setShowFormatted(false);
				addModifyScalarEdit.setNotifyOnLeave(false);
				addModifyScalarEdit.setSpinnerIncrement(editorPage.context.getUnitOptionsMediator().getDistanceIncrements());
				commentLabel.setLocation(new ui.Point(2, 60));
				commentLabel.setSize(new ui.Point(53, 23));
				commentLabel.setTabIndex(4);
				commentLabel.setTabStop(false);
				commentEdit.setLocation(new ui.Point(56, 60));
				commentEdit.setSize(new ui.Point(172, 20));
				commentEdit.setTabIndex(5);
				typeGroup.setLocation(new ui.Point(13, 87));
				typeGroup.setSize(new ui.Point(247, 43));
				typeGroup.setTabIndex(6);
				typeGroup.setTabStop(false);
				distanceRadio.setLocation(new ui.Point(7, 16));
				distanceRadio.setSize(new ui.Point(120, 21));
				distanceRadio.setTabIndex(7);
				distanceRadio.setChecked(true);
				distanceRadio.addOnCheckedChanged(onTypeChangedHandler);
				angleRadio.setLocation(new ui.Point(77, 16));
				angleRadio.setSize(new ui.Point(56, 21));
				angleRadio.setTabIndex(8);
				angleRadio.addOnCheckedChanged(onTypeChangedHandler);
				countRadio.setLocation(new ui.Point(131, 16));
				countRadio.setSize(new ui.Point(52, 21));
				countRadio.setTabIndex(9);
				countRadio.addOnCheckedChanged(onTypeChangedHandler);
				scaleRadio.setLocation(new ui.Point(186, 16));
				scaleRadio.setSize(new ui.Point(52, 21));
				scaleRadio.setTabIndex(10);
				scaleRadio.addOnCheckedChanged(onTypeChangedHandler);
				typeGroup.setNewControls(new ui.Control[] {countRadio, angleRadio, distanceRadio, scaleRadio});
				this.setNewControls(new ui.Control[] {typeGroup, equationLabel, nameLabel, nameEdit, addModifyDistanceEdit, addModifyAngleEdit, addModifyIntegerEdit, addModifyScalarEdit, commentLabel, commentEdit});
			}

			/// <summary>
			/// Decorator for the add/modify window's current editor; its parameter is the one being
			/// modified, which is null in add mode.
			/// </summary>
			public class InnerEquationDecorator : EquationDecorator
			{
				private readonly EquationEditorPage.AddModifyPage panel;

				public override IParameter getParameter()
				{
					return panel.editingParameter;
				}

				/// <summary>Does the work of setting the direct parameter.</summary>
				public override void setParameterValue(object value)
				{
					// Outside processOk nothing happens. In add mode a parameter of the chosen
					// type is created from the committed value. A typed value is used directly, a
					// Pair supplies two strings, and anything else gives zero.
					if (!panel.canCommitValue)
					{
						return ;
					}
					else if (panel.addingEquation)
					{
						string newParamName = panel.getParameterName();
						IParameter newParam = null;
						if (panel.getCurrentParameterType() == IParametricsConstants.TYPE_ANGLE)
						{
							if (value is AngleUV)
							{
								newParam = panel.editorPage.session.newAngleParameter(newParamName, (AngleUV)value);
							}
							else if (value is com.fenvovio.jgl.Pair)
							{
								newParam = panel.editorPage.session.newAngleParameter(newParamName, (string)((com.fenvovio.jgl.Pair)value).first, (string)((com.fenvovio.jgl.Pair)value).second);
							}
							else
							{
								newParam = panel.editorPage.session.newAngleParameter(newParamName, AngleUV.ZERO);
							}
						}
						else if (panel.getCurrentParameterType() == IParametricsConstants.TYPE_INTEGER)
						{
							if (value is java.lang.Integer)
							{
								newParam = panel.editorPage.session.newIntegerParameter(newParamName, (java.lang.Integer)value);
							}
							else if (value is com.fenvovio.jgl.Pair)
							{
								newParam = panel.editorPage.session.newIntegerParameter(newParamName, (string)((com.fenvovio.jgl.Pair)value).first, (string)((com.fenvovio.jgl.Pair)value).second);
							}
							else
							{
								newParam = panel.editorPage.session.newIntegerParameter(newParamName, new java.lang.Integer(0));
							}
						}
						else if (panel.getCurrentParameterType() == IParametricsConstants.TYPE_DISTANCE)
						{
							if (value is java.lang.Double)
							{
								newParam = panel.editorPage.session.newDistanceParameter(newParamName, (java.lang.Double)value);
							}
							else if (value is com.fenvovio.jgl.Pair)
							{
								newParam = panel.editorPage.session.newDistanceParameter(newParamName, (string)((com.fenvovio.jgl.Pair)value).first, (string)((com.fenvovio.jgl.Pair)value).second);
							}
							else
							{
								newParam = panel.editorPage.session.newDistanceParameter(newParamName, new java.lang.Double(0.0));
							}
						}
						else if (panel.getCurrentParameterType() == IParametricsConstants.TYPE_SCALE)
						{
							if (value is java.lang.Double)
							{
								newParam = panel.editorPage.session.newScaleParameter(newParamName, (java.lang.Double)value);
							}
							else if (value is com.fenvovio.jgl.Pair)
							{
								newParam = panel.editorPage.session.newScaleParameter(newParamName, (string)((com.fenvovio.jgl.Pair)value).first, (string)((com.fenvovio.jgl.Pair)value).second);
							}
							else
							{
								newParam = panel.editorPage.session.newScaleParameter(newParamName, new java.lang.Double(0.0));
							}
						}
						// When the session returns no parameter, a warning names the requested
						// name and the name box is focused, so the user can change it without
						// losing the rest.
						if (newParam == null)
						{
							WarningPage.show(LString.getLocalizedString("DLG_EquationEditorPage_1182", newParamName), LString.getLocalizedString("DLG_EquationEditorPage_1183"));
							panel.nameEdit.focus();
							panel.nameEdit.setSelectedText(newParamName);
						}
						else
						{
                            // On success the value, comment and (if it passes the filter) a grid
                            // row are added. The fields are then cleared and the window stays open
                            // for the next parameter.
                            panel.editorPage.session.setParameterValue(newParam, value);
							panel.editorPage.submitComment(newParam, panel.getParameterComment());
							if (panel.editorPage.presenter.canPresentParameter(newParam))
							{
								panel.editorPage.presenter.insertRow(new InsertStripEvent(panel.editorPage.equationGrid.getRowCount()));
							}
							panel.nameEdit.setText("");
							panel.currentEditor.setValue(null);
							panel.currentEditor.getEditor().setText(null);
							panel.commentEdit.setText("");
							panel.nameEdit.select();
						}
					}
					else if (panel.editingParameter != null)
					{
                        // In modify mode the name, value and comment are written, the window is
                        // marked closed and the grid is made editable again. editingParameter is
                        // cleared, so a second OK without reselecting writes nothing.
                        panel.editorPage.session.setParameterName(panel.editingParameter, panel.getParameterName());
                        panel.editorPage.session.setParameterValue(panel.editingParameter, value);
						panel.editorPage.submitComment(panel.editingParameter, panel.getParameterComment());
						panel.editorPage.isAddModifyDialogVisible = false;
						panel.editorPage.equationGrid.setCanEdit(true);
						panel.editorPage.equationGrid.invalidate();
						panel.editingParameter = null;
					}
				}

				/// <summary>
				/// Moves handlers and equation acceptance from the old editor to the new one when
				/// onTypeChanged or setEditingParameter swaps editors.
				/// </summary>
				public override void setBuddy(MeasurementEdit buddy)
				{
					if (this.buddy != buddy)
					{
						if (this.buddy != null)
						{
							this.buddy.setDecorator(null);
							this.buddy.removeOnValueChanged(buddyValueChangedHandler);
							this.buddy.getEditor().removeOnMouseEnter(buddyMouseEnterHandler);
							this.buddy.getEditor().removeOnMouseLeave(buddyMouseLeaveHandler);
							this.buddy.setAcceptEquations(false);
							this.buddy.getEditor().removeOnTextChanged(buddyTextChangeHandler);
						}
						this.buddy = buddy;
						if (this.buddy != null)
						{
							this.buddy.setDecorator(this);
							this.buddy.setAcceptEquations(true);
							buddy.addOnValueChanged(buddyValueChangedHandler);
							buddy.getEditor().addOnMouseEnter(buddyMouseEnterHandler);
							buddy.getEditor().addOnMouseLeave(buddyMouseLeaveHandler);
							this.buddy.getEditor().addOnTextChanged(buddyTextChangeHandler);
						}
					}
				}

				/// <summary>
				/// Tooltip shows the formatted result of the parameter being modified.
				/// </summary>
				public override string getToolTipValueToDisplay()
				{
					return panel.editorPage.formatValue(panel.editingParameter);
				}
				public InnerEquationDecorator(EquationEditorPage.AddModifyPage enclosing, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
				{
					panel = enclosing;
				}
			}

			public class InnerStandardDialog : StandardDialog
			{
				private readonly EquationEditorPage.AddModifyPage panel;

				public override void onClosed(Event e)
				{
					// Closing by any route clears the page's visible flag and refreshes the page's
					// buttons before the base close logic runs.
					panel.editorPage.isAddModifyDialogVisible = false;
					panel.editorPage.updateControlsEnableStatus();
					base.onClosed(e);
				}
				public InnerStandardDialog(EquationEditorPage.AddModifyPage enclosing, ui.Form owner, StandardPage page, IDialogObserver observer, int buttons) : base(owner, page, observer, buttons)
				{
					panel = enclosing;
				}
			}
		}

		private class XRefParameterWarningPage : StandardPage
		{
			/// <summary>
			/// Stores the user-profile value read by checkProfileForShow; a stored TRUE means the
			/// warning is shown.
			/// </summary>
			private static string profileKeyPath = GlobalProfile.DLG_EQUATION_XREFWARNING_NODISPLAY;
			private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
			private ui.CheckBox showAgainCheckBox = new ui.CheckBox();
			private ui.Label infoLabel = new ui.Label();

			public XRefParameterWarningPage()
			{
				EquationEditorPage.XRefParameterWarningPage thisPanel = this;
				initForm();
				initResources();
				// The checkbox starts from the stored profile value, and
				// onShowAgainCheckBox_Changed writes each change back.
				showAgainCheckBox.setChecked(checkProfileForShow());
			}

			public static int showDialog(IEngineeringWorkspaceEditor owner)
			{
				EquationEditorPage.XRefParameterWarningPage page = new EquationEditorPage.XRefParameterWarningPage();
				// The prompt check is repeated here; when it fails, OK is returned without showing
				// anything.
				if (shouldPromptUser())
				{
					StandardDialog d = new StandardDialog(owner.getStandardBrowser(), page, StandardDialog.OK);
					return d.showDialog();
				}
				return com.ms.wfc.ui.DialogResult.OK;
			}

			public static bool shouldPromptUser()
			{
				// Holding Shift forces the warning even when the stored profile value says not to
				// show it.
				return ((ui.Control.getModifierKeys() & ui.Keys.SHIFT) == ui.Keys.SHIFT || checkProfileForShow()) ? true : false;
			}

			private static bool checkProfileForShow()
			{
				return java.lang.Boolean.TRUE.Equals(ClientContext.getSingleton().getUserProfile().getValue(profileKeyPath));
			}

			private void initResources()
			{
				//  This region is used to customize this panel.
				this.setText(LString.getLocalizedString("RENVONIX_MISSING_EXTERNAL_REFERENCE"));
				this.setHelpID(LString.getLocalizedString("RENVONIX_MISSING_EXTERNAL_REFERENCE"));
				showAgainCheckBox.setText(LString.getLocalizedString("RENVONIX_SHOW_THIS_MESSAGE"));
				infoLabel.setText(LString.getLocalizedString("RENVONIX_ONE_OR_MORE"));
			}

			private void onShowAgainCheckBox_Changed(object source, Event e)
			{
				ClientContext.getSingleton().getUserProfile().setValue(profileKeyPath, showAgainCheckBox.getChecked());
			}

			/// <summary>
			///<para> This method is called by the constructor to edit components of the GUI. </para>
			///<para> The components of the GUI are defined by the wfc designer and configured here. </para>
			/// </summary>
			private void initForm()
			{
				this.setSize(new ui.Point(279, 114));
				infoLabel.setLocation(new ui.Point(8, 8));
				infoLabel.setSize(new ui.Point(268, 74));
				infoLabel.setTabIndex(2);
				infoLabel.setTabStop(false);
				showAgainCheckBox.setLocation(new ui.Point(8, 90));
				showAgainCheckBox.setSize(new ui.Point(184, 20));
				showAgainCheckBox.setTabIndex(0);
				showAgainCheckBox.addOnCheckedChanged(new EventHandler(this, "onShowAgainCheckBox_Changed"));
				this.setNewControls(new ui.Control[] {infoLabel, showAgainCheckBox});
			}
		}

		private class EquationGrid : com.renvonix.ui.grid.Grid
		{
			private readonly EquationEditorPage editorPage;

			public EquationGrid(EquationEditorPage thisPage)
			{
				editorPage = thisPage;
				// Rows are 20 logical units high, scaled through Strip.LOGICAL_SIZE_Y.
				setRowSize(com.ms.vjsharp.util.Utilities.doubleToInt(20.0 * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_Y));
			}

			public override void onKeyPress(ui.KeyPressEvent e)
			{
				// When a key starts the editing, move the caret to the end of the editor text
				bool editMode = getIsEditingCell();
				base.onKeyPress(e);
				if (editMode)
				{
					return ;
				}
				if (getMainEditor() is ui.Edit)
				{
					ui.Edit edit = (ui.Edit)getMainEditor();
					string editText = edit.getText();
					edit.clear();
					edit.setText(editText);
					if (editText != null)
					{
						edit.select(editText.Length, editText.Length);
					}
				}
			}

			public override bool processDialogKey(int keyData)
			{
				// Escape during a cell edit clears allowCommit so the resulting commit is
				// discarded by ParameterEquationDecorator.
				if (getIsEditingCell() && keyData == ui.Keys.ESCAPE)
				{
					editorPage.allowCommit = false;
				}
				return base.processDialogKey(keyData);
			}
		}

		/// <summary>
		/// Host dialog for the modal editor page. Force-closing cancels the page's own transaction
		/// first. With a CollaborationBrowser it registers itself on handle creation and
		/// unregisters before its handle is destroyed.
		/// </summary>
		public class InnerStandardDialog : StandardDialog
		{
			private readonly EquationEditorPage editorPage;

			public override void forceClose()
			{
				editorPage.processCancel(this);
				base.forceClose();
			}

			public override void onCreateHandle(Event e)
			{
				base.onCreateHandle(e);
				IEngineeringWorkspaceEditor mainEditor = editorPage.workspaceEditor;
				StandardBrowser mainFrame = mainEditor.getStandardBrowser();
				if (mainFrame is CollaborationBrowser)
				{
					((CollaborationBrowser)mainFrame).registerBatonHolderForm(this);
				}
			}

			public override void onDestroyHandle(Event e)
			{
				IEngineeringWorkspaceEditor mainEditor = editorPage.workspaceEditor;
				StandardBrowser mainFrame = mainEditor.getStandardBrowser();
				if (mainFrame is CollaborationBrowser)
				{
					((CollaborationBrowser)mainFrame).unregisterBatonHolderForm(this);
				}
				base.onDestroyHandle(e);
			}
			public InnerStandardDialog(EquationEditorPage enclosing, ui.Form owner, StandardPage page, int buttons) : base(owner, page, buttons)
			{
				editorPage = enclosing;
			}
		}

		public class InnerPageHelper : com.renvonix.ui.PageHelper
		{
			private readonly EquationEditorPage editorPage;

			public override void updatePageHelper(object argument)
			{
				// When the mediator is no longer active, the page cancels its transaction and the
				// helper cancels as well; in every case the dialog's OK state is checked again.
				if (editorPage.mediator.isActive() == false)
				{
					editorPage.processCancel(editorPage.helperDialog);
					base.processCancel(editorPage.helperDialog);
				}
				editorPage.helper.checkDialogOk();
			}

			public override void processCancel(StandardDialog dialog)
			{
				// The page's transaction is cancelled before the helper's own cancel handling,
				// which is given the page's host dialog.
				editorPage.processCancel(dialog);
				base.processCancel(editorPage.helperDialog);
			}

			public override bool processOk(StandardDialog dialog)
			{
				bool result;
				// The helper's OK logic runs only if the page accepted OK, so a refused
				// in-progress edit keeps the dialog open.
				if (editorPage.processOk(dialog))
				{
					result = base.processOk(dialog);
				}
				else
				{
					result = false;
				}
				return result;
			}

			public InnerPageHelper(EquationEditorPage enclosing, ui.UserControl page, com.renvonix.utils.Mediator mediator) : base(page, mediator)
			{
				editorPage = enclosing;
			}
		}
		static EquationEditorPage()
		{
			// Read once per process when the class is first used, so a later locale change does
			// not alter the export separator.
			DELIMITER_CSV = Localizer.getLocale().getListSeparator();
		}
	}

}
