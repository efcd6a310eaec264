/*
 * Builds and runs the loft dialog page, which collects cross-section profiles, optional guide
 * curves and loft options and stores each choice in the loft mediator taken from the owner
 * editor's context. The constructor lays out the controls, fetches the mediator and creates a
 * LoftMediatorHelper, links caption labels, binds the section grid, then asks the helper for a
 * first refresh. That order matters because later steps read the mediator, the helper and the
 * section list. Model selections arrive through LoftMediatorHelper.updatePageHelper, which passes
 * them to setGuideCurveList or updateXSections depending on the mediator's current interest area,
 * then calls populate to bring the controls back in line. The nested XSectionsGridPresenter shows
 * one grid row per section below a header row and writes edited tangency, take-off factor and
 * take-off angle values back to the mediator. On OK the helper ends grid editing, detaches from
 * the mediator and commits it.
 */
namespace com.renvonix.design.app
{
    using com.renvonix.design.client;
    using com.renvonix.design.sketchXYZ;
    using com.renvonix.engineering;
    using com.renvonix.engineering.ui;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.topology;
    using com.renvonix.ui;
    using com.renvonix.ui.grid;
    using com.renvonix.utils;
    using com.fenvovio.jgl;
    using com.fenvovio.jgl.algorithms;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using com.ms.vjsharp.util;
    /// <summary>
    /// Dialog page for a loft used either as a boss (union operator) or a cut (subtraction
    /// operator); it keeps page-side references to the section and guide lists and updates them
    /// together with the mediator's lists.
    /// </summary>
    public class LoftPage : StandardPage
    {
        /// <summary>
        /// True only while onTextChangeForName is pushing the typed name into the mediator;
        /// setNameEdit checks it so a name reported back during that call is not written over the
        /// edit box's text.
        /// </summary>
        private bool insideChange = false;
        /// <summary>
        /// Toggles between 1 and 2 on each row-removal event; onDeleteRows does its work only on
        /// the event that flips it from 2 back to 1, so every second event.
        /// </summary>
        private int deleteEventTrigger = 1;
        /// <summary>
        /// Set by initMediator from the owner's context; nearly every handler reads or writes loft
        /// settings through it, so it must be set before initResources or populate run.
        /// </summary>
        private com.renvonix.design.client.LoftMediator mediator = null;
        private com.renvonix.ui.PageHelper helper = null;
        private DesignEditor owner = null;
        private XSectionsGridPresenter xSectionsGridPresenter;
        /// <summary>
        /// Page-side guide curve list; null until setGuideCurveList or onClickForGuidesCheck
        /// assigns it, and null again after onClearAllItems. updateXSections uses it to keep guide
        /// objects out of the section list.
        /// </summary>
        private com.fenvovio.jgl.Sequence selectedGuideCurveList = null;
        /// <summary>
        /// Page-side section list, first assigned from the mediator's loftable objects in initGrid;
        /// populate reads its size, so initGrid must run before the first populate.
        /// </summary>
        private com.fenvovio.jgl.Sequence selectedXSectionsList = null;
        /// <summary>
        /// Holds a copy of the guides made when the guide check box is cleared, so checking it
        /// again can hand them back; starts as an empty array, which is what a first check
        /// restores.
        /// </summary>
        private com.fenvovio.jgl.Sequence lastGuides = new com.fenvovio.jgl.Array();
        /// <summary>
        /// Values compared against the guide type combo's selected index; of the three, only
        /// LOFT_WITH_PATH is read, in populate.
        /// </summary>
        private int LOFT_WITH_VIRTUAL_GUIDES = 0;
        private int LOFT_WITH_NONVIRTUAL_GUIDES = 1;
        private int LOFT_WITH_PATH = 2;
        private FlatCheckBox simplifyCheck = new FlatCheckBox();
        private FlatCheckBox twistCheck = new FlatCheckBox();
        private FlatCheckBox closedCheck = new FlatCheckBox();
        private FlatCheckBox checkCurvature = new FlatCheckBox();
        private FlatEdit nameEdit = new FlatEdit();
        private FlatLabel nameLabel = new FlatLabel();
        private FlatGroupBox optionsFlatGroupBox = new FlatGroupBox();
        private FlatGroupBox guidesFlatGroupBox = new FlatGroupBox();
        /// <summary>
        /// Section grid: row 0 is the header and row r shows section r - 1; columns 0 to 4 are
        /// icon, name, tangency, take-off factor and take-off angle, in the order set in initForm.
        /// </summary>
        private FlatGrid xSectionsGrid = new FlatGrid();
        private com.renvonix.ui.grid.Column xSectionIconColumn = new com.renvonix.ui.grid.Column();
        private com.renvonix.ui.grid.Column xSectionNameColumn = new com.renvonix.ui.grid.Column();
        private com.renvonix.ui.grid.Column xSectionTangentColumn = new com.renvonix.ui.grid.Column();
        private com.renvonix.ui.grid.Column xSectionTakeOffFactorColumn = new com.renvonix.ui.grid.Column();
        private com.renvonix.ui.grid.Column xSectionTakeOffAngleColumn = new com.renvonix.ui.grid.Column();
        private IconListBox guideCurvelist = new IconListBox();
        private com.renvonix.ui.FlatLabel guideTypeLabel = new FlatLabel();
        private com.renvonix.ui.FlatComboBox guideCurveTypeCombo = new FlatComboBox();
        private com.ms.wfc.ui.GroupBox xSectionsFlatGroupBox = new GroupBox();
        private com.renvonix.ui.FlatLabel xSectionsLabel = new FlatLabel();
        private com.renvonix.ui.FlatCheckBox guideCurvesCheckBox = new FlatCheckBox();
        /// <summary>
        /// Shared editor of the take-off factor column; onCellSelectionChange loads it with the
        /// cell's value and the presenter's afterEdit reads the value back.
        /// </summary>
        private com.renvonix.engineering.ui.DoubleEdit takeOffFactorEdit = new com.renvonix.engineering.ui.DoubleEdit();
        /// <summary>
        /// Shared editor of the take-off angle column, used the same way as takeOffFactorEdit but
        /// holding an AngleUV.
        /// </summary>
        private com.renvonix.engineering.ui.AngleEdit takeoffAngleEdit = new com.renvonix.engineering.ui.AngleEdit();
        /// <summary>
        /// Creates the page for the given editor; the take-off editors get their context and number
        /// formats before the form is built.
        /// </summary>
        public LoftPage(DesignEditor owner) : 
                base()
        {
            LoftPage page = this;
            this.setLocalizationMode(2);
            this.owner = owner;
            this.takeOffFactorEdit.setContext(owner.getContext());
            // The distance format returned by copy() is turned into a unitless number format: no
            // primary unit string, conversion and display conversion factors of 1.0, and one digit
            // of leading and trailing precision.
            com.renvonix.engineering.MeasurementFormat mf = owner.getContext().getUnitOptionsMediator().getDistanceFormat().copy();
            mf.setShowLeadingZero(true);
            mf.setTrailingZerosStatus(1);
            mf.setPrimaryUnitString(null);
            mf.setTrailingPrecision(1);
            mf.setLeadingPrecision(1);
            mf.setConversionFactor(1.0);
            mf.setDisplayUnitConversionFactor(1.0);
            this.takeOffFactorEdit.setFormat(mf);
            this.takeoffAngleEdit.setContext(owner.getContext());
            // The angle format returned by copy() keeps only its first segment format, because
            // jgl's Array(1, value) builds a one-element array; precision and units are then set
            // for the angle editor.
            com.renvonix.engineering.MeasurementFormat angle = owner.getContext().getUnitOptionsMediator().getAngleFormat().copy();
            com.fenvovio.jgl.Sequence segmenteFormats = angle.getSegmentFormats();
            segmenteFormats = new com.fenvovio.jgl.Array(1, segmenteFormats.front());
            angle.setSegmentFormats(segmenteFormats);
            angle.setShowLeadingZero(true);
            angle.setTrailingZerosStatus(1);
            angle.setTrailingPrecision(1);
            angle.setLeadingPrecision(1);
            angle.setUnits(100);
            this.takeoffAngleEdit.setFormat(angle);
            this.takeoffAngleEdit.setShowUnits(false);
            // Order matters: initForm creates controls and handlers, initMediator sets the
            // mediator and helper that initResources reads, and initResources runs initGrid, which
            // sets selectedXSectionsList before the refresh below reaches populate.
            page.initForm();
            page.initMediator();
            page.initUIScheme();
            page.initResources();
            // A null argument is not a Selection, so the helper copies the mediator's option flags
            // and name into the controls, then runs populate and checkDialogOk.
            helper.updatePageHelper(null);
            this.setLayout(0);
        }
        
        /// <summary>
        /// Sets the union operator before showing, so initResources picks the Loft_Boss title and
        /// help id.
        /// </summary>
        public virtual void  showBoss()
        {
            this.mediator.setOperator(BooleanOperator.UNION_OPERATOR);
            showPage();
        }
        
        /// <summary>
        /// Sets the subtraction operator before showing, so initResources picks the Loft_Cut title
        /// and help id.
        /// </summary>
        public virtual void  showCut()
        {
            this.mediator.setOperator(BooleanOperator.SUBTRACTION_OPERATOR);
            showPage();
        }
        
        /// <summary>
        /// initResources runs again on every show, which rebuilds the grid presenter and reapplies
        /// the mediator's guides, before PageHelper shows this page inside a dialog owned by the
        /// editor.
        /// </summary>
        public override void  showPage()
        {
            LoftPage page = this;
            page.initResources();
            com.renvonix.ui.PageHelper.showPageInDialog(this.owner, this, this.helper);
        }
        
        /// <summary>
        /// After the base class handles the event, the helper's checkDialogOk runs once the window
        /// handle exists.
        /// </summary>
        public override void  onCreateHandle(Event @event)
        {
            base.onCreateHandle(@event);
            helper.checkDialogOk();
        }
        
        /// <summary>
        /// Focus decides where the next model selection goes: the grid sets the interest area to
        /// UNSPECIFIED and the guide list to SELECT_3DPATH. updatePageHelper sends a Selection to
        /// setGuideCurveList only under SELECT_3DPATH and to updateXSections otherwise; focus on
        /// any other child leaves the area unchanged.
        /// </summary>
        public override void  childGotFocus(Control child)
        {
            base.childGotFocus(child);
            if (child == this.xSectionsGrid)
            {
                this.mediator.setCurrentInterestArea(com.renvonix.utils.Mediator.UNSPECIFIED);
            }
            else if (child == this.guideCurvelist)
            {
                this.mediator.setCurrentInterestArea(com.renvonix.design.client.LoftMediator.SELECT_3DPATH);
            }
        }
        
        /// <summary>
        /// Must run before any code that touches the mediator or helper; the helper receives this
        /// page both as its page and as its control.
        /// </summary>
        private void  initMediator()
        {
            this.mediator = this.owner.getContext().getLoftMediator();
            this.helper = new LoftMediatorHelper(this, this, this.mediator);
        }
        
        /// <summary>
        /// Brings grid column editability and the option check boxes into line with the guide
        /// setting, guide type and section count; updatePageHelper calls it at the end of every
        /// refresh.
        /// </summary>
        private void  populate()
        {
            LoftPage page = this;
            // Column editability follows the guide check box as it stands now, before the box is
            // reloaded from the mediator a few lines below.
            if (!this.guideCurvesCheckBox.getChecked())
            {
                this.xSectionTakeOffAngleColumn.setCanEdit(true);
                this.xSectionTakeOffFactorColumn.setCanEdit(true);
                this.xSectionTangentColumn.setCanEdit(true);
                this.xSectionTangentColumn.setForeColor(com.ms.wfc.ui.Color.BLACK);
            }
            else
            {
                this.xSectionTakeOffAngleColumn.setCanEdit(false);
                this.xSectionTakeOffFactorColumn.setCanEdit(false);
                this.xSectionTangentColumn.setCanEdit(false);
                this.xSectionTangentColumn.setForeColor(com.ms.wfc.ui.Color.GRAY);
            }
            // The guide check box, guide group and type combo are then reset from the mediator's
            // guide flag and guide type.
            this.guideCurvesCheckBox.setChecked(this.mediator.getIsGuideEnabled());
            page.updateGuideCurvesGroup(this.mediator.getIsGuideEnabled());
            this.guideCurveTypeCombo.setSelectedIndex(this.mediator.getGuideCurveType());
            // With guides on and a type other than LOFT_WITH_PATH, the closed and curvature
            // options are cleared and disabled and the mediator's closed flag is set to false;
            // otherwise curvature is enabled and closing depends on the section count.
            if (this.guideCurvesCheckBox.getChecked() && this.LOFT_WITH_PATH != this.guideCurveTypeCombo.getSelectedIndex())
            {
                this.closedCheck.setChecked(false);
                this.mediator.setIsClosedBody(false);
                this.closedCheck.setEnabled(false);
                this.checkCurvature.setEnabled(false);
                this.checkCurvature.setChecked(false);
            }
            else
            {
                this.checkCurvature.setEnabled(true);
                // A closed body needs at least three sections: with 3 or more the box is enabled
                // and shows the mediator's flag; with 0 to 2 it is cleared and disabled. This
                // branch leaves the mediator's closed flag as it is.
                if (this.selectedXSectionsList.size() >= 3)
                {
                    this.closedCheck.setEnabled(true);
                    this.closedCheck.setChecked(this.mediator.getIsClosedBody());
                }
                else
                {
                    this.closedCheck.setChecked(false);
                    this.closedCheck.setEnabled(false);
                }
            }
        }
        
        /// <summary>
        /// Takes a model selection as the guide list: drops elements already used as sections,
        /// locks the per-section tangency columns, rebuilds the list box and passes the list to the
        /// mediator. A null list changes nothing except the interest area.
        /// </summary>
        private void  setGuideCurveList(com.fenvovio.jgl.Sequence list)
        {
            LoftPage page = this;
            // The interest area is set to SELECT_3DPATH first, so later selections keep going to
            // the guides.
            this.mediator.setCurrentInterestArea(com.renvonix.design.client.LoftMediator.SELECT_3DPATH);
            if (list != null)
            {
                com.fenvovio.jgl.ForwardIterator it = list.start();
                while (!(it.atEnd()))
                {
                    // Elements are filtered against the section list only when that list has at
                    // least one entry.
                    if (!(this.selectedXSectionsList == null || this.selectedXSectionsList.size() == 0))
                    {
                        if (this.selectedXSectionsList.contains(it.get()))
                        {
                            list.remove(it.get());
                        }
                    }
                    it.advance();
                }
                // Guides are present now, so the type combo and its label are enabled and the
                // mediator is told of the change.
                page.enableGuideCurveTypeCombo(true);
                this.mediator.noteChanges();
                this.xSectionsGrid.invalidate();
                // With guides set, the tangency, factor and angle columns become read-only and the
                // tangency column is greyed, matching what populate does when the guide box is
                // checked.
                this.xSectionTakeOffAngleColumn.setCanEdit(false);
                this.xSectionTakeOffFactorColumn.setCanEdit(false);
                this.xSectionTangentColumn.setCanEdit(false);
                this.xSectionTangentColumn.setForeColor(com.ms.wfc.ui.Color.GRAY);
                // The list box is emptied and refilled from the list, and selectedGuideCurveList
                // now refers to the same list object that was passed in.
                this.guideCurvelist.removeAll();
                this.selectedGuideCurveList = list;
                com.fenvovio.jgl.ForwardIterator it1 = this.selectedGuideCurveList.start();
                while (!(it1.atEnd()))
                {
                    // Each sketch or 3D sketch gets a list box entry through the adapter that the
                    // owner's adapter selector forces for it; other elements get no entry and are
                    // passed to the list's remove.
                    if (it1.get() is IDesignSketch)
                    {
                        com.renvonix.utils.IAdapter ia = this.owner.getAdapterSelector().forceAdapter((IDesignSketch) it1.get());
                        this.guideCurvelist.addItem(ia);
                    }
                    else if (it1.get() is IDesignSketchXYZ)
                    {
                        com.renvonix.utils.IAdapter ia1 = this.owner.getAdapterSelector().forceAdapter((IDesignSketchXYZ) it1.get());
                        this.guideCurvelist.addItem(ia1);
                    }
                    else
                    {
                        this.selectedGuideCurveList.remove(it1);
                    }
                    it1.advance();
                }
                // The mediator receives the filtered list as its selected guides.
                this.mediator.setSelectedGuideCurveList(this.selectedGuideCurveList);
            }
        }
        
        /// <summary>
        /// Before a take-off cell is edited, loads the shared editor with that cell's value. Column
        /// 3 parses the internalized text as a double, and a null from getinternalizeString means
        /// "1.0". Column 4 does the same with a default of "0.0" and builds an AngleUV from the
        /// number as degrees, e.g. "30" gives AngleUV.fromDegrees(30). Other columns are ignored,
        /// and text that does not parse makes the java.lang.Double constructor throw.
        /// </summary>
        private void  onCellSelectionChange(object sender, EnterCellEvent @event)
        {
            if (@event.col == 3)
            {
                string tempstr = this.mediator.getinternalizeString(this.xSectionsGrid.getCurCell().getText());
                if (tempstr == null)
                {
                    tempstr = "1.0";
                }
                java.lang.Double tdouble = new java.lang.Double(tempstr);
                this.takeOffFactorEdit.setValue(tdouble);
            }
            else if (@event.col == 4)
            {
                string tempstr = this.mediator.getinternalizeString(this.xSectionsGrid.getCurCell().getText());
                if (tempstr == null)
                {
                    tempstr = "0.0";
                }
                java.lang.Double tdouble = new java.lang.Double(tempstr);
                double ifd = tdouble.doubleValue();
                com.renvonix.geometry.AngleUV auv = com.renvonix.geometry.AngleUV.fromDegrees(ifd);
                this.takeoffAngleEdit.setValue(auv);
            }
        }
        
        /// <summary>
        /// When the factor editor loses focus, the grid edit ends with stopEdit(true), the column's
        /// editor is hidden and the grid is invalidated so it repaints.
        /// </summary>
        private void  onTakeOffFactorLostFocus(object sender, Event @event)
        {
            this.xSectionsGrid.stopEdit(true);
            this.xSectionTakeOffFactorColumn.getEditor().hide();
            this.xSectionsGrid.invalidate();
        }
        
        /// <summary>
        /// Same as onTakeOffFactorLostFocus, for the angle column's editor.
        /// </summary>
        private void  onTakeOffAngleLostFocus(object sender, Event @event)
        {
            this.xSectionsGrid.stopEdit(true);
            this.xSectionTakeOffAngleColumn.getEditor().hide();
            this.xSectionsGrid.invalidate();
        }
        
        /// <summary>
        /// Refreshes the title, default name, type combo state, grid binding and guide list from
        /// the mediator; runs from the constructor and again from each showPage.
        /// </summary>
        private void  initResources()
        {
            LoftPage page = this;
            string title = null;
            // The operator selects both the localized title key and the help id: subtraction gives
            // Loft_Cut, any other operator gives Loft_Boss.
            if (this.mediator.getOperator().Equals(BooleanOperator.SUBTRACTION_OPERATOR))
            {
                title = "Loft_Cut";
            }
            else
            {
                title = "Loft_Boss";
            }
            this.setText(com.renvonix.executive.locale.LString.getLocalizedString(title));
            this.setHelpID(title);
            // Only a missing name is replaced, using an indexed name that the mediator builds from
            // a localized base, so a name already set is kept when the page is shown again.
            if (this.mediator.getName() == null)
            {
                this.mediator.setName(this.mediator.getIndexedName(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_628")));
            }
            // The type combo is enabled only while the page-side guide list has at least one
            // entry.
            if (this.selectedGuideCurveList == null || this.selectedGuideCurveList.size() == 0)
            {
                page.enableGuideCurveTypeCombo(false);
            }
            else
            {
                page.enableGuideCurveTypeCombo(true);
            }
            // initGrid runs before the guides are reapplied, so setGuideCurveList finds the
            // current section list when it filters.
            page.initGrid();
            // Guides already held by the mediator go back through setGuideCurveList, which also
            // refills the list box and locks the tangency columns.
            if (!(this.mediator.getSelectedGuideCurveList() == null || this.mediator.getSelectedGuideCurveList().size() == 0))
            {
                page.setGuideCurveList(this.mediator.getSelectedGuideCurveList());
            }
            // The combo is reset to the mediator's guide type after the guide list has been
            // reapplied.
            this.guideCurveTypeCombo.setSelectedIndex(this.mediator.getGuideCurveType());
            this.guideCurvelist.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
        }
        
        /// <summary>
        /// Takes the mediator's loftable objects as the section list and creates a new presenter on
        /// each call; the presenter's bind reads the mediator's list again to set the row count to
        /// sections plus the header row.
        /// </summary>
        private void  initGrid()
        {
            this.selectedXSectionsList = this.mediator.getLoftableObjects();
            this.xSectionsGridPresenter = new XSectionsGridPresenter(this);
            this.xSectionsGrid.setPresenter(this.xSectionsGridPresenter);
            this.xSectionsGridPresenter.bind(this.xSectionsGrid);
            // With the Delete key removing rows, row-removal events go to onDeleteRows.
            this.xSectionsGrid.setDelKeyRemovesRows(true);
            this.xSectionsGrid.addOnRemoveRow(new com.renvonix.ui.grid.RemoveStripEventHandler(this, "onDeleteRows"));
            // The tangency column uses a boolean editor and the factor and angle columns use the
            // page's shared edits, which onCellSelectionChange loads and afterEdit reads.
            this.xSectionTangentColumn.setEditorToBooleanEditor();
            this.xSectionTakeOffFactorColumn.setEditor(this.takeOffFactorEdit);
            this.xSectionTakeOffAngleColumn.setEditor(this.takeoffAngleEdit);
            // The context menu offers two actions, handled by clearAllXSections and
            // removeSelectedXSections.
            this.xSectionsGrid.setContextMenu(new ContextMenu(new com.ms.wfc.ui.MenuItem[]{new com.ms.wfc.ui.MenuItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IconListBox_1411"), new com.ms.wfc.core.EventHandler(this, "clearAllXSections")), new com.ms.wfc.ui.MenuItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IconListBox_1412"), new com.ms.wfc.core.EventHandler(this, "removeSelectedXSections"))}));
        }
        
        /// <summary>
        /// Links the name edit, type combo and section grid to their caption labels.
        /// </summary>
        private void  initUIScheme()
        {
            this.nameEdit.setCaptionLabel(this.nameLabel);
            this.guideCurveTypeCombo.setCaptionLabel(this.guideTypeLabel);
            this.xSectionsGrid.setCaptionLabel(this.xSectionsLabel);
        }
        
        /// <summary>
        /// Each click handler here copies its check box state into the matching mediator flag.
        /// </summary>
        private void  onClickForCloseCheck(object sender, Event @event)
        {
            this.mediator.setIsClosedBody(this.closedCheck.getChecked());
        }
        
        private void  onClickForSimplifyCheck(object sender, Event @event)
        {
            this.mediator.setIsSimplified(this.simplifyCheck.getChecked());
        }
        
        /// <summary>
        /// Enables or disables the guide group box, the type combo with its label, and the guide
        /// list box together; both branches pass the same value to the list box.
        /// </summary>
        private void  updateGuideCurvesGroup(bool enable)
        {
            LoftPage page = this;
            this.guidesFlatGroupBox.setEnabled(enable);
            page.enableGuideCurveTypeCombo(enable);
            if (enable)
            {
                this.guideCurvelist.setEnabled(enable);
            }
            else
            {
                this.guideCurvelist.setEnabled(enable);
            }
        }
        
        /// <summary>
        /// Turns guide use on or off. Unchecking saves a copy of the mediator's guides in
        /// lastGuides and empties the mediator's and page's lists. Checking also empties them, then
        /// hands lastGuides to the page and mediator. The list box is emptied in both cases and is
        /// not refilled here.
        /// </summary>
        private void  onClickForGuidesCheck(object sender, Event @event)
        {
            LoftPage page = this;
            page.updateGuideCurvesGroup(this.guideCurvesCheckBox.getChecked());
            this.mediator.setIsGuideEnabled(this.guideCurvesCheckBox.getChecked());
            this.guideCurvelist.removeAll();
            com.fenvovio.jgl.Sequence newGuides = this.mediator.getSelectedGuideCurveList();
            if (!this.guideCurvesCheckBox.getChecked())
            {
                com.fenvovio.jgl.Sequence stash = new com.fenvovio.jgl.Array();
                // Copying.copy puts the guide elements into a new Array, so clearing newGuides
                // below leaves the saved copy intact.
                Copying.copy(newGuides, stash);
                this.lastGuides = stash;
            }
            // The list returned by the mediator is cleared and passed back to it before any guides
            // are restored.
            newGuides.clear();
            this.mediator.setSelectedGuideCurveList(newGuides);
            // The page-side list is cleared only when one exists; after onClearAllItems it is
            // null.
            if (this.selectedGuideCurveList != null)
            {
                this.selectedGuideCurveList.clear();
            }
            // When unchecking, the area stays SELECT_SKETCH so further selections go to the
            // sections. When checking, the saved guides are handed over while the area is
            // SELECT_SKETCH, and the area switches to SELECT_3DPATH only afterwards.
            this.mediator.setCurrentInterestArea(com.renvonix.design.client.LoftMediator.SELECT_SKETCH);
            if (this.guideCurvesCheckBox.getChecked())
            {
                this.mediator.setCurrentInterestArea(com.renvonix.design.client.LoftMediator.SELECT_SKETCH);
                this.selectedGuideCurveList = this.lastGuides;
                this.mediator.setSelectedGuideCurveList(this.lastGuides);
                this.mediator.setCurrentInterestArea(com.renvonix.design.client.LoftMediator.SELECT_3DPATH);
            }
        }
        
        private void  onClickForTwistCheck(object sender, Event @event)
        {
            this.mediator.setIsMinTwisting(this.twistCheck.getChecked());
        }
        
        /// <summary>
        /// Copies the curvature check box state into the mediator.
        /// </summary>
        private void  onClickForMinizeCurvature(object sender, Event @event)
        {
            this.mediator.setIsMinmizeCurvature(this.checkCurvature.getChecked());
        }
        
        /// <summary>
        /// The mediator's setName runs with insideChange true inside a lock on the mediator; if
        /// that call leads to setNameEdit, the edit box keeps the text as typed.
        /// </summary>
        private void  onTextChangeForName(object sender, Event @event)
        {
            lock (this.mediator)
            {
                this.insideChange = true;
                this.mediator.setName(this.nameEdit.getText());
                this.insideChange = false;
            }
        }
        
        /// <summary>
        /// On leaving the grid, stopEdit runs twice, first with true and then with false.
        /// </summary>
        private void  gridLostFocus(object sender, Event @event)
        {
            this.xSectionsGrid.stopEdit(true);
            this.xSectionsGrid.stopEdit(false);
        }
        
        /// <summary>
        /// Skipped while onTextChangeForName is running, so the name is not written back into the
        /// box the user is typing in.
        /// </summary>
        private void  setNameEdit(string name)
        {
            if (!this.insideChange)
            {
                this.nameEdit.setText(name);
            }
        }
        
        /// <summary>
        /// This setter and the three below only set check boxes; updatePageHelper calls them to
        /// show the mediator's current flags.
        /// </summary>
        private void  setClosedCheck(bool @checked)
        {
            this.closedCheck.setChecked(@checked);
        }
        
        private void  setSimplifyCheck(bool @checked)
        {
            this.simplifyCheck.setChecked(@checked);
        }
        
        private void  setTwistCheck(bool @checked)
        {
            this.twistCheck.setChecked(@checked);
        }
        
        private void  setSimplifyCurvature(bool @checked)
        {
            this.checkCurvature.setChecked(@checked);
        }
        
        /// <summary>
        /// The combo and its caption label are enabled or disabled together.
        /// </summary>
        private void  enableGuideCurveTypeCombo(bool enable)
        {
            this.guideCurveTypeCombo.setEnabled(enable);
            this.guideTypeLabel.setEnabled(enable);
        }
        
        /// <summary>
        /// Takes a model selection as the new section list: drops 3D sketches, faces whose part is
        /// not current and anything already in the guide list, then stores the result on the page,
        /// the presenter and the mediator. Example: three sketches, none used as guides, give 3
        /// sections, a 4-row grid and an enabled closed box showing the mediator's flag. A null
        /// element list changes nothing except the interest area.
        /// </summary>
        private void  updateXSections(com.renvonix.utils.Selection selection)
        {
            // The interest area becomes SELECT_SKETCH, so the next selection is also routed here
            // unless focus or a handler changes it.
            this.mediator.setCurrentInterestArea(com.renvonix.design.client.LoftMediator.SELECT_SKETCH);
            com.fenvovio.jgl.Sequence xsections = selection.getSelectedElements();
            if (xsections != null)
            {
                com.fenvovio.jgl.ForwardIterator it = xsections.start();
                while (!(it.atEnd()))
                {
                    object exp = it.get();
                    if (exp is IDesignSketchXYZ)
                    {
                        xsections.remove(exp);
                    }
                    else if ((exp is FaceInstance) && !((FaceInstance) exp).getPart().isCurrent())
                    {
                        xsections.remove(exp);
                    }
                    // An object already in the guide list cannot also be a section.
                    if (this.selectedGuideCurveList != null && this.selectedGuideCurveList.contains(exp))
                    {
                        xsections.remove(exp);
                    }
                    it.advance();
                }
                this.selectedXSectionsList = xsections;
                this.xSectionsGridPresenter.setSelectedObjects(xsections);
                this.mediator.setLoftableObjects(xsections);
                // The + 1 is the header row; the presenter maps grid row r to section r - 1.
                this.xSectionsGrid.setRowCount(xsections.size() + 1);
                this.xSectionsGrid.invalidate();
                // Fewer than three sections also clear the mediator's closed flag here, not only
                // the check box.
                if (this.selectedXSectionsList.size() >= 3)
                {
                    this.closedCheck.setEnabled(true);
                    this.closedCheck.setChecked(this.mediator.getIsClosedBody());
                }
                else
                {
                    this.closedCheck.setChecked(false);
                    this.mediator.setIsClosedBody(false);
                    this.closedCheck.setEnabled(false);
                }
            }
        }
        
        /// <summary>
        /// Clears the guides from the list box, the mediator and the page, then reselects the
        /// current sections with the area UNSPECIFIED. If that reselection comes back through
        /// updatePageHelper, it goes to updateXSections rather than setGuideCurveList. The area is
        /// left at SELECT_3DPATH for new guide picks.
        /// </summary>
        private void  onClearAllItems(object sender, Event evt)
        {
            this.guideCurvelist.removeAll();
            com.fenvovio.jgl.Sequence newGuides = this.mediator.getSelectedGuideCurveList();
            newGuides.clear();
            this.mediator.setSelectedGuideCurveList(newGuides);
            this.selectedGuideCurveList = null;
            this.mediator.setCurrentInterestArea(com.renvonix.utils.Mediator.UNSPECIFIED);
            this.mediator.selectAll(this.xSectionsGridPresenter.getSelectedObjects());
            this.mediator.setCurrentInterestArea(com.renvonix.design.client.LoftMediator.SELECT_3DPATH);
            this.mediator.noteChanges();
        }
        
        /// <summary>
        /// Context-menu handler: clears the list returned as the mediator's loftable objects, makes
        /// it the page's section list and selects it through the mediator.
        /// </summary>
        private void  clearAllXSections(object sender, Event evt)
        {
            com.fenvovio.jgl.Sequence newOne = this.mediator.getLoftableObjects();
            newOne.clear();
            this.selectedXSectionsList = newOne;
            this.mediator.selectAll(this.selectedXSectionsList);
        }
        
        /// <summary>
        /// Grid row r maps to section r - 1 because row 0 is the header; e.g. selected row 2
        /// removes the second section, and the remaining sections are selected again through the
        /// mediator.
        /// </summary>
        private void  removeSelectedXSections(object sender, Event eve)
        {
            object exp = this.selectedXSectionsList.at(this.xSectionsGrid.getSelRow() - 1);
            this.selectedXSectionsList.remove(exp);
            this.mediator.selectAll(this.selectedXSectionsList);
        }
        
        /// <summary>
        /// Acts only on every second row-removal event. The kept sections are rebuilt from the
        /// presenter's list, skipping grid rows first to last, which are indices first - 1 to last
        /// - 1. Example: 5 sections, first = 2, last = 3 keeps indices 0, 3 and 4; the mediator
        /// then selects them.
        /// </summary>
        private void  onDeleteRows(object sender, com.renvonix.ui.grid.RemoveStripEvent removeStripEvent)
        {
            if (this.deleteEventTrigger == 1)
            {
                this.deleteEventTrigger = 2;
            }
            else if (this.deleteEventTrigger == 2)
            {
                this.deleteEventTrigger = 1;
                com.fenvovio.jgl.Sequence myBosses = this.xSectionsGridPresenter.getSelectedObjects();
                com.fenvovio.jgl.Sequence newBosses = new com.fenvovio.jgl.Array();
                for (int j = 0; j < removeStripEvent.first - 1; j++)
                {
                    newBosses.add(myBosses.at(j));
                }
                for (int j = removeStripEvent.last; j < myBosses.size(); j++)
                {
                    newBosses.add(myBosses.at(j));
                }
                this.mediator.selectAll(newBosses);
            }
        }
        
        /// <summary>
        /// For key code 46 with an item selected, removes that item from the list box and, from the
        /// mediator's guides, each sketch or 3D sketch whose name equals the item's ToString text.
        /// The rest are selected again. If no guides remain, the sections are reselected under
        /// UNSPECIFIED and the area returns to SELECT_3DPATH, as in onClearAllItems.
        /// </summary>
        private void  onKeyPressInGuideCurveList(object sender, com.ms.wfc.ui.KeyEvent evt)
        {
            if (evt.getKeyCode() == 46)
            {
                object selectedItemExp = this.guideCurvelist.getSelectedItem();
                if (selectedItemExp != null)
                {
                    this.guideCurvelist.removeItem(selectedItemExp);
                    com.fenvovio.jgl.Sequence newGuides = this.mediator.getSelectedGuideCurveList();
                    com.fenvovio.jgl.ForwardIterator it = newGuides.start();
                    while (!(it.atEnd()))
                    {
                        if (it.get() is IDesignSketch)
                        {
                            // C# string == compares values, so the match is on name text, not on
                            // object identity.
                            if (((IDesignSketch) it.get()).getName() == selectedItemExp.ToString())
                            {
                                newGuides.remove(it.get());
                            }
                        }
                        else if (it.get() is IDesignSketchXYZ)
                        {
                            if (((IDesignSketchXYZ) it.get()).getName() == selectedItemExp.ToString())
                            {
                                newGuides.remove(it.get());
                            }
                        }
                        it.advance();
                    }
                    // The page-side list now refers to the mediator's guide list object as
                    // returned.
                    this.selectedGuideCurveList = newGuides;
                    this.mediator.selectAll(this.selectedGuideCurveList);
                    if (this.selectedGuideCurveList.size() == 0)
                    {
                        this.mediator.setCurrentInterestArea(com.renvonix.utils.Mediator.UNSPECIFIED);
                        this.mediator.selectAll(this.xSectionsGridPresenter.getSelectedObjects());
                        this.mediator.setCurrentInterestArea(com.renvonix.design.client.LoftMediator.SELECT_3DPATH);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same removal as onKeyPressInGuideCurveList, raised by the list box's remove-items event
        /// instead of a key press.
        /// </summary>
        private void  onRemoveItems(object sender, Event eve)
        {
            object selectedItemExp = this.guideCurvelist.getSelectedItem();
            if (selectedItemExp != null)
            {
                this.guideCurvelist.removeItem(selectedItemExp);
                com.fenvovio.jgl.Sequence newGuides = this.mediator.getSelectedGuideCurveList();
                com.fenvovio.jgl.ForwardIterator it = newGuides.start();
                while (!(it.atEnd()))
                {
                    if (it.get() is IDesignSketch)
                    {
                        if (((IDesignSketch) it.get()).getName() == selectedItemExp.ToString())
                        {
                            newGuides.remove(it.get());
                        }
                    }
                    else if (it.get() is IDesignSketchXYZ)
                    {
                        if (((IDesignSketchXYZ) it.get()).getName() == selectedItemExp.ToString())
                        {
                            newGuides.remove(it.get());
                        }
                    }
                    it.advance();
                }
                this.selectedGuideCurveList = newGuides;
                this.mediator.selectAll(this.selectedGuideCurveList);
                if (this.selectedGuideCurveList.size() == 0)
                {
                    this.mediator.setCurrentInterestArea(com.renvonix.utils.Mediator.UNSPECIFIED);
                    this.mediator.selectAll(this.xSectionsGridPresenter.getSelectedObjects());
                    this.mediator.setCurrentInterestArea(com.renvonix.design.client.LoftMediator.SELECT_3DPATH);
                }
            }
        }
        
        /// <summary>
        /// Ends any grid edit with stopEdit(true).
        /// </summary>
        private void  tangencyControlIndexChanged(object source, Event evt)
        {
            this.xSectionsGrid.stopEdit(true);
        }
        
        /// <summary>
        /// Stores the combo index as the mediator's guide type; populate and initResources read it
        /// back into the combo, and populate compares it with LOFT_WITH_PATH.
        /// </summary>
        private void  gideCurveTypeChange(object source, Event evt)
        {
            this.mediator.setGuideCurveType(this.guideCurveTypeCombo.getSelectedIndex());
        }
        
        /// <summary>
        /// Sets the page size, places and labels the controls, and wires their event handlers; the
        /// option boxes go inside optionsFlatGroupBox and the guide type and list inside
        /// guidesFlatGroupBox.
        /// </summary>
        private void  initForm()
        {
            this.setSize(new Point(338, 263));
            this.optionsFlatGroupBox.setControlID("optionsFlatGroupBox");
            this.optionsFlatGroupBox.setLocation(new Point(190, 123));
            this.optionsFlatGroupBox.setSize(new Point(144, 109));
            this.optionsFlatGroupBox.setTabIndex(4);
            this.optionsFlatGroupBox.sendToBack();
            this.optionsFlatGroupBox.setTabStop(false);
            this.optionsFlatGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_Options"));
            this.nameLabel.setControlID("nameLabel");
            this.nameLabel.setLocation(new Point(14, 242));
            this.nameLabel.setSize(new Point(40, 16));
            this.nameLabel.setTabIndex(10);
            this.nameLabel.setTabStop(false);
            this.nameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ChamferDDPage_344"));
            this.nameLabel.setTextAlign(17);
            this.nameEdit.setControlID("nameEdit");
            this.nameEdit.setLocation(new Point(56, 238));
            this.nameEdit.setSize(new Point(216, 20));
            this.nameEdit.setTabIndex(11);
            this.nameEdit.setText("");
            // Handlers are named by strings rather than referenced directly, so the compiler does
            // not check that a renamed handler method is still found.
            this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForName"));
            this.simplifyCheck.setControlID("simplifyCheck");
            this.simplifyCheck.setLocation(new Point(8, 60));
            this.simplifyCheck.setSize(new Point(116, 19));
            this.simplifyCheck.setTabIndex(8);
            this.simplifyCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_631"));
            this.simplifyCheck.setCheckState(0);
            this.simplifyCheck.setChecked(false);
            this.simplifyCheck.setThreeState(false);
            this.simplifyCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForSimplifyCheck"));
            this.twistCheck.setControlID("twistCheck");
            this.twistCheck.setLocation(new Point(8, 14));
            this.twistCheck.setSize(new Point(115, 19));
            this.twistCheck.setTabIndex(6);
            this.twistCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_632"));
            this.twistCheck.setCheckState(0);
            this.twistCheck.setChecked(false);
            this.twistCheck.setThreeState(false);
            this.twistCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForTwistCheck"));
            this.closedCheck.setControlID("closedCheck");
            this.closedCheck.setLocation(new Point(8, 84));
            this.closedCheck.setSize(new Point(111, 18));
            this.closedCheck.setTabIndex(9);
            this.closedCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_633"));
            this.closedCheck.setCheckState(0);
            this.closedCheck.setChecked(false);
            this.closedCheck.setThreeState(false);
            this.closedCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForCloseCheck"));
            this.checkCurvature.setControlID("checkCurvature");
            this.checkCurvature.setLocation(new Point(8, 37));
            this.checkCurvature.setSize(new Point(129, 19));
            this.checkCurvature.setTabIndex(7);
            this.checkCurvature.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_Curvature"));
            this.checkCurvature.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForMinizeCurvature"));
            // Column widths and row sizes are logical sizes scaled by Strip.LOGICAL_SIZE_X or
            // LOGICAL_SIZE_Y and converted with Utilities.doubleToInt; e.g. the icon column is 29
            // logical units wide.
            this.xSectionIconColumn.setSize(Utilities.doubleToInt(((double) 29.0F) * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X));
            this.xSectionIconColumn.setTextAlignment(17);
            this.xSectionIconColumn.setImageAlignment(1);
            this.xSectionIconColumn.setAllowResizing(false);
            this.xSectionIconColumn.setCanEdit(false);
            this.xSectionNameColumn.setSize(Utilities.doubleToInt(((double) 92.0F) * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X));
            this.xSectionNameColumn.setTextAlignment(17);
            this.xSectionNameColumn.setImageAlignment(1);
            this.xSectionNameColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_Sketch"));
            this.xSectionNameColumn.setAllowResizing(true);
            this.xSectionNameColumn.setCanEdit(false);
            this.xSectionTangentColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_Tangency"));
            this.xSectionTangentColumn.setSize(Utilities.doubleToInt(((double) 53.0F) * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X));
            this.xSectionTangentColumn.setAllowResizing(true);
            this.xSectionTangentColumn.setCanEdit(true);
            this.xSectionTakeOffFactorColumn.setSize(Utilities.doubleToInt(((double) 67.0F) * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X));
            this.xSectionTakeOffFactorColumn.setImageAlignment(18);
            this.xSectionTakeOffFactorColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_TakeOff_Factor"));
            this.xSectionTakeOffFactorColumn.setAllowResizing(true);
            this.xSectionTakeOffFactorColumn.setCanEdit(true);
            this.xSectionTakeOffAngleColumn.setSize(Utilities.doubleToInt(((double) 60.0F) * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X));
            this.xSectionTakeOffAngleColumn.setImageAlignment(18);
            this.xSectionTakeOffAngleColumn.setName_text(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_TakeOff_Angle"));
            this.xSectionTakeOffAngleColumn.setAllowResizing(true);
            this.xSectionTakeOffAngleColumn.setCanEdit(true);
            this.xSectionsGrid.setControlID("xSectionsGrid");
            this.xSectionsGrid.setLocation(new Point(8, 20));
            this.xSectionsGrid.setSize(new Point(328, 94));
            this.xSectionsGrid.setText("");
            this.xSectionsGrid.setRowCount(1);
            this.xSectionsGrid.setAllowColMoving(false);
            this.xSectionsGrid.setAllowColResizing(false);
            this.xSectionsGrid.setAllowSorting(false);
            this.xSectionsGrid.setCanEdit(true);
            this.xSectionsGrid.setTabStop(true);
            this.xSectionsGrid.setTabIndex(1);
            this.xSectionsGrid.setColCount(4);
            this.xSectionsGrid.setColSize(Utilities.doubleToInt(((double) 70.0F) * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X));
            this.xSectionsGrid.setDeadBackColor(com.ms.wfc.ui.Color.WHITE);
            this.xSectionsGrid.setColLineSize(0);
            this.xSectionsGrid.setRowLineSize(0);
            // This order fixes the column positions 0 to 4 that afterEdit, getCell and
            // onCellSelectionChange switch on; reordering it changes which value each of them
            // reads or writes.
            this.xSectionsGrid.setColumns( new com.renvonix.ui.grid.Column[] { this.xSectionIconColumn, this.xSectionNameColumn, this.xSectionTangentColumn, this.xSectionTakeOffFactorColumn, this.xSectionTakeOffAngleColumn});
            this.xSectionsGrid.setFixedCols(0);
            this.xSectionsGrid.setScrollBars(3);
            this.xSectionsGrid.setHighlightStyle(5);
            this.xSectionsGrid.setLostFocusStyle(1);
            this.xSectionsGrid.setRowSize(Utilities.doubleToInt(((double) 19.0F) * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_Y));
            this.xSectionsGrid.setWrapText(true);
            this.xSectionsGrid.setRowLineSize(Utilities.doubleToInt(((double) 1.0F) * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_Y));
            this.xSectionsGrid.setColLineSize(Utilities.doubleToInt(((double) 1.0F) * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X));
            this.xSectionsGrid.setDeadAreaStyle(1);
            this.xSectionsGrid.setSelBackColor(com.ms.wfc.ui.Color.LIGHTGRAY);
            this.xSectionsGrid.setHighlightStyle(1);
            this.xSectionsGrid.addOnLeave(new com.ms.wfc.core.EventHandler(this, "gridLostFocus"));
            this.guidesFlatGroupBox.setControlID("guidesFlatGroupBox");
            this.guidesFlatGroupBox.setLocation(new Point(8, 123));
            this.guidesFlatGroupBox.setSize(new Point(176, 109));
            this.guidesFlatGroupBox.setTabIndex(3);
            this.guidesFlatGroupBox.sendToBack();
            this.guidesFlatGroupBox.setTabStop(false);
            this.guideCurvesCheckBox.setControlID("guidesCheck");
            this.guideCurvesCheckBox.setLocation(new Point(18, 122));
            this.guideCurvesCheckBox.setSize(new Point(98, 16));
            this.guideCurvesCheckBox.setTabIndex(2);
            this.guideCurvesCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_Guide_Curves"));
            this.guideCurvesCheckBox.setCheckState(0);
            this.guideCurvesCheckBox.setChecked(false);
            this.guideCurvesCheckBox.setThreeState(false);
            this.guideCurvesCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForGuidesCheck"));
            this.guideCurvelist.setControlID("guideCurvelist");
            this.guideCurvelist.setLocation(new Point(8, 41));
            this.guideCurvelist.setSize(new Point(160, 69));
            this.guideCurvelist.setTabIndex(5);
            this.guideCurvelist.setUseTabStops(true);
            this.guideCurvelist.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            this.guideCurvelist.addOnKeyDown(new com.ms.wfc.ui.KeyEventHandler(this, "onKeyPressInGuideCurveList"));
            this.guideCurvelist.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
            this.guideCurvelist.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
            this.guideCurveTypeCombo.setControlID("guideCurveTypeCombo");
            this.guideCurveTypeCombo.setLocation(new Point(64, 16));
            this.guideCurveTypeCombo.setSize(new Point(104, 21));
            this.guideCurveTypeCombo.setTabIndex(4);
            this.guideCurveTypeCombo.setText("");
            this.guideCurveTypeCombo.setStyle(2);
            // Item order sets the guide type index stored in the mediator: 0 is the
            // DLG_ControlCombo_Global entry, 1 Local and 2 Tangent.
            object[] guideTypeItems = new object[] {com.renvonix.executive.locale.LString.getLocalizedString("DLG_ControlCombo_Global"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_ControlCombo_Local"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_ControlCombo_Tangent")};
            object[] items = guideTypeItems;
            this.guideCurveTypeCombo.setItems(items);
            // The initial index 0 is later replaced by the mediator's guide type in initResources
            // and populate.
            this.guideCurveTypeCombo.setSelectedIndex(0);
            this.guideCurveTypeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "gideCurveTypeChange"));
            this.guideTypeLabel.setControlID("guideTypeLabel");
            this.guideTypeLabel.setLocation(new Point(8, 19));
            this.guideTypeLabel.setSize(new Point(48, 16));
            this.guideTypeLabel.setTabIndex(3);
            this.guideTypeLabel.setTabStop(false);
            this.guideTypeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_Type"));
            this.xSectionsLabel.setControlID("xSectionsLabel");
            this.xSectionsLabel.setLocation(new Point(8, 0));
            this.xSectionsLabel.setSize(new Point(140, 16));
            this.xSectionsLabel.setTabIndex(0);
            this.xSectionsLabel.setTabStop(false);
            this.xSectionsLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LoftPage_xSections"));
            this.takeOffFactorEdit.setControlID("takeOffFactorEdit");
            this.takeOffFactorEdit.setSpinnerIncrement(0.1);
            this.takeOffFactorEdit.setAcceptEquations(false);
            this.takeoffAngleEdit.setControlID("takeoffAngleEdit");
            this.takeoffAngleEdit.setAcceptEquations(false);
            this.takeOffFactorEdit.addOnLeave(new com.ms.wfc.core.EventHandler(this, "onTakeOffFactorLostFocus"));
            this.takeoffAngleEdit.addOnLeave(new com.ms.wfc.core.EventHandler(this, "onTakeOffAngleLostFocus"));
            // Entering a cell loads the shared take-off editors; see onCellSelectionChange.
            this.xSectionsGrid.addOnEnterCell(new com.renvonix.ui.grid.EnterCellEventHandler(this, "onCellSelectionChange"));
            // The top-level controls are registered on the page here, with the check boxes and
            // guide controls inside their group boxes.
            this.setNewControls( new com.ms.wfc.ui.Control[] { this.xSectionsLabel, this.xSectionsGrid, this.guideCurvesCheckBox, this.guidesFlatGroupBox, this.optionsFlatGroupBox, this.nameLabel, this.nameEdit});
            this.optionsFlatGroupBox.setNewControls( new com.ms.wfc.ui.Control[] { this.twistCheck, this.checkCurvature, this.simplifyCheck, this.closedCheck});
            this.guidesFlatGroupBox.setNewControls( new com.ms.wfc.ui.Control[] { this.guideTypeLabel, this.guideCurveTypeCombo, this.guideCurvelist});
        }
        
        /// <summary>
        /// Grid presenter for the sections: row 0 is the header and row r shows section r - 1 of
        /// its own list, set by bind and setSelectedObjects. getCell reads values for display
        /// through the page's mediator, and afterEdit writes edits back through it.
        /// </summary>
        private class XSectionsGridPresenter : IGridPresenter
        {
            private Grid grid = null;
            private Sequence selectedObjects = null;
            private LoftPage page;
            /// <summary>
            /// The initial list comes from the mediator's loftable objects, not from the page's
            /// field; a null list leaves the row count as it is.
            /// </summary>
            public virtual void  bind(Grid grid)
            {
                this.grid = grid;
                this.selectedObjects = this.page.mediator.getLoftableObjects();
                if (this.selectedObjects != null)
                {
                    grid.setRowCount(this.selectedObjects.size() + 1);
                }
            }
            
            public virtual void  setSelectedObjects(Sequence selectedObjects)
            {
                this.selectedObjects = selectedObjects;
            }
            
            public virtual Sequence getSelectedObjects()
            {
                return this.selectedObjects;
            }
            
            /// <summary>
            /// Code 1 gives the take-off text, 2 the tangency text and any other value, e.g. 0, the
            /// none text.
            /// </summary>
            private string getTangencyStringFromIndex(java.lang.Integer tangencyCode)
            {
                if (tangencyCode.intValue() == 1)
                {
                    return com.renvonix.executive.locale.LString.getLocalizedString("DLG_TangencyCombo_TakeOff");
                }
                else if (tangencyCode.intValue() == 2)
                {
                    return com.renvonix.executive.locale.LString.getLocalizedString("DLG_TangencyCombo_Tangency");
                }
                return com.renvonix.executive.locale.LString.getLocalizedString("DLG_TangencyCombo_None");
            }
            
            /// <summary>
            /// Uses the grid's selected row and column rather than fields of the event; an edit on
            /// header row 0 is ignored, and row r refers to section r - 1.
            /// </summary>
            public virtual void  afterEdit(AfterEditEvent e)
            {
                int c = this.grid.getSelCol();
                int r = this.grid.getSelRow();
                if (r == 0)
                {
                    return ;
                }
                object hasObject = null;
                Cell gc = null;
                switch (c)
                {
                    
                    case 0: 
                        break;
                    
                    case 1: 
                        break;
                    
                    // Checking tangency sets a take-off factor of "1.0" and a control value of 1;
                    // unchecking sets 0 and resets the factor and angle to "0.0". getCell shows
                    // the box checked for any nonzero control value.
                    case 2: 
                        hasObject = ((Sequence) this.selectedObjects).at(r - 1);
                        gc = this.grid.getCell(r, c);
                        if (e.getBoolean())
                        {
                            this.page.mediator.setTakeOffFactor(hasObject, "1.0");
                            this.page.mediator.setTangencyControlInteger(hasObject, new java.lang.Integer(1));
                        }
                        else
                        {
                            this.page.mediator.setTangencyControlInteger(hasObject, new java.lang.Integer(0));
                            this.page.mediator.setTakeOffFactor(hasObject, "0.0");
                            this.page.mediator.setTakeOffAngle(hasObject, "0.0");
                        }
                        gc.setBoolean(e.getBoolean());
                        this.grid.invalidateRow(r);
                        // After each stored change the helper's checkDialogOk runs again.
                        this.page.helper.checkDialogOk();
                        break;
                    
                    // The mediator gets a string rebuilt from the editor's numeric value with the
                    // unitless format the constructor also builds, passed through
                    // getinternalizeString; the cell gets the editor's text as shown.
                    case 3: 
                        hasObject = ((Sequence) this.selectedObjects).at(r - 1);
                        gc = this.grid.getCell(r, c);
                        string tofore = this.page.takeOffFactorEdit.getText().ToString();
                        string ifs = new java.lang.Double(this.page.takeOffFactorEdit.getDoubleValue()).ToString();
                        com.renvonix.engineering.MeasurementFormat mf = this.page.owner.getContext().getUnitOptionsMediator().getDistanceFormat().copy();
                        mf.setShowLeadingZero(true);
                        mf.setTrailingZerosStatus(1);
                        mf.setPrimaryUnitString(null);
                        mf.setTrailingPrecision(1);
                        mf.setLeadingPrecision(1);
                        mf.setConversionFactor(1.0);
                        mf.setDisplayUnitConversionFactor(1.0);
                        string tf = com.renvonix.engineering.FormattedStringBuilder.getFormattedString(mf, 201, true, true, this.page.takeOffFactorEdit.getDoubleValue());
                        this.page.mediator.setTakeOffFactor(hasObject, this.page.mediator.getinternalizeString(tf));
                        gc.setText(tofore);
                        this.grid.invalidateRow(r);
                        this.page.helper.checkDialogOk();
                        break;
                    
                    // The editor's angle in degrees is divided by the format's physical-to-display
                    // conversion factor, formatted with a single-segment angle format,
                    // internalized and stored in the mediator; the cell gets the editor's text.
                    case 4: 
                        hasObject = ((Sequence) this.selectedObjects).at(r - 1);
                        gc = this.grid.getCell(r, c);
                        string tafore = this.page.takeoffAngleEdit.getText().ToString();
                        string safd = new java.lang.Double(this.page.takeoffAngleEdit.getAngle().getDegrees()).ToString();
                        com.renvonix.engineering.MeasurementFormat angle = this.page.owner.getContext().getUnitOptionsMediator().getAngleFormat().copy();
                        com.fenvovio.jgl.Sequence segmenteFormats = angle.getSegmentFormats();
                        segmenteFormats = new com.fenvovio.jgl.Array(1, segmenteFormats.front());
                        angle.setSegmentFormats(segmenteFormats);
                        angle.setShowLeadingZero(true);
                        angle.setTrailingZerosStatus(1);
                        angle.setTrailingPrecision(1);
                        angle.setLeadingPrecision(1);
                        angle.setUnits(100);
                        string tof = com.renvonix.engineering.FormattedStringBuilder.getFormattedString(angle, 100, true, true, this.page.takeoffAngleEdit.getAngle().getDegrees() / angle.getPhysicalToDisplayUnitConversionFactor());
                        this.page.mediator.setTakeOffAngle(hasObject, this.page.mediator.getinternalizeString(tof));
                        gc.setText(tafore);
                        this.grid.invalidateRow(r);
                        this.page.helper.checkDialogOk();
                        break;
                    
                    default: 
                        break;
                    
                }
            }
            
            /// <summary>
            /// Fills a cell of section row r from section r - 1: its name, tangency on or off, and
            /// its take-off factor and angle as the mediator holds them.
            /// </summary>
            public virtual void  getCell(GetCellEvent e)
            {
                int r = e.cell.rowPos;
                // The header row, a null list or a row past the end of the list leave the cell
                // unfilled; column 0 is not filled here either.
                if (r == 0 || this.selectedObjects == null || r > this.selectedObjects.size())
                {
                    return ;
                }
                object section = ((Sequence) this.selectedObjects).at(r - 1);
                switch (e.cell.colPos)
                {
                    case 1: 
                        e.cell.setText(this.page.owner.getAdapterSelector().forceAdapter(section).getText());
                        break;
                    
                    case 2: 
                        e.cell.setBoolean(this.page.mediator.getTangencyControlInteger(section).intValue() != 0);
                        break;
                    
                    case 3: 
                        e.cell.setText(this.page.mediator.getTakeOffFactor(section));
                        break;
                    
                    case 4: 
                        e.cell.setText(this.page.mediator.getTakeOffAngle(section));
                        break;
                }
            }
            
            /// <summary>
            /// These presenter hooks do nothing; row removal reaches the page through the grid's
            /// onDeleteRows handler.
            /// </summary>
            public virtual void  setField(string fieldName, com.renvonix.ui.grid.Column col, int colPos)
            {
            }
            
            public virtual void  beforeSort(BeforeSortEvent e)
            {
            }
            
            public virtual void  insertRow(InsertStripEvent e)
            {
            }
            
            public virtual void  removeRow(RemoveStripEvent e)
            {
            }
            
            public virtual void  unbind(Grid grid)
            {
            }
            
            /// <summary>
            /// Keeps the page so the presenter can reach its mediator, owner, editors and helper.
            /// </summary>
            public XSectionsGridPresenter(LoftPage page)
            {
                this.page = page;
            }
        }
        
        /// <summary>
        /// Page helper that brings the page up to date from the mediator and commits the mediator
        /// when OK is pressed.
        /// </summary>
        public class LoftMediatorHelper : PageHelper
        {
            private LoftPage page;
            /// <summary>
            /// If the mediator is no longer active, cancels the dialog and returns. A Selection
            /// goes to the guides under SELECT_3DPATH and to the sections otherwise; any other
            /// argument, including null, copies the mediator's flags and name into the controls.
            /// Both paths end with populate and checkDialogOk.
            /// </summary>
            public override void  updatePageHelper(object argument)
            {
                if (!((Mediator) (this.page.mediator)).isActive())
                {
                    this.processCancel(this.getDialog());
                    return ;
                }
                if (argument is Selection)
                {
                    if (((Mediator) (this.page.mediator)).getCurrentInterestArea() == com.renvonix.design.client.LoftMediator.SELECT_3DPATH)
                    {
                        Sequence guides = ((Selection) argument).getSelectedElements();
                        this.page.setGuideCurveList(guides);
                    }
                    else
                    {
                        this.page.updateXSections((Selection) argument);
                    }
                }
                else
                {
                    this.page.setClosedCheck(this.page.mediator.getIsClosedBody());
                    this.page.setSimplifyCheck(this.page.mediator.getIsSimplified());
                    this.page.setTwistCheck(this.page.mediator.getIsMinTwisting());
                    this.page.setSimplifyCurvature(this.page.mediator.getIsMinmizeCurvature());
                    this.page.setNameEdit(this.page.mediator.getName());
                }
                this.page.populate();
                this.page.helper.checkDialogOk();
            }
            
            /// <summary>
            /// Ends any grid edit, shows a wait cursor, removes this helper from the mediator's
            /// observers, commits the mediator and closes the dialog; the finally block restores
            /// the saved cursor even if commit throws, and true is returned when nothing is thrown.
            /// </summary>
            public override bool processOk(com.renvonix.ui.StandardDialog dialog)
            {
                Cursor saveCursor = dialog.getCursor();
                try
                {
                    this.page.xSectionsGrid.stopEdit(true);
                    dialog.setCursor(Cursor.WAIT);
                    this.getMediator().deleteObserver(this);
                    this.getMediator().commit();
                    dialog.close();
                }
                finally
                {
                    dialog.setCursor(saveCursor);
                }
                return true;
            }
            
            /// <summary>
            /// The base receives the control and mediator; the page is kept to reach its private
            /// controls and methods.
            /// </summary>
            public LoftMediatorHelper(LoftPage page, UserControl control, Mediator pageMediator) : 
                    base(control, pageMediator)
            {
                this.page = page;
            }
        }
    }
}
