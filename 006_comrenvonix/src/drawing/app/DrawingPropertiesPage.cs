/*
 * Builds and runs a tabbed drawing-properties dialog over a drawing browser. The constructor lays
 * out the controls and reads every mediator from the browser's context. It places one option page
 * per tab, fills the General tab from workspace properties and registers the page as an observer
 * of the drawing-properties facade. The static show wraps the page in a PropertiesDialog and shows
 * it; once showDialog returns, it removes the observer and disposes the dialog. Edits, radio
 * choices and facade notifications raise okAvailable, and OK commits through the facade with the
 * chosen scope. The insideChange flag stops events raised by the page's own updates from writing
 * values back.
 */
using System;

using com.renvonix.client;
using com.renvonix.collaboration.ui;
using com.renvonix.drawing.client;
using com.renvonix.repository;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.app;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;

using com.ms.com;
using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;

using com.renvonix.design.app;

using java.util;

using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.drawing.app
{
	/// <summary>
	/// Implements Observer so that the drawing-properties facade can report pending changes through
	/// update. The constructor registers the page with the facade, and show unregisters it after
	/// the dialog closes.
	/// </summary>
	public class DrawingPropertiesPage : StandardPage, Observer
	{
		// Regular Fields
		private PageHelper helper;
		/// <summary>
		/// Serves as the angle edit's parser provider, backs the distance parser's factory and
		/// holds the spinner increments that populate reads and the spinner handlers write.
		/// </summary>
		private UnitOptionsMediator unitOptionsMediator;
		private DimensionStylesMediator dimStylesMediator;
		/// <summary>
		/// Comes from parent.getContext() in the constructor and supplies every mediator, the
		/// workspace properties and the engineering session used by the metacard handler.
		/// </summary>
		private DrawingContext context;
		/// <summary>
		/// Browser that opened the page, which supplies the context, the block listener and the
		/// change alerter. It also owns the warning dialog shown from the metacard handler.
		/// </summary>
		private DrawingBrowser parent;
		/// <summary>
		/// Observed for pending changes. doApplyAction commits it with applyChangesTo, and
		/// cancelChanges discards its changes.
		/// </summary>
		private DrawingPropertiesMediatorFacade drawingPropertiesMediatorFacade;

		private DetailingOptionsPage detailingOptionsPage;
		/// <summary>
		/// Assigned by show only after the constructor returns. onTargetEditEnter and
		/// onTargetEditLeave test it for null, while setOKAvailable calls checkOk on it whenever
		/// the flag flips.
		/// </summary>
		private StandardDialog dialog;
		/// <summary>
		/// Holds the General tab's name, number, description and version comments. Each
		/// text-changed handler writes the edit's text straight into it.
		/// </summary>
		private PropertyGeneralOptionsMediator generalOptionsMediator;
		private EntityLayerOptionsPage entityLayerOptionsPage;
		private AnnotationOptionsPage annotationOptionsPage;
		private DrawingDisplayOptionsPage drawingDisplayOptionsPage;
		private ThreadRepresentationOptionsPage threadRepresentationOptionsPage;

		// This field being used to avoid extraneous updates to the GUI based on
		// expected changes from the page itself or the leafs (detailingOptionsPage, entityLayerOptionsPage)
		private bool insideChange = false;

		/// <summary>
		/// Backs canEnableOk. Key presses in the General edits, any radio choice and facade updates
		/// that report a change raise it, and doApplyAction clears it.
		/// </summary>
		private bool okAvailable = false;
		/// <summary>
		/// Scope passed to the facade's commit: the radio handlers set 0 for the document button, 1
		/// for the system button and 2 for both. It starts at 0, matching the document button,
		/// which initForm and initUIScheme check by default.
		/// </summary>
		private int applyChangesTo = 0;

		/// <summary>
		/// Required by the Forms Designer
		/// </summary>
		public Container components = new Container();
        private FlatTabControl propertiesTab = new FlatTabControl();
        private StandardTabPage generalTab = new StandardTabPage();
        private FlatLabel generalDrawingNameLabel = new FlatLabel();
        private FlatEdit generalDrawingNameEdit = new FlatEdit();
        private FlatLabel generalDrawingNumberLabel = new FlatLabel();
        private FlatEdit generalDrawingNumberEdit = new FlatEdit();
        private FlatLabel generalDrawingVersionCommensLabel = new FlatLabel();
        private FlatLabel generalDrawingDescriptionLabel = new FlatLabel();
        private FlatEdit generalDrawingVersionCommentsEdit = new FlatEdit();
        private FlatEdit generalDrawingDescriptionEdit = new FlatEdit();
        private FlatGroupBox grpMetaCard = new FlatGroupBox();
        private FlatLabel generalDesignMetacardCommensLabel = new FlatLabel();
        private FlatImageButton generalDesignMetacardButton = new FlatImageButton(LImage.getLocalizedImage("EDIT_METACARD_ICON"), LImage.getLocalizedImage("EDIT_METACARD_ICON"), true);
        private FlatGroupBox spinnerBoxGroupBox = new FlatGroupBox();
        private FlatLabel spinnerDistanceIncrementLabel = new FlatLabel();
        /// <summary>
        /// Parses through its own SpinnerParserProvider, not through the unit mediator as the angle
        /// edit does.
        /// </summary>
        private DistanceEdit spinnerDistanceIncrementEdit = new DistanceEdit();
        private FlatLabel spinnerAngleIncrementLabel = new FlatLabel();
        private AngleEdit spinnerAngleIncrementEdit = new AngleEdit();
        private StandardTabPage detailingPage = new StandardTabPage();
        private StandardTabPage entityLayerPage = new StandardTabPage();
        private StandardTabPage annotationPage = new StandardTabPage();
        private StandardTabPage drawingDisplayPage = new StandardTabPage();
        private StandardTabPage threadRepresentationPage = new StandardTabPage();
        private StandardTabPage applyOptionsTab = new StandardTabPage();
        private FlatGroupBox applyChangesToGroupBox = new FlatGroupBox();
        private FlatRadioButton applyToDocumentRadioButton = new FlatRadioButton();
        private FlatRadioButton applyToSystemRadioButton = new FlatRadioButton();
        private FlatRadioButton applyToBothRadioButton = new FlatRadioButton();

		/// <summary>
		/// Parser provider for the distance spinner edit only. getDistanceParser returns one
		/// SpinnerDistanceParser created in the constructor, and getAngleParser returns null.
		/// </summary>
		private class SpinnerParserProvider : IParserProvider
		{
			public MeasurementParser spinnerDistanceParser;
			
			private DrawingPropertiesPage outer;
			
			public SpinnerParserProvider(DrawingPropertiesPage f, UnitOptionsMediator unitOptionsMediator)
			{
				outer = f;
				
				spinnerDistanceParser = null;
				spinnerDistanceParser = new SpinnerParserProvider.SpinnerDistanceParser(this, unitOptionsMediator);
			}
			
			/// <summary>
			/// Returns null because this provider is only set on the distance edit; the angle edit
			/// gets unitOptionsMediator as its provider instead.
			/// </summary>
			public virtual MeasurementParser getAngleParser()
			{
				return null;
			}
			
			public virtual MeasurementParser getDistanceParser()
			{
				return spinnerDistanceParser;
			}

			/// <summary>
			/// Parser whose measurement factory is the unit mediator's distance factory, so parsing
			/// follows the mediator's distance units.
			/// </summary>
			public class SpinnerDistanceParser : MeasurementParser
			{
				private SpinnerParserProvider outer;
				
				public readonly UnitOptionsMediator unitOptionsMediator;
				
				/// <summary>
				/// Asks the mediator on every call instead of caching, so a factory swapped in
				/// after a unit change is picked up.
				/// </summary>
				public override MeasurementFactory getFactory()
				{
					return this.unitOptionsMediator.getDistanceFactory();
				}

				public SpinnerDistanceParser(SpinnerParserProvider f, UnitOptionsMediator f1)
				{
					outer = f;
					
					this.unitOptionsMediator = f1;
				}
			}
		}

		/// <summary>
		/// Page helper bound to this page and the unit mediator, created in initMediator. Its
		/// update callback simply repopulates the spinner increments through populate.
		/// </summary>
		public class PropertiesPageHelper : PageHelper
		{
			private DrawingPropertiesPage outer;
			
			public override void updatePageHelper(Object argument)
			{
				outer.populate();
			}
			
			public PropertiesPageHelper(DrawingPropertiesPage f, UserControl dummy0, Mediator dummy1)
				: base(dummy0, dummy1)
			{
				outer = f;
			}
		}

		/// <summary>
		/// Dialog that, only when its browser is a CollaborationBrowser, registers itself with the
		/// browser as a baton-holder form for as long as its window handle exists.
		/// </summary>
		public class PropertiesDialog : StandardDialog
		{
			public readonly DrawingBrowser browser;

			/// <summary>
			/// Calls the base first so the handle exists before the form is registered.
			/// </summary>
			public override void onCreateHandle(Event e)
			{
				base.onCreateHandle(e);
				if (browser is CollaborationBrowser)
				{
					browser.registerBatonHolderForm(this);
				}
			}

			/// <summary>
			/// Unregisters before the base destroys the handle, reversing the order used in
			/// onCreateHandle.
			/// </summary>
			public override void onDestroyHandle(Event e)
			{
				if (browser is CollaborationBrowser)
				{
					browser.unregisterBatonHolderForm(this);
				}
				base.onDestroyHandle(e);
			}

			public PropertiesDialog(Form owner, StandardPage page, IDialogObserver observer, int style, DrawingBrowser browser)
				: base(owner, page, observer, style)
			{
				this.browser = browser;
			}
		}

		/// <summary>
		/// Connects the dialog's OK, Cancel and enablement callbacks to the page's apply, cancel
		/// and okAvailable state.
		/// </summary>
		public class PropertiesDialogObserver : IDialogObserver
		{
			public readonly DrawingPropertiesPage page;

			public virtual bool canEnableOk(StandardDialog dialog)
			{
				return page.getOKAvailable();
			}

			/// <summary>
			/// Applies the changes, then clears the OK flag. doApplyAction has already cleared it,
			/// so the second clear has no effect, because setOKAvailable acts only when the value
			/// changes.
			/// </summary>
			public virtual bool processOk(StandardDialog dialog)
			{
				page.doApplyAction();
				page.setOKAvailable(false);
				return false;
			}

			/// <summary>
			/// Discards the facade's pending changes, including those the General edits and
			/// spinners wrote straight into the mediators.
			/// </summary>
			public virtual void processCancel(StandardDialog dialog)
			{
				page.cancelChanges();
			}

			public PropertiesDialogObserver(DrawingPropertiesPage page)
			{
				this.page = page;
			}
		}
		
        // Constructors and Initializers
        public DrawingPropertiesPage(DrawingBrowser parent)
			: base()
		{
			this.setLocalizationMode(2);
			this.parent = parent;

            // initForm must run first because it creates the layout and attaches every handler.
            // initUIScheme then sets the radio and caption state under insideChange.
            this.initForm();


            this.initUIScheme();
            this.setLayout(0);
			setHelpID("DRAWING_PROPERTIES");

			// These IDs are appended to "DRAWING_PROPERTIES_" by onTabChanged to form the page's
			// help ID for the selected tab.
			generalTab.setHelpID("General");
			entityLayerPage.setHelpID("LAYERS");
            annotationPage.setHelpID("Annotations");
			detailingPage.setHelpID("Detailing");
			drawingDisplayPage.setHelpID("DrawingDisplay");
			threadRepresentationPage.setHelpID("THREADS");
			this.applyOptionsTab.setHelpID("Apply_Options");

			
			// The context must be read before any mediator, since every mediator below comes from
			// it.
			context = parent.getContext();
			drawingPropertiesMediatorFacade = context.getDrawingPropertiesMediator();
			unitOptionsMediator = context.getUnitOptionsMediator();
			this.initMediator(unitOptionsMediator);

			// The distance edit parses through its own provider and the angle edit through the
			// unit mediator. The increments 0.1 and 1 replace the increment that initForm gave the
			// distance edit.
			spinnerDistanceIncrementEdit.setParserProvider(new SpinnerParserProvider(this, unitOptionsMediator));
			spinnerAngleIncrementEdit.setParserProvider(unitOptionsMediator);
			spinnerDistanceIncrementEdit.setSpinnerIncrement(.1);
			spinnerAngleIncrementEdit.setSpinnerIncrement(1);
			
			var detailingOptionsMediator = context.getDetailingOptionsMediator();

			var entityLayerOptionsMediator = context.getEntityLayerOptionsMediator();
			var annotationOptionsMediator = context.getAnnotationOptionsMediator();
			var drawingDisplayOptionsMediator = context.getDrawingDisplayOptionsMediator();
			var threadRepresentationOptionsMediator = context.getThreadRepresentationOptionsMediator();
			generalOptionsMediator = context.getGeneralOptionsMediator();
			dimStylesMediator = context.getDimensionStylesMediator();
			// Initialized before the annotation page is built, since that page takes this
			// mediator.
			dimStylesMediator.initialize();


			// Each option page wraps its own mediator and is added to the tab page that initForm
			// already placed in propertiesTab.
			detailingOptionsPage = new DetailingOptionsPage(detailingOptionsMediator, unitOptionsMediator);
			detailingPage.add(detailingOptionsPage);

			annotationOptionsPage = new AnnotationOptionsPage(annotationOptionsMediator, this.unitOptionsMediator, dimStylesMediator);
			annotationPage.add(annotationOptionsPage);

			entityLayerOptionsPage = new EntityLayerOptionsPage(entityLayerOptionsMediator);
			entityLayerPage.add(entityLayerOptionsPage);
			
			drawingDisplayOptionsPage = new DrawingDisplayOptionsPage(drawingDisplayOptionsMediator);
			drawingDisplayPage.add(drawingDisplayOptionsPage);

			this.threadRepresentationOptionsPage = new ThreadRepresentationOptionsPage(threadRepresentationOptionsMediator);
			threadRepresentationPage.add(this.threadRepresentationOptionsPage);

			// Needs generalOptionsMediator, which was read from the context above.
			this.initGeneralTabPage();			

			// From here on, facade changes reach update and can raise okAvailable. show removes
			// this registration after the dialog closes.
			drawingPropertiesMediatorFacade.addObserver(this);

			
			// Loads the spinner increments under insideChange, so the value-changed handlers do
			// not write them back.
			this.populate();
		}

		private void initMediator(UnitOptionsMediator mediator)
		{
			// Passes the page as both the outer page and the control argument of the helper.
			this.helper = new PropertiesPageHelper(this, this, mediator);
		}

		/// <summary>
		/// Creates the page, wraps it in a PropertiesDialog and shows it. The style argument
		/// depends on whether the browser can edit, and a browser that cannot edit also gets every
		/// tab disabled. The observer is removed and the dialog disposed only after showDialog
		/// returns.
		/// </summary>
		public static void show(DrawingBrowser parentBrowser)
		{
			var page = new DrawingPropertiesPage(parentBrowser);
			page.dialog = new PropertiesDialog(parentBrowser, page, new PropertiesDialogObserver(page), !parentBrowser.canEdit() ? 8 : 12, parentBrowser);

			if (!parentBrowser.canEdit())
			{
				page.disablePropertiesEdit();
			}
			// Sets the OK button from the initial okAvailable, which is false.
			page.dialog.checkOk();
		    // Called with a null source to set the help ID for the tab that initForm selected
		    // before any tab change happens.
		    page.onTabChanged(null, Event.EMPTY);

			page.dialog.showDialog();

			page.drawingPropertiesMediatorFacade.deleteObserver(page);
			page.dialog.dispose();
		}

		/// <summary>
		/// Resets the block listener to its default plugin when the browser has one. It then
		/// commits the facade with the chosen scope, clears the OK flag and notes the change on the
		/// browser's change alerter. Always returns true.
		/// </summary>
		public virtual bool doApplyAction()
		{
			var blockListener = this.parent.getBlockListener();

			if (blockListener != null)
			{
				blockListener.setDefaultPlugin();
			}

			this.drawingPropertiesMediatorFacade.commit(this.applyChangesTo);
			this.setOKAvailable(false);
            this.parent.getChangeAlerter().noteChanges();
			return true;
		}

		public virtual bool getOKAvailable()
		{
			return this.okAvailable;
		}

        /// <summary>
        /// Acts only when the value changes; for example, two calls with true in a row cause one
        /// checkOk. checkOk then queries canEnableOk, which reads the new value.
        /// </summary>
        public virtual void setOKAvailable(bool flag)
        {
            if (flag != this.okAvailable)
            {
                this.okAvailable = flag;
                this.dialog.checkOk();
            }
        }

        /// <summary>
        /// Observer callback from the facade. It raises the OK flag only when hasChanged reports a
        /// change and never lowers it.
        /// </summary>
        public virtual void update(Observable observedObject, Object argument)
		{
			if (this.drawingPropertiesMediatorFacade.hasChanged())
			{
				this.setOKAvailable(true);
			}
		}
		
		/// <summary>
		/// Holds insideChange while setting the spinner values, so the value-changed handlers
		/// return early instead of writing the same values back to the mediator.
		/// </summary>
		private void populate()
		{
			this.insideChange = true;

			// Resets the edits' formats first when the units have changed, so the values set below
			// are shown in the new units.
			if (this.unitOptionsMediator.hasUnitsChanged())
			{
				this.resetUnitsFormat();
			}

			this.spinnerAngleIncrementEdit.setValue(this.unitOptionsMediator.getAngleIncrements());
			this.spinnerDistanceIncrementEdit.setValue(this.unitOptionsMediator.getDistanceIncrements());

			this.insideChange = false;
		}

		private void resetUnitsFormat()
		{
			this.spinnerDistanceIncrementEdit.resetFormat();
			this.spinnerAngleIncrementEdit.resetFormat();
		}

		public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);
		}

		private void cancelChanges()
		{
			this.drawingPropertiesMediatorFacade.cancelChanges();
		}

		/// <summary>
		/// Disables all seven tabs that initForm adds to propertiesTab. show calls it when the
		/// browser cannot edit.
		/// </summary>
		private void disablePropertiesEdit()
		{
			bool flag = false;
			this.generalTab.setEnabled(flag, false);
			this.detailingPage.setEnabled(flag, false);
			this.entityLayerPage.setEnabled(flag, false);
			this.drawingDisplayPage.setEnabled(flag, false);
			this.threadRepresentationPage.setEnabled(flag, false);
			this.applyOptionsTab.setEnabled(flag, false);
            this.annotationPage.setEnabled(flag, false);
		}

		/// <summary>
		/// Seeds the general mediator from four workspace properties (description, name, number and
		/// version comment, in that order) cast to string. It then copies the mediator's values
		/// into the edits. The edits' text-changed handlers fire and write the same values back.
		/// The name edit is always read-only. The four edits are disabled when VaultManager reports
		/// the vault available, and the metacard group is hidden otherwise. The metacard handler
		/// calls this again to refresh the tab.
		/// </summary>
		private void initGeneralTabPage()
		{
			// set the info
			generalOptionsMediator.initDrawingProperties(((string)this.context.getWorkspaceProperty("description")),
				((string)this.context.getWorkspaceProperty("name")), ((string)this.context.getWorkspaceProperty("number")),
					((string)this.context.getWorkspaceProperty("Version_Comment")));

			// set the data
			generalDrawingDescriptionEdit.setText(this.generalOptionsMediator.getGeneralDrawingDescription());
			generalDrawingNameEdit.setText(this.generalOptionsMediator.getGeneralDrawingName());
			generalDrawingNumberEdit.setText(this.generalOptionsMediator.getGeneralDrawingNumber());
			generalDrawingVersionCommentsEdit.setText(this.generalOptionsMediator.getGeneralDrawingVersionComments());

			generalDrawingNameEdit.setEnabled(false);

			if (VaultManager.getSingleton().isMFilesAvailable())
			{
				disableControls();
			}
			else
			{
				grpMetaCard.setVisible(false);
			}
		}

		/// <summary>
		/// Used only while the vault is available, when properties are edited through the metacard
		/// instead of these edits.
		/// </summary>
		private void disableControls()
		{
			generalDrawingDescriptionEdit.setEnabled(false);
			generalDrawingNameEdit.setEnabled(false);
			generalDrawingNumberEdit.setEnabled(false);
			generalDrawingVersionCommentsEdit.setEnabled(false);
		}

        /// <summary>
        /// Runs with insideChange set, so any checked-changed events raised here return early in
        /// the radio handlers and leave applyChangesTo and okAvailable untouched.
        /// </summary>
        private void initUIScheme()
		{
			this.insideChange = true;
			
			applyToBothRadioButton.setChecked(false);
			applyToSystemRadioButton.setChecked(false);
			applyToDocumentRadioButton.setChecked(true);
			
			// Links each edit to its caption label.
			generalDrawingVersionCommentsEdit.setCaptionLabel(generalDrawingVersionCommensLabel);
			generalDrawingDescriptionEdit.setCaptionLabel(generalDrawingDescriptionLabel);
			generalDrawingNumberEdit.setCaptionLabel(generalDrawingNumberLabel);
			generalDrawingNameEdit.setCaptionLabel(generalDrawingNameLabel);
			spinnerAngleIncrementEdit.setCaptionLabel(this.spinnerAngleIncrementLabel);
			spinnerDistanceIncrementEdit.setCaptionLabel(this.spinnerDistanceIncrementLabel);
			
			this.insideChange = false;
		}

		#region Event Handlers

		/// <summary>
		/// Acts only when this button becomes checked and no guarded change is in progress. It sets
		/// scope 2 and unchecks the other two buttons under the guard, so their handlers return at
		/// once. It then raises the OK flag even if nothing else was edited.
		/// </summary>
		private void onApplyToBothRadioChecked(object source, Event e)
		{
			if (this.insideChange || !this.applyToBothRadioButton.getChecked())
			{
				return;
			}

			this.insideChange = true;

			this.applyChangesTo = 2;
			this.applyToSystemRadioButton.setChecked(false);
			this.applyToDocumentRadioButton.setChecked(false);
			this.setOKAvailable(true);

			this.insideChange = false;
		}
		
		/// <summary>
		/// Same pattern as the both handler, with scope 0. For example, choosing the document
		/// button after system sets applyChangesTo from 1 back to 0.
		/// </summary>
		private void onApplyToDocumentRadioChecked(object source, Event e)
		{
			if (this.insideChange || !this.applyToDocumentRadioButton.getChecked())
			{
				return;
			}

			this.insideChange = true;

			this.applyChangesTo = 0;
			this.applyToBothRadioButton.setChecked(false);
			this.applyToSystemRadioButton.setChecked(false);
			this.setOKAvailable(true);

			this.insideChange = false;
		}
		
		/// <summary>
		/// Same pattern, with scope 1, and it unchecks the document and both buttons.
		/// </summary>
		private void onApplyToSystemRadioChecked(object source, Event e)
		{
			if (this.insideChange || !this.applyToSystemRadioButton.getChecked())
			{
				return;
			}

			this.insideChange = true;

			this.applyChangesTo = 1;
			this.applyToBothRadioButton.setChecked(false);
			this.applyToDocumentRadioButton.setChecked(false);
			this.setOKAvailable(true);

			this.insideChange = false;
		}

		/// <summary>
		/// Text-changed handlers write through to the mediator on every change, not just on OK.
		/// They do not raise the OK flag themselves; key presses do that through onPropertyEdited.
		/// </summary>
		private void onGeneralDrawingDescriptionEditChanged(object source, Event e)
		{
			generalOptionsMediator.setGeneralDrawingDescription(generalDrawingDescriptionEdit.getText());
		}

		private void onGeneralDrawingNameEditChanged(object source, Event e)
		{
			generalOptionsMediator.setGeneralDrawingName(generalDrawingNameEdit.getText());
		}

		private void onGeneralDrawingNumberEditChanged(object source, Event e)
		{
			generalOptionsMediator.setGeneralDrawingNumber(generalDrawingNumberEdit.getText());
		}

		private void onGeneralDrawingVersionCommentsEditChanged(object source, Event e)
		{
			generalOptionsMediator.setGeneralDrawingVersionComments(this.generalDrawingVersionCommentsEdit.getText());
		}
		
		/// <summary>
		/// Attached to key presses in the number, description and version-comments edits, so typing
		/// in any of them enables OK.
		/// </summary>
		private void onPropertyEdited(object source, KeyPressEvent e)
		{
			setOKAvailable(true);
		}
		
		/// <summary>
		/// Skipped while populate or another guarded step is setting values. Otherwise the new
		/// angle increment goes straight to the unit mediator.
		/// </summary>
		private void onSpinnerAngleEditChanged(object sender, Event e)
		{
			if (this.insideChange)
			{
				return;
			}

			this.insideChange = true;

			this.unitOptionsMediator.setAngleIncrements(this.spinnerAngleIncrementEdit.getDoubleValue());

			this.insideChange = false;
		}
		
		/// <summary>
		/// Same guard as the angle handler, for the distance increment.
		/// </summary>
		private void onSpinnerDistanceEditChanged(object sender, Event e)
		{
			if (this.insideChange)
			{
				return;
			}

			this.insideChange = true;

			this.unitOptionsMediator.setDistanceIncrements(this.spinnerDistanceIncrementEdit.getDoubleValue());

			this.insideChange = false;
		}
		
		/// <summary>
		/// Builds the help ID from the selected tab; for example, the Detailing tab gives
		/// "DRAWING_PROPERTIES_Detailing". A selected tab that is not a StandardTabPage leaves the
		/// help ID unchanged.
		/// </summary>
		private void onTabChanged(object source, Event e)
		{
			TabPage tp = this.propertiesTab.getSelectedTab();
			if ((tp is StandardTabPage))
			{
				StandardTabPage stp = (StandardTabPage)tp;
				this.setHelpID("DRAWING_PROPERTIES" + "_" + stp.getHelpID());
			}
		}

		/// <summary>
		/// While focus is in one of the two multiline edits, which accept returns, the dialog is
		/// told not to handle Return. onTargetEditLeave turns handling back on.
		/// </summary>
		private void onTargetEditEnter(object source, Event e)
		{
			if ((this.dialog != null))
			{
				this.dialog.setHandleReturn(false);
			}
		}
		
		private void onTargetEditLeave(object source, Event e)
		{
			if ((this.dialog != null))
			{
				this.dialog.setHandleReturn(true);
			}
		}

		/// <summary>
		/// Shows a message and stops when the user profile has no selected vault path or when the
		/// current version is not a file reference. Otherwise it opens the vault's edit-mode
		/// properties for the version's server path. It copies the returned properties into the
		/// workspace profile and commits them to the engineering session. It then refreshes the
		/// context and General tab and enables OK. A RepositoryException from any step ends the
		/// handler silently, and steps already done stay done.
		/// </summary>
		private void OnMetacardButtonClicked(object source, Event e)
		{
			try
			{
				Profile userProfile = null;
				Profile cp = ClientContext.getSingleton().getUserProfile();
				String vault_path = (String)cp.getValue("vault_selected");
				if (String.IsNullOrEmpty(vault_path))
				{
					FlatMessageBox.show(LString.getLocalizedString("RENVONIX_VAULT_NOT_FOUND_PROPERTIES"));
				}
				else
				{
					// The profile stays null when the workspace properties object is not a
					// Profile.
					Object property = this.context.getSession().getWorkspace().getProperties();
					if (property is Profile)
					{
						userProfile = (Profile)property;
					}
					if (!this.context.getEngineeringSession().getCurrentVersion().isFileReference())
					{
						FlatMessageBox.show(LString.getLocalizedString("DLG_DesignPropertiesPage_save"));
					}
					else
					{
						String serverPath = this.context.getEngineeringSession().getCurrentVersion().getFilepathFromFileReference();

                        // When this profile value is true, a warning page is shown in its own
                        // dialog before the vault call.
                        java.lang.Boolean doNotDisplayWarning = (java.lang.Boolean)(ClientContext.getSingleton().getUserProfile().
                            getValue("Do not display warning before showing the metacard"));

                        if (doNotDisplayWarning.booleanValue())
                        {
                            FilePropertiesVaultWarningPage page = new FilePropertiesVaultWarningPage();
                            StandardDialog dlg2 = new StandardDialog(parent, page, 65);
                            dlg2.showDialog();
                        }

                        
						// Passes the page's window handle along with the server and vault paths. A
						// null result leaves the workspace and General tab unchanged.
						Object editModeProperties = VaultManager.getSingleton().getDocumentPropertiesInEditMode(getHandle(), serverPath, vault_path);
						if (editModeProperties != null)
						{
							bool fTypeChanged = VaultManager.getSingleton().copyCommonPropertiesToProfile(editModeProperties, userProfile);

							// Commit new properties to engineering session, so that attributes will be mapped to model variables
							this.context.getEngineeringSession().setWorkspaceProperties(userProfile);
							// Refreshes the context, notes the change on its alerter, then reloads
							// the General tab from the new workspace properties.
							this.context.updateProperties();
							this.context.getChangeAlerter().noteChanges();

							this.initGeneralTabPage();
							setOKAvailable(true);
						}
					}
				}
			}
			catch (RepositoryException)
			{
			}
		}

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public override void dispose()
		{
			// Disposes the base control first and then the designer's component container.
			base.dispose();
			components.dispose();
		}


		/// <summary>
		/// This method is required for Windows Forms designer support.  Do not change
		/// the contents using VISUAL C# code editor.
		/// </summary>
		/// 
		private void initForm()
        {
			// Lays out every control and attaches all event handlers. It must run before
			// initUIScheme and before the option pages are added to their tab pages.
			this.setClientSize(new Point(584, 392));
            this.setText(LString.getLocalizedString("DLG_DRAWING_PROPERTIES"));

			this.propertiesTab.setSelectedTab(generalTab);
			this.propertiesTab.setControlID("propertiesTab");
			propertiesTab.setSize(new Point(584, 384));
			propertiesTab.setTabIndex(0);
			propertiesTab.setShowToolTips(true);
			propertiesTab.setText("");
			// Keeps the help ID in step with the selected tab.
			propertiesTab.addOnSelectedIndexChanged(new EventHandler(this, "onTabChanged"));

			generalTab.setControlID("generalTab");
			generalTab.setLocation(new Point(4, 25));
            generalTab.setSize(new Point(576, 355));
            // Tab pages take successive values of tabCounter, post-incremented, in this order. The
            // last, applyOptionsTab, takes the current value without incrementing.
            generalTab.setTabIndex(tabCounter++);
			generalTab.setText(LString.getLocalizedString("General"));

			generalDrawingNameLabel.setControlID("generalDrawingNameLabel");
			generalDrawingNameLabel.setLocation(new Point(8, 8));
			generalDrawingNameLabel.setSize(new Point(72, 16));
			generalDrawingNameLabel.setTabIndex(0);
			generalDrawingNameLabel.setTabStop(false);
            generalDrawingNameLabel.setText(LString.getLocalizedString("DLG_CMDialog_365"));

			generalDrawingNameEdit.setControlID("generalDrawingNameEdit");
			generalDrawingNameEdit.setLocation(new Point(96, 8));
			generalDrawingNameEdit.setSize(new Point(168, 20));
			generalDrawingNameEdit.setTabIndex(1);
			generalDrawingNameEdit.setText("");
			// The name edit gets no key-press handler, unlike the other three edits, and
			// initGeneralTabPage disables it.
			generalDrawingNameEdit.addOnTextChanged(new EventHandler(this, "onGeneralDrawingNameEditChanged"));

			generalDrawingNumberLabel.setControlID("generalDrawingNumberLabel");
			generalDrawingNumberLabel.setLocation(new Point(8, 33));
			generalDrawingNumberLabel.setSize(new Point(80, 16));
			generalDrawingNumberLabel.setTabIndex(2);
			generalDrawingNumberLabel.setTabStop(false);
            generalDrawingNumberLabel.setText(LString.getLocalizedString("DLG_DesignPropertiesPage_450"));

			generalDrawingNumberEdit.setControlID("generalDrawingNumberEdit");
			generalDrawingNumberEdit.setLocation(new Point(96, 33));
			generalDrawingNumberEdit.setSize(new Point(168, 20));
			generalDrawingNumberEdit.setTabIndex(3);
			generalDrawingNumberEdit.setText("");
			generalDrawingNumberEdit.addOnKeyPress(new KeyPressEventHandler(this, "onPropertyEdited"));
			generalDrawingNumberEdit.addOnTextChanged(new EventHandler(this, "onGeneralDrawingNumberEditChanged"));

			generalDrawingDescriptionLabel.setControlID("generalDrawingDescriptionLabel");
			generalDrawingDescriptionLabel.setLocation(new Point(8, 58));
			generalDrawingDescriptionLabel.setSize(new Point(128, 16));
			generalDrawingDescriptionLabel.setTabIndex(4);
			generalDrawingDescriptionLabel.setTabStop(false);
            generalDrawingDescriptionLabel.setText(LString.getLocalizedString("DLG_CMGeneralPage_380"));
			generalDrawingDescriptionLabel.setTextAlign(17);

			generalDrawingDescriptionEdit.setControlID("generalDrawingDescriptionEdit");
			generalDrawingDescriptionEdit.setLocation(new Point(8, 73));
			generalDrawingDescriptionEdit.setSize(new Point(260, 90));
			generalDrawingDescriptionEdit.setTabIndex(5);
			generalDrawingDescriptionEdit.setText("");
			// Multiline and accepting returns, which is why its Enter and Leave handlers switch
			// the dialog's Return handling.
			generalDrawingDescriptionEdit.setMultiline(true);
			generalDrawingDescriptionEdit.setAcceptsReturn(true);
			generalDrawingDescriptionEdit.setScrollBars(ScrollBars.VERTICAL);
			generalDrawingDescriptionEdit.addOnKeyPress(new KeyPressEventHandler(this, "onPropertyEdited"));
			generalDrawingDescriptionEdit.addOnEnter(new EventHandler(this, "onTargetEditEnter"));
			generalDrawingDescriptionEdit.addOnLeave(new EventHandler(this, "onTargetEditLeave"));
			generalDrawingDescriptionEdit.addOnTextChanged(new EventHandler(this, "onGeneralDrawingDescriptionEditChanged"));

			grpMetaCard.setControlID("grpMetaCard");
			grpMetaCard.setLocation(new Point(296, 8));
            grpMetaCard.setSize(new Point(270, 160));
			grpMetaCard.setTabIndex(9);
			grpMetaCard.setTabStop(false);
			grpMetaCard.setText("");

			generalDesignMetacardCommensLabel.setControlID("generalDesignMetacardCommensLabel");
			generalDesignMetacardCommensLabel.setLocation(new Point(10, 20));
            generalDesignMetacardCommensLabel.setSize(new Point(255, 80));
			generalDesignMetacardCommensLabel.setTabIndex(7);
			generalDesignMetacardCommensLabel.setTabStop(false);
            generalDesignMetacardCommensLabel.setText(LString.getLocalizedString("DLG_DesignPropertiesPage_MetaCard_Label"));

			generalDesignMetacardButton.setControlID("generalDesignMetacardButton");
            generalDesignMetacardButton.setLocation(new Point(100, 100));
			generalDesignMetacardButton.setSize(new Point(50, 50));
			generalDesignMetacardButton.setTabIndex(9);
            generalDesignMetacardButton.setText("");
			generalDesignMetacardButton.addOnClick(new EventHandler(this, "OnMetacardButtonClicked"));

			generalDrawingVersionCommensLabel.setControlID("generalDrawingVersionCommensLabel");
			generalDrawingVersionCommensLabel.setLocation(new Point(8, 180));
			generalDrawingVersionCommensLabel.setSize(new Point(176, 16));
			generalDrawingVersionCommensLabel.setTabIndex(6);
			generalDrawingVersionCommensLabel.setTabStop(false);
            generalDrawingVersionCommensLabel.setText(LString.getLocalizedString("DLG_DrawingPropertiesPage_816"));
			generalDrawingVersionCommensLabel.setTextAlign(17);

			generalDrawingVersionCommentsEdit.setControlID("generalDrawingVersionCommentsEdit");
			generalDrawingVersionCommentsEdit.setLocation(new Point(8, 195));
			generalDrawingVersionCommentsEdit.setSize(new Point(260, 90));
			generalDrawingVersionCommentsEdit.setTabIndex(7);
			generalDrawingVersionCommentsEdit.setText("");
			generalDrawingVersionCommentsEdit.setMultiline(true);
			generalDrawingVersionCommentsEdit.setAcceptsReturn(true);
			generalDrawingVersionCommentsEdit.setScrollBars(ScrollBars.VERTICAL);
			generalDrawingVersionCommentsEdit.addOnKeyPress(new KeyPressEventHandler(this, "onPropertyEdited"));
			generalDrawingVersionCommentsEdit.addOnEnter(new EventHandler(this, "onTargetEditEnter"));
			generalDrawingVersionCommentsEdit.addOnLeave(new EventHandler(this, "onTargetEditLeave"));
			generalDrawingVersionCommentsEdit.addOnTextChanged(new EventHandler(this, "onGeneralDrawingVersionCommentsEditChanged"));

			spinnerBoxGroupBox.setControlID("spinnerBoxGroupBox");
			spinnerBoxGroupBox.setLocation(new Point(8, 290));
			spinnerBoxGroupBox.setSize(new Point(418, 50));
			spinnerBoxGroupBox.setTabIndex(7);
			spinnerBoxGroupBox.setTabStop(false);
            spinnerBoxGroupBox.setText(LString.getLocalizedString("SPINNER_INCREMENT"));
			//
			//spinnerDistanceIncrementLabel
			//
			spinnerDistanceIncrementLabel.setControlID("spinnerDistanceIncrementLabel");
			spinnerDistanceIncrementLabel.setLocation(new Point(8, 18));
			spinnerDistanceIncrementLabel.setSize(new Point(70, 16));
			spinnerDistanceIncrementLabel.setTabIndex(0);
			spinnerDistanceIncrementLabel.setTabStop(false);
            spinnerDistanceIncrementLabel.setText(LString.getLocalizedString("DLG_UnitOptionsPage_1143"));
			//
			//spinnerDistanceIncrementEdit
			//
			spinnerDistanceIncrementEdit.setControlID("spinnerDistanceIncrementEdit");
			spinnerDistanceIncrementEdit.setLocation(new Point(82, 18));
			spinnerDistanceIncrementEdit.setSize(new Point(120, 20));
			spinnerDistanceIncrementEdit.setTabIndex(1);
            spinnerDistanceIncrementEdit.setText(LString.getLocalizedString("RENVONIX_MEASUREMEN"));
			spinnerDistanceIncrementEdit.setShowSpinner(false);
			spinnerDistanceIncrementEdit.setSpinnerWidth(17);
			spinnerDistanceIncrementEdit.setAcceptEquations(false);
			spinnerDistanceIncrementEdit.addOnValueChanged(new EventHandler(this, "onSpinnerDistanceEditChanged"));
			// Replaced by 0.1 in the constructor after the parser provider is set.
			spinnerDistanceIncrementEdit.setSpinnerIncrement(1);
			//
			//spinnerAngleIncrementLabel
			//
			spinnerAngleIncrementLabel.setControlID("spinnerAngleIncrementLabel");
			spinnerAngleIncrementLabel.setLocation(new Point(217, 18));
			spinnerAngleIncrementLabel.setSize(new Point(60, 16));
			spinnerAngleIncrementLabel.setTabIndex(2);
			spinnerAngleIncrementLabel.setTabStop(false);
            spinnerAngleIncrementLabel.setText(LString.getLocalizedString("DLG_ChamferADPage_337"));
			//
			//spinnerAngleIncrementEdit
			//
			spinnerAngleIncrementEdit.setControlID("spinnerAngleIncrementEdit");
			spinnerAngleIncrementEdit.setLocation(new Point(285, 18));
			spinnerAngleIncrementEdit.setSize(new Point(120, 20));
			spinnerAngleIncrementEdit.setTabIndex(3);
            spinnerAngleIncrementEdit.setText(LString.getLocalizedString("RENVONIX_MEASUREMEN"));
			spinnerAngleIncrementEdit.setShowSpinner(false);
			spinnerAngleIncrementEdit.setSpinnerWidth(17);
			spinnerAngleIncrementEdit.setAcceptEquations(false);
			spinnerAngleIncrementEdit.addOnValueChanged(new EventHandler(this, "onSpinnerAngleEditChanged"));

			detailingPage.setControlID("detailingPage");
			detailingPage.setLocation(new Point(4, 25));
			detailingPage.setSize(new Point(576, 355));
			detailingPage.setTabIndex(tabCounter++);
            detailingPage.setText(LString.getLocalizedString("Detailing"));

			threadRepresentationPage.setControlID("threadRepresentationPage");
            threadRepresentationPage.setLocation(new Point(4, 25));
			threadRepresentationPage.setSize(new Point(576, 355));
			threadRepresentationPage.setTabIndex(tabCounter++);
            threadRepresentationPage.setText(LString.getLocalizedString("THREADS"));

			annotationPage.setControlID("annotationPage");
			annotationPage.setLocation(new Point(4, 25));
			annotationPage.setSize(new Point(626, 355));
			annotationPage.setTabIndex(tabCounter++);
            annotationPage.setText(LString.getLocalizedString("RENVONIX_DIMENSIONS_AND_ANNOTATIONS"));

			entityLayerPage.setControlID("entityLayerPage");
			entityLayerPage.setLocation(new Point(4, 25));
			entityLayerPage.setSize(new Point(626, 355));
			entityLayerPage.setTabIndex(tabCounter++);
            entityLayerPage.setText(LString.getLocalizedString("DLG_LAYERS"));

			drawingDisplayPage.setControlID("drawingDisplayPage");
			drawingDisplayPage.setLocation(new Point(4, 25));
			drawingDisplayPage.setSize(new Point(576, 355));
			drawingDisplayPage.setTabIndex(tabCounter++);
            drawingDisplayPage.setText(LString.getLocalizedString("DLG_DisplayOptionsPage_Display"));

			applyOptionsTab.setControlID("applyOptionsTab");
			applyOptionsTab.setLocation(new Point(4, 25));
			applyOptionsTab.setSize(new Point(576, 355));
			applyOptionsTab.setTabIndex(tabCounter);
            applyOptionsTab.setText(LString.getLocalizedString("Apply_Options"));
			applyOptionsTab.setEnabled(true);

			applyChangesToGroupBox.setControlID("applyChangesToGroupBox");
			applyChangesToGroupBox.setLocation(new Point(8, 8));
			applyChangesToGroupBox.setSize(new Point(260, 110));
			applyChangesToGroupBox.setTabIndex(0);
			applyChangesToGroupBox.setTabStop(false);
            applyChangesToGroupBox.setText(LString.getLocalizedString("APPLY_CHANGES_TO"));
			applyChangesToGroupBox.setVisible(true);

			applyToDocumentRadioButton.setControlID("applyToDocumentRadioButton");
			applyToDocumentRadioButton.setLocation(new Point(8, 24));
			applyToDocumentRadioButton.setSize(new Point(200, 20));
			applyToDocumentRadioButton.setTabIndex(0);
			applyToDocumentRadioButton.setTabStop(true);
			// Checked by default, matching the initial applyChangesTo of 0.
			applyToDocumentRadioButton.setChecked(true);
            applyToDocumentRadioButton.setText(LString.getLocalizedString("THE_CURRENT_DOCUMENT"));
			applyToDocumentRadioButton.addOnCheckedChanged(new EventHandler(this, "onApplyToDocumentRadioChecked"));

			applyToSystemRadioButton.setControlID("applyToSystemRadioButton");
			applyToSystemRadioButton.setLocation(new Point(8, 54));
			applyToSystemRadioButton.setSize(new Point(200, 20));
			applyToSystemRadioButton.setTabIndex(1);
			applyToSystemRadioButton.setTabStop(true);
			applyToSystemRadioButton.setChecked(false);
            applyToSystemRadioButton.setText(LString.getLocalizedString("THE_SYSTEM_LEVEL"));
			applyToSystemRadioButton.addOnCheckedChanged(new EventHandler(this, "onApplyToSystemRadioChecked"));

			applyToBothRadioButton.setControlID("applyToBothRadioButton");
			applyToBothRadioButton.setLocation(new Point(8, 84));
			applyToBothRadioButton.setSize(new Point(200, 20));
			applyToBothRadioButton.setTabIndex(2);
			applyToBothRadioButton.setTabStop(true);
			applyToBothRadioButton.setChecked(false);
            applyToBothRadioButton.setText(LString.getLocalizedString("BOTH"));
			applyToBothRadioButton.addOnCheckedChanged(new EventHandler(this, "onApplyToBothRadioChecked"));

			//
			// DrawingPropertiesPage
			//
            this.setNewControls(new Control[] {
													this.propertiesTab});
			//
			// propertiesTab
			//
            this.propertiesTab.setNewControls(new Control[] {
														  this.generalTab,
														  this.detailingPage,
														  this.threadRepresentationPage,
														  this.annotationPage,
														  this.entityLayerPage,
														  this.drawingDisplayPage,
														  this.applyOptionsTab});
			//
			// spinnerBoxGroupBox
			//
            this.spinnerBoxGroupBox.setNewControls(new Control[] {
																   this.spinnerDistanceIncrementLabel,
																   this.spinnerDistanceIncrementEdit,
																   this.spinnerAngleIncrementLabel,
																   this.spinnerAngleIncrementEdit});
			//
			//generalTab
			//
            this.generalTab.setNewControls(new Control[] {
														  this.generalDrawingNameLabel,
														  this.generalDrawingNameEdit,
														  this.generalDrawingNumberLabel,
														  this.generalDrawingNumberEdit,
														  this.generalDrawingDescriptionLabel,
														  this.generalDrawingDescriptionEdit,
														  this.generalDrawingVersionCommensLabel,
														  this.generalDrawingVersionCommentsEdit,
														  this.spinnerBoxGroupBox,
														  this.grpMetaCard});
			//
			//grpMetaCard
			//
            this.grpMetaCard.setNewControls(new Control[]{
																 this.generalDesignMetacardCommensLabel,
																 this.generalDesignMetacardButton});
			//
			//applyOptionsTab
			//
            this.applyOptionsTab.setNewControls(new Control[] {
															   this.applyChangesToGroupBox});
			//
			//applyChangesToGroupBox
			//
            this.applyChangesToGroupBox.setNewControls(new Control[] {
																	  this.applyToDocumentRadioButton,
																	  this.applyToSystemRadioButton,
																	  this.applyToBothRadioButton});
		}

        #endregion
    }
}
