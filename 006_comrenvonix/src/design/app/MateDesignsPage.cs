/*
 * Runs the dialog page for creating or editing one assembly constraint: it shows the parts taking
 * part, a radio choice of constraint type, optional angle or offset values with equation buttons,
 * a preview toggle and a name. The page does not hold the constraint itself; it reads and writes
 * everything through a MateMediator taken from the owner's context, and the nested helper's
 * updatePageHelper pulls the mediator's state back into the controls. showPage builds the form,
 * mediator, decorators and helper in a fixed order before the dialog opens. A static currentPage
 * lets a second showPage call focus the open page instead of building another, and the
 * insideChange flag keeps name edits from being echoed back into the controls.
 */
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using java.lang;

using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.app;

using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.design.client;
using com.renvonix.executive.locale;
using com.renvonix.tools;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.client;
using com.renvonix.parametrics;

using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	/**
	 * Page for creating and editing assembly constraints.
	 */
	[System.ComponentModel.ToolboxItem(false)]
	public partial class MateDesignsPage : StandardPage
	{
		/// <summary>
		/// Equation buttons attached to angleEdit and offsetEdit; created in initMediator and shown
		/// or hidden along with their edits by setMateType.
		/// </summary>
		private EquationDecorator angleDecorator;
		private EquationDecorator offsetDecorator;
		/// <summary>
		/// The page whose handle was last created; set in onCreateHandle and cleared by the
		/// helper's processCancel, and showPage only builds a new form while it is null.
		/// </summary>
		private static MateDesignsPage currentPage;
		/// <summary>
		/// Angle and offset read from the mediator in showPage when the page is first set up.
		/// </summary>
		private AngleUV lastAngle;
		private double lastOffset;
		/// <summary>
		/// True only while a name typed by the user is being pushed to the mediator; setNameEdit,
		/// setAngleEdit, setOffsetEdit and setMateType do nothing while it is set, so if setName
		/// leads back into them the controls are left alone.
		/// </summary>
		private bool insideChange;
		private MateMediator mediator;
		private PageHelper helper;
		private DesignEditor owner;
		/// <summary>
		/// Listener of the owner's active scene viewer at construction time; it may be null, which
		/// showPage and dispose both check before using it.
		/// </summary>
		private GeometryListener listener;
		/**
    	 * @param owner
    	 */
        public MateDesignsPage(DesignEditor owner)
        {
            //{{INIT_CONTROLS
            components = new com.ms.wfc.core.Container();
            // The constructor only creates the controls; their layout, the mediator, the
            // decorators and the helper are all set up later in showPage.
            offsetEdit = new DistanceEdit();
            label5 = new FlatLabel();
            itemList = new IconListBox();
            offsetLabel = new FlatLabel();
            nameEdit = new FlatEdit();
            nameLabel = new FlatLabel();
            angleLabel = new FlatLabel();
            angleRadio = new FlatRadioButton();
            alignRadio = new FlatRadioButton();
            angleEdit = new AngleEdit();
            mateRadio = new FlatRadioButton();
            orientRadio = new FlatRadioButton();
            previewCheck = new FlatCheckBox();
            tangentInsideRadio = new FlatRadioButton();
            tangentOutsideRadio = new FlatRadioButton();
            //}}

            setLocalizationMode(2);

            this.owner = owner;
            // The listener is captured once here, so a scene viewer that becomes active later is
            // not seen by this page.
            listener = owner.getActiveSceneViewer().getCurrentListener();
        }

		/**
    	 * @param child
    	 */
		[JavaFlags(4)]
		public override void childGotFocus(Control child)
		{
				// Adds nothing to the base behaviour.
				base.childGotFocus(child);
		}

		/**
    	 * @return void
    	 */
		[JavaFlags(4)]
		public override void onCreateHandle(Event @event)
		{
			base.onCreateHandle(@event);
			// Relies on helper already existing, which means initMediator in showPage must have
			// run before the handle is created.
			this.helper.checkDialogOk();
			currentPage = this;
		}

		/**
    	 * @return String
    	 */
		private string getItemNames()
		{
			// Wraps each list item in angle brackets and joins them with no separator; items "A"
			// and "B" give "<A><B>", and an empty list gives the empty string.
			string itemNames = "";
			for (int i = 0; i < this.itemList.getItemCount(); ++i)
			{
				itemNames = (new StringBuffer()).append(itemNames).append("<").append(this.itemList.getItem(i)).append(">").toString();
			}
			return itemNames;
		}

		/**
    	 * @param type
    	 * @return String
    	 */
		public virtual string getTypeString(int type)
		{
			#region Locale
			// Maps a type code to its localized label: 8 angle, 1 and 4 the two assembly-listener
			// labels, 2 orient, 16 tangent; any other code returns null.
			string typeString = null;
			switch (type)
			{
				case 8:
				{
					typeString = LString.getLocalizedString("DLG_MateDesignsPage_638");
					break;
				}
				case 1:
				{
					typeString = LString.getLocalizedString("DLG_AutoAssemblyListener_333");
					break;
				}
				case 4:
				{
					typeString = LString.getLocalizedString("DLG_AutoAssemblyListener_334");
					break;
				}
				case 2:
				{
					typeString = LString.getLocalizedString("DLG_MateDesignsPage_639");
					break;
				}
				case 16:
				{
					typeString = LString.getLocalizedString("DLG_MateDesignsPage_640");
					break;
				}
			}
			return typeString;
			#endregion
		}

		/**
    	 * @return void
    	 */
		private void initMediator()
		{
			// Must run before initResources, the helper and every handler, since all of them use
			// mediator without a null check.
			mediator = owner.getContext().getMateMediator();

			angleDecorator = new AngleEquationDecorator(this, owner, angleEdit);
			this.angleDecorator.setControlID("angleDecorator");
            angleDecorator.setVisible(false);

            offsetDecorator = new OffsetEquationDecorator(this, owner, offsetEdit);
			this.offsetDecorator.setControlID("offsetDecorator");
            offsetDecorator.setVisible(false);
        
			// The page is passed both as the outer page and as the control the base PageHelper
			// manages.
			helper = new MateDesignsPage.MateDesignsPageHelper(this, this, mediator);
		}

		
		/**
    	 * @return void
    	 */
		private void initResources()
		{
			// Gives a new constraint a default localized name only when the mediator has none, so
			// an existing name is kept when editing.
			if (this.mediator.getName() == null)
			{
                mediator.setName(LString.getLocalizedString("DLG_MateDesignsPage_634_0", new Character('§')));
			}
		}

		/**
    	 * @return boolean
    	 */
		private bool messageBoxYes()
		{
			// Returns true only when the message box result equals 6.
			int returnValue = FlatMessageBox.show(LString.getLocalizedString("DLG_MateDesignsPage_635"), LString.getLocalizedString("DLG_MateDesignsPage_636"), 36);
			return returnValue == 6;
		}

		/**
    	 * @param source
    	 * @param event
    	 * @return void
    	 */
		private void onPreviewCheckChanged(object source, Event @event)
		{
            // Calls preview only when the mediator's state differs from the checkbox, so repeated
            // events with the same state cause no extra preview calls.
            if (previewCheck.getCheckState() == com.ms.wfc.ui.CheckState.CHECKED)
			{
				if (!this.mediator.isPreviewing())
				{
					this.mediator.preview(true);
				}
			}
			else if (this.mediator.isPreviewing())
			{
				this.mediator.preview(false);
			}
		}

        /// <summary>
        /// Turns the checked radio into a type code and tangent flag for the mediator: tangent
        /// inside gives 16 with flag 1, tangent outside 16 with flag 0, any other radio its own
        /// code with flag -1, and no checked radio gives 0 with -1.
        /// </summary>
        private void onTypeRadioClicked(object source, Event @event)
        {
            int pid;
            int tanflag;

            pid = 0;
            tanflag = -1;

            if (angleRadio.getChecked())
                pid = 8;
            else if (mateRadio.getChecked())
                pid = 1;
            else if (alignRadio.getChecked())
                pid = 4;
            else if (orientRadio.getChecked())
                pid = 2;
            else if (tangentInsideRadio.getChecked())
            {
                pid = 16;
                tanflag = 1;
            }
            else if (tangentOutsideRadio.getChecked())
            {
                pid = 16;
                tanflag = 0;
            }

            mediator.setType(pid, tanflag);

            // Moves the cursor to the offset box when the mediator wants the offset entered next,
            // so the user can type a value at once after picking the type.
            if (mediator.shouldHighlightOffset())
                offsetEdit.focus();
        }


		/**
    	 * @param sender
    	 * @param event
    	 * @return void
    	 */
		private void onTextLostFocus(object sender, Event @event)
		{
            // Both name handlers hold the mediator's lock while setting the name and raise
            // insideChange for just that call, so any refresh the name change starts inside the
            // lock leaves nameEdit alone.
            lock (mediator)
            {
				this.insideChange = true;
                mediator.setName(nameEdit.getText());
                insideChange = false;
            }
		}

		/**
    	 * @param sender
    	 * @param event
    	 * @return void
    	 */
        private void onKeyUp(object sender,KeyEvent @event)
        {
            lock (this.mediator)
            {
                this.insideChange = true;
                mediator.setName(nameEdit.getText());
                insideChange = false;
            }
        }

		/**
    	 * @param sender
    	 * @param event
    	 * @return void
    	 */
		private void onClearAllItems(object sender, Event @event)
		{
			((DesignMediator)this.mediator).removeAll();
		}

		/**
    	 * @param sender
    	 * @param event
    	 * @return void
    	 */
		private void onRemoveItems(object sender, Event @event)
		{
			// Removal is done by selecting in the mediator the sources of the items the user did
			// not select, so those items are kept and the selected ones drop out.
			this.mediator.selectAll(AdapterSelector.getAllSources(this.itemList.getUnselectedItems()));
		}

		/**
    	 * @param type
    	 * @return void
    	 */
        private void resetRadios(int type)
        {
            angleRadio.setChecked(false);
            mateRadio.setChecked(false);
            alignRadio.setChecked(false);
            orientRadio.setChecked(false);
            tangentInsideRadio.setChecked(false);
            tangentOutsideRadio.setChecked(false);

            switch (type)
            {
                case 8:
                    angleRadio.setChecked(true);
                    break;

                case 1:
                    mateRadio.setChecked(true);
                    break;

                case 4:
                    alignRadio.setChecked(true);
                    break;

                case 2:
                    orientRadio.setChecked(true);
                    break;

                case 16:
                    // Both tangent radios share code 16, so the mediator's tangent flag decides
                    // which one to check: 1 means inside, any other value outside.
                    if (mediator.getTangentFlag() == 1)
                        tangentInsideRadio.setChecked(true);
                    else
                        tangentOutsideRadio.setChecked(true);
                    break;
            }

            mediator.setType(type);
        }


		/**
    	 * @param angle
    	 * @return void
    	 */
		private void setAngleEdit(AngleUV angle)
		{
			// Edits that fail to format are sent to the application's problem reporter rather than
			// thrown, so a bad value does not stop the page refresh.
			if (!this.insideChange)
			{
                try
                {
                    angleEdit.setAngle(angle);
                }
                catch (InvalidFormatException ex)
                {
                    InvalidFormatException err = ex;
                    ApplicationContext.getSingleton().getProblemReporter().report(err);
                }
			}
		}

		/**
    	 * @param items
    	 * @return void
    	 */
        private void setItemList(Sequence items)
        {
            // A null sequence keeps the current list but still falls through to refresh which
            // radios are enabled.
            if (items != null)
            {
                itemList.removeAll();

                ForwardIterator iter = items.start();

                while (!iter.atEnd())
                {
                    // Each mediator object is shown through the adapter the owner's selector
                    // returns for it.
                    itemList.addItem(this.owner.getAdapterSelector().getAdapter(iter.@get()));
                    iter.advance();
                }
            }

            // Each radio is enabled when its bit is set in the feasibility mask; for example a
            // mask of 5 (1 and 4) enables only mate and align, and bit 16 enables both tangent
            // radios together.
            int feasibleTypes = mediator.getFeasibleConstraintTypes();

            angleRadio.setEnabled((feasibleTypes & 8) == 8);
            mateRadio.setEnabled((feasibleTypes & 1) == 1);
            alignRadio.setEnabled((feasibleTypes & 4) == 4);
            orientRadio.setEnabled((feasibleTypes & 2) == 2);
            tangentInsideRadio.setEnabled((feasibleTypes & 16) == 16);
            tangentOutsideRadio.setEnabled((feasibleTypes & 16) == 16);
       }


		/**
    	 * @param mateType
    	 * @return void
    	 */
		private void setMateType(int mateType)
		{
			// Defaults updateMediator to true; the second argument is not read by the overload,
			// which always calls resetRadios and so always updates the mediator's type.
			this.setMateType(mateType, true);
		}

		/**
    	 * @param mateType
    	 * @param updateMediator
    	 * @return void
    	 */
		private void setMateType(int mateType, bool updateMediator)
		{
			if (!this.insideChange)
			{
				this.resetRadios(mateType);
				// The angle and offset edits sit at the same location, so the code keeps at most
				// one of them visible: angle only for type 8, offset only for types 1, 4 and 16.
				bool angle = mateType == 8;
				this.angleEdit.setVisible(angle);
				this.angleLabel.setVisible(angle);
				this.angleEdit.setEnabled(angle);
				this.angleDecorator.setVisible(angle);
				// When the mediator offers no offset, all offset controls are hidden and disabled
				// whatever the type.
				if (this.mediator.isOffsetAvailable())
				{
					bool offset = mateType == 1 || mateType == 4 || mateType == 16;
					this.offsetEdit.setVisible(offset);
					this.offsetEdit.setEnabled(offset);
					if (this.mediator.shouldHighlightOffset())
					{
						this.offsetEdit.focus();
					}
					this.offsetLabel.setVisible(offset);
					this.offsetDecorator.setVisible(offset);
				}
				else
				{
					this.offsetLabel.setVisible(false);
					this.offsetEdit.setVisible(false);
					this.offsetEdit.setEnabled(false);
					this.offsetDecorator.setVisible(false);
				}
				// Renaming is skipped while previewing. Otherwise the name is replaced when it is
				// null or empty, or when it is a system name and the type shares a bit with the
				// feasibility mask; for example type 4 with mask 5 gives 4, which is nonzero, so a
				// system name is renamed.
				if (!mediator.isPreviewing())
				{
					string typeString = LString.getLocalizedString("DLG_MateDesignsPage_637");
					string currentName = mediator.getName();
					MatingName name = new MatingName(currentName);
					if (currentName == null || StringImpl.length(currentName) == 0 || (name.isSystemName() && (mateType & mediator.getFeasibleConstraintTypes()) != 0))
					{
						typeString = getTypeString(mateType);
						string nextName = mediator.getNextMatingName(mateType);
						mediator.setName(nextName);
					}
				}
			}
		}

		/**
    	 * @param name
    	 * @return void
    	 */
		private void setNameEdit(string name)
		{
			// Skipped while the user's own typing is being pushed, so the text box is not
			// overwritten under the cursor.
			if (!this.insideChange)
			{
				this.nameEdit.setText(name);
			}
		}

		/**
    	 * @param newOffset
    	 * @return void
    	 */
		private void setOffsetEdit(double newOffset)
		{
			if (!this.insideChange)
			{
                try
                {
                    this.offsetEdit.setValue(newOffset);
                }
                catch (InvalidFormatException ex)
                {
                    InvalidFormatException err = ex;
                    ApplicationContext.getSingleton().getProblemReporter().report(err);
                } 

			}
		}

		/**
    	 * @param isPreviewing
    	 * @return void
    	 */
		private void setPreviewing(bool isPreviewing)
		{
            // Changes the checkbox only when it disagrees with isPreviewing; if changing it raises
            // onPreviewCheckChanged, that handler finds the mediator already in the matching state
            // and calls nothing.
            if (previewCheck.getCheckState() == com.ms.wfc.ui.CheckState.CHECKED)
			{
				if (!isPreviewing)
				{
                    previewCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
				}
			}
			else if (isPreviewing)
			{
                previewCheck.setCheckState(com.ms.wfc.ui.CheckState.CHECKED);
			}
		}

		/**
    	 * @return void
    	 */
        private void initForm()
        {
            //{{INIT_CONTROLS
            this.setText(LString.getLocalizedString("Assembly_Constraints"));
            // Layout and wiring for all controls; angleEdit and offsetEdit share position (81,
            // 124) and their labels share (81, 108), which is why setMateType never shows both.
            this.setClientSize(new Point(265, 184));
            offsetEdit.setControlID("offsetEdit");
            offsetEdit.setBackColor(Color.CONTROL);
            offsetEdit.setEnabled(false);
            offsetEdit.setLocation(new Point(81, 124));
            offsetEdit.setSize(new Point(110, 20));
            offsetEdit.setTabIndex(8);
            offsetEdit.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));
            offsetEdit.setSpinnerWidth(16);
            offsetEdit.setAcceptEquations(false);
            offsetEdit.setCaptionLabel(offsetLabel);
            label5.setControlID("label5");
            label5.setLocation(new Point(15, 0));
            label5.setSize(new Point(136, 14));
            label5.setTabStop(false);
            label5.setText(LString.getLocalizedString("DLG_MateDesignsPage_642"));
            label5.setTextAlign(33);
            itemList.setControlID("itemList");
            itemList.setLocation(new Point(15, 18));
            itemList.setSize(new Point(237, 60));
            itemList.setTabIndex(0);
            itemList.setText("");
            itemList.setSelectionMode(3);
            itemList.setUseTabStops(true);
            // Handlers are bound by method name strings here, so each string must match the name
            // of a method on this class.
            itemList.addOnRemoveItems(new EventHandler(this, "onRemoveItems"));
            itemList.addOnClearAllItems(new EventHandler(this, "onClearAllItems"));
            itemList.setCaptionLabel(label5);
            offsetLabel.setControlID("offsetLabel");
            offsetLabel.setLocation(new Point(81, 108));
            offsetLabel.setSize(new Point(40, 15));
            offsetLabel.setTabStop(false);
            offsetLabel.setText(LString.getLocalizedString("DLG_MateDesignsPage_643"));
            offsetLabel.setTextAlign(65);
            offsetLabel.setVisible(false);
            nameEdit.setControlID("nameEdit");
            nameEdit.setLocation(new Point(15, 162));
            nameEdit.setSize(new Point(237, 20));
            nameEdit.setTabIndex(10);
            nameEdit.setText("");
            nameEdit.addOnLostFocus(new EventHandler(this, "onTextLostFocus"));
            nameEdit.addOnKeyUp(new KeyEventHandler(this, "onKeyUp"));
            nameEdit.setCaptionLabel(nameLabel);
            nameLabel.setControlID("nameLabel");
            nameLabel.setLocation(new Point(15, 145));
            nameLabel.setSize(new Point(35, 15));
            nameLabel.setTabStop(false);
            nameLabel.setText(LString.getLocalizedString("DLG_MateDesignsPage_644"));
            nameLabel.setTextAlign(17);
            angleRadio.setControlID("angleRadio");
            angleRadio.setLocation(new Point(15, 124));
            angleRadio.setSize(new Point(56, 18));
            angleRadio.setTabIndex(4);
            angleRadio.setText(LString.getLocalizedString("DLG_MateDesignsPage_645"));
            angleRadio.addOnClick(new EventHandler(this, "onTypeRadioClicked"));
            alignRadio.setControlID("alignRadio");
            alignRadio.setLocation(new Point(15, 88));
            alignRadio.setSize(new Point(56, 18));
            alignRadio.setTabIndex(2);
            alignRadio.setText(LString.getLocalizedString("DLG_MateDesignsPage_646"));
            alignRadio.addOnClick(new EventHandler(this, "onTypeRadioClicked"));
            angleLabel.setControlID("angleLabel");
            angleLabel.setLocation(new Point(81, 108));
            angleLabel.setSize(new Point(40, 15));
            angleLabel.setTabStop(true);
            angleLabel.setText(LString.getLocalizedString("MATE_ANGLE_EDIT_LABEL"));
            angleLabel.setTextAlign(65);
            angleLabel.setVisible(false);
            angleEdit.setControlID("angleEdit");
            angleEdit.setBackColor(Color.CONTROL);
            angleEdit.setEnabled(false);
            angleEdit.setLocation(new Point(81, 124));
            angleEdit.setSize(new Point(110, 20));
            angleEdit.setTabIndex(5);
            angleEdit.setText("");
            angleEdit.setSpinnerWidth(16);
            angleEdit.setAcceptEquations(false);
            angleEdit.setAngle(null);
            mateRadio.setControlID("mateRadio");
            mateRadio.setLocation(new Point(15, 70));
            mateRadio.setSize(new Point(56, 18));
            mateRadio.setTabIndex(1);
            mateRadio.setText(LString.getLocalizedString("DLG_MateDesignsPage_647"));
            mateRadio.addOnClick(new EventHandler(this, "onTypeRadioClicked"));
            orientRadio.setControlID("orientRadio");
            orientRadio.setLocation(new Point(15, 106));
            orientRadio.setSize(new Point(56, 18));
            orientRadio.setTabIndex(3);
            orientRadio.setText(LString.getLocalizedString("DLG_MateDesignsPage_648"));
            orientRadio.addOnClick(new EventHandler(this, "onTypeRadioClicked"));
            previewCheck.setControlID("previewCheck");
            previewCheck.setLocation(new Point(194, 79));
            previewCheck.setSize(new Point(120, 20));
            previewCheck.setTabIndex(9);
            previewCheck.setText(LString.getLocalizedString("DLG_MateDesignsPage_649"));
            previewCheck.setChecked(false);
            previewCheck.setThreeState(false);
            previewCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
            previewCheck.addOnCheckedChanged(new EventHandler(this, "onPreviewCheckChanged"));
            tangentInsideRadio.setControlID("tangentInsideRadio");
            tangentInsideRadio.setLocation(new Point(80, 70));
            tangentInsideRadio.setSize(new Point(114, 18));
            tangentInsideRadio.setTabIndex(6);
            tangentInsideRadio.setText(LString.getLocalizedString("DLG_MateDesignsPage_651"));
            tangentInsideRadio.addOnClick(new EventHandler(this, "onTypeRadioClicked"));
            tangentOutsideRadio.setControlID("tangentOutsideRadio");
            tangentOutsideRadio.setLocation(new Point(80, 88));
            tangentOutsideRadio.setSize(new Point(114, 18));
            tangentOutsideRadio.setTabIndex(7);
            tangentOutsideRadio.setText(LString.getLocalizedString("DLG_MateDesignsPage_652"));
            tangentOutsideRadio.addOnClick(new EventHandler(this, "onTypeRadioClicked"));
            // Registers the built controls with the page; a control missing from this array is not
            // registered with the page.
            this.setNewControls(new Control[] { tangentOutsideRadio, tangentInsideRadio, angleLabel, angleEdit, previewCheck, offsetLabel, mateRadio, alignRadio, orientRadio, angleRadio, offsetEdit, nameLabel, nameEdit, label5, itemList });
            //}}
        }

		/**
    	 * @return void
    	 */
		public override void showPage()
		{
			// An already open page is brought to the front, and the set-up steps below are
			// skipped; the listener override further down still runs in both cases.
			if (currentPage != null)
			{
				currentPage.focus();
			}
			else
			{
				DesignContext context = this.owner.getContext();
				// The edits receive the design context before initForm lays them out and before
				// the decorators are attached to them.
				this.angleEdit.setContext(context);
				this.offsetEdit.setContext(context);
                initForm();

                setLayout(0);
                // Order matters: the mediator and helper must exist before initResources, the
                // reads of angle and offset, and the helper calls below.
                initMediator();
                initResources();

                setHelpID("Assembly_Constraints");

                lastAngle = mediator.getAngle().getAngle();
                lastOffset = mediator.getOffset().getDouble().doubleValue();
                // No current operation means a new constraint is created; otherwise the mediator
                // is put into editing mode and the dialog is opened with a different flag value.
                if (mediator.getCurrentOperation() == null)
                {
                    PageHelper.showPageInDialog((Form)this.owner, this, this.helper, 12);
                }
                else
                {
                    mediator.setIsInEditingMode(true);
                    PageHelper.showPageInDialog((Form)this.owner, this, this.helper, 3);
                }

				((PageHelper)this.helper).updatePageHelper(null);
                if (mediator.shouldHighlightOffset())
                    offsetEdit.focus();
            }

			if (listener != null)
			{
				// While the page is shown the scene listener uses this page's action text; dispose
				// sets it back to null.
				listener.setActionTextResourceIDOverride("ACTION_MateDesignsListener");
			}
        }


		/**
    	 * @return void
    	 */
		public override void dispose()
		{
			if (listener != null)
			{
				listener.setActionTextResourceIDOverride(null);
			}
			// The override is cleared before base disposal, so the listener does not keep this
			// page's text after the page is gone.
			base.dispose();
		}

		/// <summary>
		/// Container created in the constructor; the controls below are created there and laid out
		/// in initForm.
		/// </summary>
		[JavaFlags(0)]
		public com.ms.wfc.core.Container components;
		private DistanceEdit offsetEdit;
		private FlatLabel label5;
		private IconListBox itemList;
		private FlatLabel offsetLabel;
		private FlatEdit nameEdit;
		private FlatLabel nameLabel;
		private FlatLabel angleLabel;
		private FlatRadioButton angleRadio;
		private FlatRadioButton alignRadio;
		private AngleEdit angleEdit;
		private FlatRadioButton mateRadio;
		private FlatRadioButton orientRadio;
		private FlatCheckBox previewCheck;
        private FlatRadioButton tangentInsideRadio;
        private FlatRadioButton tangentOutsideRadio;

/**
    /* Equation decorator base for the offset and angle edits of the MateDesignsPage class.
         */
            [JavaFlags(1058)]
		public abstract class MateDesignEquationDecorator : EquationDecorator
		{
                /** 
         * 
         * @param b MateDesignsPage
         * @param editor IEngineeringWorkspaceEditor
         * @param buddy MeasurementEdit
         */
			public MateDesignEquationDecorator(MateDesignsPage b, IEngineeringWorkspaceEditor editor, MeasurementEdit buddy) : base(editor, buddy)
			{
				// The outer page is stored before the null check, so a null argument leaves page
				// null.
				page = b;
				if (b == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
					return;
				}
				else
				{
					return;
				}
			}

                /** 
         * 
         * @param event
         */
			[JavaFlags(4)]
			public override void onButtonClick(Event @event)
			{
				// An attached click handler, if any, runs before the equation editor opens.
				if (this.buttonClickHandler != null)
				{
					this.buttonClickHandler.invoke(this, @event);
				}
				EquationEditorPage equationEditorPage = new EquationEditorPage(this.getEditor());
				equationEditorPage.setCurrentSelectedParameter(this.getParameter());
				this.editorDialogResult = equationEditorPage.showEditorPage(true);
				// A parameter is taken only when the editor result is 1; it is bound by name, as a
				// pair of its name twice, only when it differs from the current parameter.
				IParameter parameter = this.editorDialogResult != 1 ? null : equationEditorPage.getLastSelectedParameter();
				if (this.editorDialogResult == 1 && parameter != null && !parameter.Equals(this.getParameter()))
				{
					this.setParameterValue(new Pair(parameter.getName(), parameter.getName()));
				}
				equationEditorPage = null;
				// The value is reset and a buddy change raised whatever the editor returned, so
				// the edit always shows the parameter's current value after the editor closes.
				this.resetValue();
				this.onBuddyValueChanged(null, null);
			}

			/**
			 * Holder for our mating page dialog
			 */
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MateDesignsPage page;
		}

        /** 
    /* PageHelper for the MateDesignsPage class. 
         */
        [JavaFlags(32)]
        public class MateDesignsPageHelper : PageHelper
        {
            /** inProcessOk true or false flag indicating if we are processing OK
            */
            private bool inProcessOk;
            /** 
             * PageHelper update method 
             * 
             * @param argument
             */
            public override void updatePageHelper(object argument)
            {
                // An inactive mediator closes the dialog through processCancel, which also clears
                // currentPage, and the rest of the refresh is skipped.
                if (!this.page.mediator.isActive())
                {
                    this.processCancel(this.getDialog());
                    return;
                }
                // Items are refreshed first so the radios' enabled states are current before
                // setMateType checks one of them.
                page.setItemList(this.page.mediator.getMatableObjects());
                page.setMateType(this.page.mediator.getType());
                this.page.angleDecorator.resetValue();
                this.page.offsetDecorator.resetValue();
                this.page.setPreviewing(this.page.mediator.isPreviewing());
                // Whether OK is allowed decides below whether the real name is shown and whether
                // the name box can be edited; otherwise a localized placeholder is shown in a
                // disabled box.
                this.page.helper.checkDialogOk();
                if (this.canEnableOk(this.getDialog()))
                {
                    this.page.setNameEdit(this.page.mediator.getName());
                    this.page.nameEdit.setEnabled(true);
                }
                else
                {
                    this.page.setNameEdit(LString.getLocalizedString("DLG_MateDesignsPage_653_0", new Character('§')));
                    this.page.nameEdit.setEnabled(false);
                }
                // These run after setMateType, so the OK state overrides the enabled state it
                // chose for offsetEdit, even while that edit is hidden.
                bool okEnabled = this.canEnableOk(getDialog());
                this.page.previewCheck.setEnabled(okEnabled);
                this.page.offsetEdit.setEnabled(okEnabled);
                this.page.offsetDecorator.setEnabled(okEnabled);
            }

            /** 
         * @param dialog
         * 
         * @return void
         * @see com.renvonix.ui.PageHelper#processCancel(com.renvonix.ui.StandardDialog)
         */
            public override void processCancel(StandardDialog dialog)
            {
                // Clearing the static page first lets the next showPage build a fresh form.
                MateDesignsPage.currentPage = null;
                base.processCancel(dialog);
            }

            /** 
         * @param dialog
         * 
         * @return boolean
         * @see com.renvonix.ui.PageHelper#processOk(com.renvonix.ui.StandardDialog)
         */
            public override bool processOk(StandardDialog dialog)
            {
                bool result;
                // In editing mode the base dialog OK handling runs; for a new constraint the
                // pending changes are committed and the mediator is reset in place, and true is
                // returned without calling the base handler.
                if (this.page.mediator.isInEditingMode())
                {
                    this.inProcessOk = true;
                    result = base.processOk(dialog);
                }
                else
                {
                    this.page.mediator.commitPendingChanges();
                    ((ParameterMediator)this.page.mediator).postCommitReset();
                    result = true;
                }
                return result;
            }

            /** 
         * 
         * @param b
         * @param dummy0
         * @param dummy1
         */
            public MateDesignsPageHelper(MateDesignsPage b, UserControl dummy0, com.renvonix.utils.Mediator dummy1) : base(dummy0, dummy1)
            {
                // Stores the outer page before the null check; dummy0 and dummy1 go only to the
                // base PageHelper.
                page = b;
                if (b == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
                // Starts false; processOk sets it to true only in editing mode.
                this.inProcessOk = false;
            }

            /** holder for the outer class
            */
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private MateDesignsPage page;
        }


        
    }
}
