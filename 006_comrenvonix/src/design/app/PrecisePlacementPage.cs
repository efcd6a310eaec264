/*
 * Builds and drives a dialog page for moving selected components by a translation (DX, DY, DZ) and
 * a rotation by an angle about a picked axis, with reverse, reset and undo-last actions. All state
 * lives in a PrecisePlacementMediator taken from the owner's DesignContext; the page only mirrors
 * it. Edit controls reach the mediator through four small EquationDecorator subclasses that each
 * read and write one mediator parameter. PlacementPageHelper is the refresh path: updatePageHelper
 * pulls mediator state back into the controls, OK applies the transform, and Cancel clears the
 * axis list. The constructor must create the controls, then run initForm, initMediator and
 * initResources before the first updatePageHelper, because the helper and mediator only exist
 * after initMediator.
 */
using com.renvonix.design.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
    /// <summary>
    /// Page shown inside a standard OK/Cancel dialog whose controls reflect a shared placement
    /// mediator.
    /// </summary>
    public class PrecisePlacementPage : StandardPage
    {
        /// <summary>
        /// The edit controls get the owner's DesignContext before initForm runs. initMediator
        /// builds the decorators over the controls created here and creates the helper, so it must
        /// come before helper.updatePageHelper(null). A null argument is not a Selection, so that
        /// first refresh only sets the buttons and parameter fields; the component list is filled
        /// later by a Selection update.
        /// </summary>
        public PrecisePlacementPage(DesignEditor owner)
        {
            ResourceControl _this = this;
            this.components = new com.ms.wfc.core.Container();
            this.label1 = new com.renvonix.ui.FlatLabel();
            this.label2 = new com.renvonix.ui.FlatLabel();
            this.label3 = new com.renvonix.ui.FlatLabel();
            this.label4 = new com.renvonix.ui.FlatLabel();
            this.label5 = new com.renvonix.ui.FlatLabel();
            this.label6 = new com.renvonix.ui.FlatLabel();
            this.groupBox1 = new com.renvonix.ui.FlatGroupBox();
            this.groupBox2 = new com.renvonix.ui.FlatGroupBox();
            this.roationAxis = new com.renvonix.ui.IconListBox();
            this.reverseCheckBox = new com.renvonix.ui.FlatCheckBox();
            this.selectedComponentsList = new com.renvonix.ui.IconListBox();
            this.rotationAngle = new com.renvonix.engineering.ui.AngleEdit();
            this.dxTranslation = new com.renvonix.engineering.ui.DistanceEdit();
            this.dyTranslation = new com.renvonix.engineering.ui.DistanceEdit();
            this.dzTranslation = new com.renvonix.engineering.ui.DistanceEdit();
            this.resetButton = new com.renvonix.ui.FlatButton();
            this.undoLastButton = new com.renvonix.ui.FlatButton();
            _this.setLocalizationMode(2);
            this.owner = owner;
            DesignContext context = owner.getContext();
            this.rotationAngle.setContext(context);
            this.dxTranslation.setContext(context);
            this.dyTranslation.setContext(context);
            this.dzTranslation.setContext(context);
            this.initForm();
            this.initMediator();
            this.initResources();
            this.helper.updatePageHelper(null);
            this.setHelpID("Precise_Placement");
            _this.setLayout(0);
        }

        public override void showPage()
        {
            // The owner is cast to a Form, so an owner that is not a Form makes this cast throw.
            PageHelper.showPageInDialog((com.ms.wfc.ui.Form)this.owner, this, this.helper, StandardDialog.OKCANCEL);
        }

        /// <summary>
        /// Tells the mediator what a pick in the model should feed. It feeds the rotation axis
        /// while the axis list has focus, and parts or subassemblies otherwise.
        /// </summary>
        public override void childGotFocus(com.ms.wfc.ui.Control child)
        {
            base.childGotFocus(child);
            InterestArea area = PrecisePlacementMediator.SELECT_PART_OR_SUBASSEMBLY;
            // Tests the axis list's own focus state rather than comparing it with child.
            if (this.roationAxis.getFocused())
            {
                area = PrecisePlacementMediator.SELECT_ROTATION_AXIS;
            }
            else if ((object)child == (object)this.selectedComponentsList)
            {
                area = PrecisePlacementMediator.SELECT_PART_OR_SUBASSEMBLY;
            }
            this.mediator.setCurrentInterestArea(area);
        }

        /// <summary>
        /// Re-evaluates the OK button only after the base class has created the window handle.
        /// </summary>
        public override void onCreateHandle(Event @event)
        {
            base.onCreateHandle(@event);
            this.helper.checkDialogOk();
        }

        private void initMediator()
        {
            // The mediator belongs to the context and is shared, not created here, so any state
            // left in it from earlier use shows up on this page.
            this.mediator = this.owner.getContext().getPlacementMediator();
            // Each decorator ties one edit control to one mediator parameter. The decorators look
            // up page.mediator when they are called, so they always use the mediator held by the
            // page at that moment.
            this.angleDecorator = new AngleDecorator(this, this.owner, this.rotationAngle);
            this.angleDecorator.setControlID("angleDecorator");
            this.dxTranslationDecorator = new TranslationDXDecorator(this, this.owner, this.dxTranslation);
            this.dxTranslationDecorator.setControlID("dxTranslationDecorator");
            this.dyTranslationDecorator = new TranslationDYDecorator(this, this.owner, this.dyTranslation);
            this.dyTranslationDecorator.setControlID("dyTranslationDecorator");
            this.dzTranslationDecorator = new TranslationDZDecorator(this, this.owner, this.dzTranslation);
            this.dzTranslationDecorator.setControlID("dzTranslationDecorator");
            // The page is passed both as the typed page, for reaching its private members, and as
            // the UserControl for the base PageHelper.
            this.helper = new PlacementPageHelper(this, this, this.mediator);
        } //method

        private void initResources()
        {
            // The list shows adapters of model objects, so it uses the feature-viewer icon set for
            // their images.
            this.selectedComponentsList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            // Pairs each input with its caption label; the labels are created and placed in
            // initForm.
            this.selectedComponentsList.setCaptionLabel(this.label1);
            this.dxTranslation.setCaptionLabel(this.label2);
            this.dyTranslation.setCaptionLabel(this.label3);
            this.dzTranslation.setCaptionLabel(this.label4);
            this.roationAxis.setCaptionLabel(this.label5);
            this.rotationAngle.setCaptionLabel(this.label6);
        } //method

        private void onClickUndolast(object source, Event @event)
        {
            // Undoes the most recent applied step in the mediator. The button is only enabled
            // while isValidTransform holds (see setUndoLastButton).
            this.mediator.unApply();
        } //method

        private void onClickReverse(object source, Event @event)
        {
            // Passes the checkbox's new checked state straight to the mediator; the page keeps no
            // copy of it.
            this.mediator.setReversed(this.reverseCheckBox.getChecked());
        } //method

        private void onClickReset(object source, Event @event)
        {
            this.mediator.reset();
        } //method

        /// <summary>
        /// Clearing every row first gives the mediator an empty selection, then asks it to drop all
        /// components.
        /// </summary>
        private void onRemoveAllItems(object source, Event @event)
        {
            Sequence emptySelection = new com.fenvovio.jgl.Array();
            this.mediator.resetComponentSelection(emptySelection);
            this.mediator.removeAll();
        } //method

        /// <summary>
        /// Builds the indexes of every row except the selected ones and passes them back as the new
        /// selection. Every selected index of this multi-select list is left out. Example: four
        /// rows with row 1 selected give the indexes 0, 2 and 3.
        /// </summary>
        private void onRemoveItems(object source, Event @event)
        {
            Sequence keptIndexes = new com.fenvovio.jgl.Array();
            for(int i=0;i<this.selectedComponentsList.getItemCount();i++)
            {
                // When nothing is selected, every row is kept.
                if (!this.selectedComponentsList.getSelected(i))
                {
                    keptIndexes.add(new java.lang.Integer(i));
                }
            }

            this.mediator.resetComponentSelection(keptIndexes);
            // The rows that stay unselected are turned back into their source objects and handed
            // to the mediator as the full new component set.
            this.mediator.selectAll(AdapterSelector.getAllSources(this.selectedComponentsList.getUnselectedItems()));
        } //method

        /// <summary>
        /// Shows at most one item: the adapter for the mediator's current axis object. When the
        /// mediator has no axis, the list is left unchanged rather than cleared.
        /// </summary>
        private void setAxisSelection()
        {
            if (this.mediator.getAxisObject()!=null)
            {
                this.roationAxis.removeAll();
                object selectedItem = this.owner.getAdapterSelector().getAdapter(this.mediator.getAxisObject());
                this.roationAxis.addItem(selectedItem);
            }
        } //method

        /// <summary>
        /// Copies the mediator's current values into the edit controls. Translations go in as plain
        /// doubles, and the angle goes in as its radian value.
        /// </summary>
        private void setParameterFields()
        {
            //Set the parameters of the dialog box
            this.dxTranslation.setValue(this.mediator.getTranslationDX().getDoubleValue());
            this.dyTranslation.setValue(this.mediator.getTranslationDY().getDoubleValue());
            this.dzTranslation.setValue(this.mediator.getTranslationDZ().getDoubleValue());
            this.rotationAngle.setValue(this.mediator.getAngle().getAngle().getRadians());
        } //method

        /// <summary>
        /// Rebuilds the component list from the mediator. The list is enabled and emptied first. A
        /// null or empty sequence leaves it empty and returns before checkDialogOk, although
        /// setupEntries still calls checkDialogOk afterwards.
        /// </summary>
        private void setSelectedComponents()
        {
            //Set the selected parts
            this.selectedComponentsList.setEnabled(true);
            this.selectedComponentsList.removeAll();
            Sequence seq = this.mediator.getComponents();
            if ((seq == null)||(seq.size()==0))
            {
                return;
            }

            java.util.Enumeration e = seq.elements();
            while(e.hasMoreElements())
            {
                object source = e.nextElement();
                bool skip = false;
                // In a Boolean design context, blank parts are filtered out. Objects that are
                // neither PartInstance nor TopologyInstance, and instances with no member, are
                // always listed.
                if (owner.getContext().getIsDesignBooleanContext())
                {
                    if (source is PartInstance)
                    {
                        PartInstance partInstance = (PartInstance)source;
                        IDesignMember iMember = partInstance.getMember();
                        if (iMember != null)
                        {
                            IDesignInclusion iInclusion = iMember.getInclusion();
                            if (iInclusion.isBlankPart())
                            {
                                //we are skipping blank parts (there is no solid to act on)
                                skip = true;
                            }
                        }
                    }
                    else if (source is TopologyInstance)
                    {
                        // A topology instance is judged by the member of the part that owns it.
                        IDesignMember iMember = ((TopologyInstance)source).getPart().getMember();
                        if (iMember != null)
                        {
                            IDesignInclusion iInclusion = iMember.getInclusion();
                            if (iInclusion.isBlankPart())
                            {
                                //we are skipping blank parts (there is no solid to act on)
                                skip = true;
                            }
                        }
                    }
                }
                if (!skip)
                {
                    // The list holds adapters from the owner's AdapterSelector, not the raw
                    // sources; onRemoveItems maps them back with AdapterSelector.getAllSources.
                    this.selectedComponentsList.addItem(this.owner.getAdapterSelector().getAdapter(source));
                }
            }
            this.helper.checkDialogOk();
        } //method

        private void setUndoLastButton()
        {
            // Undo-last and reset share one enabling rule: both are enabled exactly when the
            // mediator holds a valid transform.
            this.undoLastButton.setEnabled(this.mediator.isValidTransform());
        } //method
        private void setResetButton()
        {
            this.resetButton.setEnabled(this.mediator.isValidTransform());
        } //method

        /// <summary>
        /// Holds a PlacementPageHelper, created in initMediator; it is null until then.
        /// </summary>
        private PageHelper helper;
        private DesignEditor owner;
        /// <summary>
        /// Kept as fields so the decorators that bind the edit controls stay referenced for the
        /// page's lifetime.
        /// </summary>
        private EquationDecorator angleDecorator;
        private EquationDecorator dxTranslationDecorator;
        private EquationDecorator dyTranslationDecorator;
        private EquationDecorator dzTranslationDecorator;
        /// <summary>
        /// Shared with DesignContext and read by the nested decorator and helper classes through
        /// their page reference.
        /// </summary>
        private PrecisePlacementMediator mediator;

        public com.ms.wfc.core.Container components;
        private FlatLabel label1;
        private FlatLabel label2;
        private FlatLabel label3;
        private FlatLabel label4;
        private FlatLabel label5;
        private FlatLabel label6;
        private FlatGroupBox groupBox1;
        private FlatGroupBox groupBox2;
        private IconListBox roationAxis;
        private FlatCheckBox reverseCheckBox;
        private IconListBox selectedComponentsList;
        private AngleEdit rotationAngle;
        private DistanceEdit dxTranslation;
        private DistanceEdit dyTranslation;
        private DistanceEdit dzTranslation;
        private FlatButton resetButton;
        private FlatButton undoLastButton;

        /// <summary>
        /// Full refresh used when the selection changes, in this order: component list, axis item,
        /// both buttons, parameter fields, then the OK state.
        /// </summary>
        private void setupEntries()
        {
            setSelectedComponents();
            setAxisSelection();
            setResetButton();
            setUndoLastButton();
            setParameterFields();

            this.helper.checkDialogOk();
        } //method

        /// <summary>
        /// Lays out the page. Controls added to a group box through setNewControls are positioned
        /// relative to that box, so label2 to label4 and the distance edits use coordinates inside
        /// groupBox1. Event handlers are bound by method name strings, so these strings must match
        /// the private handler methods above.
        /// </summary>
        private void initForm()
        {
            this.setText(LString.getLocalizedString("Precise_Placement"));
            this.setAutoScaleBaseSize(new Point(5, 13));
            this.setClientSize(new Point(365, 195));
            this.label1.setControlID("label1");
            this.label1.setLocation(new Point(8, 8));
            this.label1.setSize(new Point(140, 19));
            this.label1.setTabIndex(1);
            this.label1.setTabStop(false);
            this.label1.setText(LString.getLocalizedString("RENVONIX_SELECTED_COMPONENT"));
            this.label2.setControlID("label2");
            this.label2.setLocation(new Point(8, 16));
            this.label2.setSize(new Point(18, 20));
            this.label2.setTabIndex(5);
            this.label2.setTabStop(false);
            this.label2.setText(LString.getLocalizedString("RENVONIX_DX"));
            this.label3.setControlID("label3");
            this.label3.setLocation(new Point(8, 40));
            this.label3.setSize(new Point(18, 20));
            this.label3.setTabIndex(4);
            this.label3.setTabStop(false);
            this.label3.setText(LString.getLocalizedString("RENVONIX_DY"));
            this.label4.setControlID("label4");
            this.label4.setLocation(new Point(8, 64));
            this.label4.setSize(new Point(18, 20));
            this.label4.setTabIndex(3);
            this.label4.setTabStop(false);
            this.label4.setText(LString.getLocalizedString("RENVONIX_DZ"));
            this.groupBox1.setControlID("groupBox1");
            this.groupBox1.setLocation(new Point(177, 8));
            this.groupBox1.setSize(new Point(182, 96));
            this.groupBox1.setTabIndex(0);
            this.groupBox1.setTabStop(false);
            this.groupBox1.setText(LString.getLocalizedString("RENVONIX_TRANSLATIO_ENTRY"));
            this.groupBox2.setControlID("groupBox2");
            this.groupBox2.setLocation(new Point(8, 112));
            this.groupBox2.setSize(new Point(262, 80));
            this.groupBox2.setTabIndex(2);
            this.groupBox2.setTabStop(false);
            this.groupBox2.setText(LString.getLocalizedString("RENVONIX_ROTATION_ENTRY"));
            this.roationAxis.setControlID("roationAxis");
            this.roationAxis.setLocation(new Point(102, 24));
            this.roationAxis.setSize(new Point(152, 20));
            this.roationAxis.setTabIndex(0);
            this.roationAxis.setText("");
            this.reverseCheckBox.setControlID("reverseCheckBox");
            this.reverseCheckBox.setLocation(new Point(288, 112));
            this.reverseCheckBox.setSize(new Point(70, 24));
            this.reverseCheckBox.setTabIndex(3);
            this.reverseCheckBox.setText(LString.getLocalizedString("RENVONIX_REVERSE"));
            this.reverseCheckBox.setChecked(false);
            this.reverseCheckBox.setThreeState(false);
            this.reverseCheckBox.setCheckState(CheckState.UNCHECKED);
            // Binds the checkbox click to onClickReverse, which reads the checkbox state after the
            // click.
            this.reverseCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickReverse"));
            this.selectedComponentsList.setControlID("selectedComponentsList");
            this.selectedComponentsList.setLocation(new Point(8, 24));
            this.selectedComponentsList.setSize(new Point(163, 80));
            this.selectedComponentsList.setTabIndex(4);
            this.selectedComponentsList.setText("");
            // Several rows can be selected, and onRemoveItems acts on every selected index.
            this.selectedComponentsList.setSelectionMode(SelectionMode.MULTIEXTENDED);
            this.selectedComponentsList.setUseTabStops(true);
            // The list's remove and clear-all events map to onRemoveItems and onRemoveAllItems
            // respectively.
            this.selectedComponentsList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
            this.selectedComponentsList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onRemoveAllItems"));
            this.rotationAngle.setControlID("rotationAngle");
            this.rotationAngle.setLocation(new Point(102, 48));
            this.rotationAngle.setSize(new Point(152, 20));
            this.rotationAngle.setTabIndex(1);
            this.rotationAngle.setText("angleEdit1");
            this.rotationAngle.setAcceptEquations(false);
            this.label5.setControlID("label5");
            this.label5.setLocation(new Point(8, 24));
            this.label5.setSize(new Point(45, 20));
            this.label5.setTabIndex(3);
            this.label5.setTabStop(false);
            this.label5.setText(LString.getLocalizedString("RENVONIX_AXIS_2"));
            this.label6.setControlID("label6");
            this.label6.setLocation(new Point(8, 48));
            this.label6.setSize(new Point(94, 20));
            this.label6.setTabIndex(2);
            this.label6.setTabStop(false);
            this.label6.setText(LString.getLocalizedString("RENVONIX_ANGLE_DEGREES"));
            this.dxTranslation.setControlID("dxTranslation");
            this.dxTranslation.setLocation(new Point(34, 16));
            this.dxTranslation.setSize(new Point(138, 20));
            this.dxTranslation.setTabIndex(0);
            this.dxTranslation.setText("distanceEdit1");
            this.dxTranslation.setAcceptEquations(false);
            this.dyTranslation.setControlID("dyTranslation");
            this.dyTranslation.setLocation(new Point(34, 40));
            this.dyTranslation.setSize(new Point(138, 20));
            this.dyTranslation.setTabIndex(1);
            this.dyTranslation.setText("distanceEdit2");
            this.dyTranslation.setAcceptEquations(false);
            this.dzTranslation.setControlID("dzTranslation");
            this.dzTranslation.setLocation(new Point(34, 64));
            this.dzTranslation.setSize(new Point(138, 20));
            this.dzTranslation.setTabIndex(2);
            this.dzTranslation.setText("distanceEdit3");
            this.dzTranslation.setAcceptEquations(false);
            this.resetButton.setControlID("resetButton");
            this.resetButton.setLocation(new Point(288, 138));
            this.resetButton.setSize(new Point(64, 23));
            this.resetButton.setTabIndex(5);
            this.resetButton.setText(LString.getLocalizedString("RENVONIX_RESET"));
            // DialogResult.NONE keeps a click on this button from closing the dialog. The same
            // holds for undo-last below.
            this.resetButton.setDialogResult(DialogResult.NONE);
            this.resetButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickReset"));
            this.undoLastButton.setControlID("undoLastButton");
            this.undoLastButton.setLocation(new Point(288, 168));
            this.undoLastButton.setSize(new Point(64, 23));
            this.undoLastButton.setTabIndex(6);
            this.undoLastButton.setText(LString.getLocalizedString("RENVONIX_UNDO_LAST"));
            this.undoLastButton.setDialogResult(DialogResult.NONE);
            this.undoLastButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickUndolast"));
            // Only these seven controls sit directly on the page; the labels, edits and axis list
            // are placed inside the two group boxes below.
            this.setNewControls(new Control[] {
                this.undoLastButton,
                this.resetButton,
                this.reverseCheckBox,
                this.selectedComponentsList,
                this.groupBox2,
                this.label1,
                this.groupBox1
            });
            this.groupBox1.setNewControls(new Control[] {
                this.label4,
                this.label3,
                this.label2,
                this.dzTranslation,
                this.dyTranslation,
                this.dxTranslation
            });
            this.groupBox2.setNewControls(new Control[] {
                this.label6,
                this.label5,
                this.rotationAngle,
                this.roationAxis
            });
        } //method

        /// <summary>
        /// Binds the rotation angle edit to the mediator's angle parameter.
        /// </summary>
        public class AngleDecorator : EquationDecorator
        {
            private PrecisePlacementPage page;

            public AngleDecorator(PrecisePlacementPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
            {
                this.page = page;
            }

            /// <summary>
            /// The decorator reads the value to show from this parameter.
            /// </summary>
            public override IParameter getParameter()
            {
                return this.page.mediator.getAngle();
            } //method

            /// <summary>
            /// Edited values are forwarded unchanged to the mediator, which decides how to store
            /// them.
            /// </summary>
            public override void setParameterValue(object value)
            {
                this.page.mediator.setAngle(value);
            } //method
        }

        /// <summary>
        /// Binds the DX distance edit to the mediator's X translation.
        /// </summary>
        public class TranslationDXDecorator : EquationDecorator
        {
            private PrecisePlacementPage page;

            /// <summary>
            /// Wired with the DX edit in initMediator, so it must stay paired with getTranslationDX
            /// and setTranslationDX.
            /// </summary>
            public TranslationDXDecorator(PrecisePlacementPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return this.page.mediator.getTranslationDX();
            } //method

            public override void setParameterValue(object value)
            {
                this.page.mediator.setTranslationDX(value);
            } //method
        }

        /// <summary>
        /// Binds the DY distance edit to the mediator's Y translation.
        /// </summary>
        public class TranslationDYDecorator : EquationDecorator
        {
            private PrecisePlacementPage page;

            /// <summary>
            /// Wired with the DY edit in initMediator, so it must stay paired with getTranslationDY
            /// and setTranslationDY.
            /// </summary>
            public TranslationDYDecorator(PrecisePlacementPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return this.page.mediator.getTranslationDY();
            } //method

            public override void setParameterValue(object value)
            {
                this.page.mediator.setTranslationDY(value);
            } //method
        }

        /// <summary>
        /// Binds the DZ distance edit to the mediator's Z translation.
        /// </summary>
        public class TranslationDZDecorator : EquationDecorator
        {
            private PrecisePlacementPage page;

            /// <summary>
            /// Wired with the DZ edit in initMediator, so it must stay paired with getTranslationDZ
            /// and setTranslationDZ.
            /// </summary>
            public TranslationDZDecorator(PrecisePlacementPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return this.page.mediator.getTranslationDZ();
            } //method

            public override void setParameterValue(object value)
            {
                this.page.mediator.setTranslationDZ(value);
            } //method
        }

        /// <summary>
        /// Connects the dialog's update, OK and Cancel paths to the page and its mediator.
        /// </summary>
        public class PlacementPageHelper : PageHelper
        {
            private PrecisePlacementPage page;

            /// <summary>
            /// The page reference gives the helper access to the page's private refresh methods and
            /// fields.
            /// </summary>
            public PlacementPageHelper(PrecisePlacementPage page, UserControl control, Mediator mediator) : base(control, mediator)
            {
                this.page = page;
            }

            /// <summary>
            /// Chooses how much to refresh from the argument. A Selection triggers the full
            /// setupEntries. Any other value, null included, refreshes only the two buttons and the
            /// parameter fields.
            /// </summary>
            public override void updatePageHelper(object argument)
            {
                //Check to see if the mediator is still alive.
                //If not, get out.
                if (!this.page.mediator.isActive())
                {
                    // Goes through the overridden processCancel, so the axis list is cleared
                    // before the base cancel runs.
                    this.processCancel(this.getDialog());
                    return;
                }

                //The argument being a selection implies that the change was to do with the
                //user selection.
                if (argument is Selection)
                {
                    this.page.setupEntries();
                }
                else
                {
                    this.page.setResetButton();
                    this.page.setUndoLastButton();
                    //The entries are equations, so the parameter fields are refreshed here too.
                    this.page.setParameterFields();
                }

                // The OK state is re-checked only while the mediator reports it can commit;
                // otherwise it is left as it was.
                if (this.page.mediator.canCommit())
                {
                    checkDialogOk();
                }
            }//method

            public override bool processOk(StandardDialog dialog)
            {
                // Applies the pending transform through the mediator and always reports success.
                this.page.mediator.apply();
                return true;
            }

            public override void processCancel(StandardDialog dialog)
            {
                // Clears the axis list before the base cancel.
                this.page.roationAxis.removeAll();
                base.processCancel(dialog);
            }
        }
    } //class
}
