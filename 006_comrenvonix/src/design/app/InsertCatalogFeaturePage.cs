/*
 * Builds a dialog page for placing a catalog feature: a file combo with a browse button,
 * base-plane and align-ref list boxes, and a rotation angle edit. User actions go to an
 * InsertCatalogFeatureMediator taken from the editor's context. Focus changes tell the mediator
 * which input it is collecting, and the combo selection sets the catalog feature. The nested
 * PageHelper refills the page on mediator updates and commits on OK, while the two predicate
 * classes feed chosen versions back into the combo. initMediator runs only after the controls
 * exist and the form is built, because the decorator needs angleEdit and the helper needs the
 * mediator.
 */
using com.renvonix.design.client;
using com.renvonix.executive.locale;
using com.renvonix.repository;
using com.renvonix.repository.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.design.app
{
	
	/// <summary>
	///	The InsertCatalogFeaturePage lets the user insert a catalog feature, with an Align Ref and a Base Plane
	/// to assist the user placing the instance relative to existing geometry.
	/// </summary>
	public class InsertCatalogFeaturePage : StandardPage
	{
		/// <summary>
		/// Shared with the nested decorator and page helper, which reach it through
		/// Enclosing_Instance.
		/// </summary>
		private InsertCatalogFeatureMediator mediator;
		private PageHelper helper;
		/// <summary>
		/// Every control is created before initForm, which configures them and attaches the
		/// handlers. owner is stored before initMediator, which reads owner.getContext().
		/// </summary>
		public InsertCatalogFeaturePage(DesignEditor owner)
		{
			components = new com.ms.wfc.core.Container();
			fileNameGroupBox = new FlatGroupBox();
			fileNameComboBox = new FlatComboBox();
			repositoryButton = new FlatButton();
			placementGroupBox = new FlatGroupBox();
			basePlaneListBox = new IconListBox();
			alignRefListBox = new IconListBox();
			basePlaneLabel = new FlatLabel();
			alignRefLabel = new FlatLabel();
			angleGroupBox = new FlatGroupBox();
			angleEdit = new com.renvonix.engineering.ui.AngleEdit();
			setLocalizationMode(2);
			this.owner = owner;
			angleEdit.setContext(owner.getContext());
			initForm();
			initUIScheme();
			setHelpID("Insert_Catalog_Feature");
			initMediator();
			setLayout(0);
		}

		private void  initMediator()
		{
			// The mediator belongs to the editor's context, so this page shares it rather than
			// creating it. The interest area starts on the base plane until focus moves.
			mediator = owner.getContext().getInsertCatalogFeatureMediator();
			mediator.setCurrentInterestArea(InsertCatalogFeatureMediator.SET_BASE_PLANE);
			mediator.setOperationNameSuffixRoot(LString.getLocalizedString("DLG_CATFEAT_CATFEAT"));
			// The decorator links angleEdit to the mediator's revolve angle, so it has to be
			// created after the mediator is assigned.
			angleDecorator = new AnonymousClassEquationDecorator(this, owner, angleEdit);
			angleDecorator.setControlID("angleDecorator");
			// The page is passed twice: once as the enclosing instance and once as the UserControl
			// the base PageHelper works on.
			this.helper = new AnonymousClassPageHelper(this, this, mediator);
		}

		public override void  showPage()
		{
			// Showing the page is delegated to PageHelper, which receives the owner, the page and
			// the helper that handles updates and OK.
			PageHelper.showPageInDialog(owner, this, helper, 12);
		}

		private void  initUIScheme()
		{
			basePlaneListBox.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			alignRefListBox.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			//the following objects are needed to register the labels with the listboxes
			basePlaneListBox.setCaptionLabel(basePlaneLabel);
			// With the captions registered, each list box is tied to the label that names it.
			alignRefListBox.setCaptionLabel(alignRefLabel);
			
			// The angle box spans x 260–358 and y 60–108, which lies inside the placement box (x
			// 4–364, y 50–118). Bringing it to the front keeps it drawn above that box.
			angleGroupBox.bringToFront();
		}

		public override void  childGotFocus(Control child)
		{
			base.childGotFocus(child);
			// The group holding the focused control is shown in bold. For example, focusing
			// repositoryButton makes fileNameGroupBox bold and angleGroupBox normal.
			fileNameGroupBox.setFont((child != fileNameComboBox && child != repositoryButton) ? NORMAL_FONT : BOLD_FONT);
			angleGroupBox.setFont(child != angleEdit ? NORMAL_FONT : BOLD_FONT);
			// Each input control maps to one interest area. Focus on any other child, such as a
			// label, leaves the current area unchanged.
			if (child == basePlaneListBox)
			{
				mediator.setCurrentInterestArea(InsertCatalogFeatureMediator.SET_BASE_PLANE);
			}
			
			else if (child == alignRefListBox)
			{
				mediator.setCurrentInterestArea(InsertCatalogFeatureMediator.SET_ALIGN_REF);
			}
			
			else if (child == fileNameComboBox || child == repositoryButton)
			{
				mediator.setCurrentInterestArea(InsertCatalogFeatureMediator.SET_CATALOG_FEATURE_NAME);
			}
			
			else if (child == angleEdit)
			{
				mediator.setCurrentInterestArea(InsertCatalogFeatureMediator.SET_ROT_ANG);
			}
		}
		
		public override void  onDispose(Event event_Renamed)
		{
			base.onDispose(event_Renamed);
			this.angleDecorator.setBuddy(null);
		}

		/// <summary>
		/// This handles both text changes and selection changes. When no item is selected, the
		/// mediator receives null as the catalog feature.
		/// </summary>
		private void  onFileNameChanged(System.Object source, Event event_Renamed)
		{
			ComboBoxHelper selectedNameValuePair = (ComboBoxHelper) fileNameComboBox.getSelectedItem();
			RepositoryVersionReference rvr = null;
			if (selectedNameValuePair != null)
			{
				rvr = (RepositoryVersionReference) selectedNameValuePair.getValue();
			}
			mediator.setCatalogFeature(rvr);
		}

		/// <summary>
		/// The combo is read after the browse dialog returns, so a version that the predicate added
		/// and selected becomes the catalog feature. Otherwise the previous selection is sent
		/// again.
		/// </summary>
		private void  onRepositoryButtonClicked(System.Object source, Event event_Renamed)
		{
			showFileBrowseDialog();
			ComboBoxHelper cbih = (ComboBoxHelper) fileNameComboBox.getSelectedItem();
			RepositoryVersionReference selectedRVR = null;
			if (cbih != null)
			{
				selectedRVR = (RepositoryVersionReference) cbih.getValue();
			}
			mediator.setCatalogFeature(selectedRVR);
		}

		private void  showFileBrowseDialog()
		{
			// The predicate's execute adds each chosen version to the combo. Multi-select is
			// turned off, so the user picks a single design.
			OpenDialogHelper ohDialogHelper = new OpenDialogHelper(owner, new AnonymousClassIVersionThumbnailPredicate(this));
			ohDialogHelper.setMultiSelect(false);
			// Which catalog filter is used depends on whether the mediator's context is sheet
			// metal.
			if (mediator.getContext().isSheetMetal())
            {
                ohDialogHelper.setFilter(LString.getLocalizedString("DLG_OpenDesign_Catalog_Filter"));
            }
			else
			{
				ohDialogHelper.setFilter(LString.getLocalizedString("DLG_OpenDesign_Part_Catalog_Filter"));
			}
			ohDialogHelper.showDialog();
		}

		/// <summary>
		/// Unlike the browse dialog, this checks for sheet metal on the current design itself,
		/// which it casts to IDesignPart before choosing the subtype mask.
		/// </summary>
		private void  showRepositoryPage()
		{
			insertDesignPage = new InsertDesignPage(owner, new AnonymousClassIVersionThumbnailPredicate1(this));
			insertDesignPage.setMultiSelect(false);
			insertDesignPage.setFilterMask(2);
			IDesignPart part = (IDesignPart) owner.getCurrentDesign().getDesign();
			if (part.isSheetMetalPart())
			{
				insertDesignPage.setSubtypeFilterMask(24);
			}
			else
			{
				insertDesignPage.setSubtypeFilterMask(8);
			}
			insertDesignPage.showPage();
		}

		/// <summary>
		/// The version is wrapped with its display string as the name. A duplicate is not added
		/// again, but the item is selected in either case.
		/// </summary>
		private void  addToFileNameCombo(RepositoryVersionReference rvr)
		{
			ComboBoxHelper cbih = new ComboBoxHelper(rvr.toDisplayString(), rvr);
			if (!alreadyInFileNameCombo(cbih))
			{
				fileNameComboBox.addItem(cbih);
			}
			fileNameComboBox.setSelectedItem(cbih);
		}

		/// <summary>
		/// Each combo item is compared by Equals, one after another. An empty combo returns false.
		/// </summary>
		private bool  alreadyInFileNameCombo(ComboBoxHelper targetComboBoxHelper)
		{
			System.Object[] values = fileNameComboBox.getItems();
			for (int i = 0; i < values.Length; ++i)
			{
				if (((NameValuePair) values[i]).Equals(targetComboBoxHelper))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Called from the helper's updatePageHelper. The angle controls are enabled only when the
		/// mediator can commit, and the decorator value is reset from the parameter.
		/// </summary>
		private void  populate()
		{
			setBasePlaneList(mediator.getBasePlaneInstance());
			setAlignRefList(mediator.getAlignmentRefInstance());
			
			bool enabled = mediator.canCommit();
			angleGroupBox.setEnabled(enabled);
			angleEdit.setEnabled(enabled);
			angleDecorator.resetValue();
		}

		/// <summary>
		/// The list is cleared first, so a null reference leaves it empty. Afterwards the OK state
		/// is checked again.
		/// </summary>
		private void  setAlignRefList(MatingInstance alignRefObject)
		{
			alignRefListBox.removeAll();
			if (alignRefObject != null)
			{
				alignRefListBox.addItem(owner.getAdapterSelector().forceAdapter(alignRefObject));
			}
			helper.checkDialogOk();
		}

		/// <summary>
		/// Same rule as the align-ref list: clear, add the adapted instance if present, then check
		/// whether OK is allowed.
		/// </summary>
		private void  setBasePlaneList(MatingInstance basePlaneObject)
		{
			basePlaneListBox.removeAll();
			if (basePlaneObject != null)
			{
				basePlaneListBox.addItem(owner.getAdapterSelector().forceAdapter(basePlaneObject));
			}
			helper.checkDialogOk();
		}
		
		/// <summary>
		/// Attached to both the remove-items and clear-all events of alignRefListBox.
		/// </summary>
		private void  onClearAlignRef(System.Object sender, Event event_Renamed)
		{
			mediator.clearAlignRef();
		}
		
		/// <summary>
		/// Attached to both the remove-items and clear-all events of basePlaneListBox.
		/// </summary>
		private void  onClearBasePlane(System.Object sender, Event event_Renamed)
		{
			mediator.clearBasePlane();
		}

		/// <summary>
		/// Child locations are relative to their group box. The combo spans x 8–320 and the button
		/// x 323–353, both inside the file group's width of 360.
		/// </summary>
		private void  initForm()
		{
			this.setText(LString.getLocalizedString("Insert_Catalog_Feature"));
			this.setAutoScaleBaseSize(new Point(5,13));
			this.setClientSize(new Point(371,120));
			fileNameGroupBox.setControlID("fileNameGroupBox");
			fileNameGroupBox.setLocation(new Point(4,0));
			fileNameGroupBox.setSize(new Point(360,45));
			fileNameGroupBox.setTabIndex(2);
			fileNameGroupBox.setTabStop(false);
			fileNameGroupBox.setText(LString.getLocalizedString("DLG_INSERT_CATALOG_FEATURE_1"));
			fileNameComboBox.setControlID("fileNameComboBox");
			fileNameComboBox.setLocation(new Point(8,16));
			fileNameComboBox.setSize(new Point(312,20));
			fileNameComboBox.setTabIndex(0);
			 
			// Typing and picking from the list both reach onFileNameChanged.
			fileNameComboBox.addOnTextChanged(new EventHandler(this.onFileNameChanged));
			fileNameComboBox.addOnSelectedIndexChanged(new EventHandler(this.onFileNameChanged));
			repositoryButton.setControlID("repositoryButton");
			repositoryButton.setLocation(new Point(323,14));
			repositoryButton.setSize(new Point(30,23));
			repositoryButton.setTabIndex(1);
			repositoryButton.setText("...");
			 
			repositoryButton.addOnClick(new EventHandler(this.onRepositoryButtonClicked));
			 
			placementGroupBox.setControlID("placementGroupBox");
			placementGroupBox.setLocation(new Point(4,50));
			placementGroupBox.setSize(new Point(360,68));
			placementGroupBox.setTabIndex(2);
			placementGroupBox.setTabStop(false);
			placementGroupBox.setText(LString.getLocalizedString("DLG_CATFEAT_PLACEMENT"));
			basePlaneLabel.setControlID("basePlaneLabel");
			basePlaneLabel.setLocation(new Point(8,16));
			basePlaneLabel.setSize(new Point(72,23));
			basePlaneLabel.setTabIndex(1);
			basePlaneLabel.setTabStop(false);
			basePlaneLabel.setText(LString.getLocalizedString("DLG_CATFEAT_BASE_PLANE"));
			basePlaneListBox.setControlID("basePlaneListBox");
			basePlaneListBox.setLocation(new Point(87,16));
			basePlaneListBox.setSize(new Point(162,20));
			basePlaneListBox.setTabIndex(0);
			 
			basePlaneListBox.addOnRemoveItems(new EventHandler(this.onClearBasePlane));
			basePlaneListBox.addOnClearAllItems(new EventHandler(this.onClearBasePlane));
			alignRefLabel.setControlID("alignRefLabel");
			alignRefLabel.setLocation(new Point(8,35));
			alignRefLabel.setSize(new Point(72,28));
			alignRefLabel.setTabIndex(2);
			alignRefLabel.setTabStop(false);
			alignRefLabel.setText(LString.getLocalizedString("DLG_CATFEAT_ALIGNMENT_REF"));
			alignRefListBox.setControlID("alignRefListBox");
			alignRefListBox.setLocation(new Point(87,40));
			alignRefListBox.setSize(new Point(162,20));
			alignRefListBox.setTabIndex(3);
			 
			alignRefListBox.addOnRemoveItems(new EventHandler(this.onClearAlignRef));
			alignRefListBox.addOnClearAllItems(new EventHandler(this.onClearAlignRef));
			angleGroupBox.setControlID("angleGroupBox");
			angleGroupBox.setLocation(new Point(260,60));
			angleGroupBox.setSize(new Point(98,48));
			angleGroupBox.setTabIndex(2);
			angleGroupBox.setTabStop(false);
			angleGroupBox.setText(LString.getLocalizedString("DLG_CATFEAT_ROTATION"));
			angleEdit.setControlID("angleEdit");
			angleEdit.setBackColor(Color.CONTROL);
			angleEdit.setLocation(new Point(8,18));
			angleEdit.setSize(new Point(80,20));
			angleEdit.setTabIndex(3);
			angleEdit.setText("");
			angleEdit.setSpinnerWidth(16);
			// The page holds the three group boxes, and each group box holds its own controls.
			setNewControls(new Control[]{fileNameGroupBox, placementGroupBox, angleGroupBox});
			fileNameGroupBox.setNewControls(new Control[]{repositoryButton, fileNameComboBox});
			angleGroupBox.setNewControls(new Control[]{angleEdit});
			placementGroupBox.setNewControls(new Control[]{basePlaneListBox, alignRefLabel, basePlaneLabel, alignRefListBox});
		}

		/// <summary>
		/// getParameter exposes the mediator's revolve angle, and any edited value is passed to
		/// setSketchPlaneRotation.
		/// </summary>
		public class AnonymousClassEquationDecorator : com.renvonix.engineering.ui.EquationDecorator
		{
			private void  InitBlock(InsertCatalogFeaturePage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private InsertCatalogFeaturePage enclosingInstance;
			public InsertCatalogFeaturePage Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public override com.renvonix.parametrics.IParameter getParameter()
			{
                return Enclosing_Instance.mediator.getRevolveAngle();
			}

			public override void  setParameterValue(System.Object value)
			{
				Enclosing_Instance.mediator.setSketchPlaneRotation(value);
			}

            /// <summary>
            /// The editor and edit control go to the base decorator, and the enclosing page is
            /// stored for mediator access.
            /// </summary>
            public AnonymousClassEquationDecorator(InsertCatalogFeaturePage enclosingInstance, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor dummy0, com.renvonix.engineering.ui.MeasurementEdit dummy1)
                : base(dummy0, dummy1)
			{
				InitBlock(enclosingInstance);
			}
		}

		/// <summary>
		/// The page's PageHelper reacts to mediator updates and commits the feature on OK.
		/// </summary>
		public class AnonymousClassPageHelper : PageHelper
		{
			private void  InitBlock(InsertCatalogFeaturePage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private InsertCatalogFeaturePage enclosingInstance;
			public InsertCatalogFeaturePage Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
            public override void  updatePageHelper(System.Object argument)
            {
                // An inactive mediator cancels the dialog and skips populate, so the lists are
                // never filled from it.
                if (!Enclosing_Instance.mediator.isActive())
                {
                    base.processCancel(getDialog());
                    return;
                }
                Enclosing_Instance.populate();
                checkDialogOk();
            }

            public override bool processOk(com.renvonix.ui.StandardDialog dialog)
            {
                // The original cursor is restored in finally, even when the commit throws. The
                // exception still propagates, so true is returned only after a successful commit.
                Cursor tempCursor = dialog.getCursor();
                try
                {
                    dialog.setCursor(Cursor.WAIT);
                    Enclosing_Instance.mediator.commitPendingChanges();
                    // postCommitReset runs after commitPendingChanges in the same try block.
                    Enclosing_Instance.mediator.postCommitReset();
                }
                finally
                {
                    dialog.setCursor(tempCursor);
                }
                return true;
            }

            public AnonymousClassPageHelper(InsertCatalogFeaturePage enclosingInstance, com.ms.wfc.ui.UserControl dummy0, com.renvonix.utils.Mediator dummy1)
                : base(dummy0, dummy1)
			{
				InitBlock(enclosingInstance);
			}
		}

        /// <summary>
        /// Used by showFileBrowseDialog. beginExecution and endExecution do nothing, and execute
        /// adds each version to the combo and returns true.
        /// </summary>
        public class AnonymousClassIVersionThumbnailPredicate : IVersionThumbnailPredicate
		{
			private void  InitBlock(InsertCatalogFeaturePage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private InsertCatalogFeaturePage enclosingInstance;
			public InsertCatalogFeaturePage Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public virtual void  beginExecution()
			{
			}
			
			public virtual void  endExecution()
			{
			}

            public virtual bool execute(RepositoryVersionReference rvr)
            {
                Enclosing_Instance.addToFileNameCombo(rvr);
                return true;
            }

            public AnonymousClassIVersionThumbnailPredicate(InsertCatalogFeaturePage enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
		}

        /// <summary>
        /// Same behavior as the first predicate, but used by showRepositoryPage.
        /// </summary>
        public class AnonymousClassIVersionThumbnailPredicate1 : IVersionThumbnailPredicate
		{
			private void  InitBlock(InsertCatalogFeaturePage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private InsertCatalogFeaturePage enclosingInstance;
			public InsertCatalogFeaturePage Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public virtual void  beginExecution()
			{
			}
			
			public virtual void  endExecution()
			{
			}

            public virtual bool  execute(RepositoryVersionReference rvr)
            {
                Enclosing_Instance.addToFileNameCombo(rvr);
                return true;
            }

            public AnonymousClassIVersionThumbnailPredicate1(InsertCatalogFeaturePage enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
		}
		
        public  com.ms.wfc.core.Container components;
        
        public  FlatGroupBox fileNameGroupBox;
        public  FlatComboBox fileNameComboBox;
        public  FlatButton repositoryButton;
        public  FlatGroupBox placementGroupBox;
        public  IconListBox basePlaneListBox;
        public  IconListBox alignRefListBox;
        public  FlatLabel basePlaneLabel;
        public  FlatLabel alignRefLabel;
        public  FlatGroupBox angleGroupBox;
        
		private DesignEditor owner;
		/// <summary>
		/// Assigned by showRepositoryPage each time it runs.
		/// </summary>
		private InsertDesignPage insertDesignPage;
		private com.renvonix.engineering.ui.AngleEdit angleEdit;
		/// <summary>
		/// Declared as the base EquationDecorator. onDispose clears its buddy after the base
		/// disposal.
		/// </summary>
		private com.renvonix.engineering.ui.EquationDecorator angleDecorator; 
	}
}
