/*
 * Runs a dialog page for a linear pattern and keeps it in step with a LinearPatternMediator, which
 * holds the pattern's state. The page builds labels, a primitive list and, in two group boxes, a
 * direction list, a count edit and a spacing edit for each direction. Every user edit is handed to
 * the mediator, and the page never stores a value itself. The nested PatternPageHelper carries
 * changes back: on updatePageHelper it cancels the dialog if the mediator is inactive, or reloads
 * every control from the mediator through setAll and rechecks the OK state. show is the only way
 * to build the page: it runs the constructor, opens the dialog and then calls
 * updatePageHelper(null).
 */
namespace com.renvonix.engineering.app
{
	using LString = com.renvonix.executive.locale.LString;
	using AdapterSelector = com.renvonix.utils.AdapterSelector;
	using Mediator = com.renvonix.utils.Mediator;
	using LinearPatternMediator = com.renvonix.engineering.client.LinearPatternMediator;
	using BlockDefinitionContext = com.renvonix.engineering.client.BlockDefinitionContext;
	using com.renvonix.ui;
	
	public class LinearPatternPage : StandardPage
	{
		/// <summary> This method is called from within the constructor to
		/// initialize the form.
		/// </summary>
		private void  initForm()
		{
			// Each control gets its size, text, tab order and event handlers here. The controls
			// are attached to their parents only at the end of this method.
			this.setSize(new com.ms.wfc.ui.Point(328, 249));
			this.setText(LString.getLocalizedString("DLG_LINEAR_REPEAT"));
			label1.setControlID("label1");
            label1.setLocation(new com.ms.wfc.ui.Point(8, 2));
            label1.setSize(new com.ms.wfc.ui.Point(136, 16));
            label1.setTabIndex(0);
            label1.setTabStop(false);
            label1.setText(LString.getLocalizedString("DLG_CircularPatternPage_991"));
            label1.setTextAlign(17);
			label2.setControlID("label2");
			label2.setLocation(new com.ms.wfc.ui.Point(8, 16));
            label2.setSize(new com.ms.wfc.ui.Point(112, 16));
            label2.setTabIndex(0);
            label2.setTabStop(false);
            label2.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_534"));
            label2.setTextAlign(17);
			// firstDir is a list that holds at most one item, the direction the mediator reports.
			// setFirstDir(bool) enables or disables it.
			firstDir.setControlID("firstDir");
			firstDir.setLocation(new com.ms.wfc.ui.Point(8, 32));
            firstDir.setSize(new com.ms.wfc.ui.Point(128, 19));
            firstDir.setTabIndex(1);
            firstDir.setText("");
            firstDir.setUseTabStops(true);
			firstReverseCheck.setControlID("firstReverseCheck");
			firstReverseCheck.setLocation(new com.ms.wfc.ui.Point(144, 34));
            firstReverseCheck.setSize(new com.ms.wfc.ui.Point(115, 18));
            firstReverseCheck.setTabIndex(2);
            firstReverseCheck.setText(LString.getLocalizedString("DLG_FeatureCircularPatternPage_526"));
            firstReverseCheck.setChecked(false);
            firstReverseCheck.setThreeState(false);
            firstReverseCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
			// Both reverse checkboxes use the same handler, which tells them apart by source.
			firstReverseCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.patternDirection_checkedChanged));
			label10.setControlID("label10");
			label10.setLocation(new com.ms.wfc.ui.Point(8, 52));
            label10.setSize(new com.ms.wfc.ui.Point(80, 20));
            label10.setTabIndex(3);
            label10.setTabStop(false);
            label10.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_537"));
            label10.setTextAlign(17);
			firstPatternNo.setControlID("firstPatternNo");
			firstPatternNo.setLocation(new com.ms.wfc.ui.Point(72, 52));
            firstPatternNo.setSize(new com.ms.wfc.ui.Point(64, 20));
            firstPatternNo.setTabIndex(4);
            // Starts at 2, so that the first direction produces more than a single instance before
            // the mediator's value is loaded.
            firstPatternNo.setValue(2);
            firstPatternNo.setShowEquationForError(true);
			// Both count edits share PatternNo_textChanged, which picks the mediator setter by
			// comparing the source.
			firstPatternNo.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.PatternNo_textChanged));
			label3.setControlID("label3");
			label3.setLocation(new com.ms.wfc.ui.Point(144, 56));
            label3.setSize(new com.ms.wfc.ui.Point(48, 16));
            label3.setTabIndex(5);
            label3.setTabStop(false);
            label3.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_535"));
            label3.setTextAlign(17);
			firstDirSpace.setControlID("firstDirSpace");
			firstDirSpace.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			firstDirSpace.setLocation(new com.ms.wfc.ui.Point(194, 54));
            firstDirSpace.setSize(new com.ms.wfc.ui.Point(112, 20));
			firstDirSpace.setSpinnerWidth(16);
            firstDirSpace.setTabIndex(5);
            firstDirSpace.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));
            firstDirSpace.setValue(0);
            firstDirSpace.setShowEquationForError(true);
			firstDirSpace.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.Space_valueChanged));
			label6.setControlID("label6");
			label6.setLocation(new com.ms.wfc.ui.Point(8, 16));
            label6.setSize(new com.ms.wfc.ui.Point(124, 16));
            label6.setTabIndex(0);
            label6.setTabStop(false);
            label6.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_534"));
            label6.setTextAlign(17);
			secondDir.setControlID("secondDir");
			secondDir.setLocation(new com.ms.wfc.ui.Point(8, 32));
            secondDir.setSize(new com.ms.wfc.ui.Point(128, 19));
			// The second direction's list and spacing edit start disabled. setSecondPatternNo
			// enables them only when both counts are above 1.
			secondDir.setEnabled(false);
            secondDir.setTabIndex(1);
            secondDir.setText("");
            secondDir.setUseTabStops(true);
			secondReverseCheck.setControlID("secondReverseCheck");
			secondReverseCheck.setLocation(new com.ms.wfc.ui.Point(144, 34));
            secondReverseCheck.setSize(new com.ms.wfc.ui.Point(115, 18));
            secondReverseCheck.setTabIndex(2);
            secondReverseCheck.setText(LString.getLocalizedString("DLG_FeatureCircularPatternPage_526"));
            secondReverseCheck.setChecked(false);
            secondReverseCheck.setThreeState(false);
            secondReverseCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
			secondReverseCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.patternDirection_checkedChanged));
			label11.setControlID("label11");
			label11.setLocation(new com.ms.wfc.ui.Point(8, 52));
            label11.setSize(new com.ms.wfc.ui.Point(80, 16));
            label11.setTabIndex(3);
            label11.setTabStop(false);
            label11.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_537"));
            label11.setTextAlign(17);
			secondPatternNo.setControlID("secondPatternNo");
			secondPatternNo.setLocation(new com.ms.wfc.ui.Point(72, 52));
            secondPatternNo.setSize(new com.ms.wfc.ui.Point(64, 20));
            secondPatternNo.setTabIndex(4);
            secondPatternNo.setValue(2);
            secondPatternNo.setShowEquationForError(true);
			secondPatternNo.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.PatternNo_textChanged));
			label7.setControlID("label7");
			label7.setLocation(new com.ms.wfc.ui.Point(144, 52));
            label7.setSize(new com.ms.wfc.ui.Point(48, 20));
            label7.setTabIndex(5);
            label7.setTabStop(false);
            label7.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_535"));
            label7.setTextAlign(17);
			secondDirSpace.setControlID("secondDirSpace");
			secondDirSpace.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			secondDirSpace.setEnabled(false);
			secondDirSpace.setLocation(new com.ms.wfc.ui.Point(194, 52));
            secondDirSpace.setSize(new com.ms.wfc.ui.Point(112, 20));
			secondDirSpace.setSpinnerWidth(16);
            secondDirSpace.setTabIndex(6);
            secondDirSpace.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));
            secondDirSpace.setValue(0);
            secondDirSpace.setShowEquationForError(true);
			secondDirSpace.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.Space_valueChanged));
			primitiveList.setControlID("primitiveList");
			primitiveList.setLocation(new com.ms.wfc.ui.Point(8, 18));
            primitiveList.setSize(new com.ms.wfc.ui.Point(314, 56));
            primitiveList.setTabIndex(1);
            primitiveList.setText("");
            primitiveList.setUseTabStops(true);
			// Clearing or removing items does not edit the list directly. The events go to the
			// mediator, and the list is rebuilt from it in setPrimitiveList.
			primitiveList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this.onClearAllPrimitives));
			primitiveList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this.onRemovePrimitives));
			groupBox1.setControlID("groupBox1");
			groupBox1.setLocation(new com.ms.wfc.ui.Point(8, 80));
            groupBox1.setSize(new com.ms.wfc.ui.Point(314, 80));
            groupBox1.setTabIndex(2);
            groupBox1.setTabStop(false);
            groupBox1.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_538"));
			groupBox2.setControlID("groupBox2");
			groupBox2.setLocation(new com.ms.wfc.ui.Point(8, 166));
            groupBox2.setSize(new com.ms.wfc.ui.Point(314, 80));
            groupBox2.setTabIndex(3);
            groupBox2.setTabStop(false);
            groupBox2.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_539"));
            // Only label1, the list and the two group boxes are direct children of the page. The
            // per-direction controls belong to their group box, so their locations are relative to
            // that box.
            this.setNewControls(new com.ms.wfc.ui.Control[]{label1, primitiveList, groupBox1, groupBox2});
            groupBox1.setNewControls(new com.ms.wfc.ui.Control[]{firstReverseCheck, firstPatternNo, label2, firstDir, label3, firstDirSpace, label10});
            groupBox2.setNewControls(new com.ms.wfc.ui.Control[]{secondReverseCheck, secondPatternNo, label6, secondDir, label7, secondDirSpace, label11});
		}
		
		/// <summary>
		/// The single source of truth for the page: handlers write to it, and the set methods read
		/// from it.
		/// </summary>
		private LinearPatternMediator mediator;
		public com.ms.wfc.core.Container components;
		
		/// <summary>
		/// Set to true only while a change handler is passing a value to the mediator, and reset to
		/// false straight after.
		/// </summary>
		private bool insideChange = false;
		
		/// <summary>
		/// Created in initMediator as a PatternPageHelper. show passes it to the dialog.
		/// </summary>
		private PageHelper helper;
		
		/// <summary>
		/// Supplies the measurement context and turns mediator objects into list items. It also
		/// carries an action-text override that the constructor sets and dispose clears.
		/// </summary>
		private BlockListener listener;
		
		private FlatLabel label1;
		private FlatLabel label2;
		private FlatLabel label3;
		private FlatLabel label6;
		private FlatLabel label7;
		private FlatCheckBox firstReverseCheck;
		private FlatLabel label10;
		private FlatLabel label11;
		private IconListBox primitiveList;
		private FlatListBox firstDir;
		private FlatListBox secondDir;
		private com.renvonix.engineering.ui.IntegerEdit firstPatternNo;
		private com.renvonix.engineering.ui.IntegerEdit secondPatternNo;
		private com.renvonix.engineering.ui.DistanceEdit firstDirSpace;
		private com.renvonix.engineering.ui.DistanceEdit secondDirSpace;
		private FlatCheckBox secondReverseCheck;
		private FlatGroupBox groupBox1;
		private FlatGroupBox groupBox2;
		
		/// <summary>
		/// The order matters here. Controls are created first, then the number and distance edits
		/// get the mediator's context, then initForm lays them out. initMediator needs the distance
		/// edits' formats, and initUIScheme needs every control to exist.
		/// </summary>
		private LinearPatternPage(BlockListener listener, LinearPatternMediator mediator) : base()
		{
			components = new com.ms.wfc.core.Container();
            label1 = new FlatLabel();
            label2 = new FlatLabel();
            label3 = new FlatLabel();
            label6 = new FlatLabel();
            label7 = new FlatLabel();
            firstReverseCheck = new FlatCheckBox();
            label10 = new FlatLabel();
            label11 = new FlatLabel();
            primitiveList = new IconListBox();
            firstDir = new FlatListBox();
            secondDir = new FlatListBox();
            firstPatternNo = new com.renvonix.engineering.ui.IntegerEdit();
            secondPatternNo = new com.renvonix.engineering.ui.IntegerEdit();
            firstDirSpace = new com.renvonix.engineering.ui.DistanceEdit();
            secondDirSpace = new com.renvonix.engineering.ui.DistanceEdit();
            secondReverseCheck = new FlatCheckBox();
            groupBox1 = new FlatGroupBox();
            groupBox2 = new FlatGroupBox();
			setLocalizationMode(2);
			this.mediator = mediator;
			this.listener = listener;
			
			// initialize engineering element
			firstPatternNo.setContext(mediator.getContext());
			firstDirSpace.setContext(mediator.getContext());
			
			secondPatternNo.setContext(mediator.getContext());
			secondDirSpace.setContext(mediator.getContext());
			
			initForm();
			initMediator(mediator);
			initUIScheme();

			setHelpID("SKETCH_LINEAR_PATTERN");
			listener.setActionTextResourceIDOverride("ACTION_LinearPatternListener");
			setLayout(0);
		}

		/// <summary>
		/// Builds the page against the context's linear pattern mediator and shows it with its
		/// helper. It then runs one helper update with a null argument.
		/// </summary>
		public static void  show(StandardBrowser owner, BlockListener listener, BlockDefinitionContext context)
		{
            LinearPatternPage p = new LinearPatternPage(listener, context.getLinearPatternMediator());
			PageHelper.showPageInDialog(owner, p, p.helper);
			if (p.getHelper() != null)
				p.getHelper().updatePageHelper(null);
		}
		
		/// <summary>
		/// Removes the listener override set in the constructor before the base class disposes the
		/// page.
		/// </summary>
		public override void  dispose()
		{
			listener.setActionTextResourceIDOverride(null);
			base.dispose();
		}
		
		private PageHelper getHelper()
		{
			PageHelper tempPageHelper;
			tempPageHelper = helper;
			return tempPageHelper;
		}
		
		/// <summary>
		/// Prepares the distance formats of both spacing edits from the listener's context. The
		/// helper receives the same mediator twice: once as the base Mediator and once as the
		/// LinearPatternMediator it checks for activity.
		/// </summary>
		private void  initMediator(LinearPatternMediator mediator)
		{
            listener.getContext().prepareDistanceMeasurementFormat(firstDirSpace.getFormat());
            listener.getContext().prepareDistanceMeasurementFormat(secondDirSpace.getFormat());
			
            helper = new PatternPageHelper(this, this, mediator, mediator);
		}
		
		/// <summary>
		/// Links each input to its caption label. The group boxes and label1's list are linked here
		/// as well.
		/// </summary>
		private void  initUIScheme()
		{
			primitiveList.setCaptionLabel(label1);
			
			firstDir.setCaptionLabel(label2);
			
			secondDir.setCaptionLabel(label6);
			
			secondDirSpace.setCaptionLabel(label7);
			
			firstDirSpace.setCaptionLabel(label3);
			
			firstPatternNo.setCaptionLabel(label10);
			
			secondPatternNo.setCaptionLabel(label11);
		}
		
		/// <summary>
		/// Sends the clicked checkbox's checked state to the matching mediator setter. A source
		/// that matches neither checkbox changes nothing.
		/// </summary>
		private void  patternDirection_checkedChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			insideChange = true;
			if (source.Equals(firstReverseCheck))
				mediator.setReverse1(firstReverseCheck.getChecked());
			if (source.Equals(secondReverseCheck))
				mediator.setReverse2(secondReverseCheck.getChecked());
			insideChange = false;
		}
		
		/// <summary>
		/// Casts the source to IntegerEdit before checking which control it is, so this handler is
		/// only safe for the two count edits it is registered on.
		/// </summary>
		private void  PatternNo_textChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			insideChange = true;
			com.renvonix.engineering.ui.IntegerEdit edit = (com.renvonix.engineering.ui.IntegerEdit) source;
			if (source.Equals(firstPatternNo))
				mediator.setFirstPatternNo(edit.getIntValue());
			if (source.Equals(secondPatternNo))
				mediator.setSecondPatternNo(edit.getIntValue());
			insideChange = false;
		}
		
		/// <summary>
		/// Sends the edited spacing as a double to setFirstDirSpace or setSecondDirSpace, depending
		/// on which edit raised the event.
		/// </summary>
		private void  Space_valueChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			insideChange = true;
			
			if (source.Equals(firstDirSpace))
				mediator.setFirstDirSpace(((com.renvonix.engineering.ui.DistanceEdit) source).getDoubleValue());
			if (source.Equals(secondDirSpace))
				mediator.setSecondDirSpace(((com.renvonix.engineering.ui.DistanceEdit) source).getDoubleValue());
			
			insideChange = false;
		}
		
		/// <summary>
		/// The mediator is told the values are valid only when all four edits hold valid values. A
		/// single invalid count or spacing reports false.
		/// </summary>
		private void  setValidValues()
		{
			if (firstPatternNo.valueIsValid() && secondPatternNo.valueIsValid() && firstDirSpace.valueIsValid() && secondDirSpace.valueIsValid())
			{
				mediator.setValidValues(true);
			}
			else
			{
				mediator.setValidValues(false);
			}
		}

		/// <summary>
		/// Reloads every control from the mediator. setFirstDir() fills the list, and
		/// setFirstPatternNo and setSecondPatternNo then call the bool overloads to enable or
		/// disable the direction controls. setValidValues runs last so that it judges the values
		/// just loaded.
		/// </summary>
		private void  setAll()
		{
			setPrimitiveList();
			setFirstDir();
			setSecondDir();
			setFirstPatternNo();
			setSecondPatternNo();
			setFirstDirSpace();
			setSecondDirSpace();
			
			setValidValues();
		}
		
		/// <summary>
		/// Clears the list and adds one adapted item per element of the mediator's sequence. An
		/// empty sequence leaves the list empty.
		/// </summary>
		private void  setPrimitiveList()
		{
            com.fenvovio.jgl.Sequence primitives = mediator.getPrimitives();
            com.fenvovio.jgl.ForwardIterator it = primitives.start();
            
			primitiveList.removeAll();
			while (!it.atEnd())
			{
				primitiveList.addItem(listener.adaptObject(it.get()));
				it.advance();
			}
		}

        /// <summary>
        /// Loads the first count and enables the first direction and spacing only above 1. For
        /// example, a count of 1 disables both, and a count of 2 enables them.
        /// </summary>
        private void setFirstPatternNo()
        {
            int patternNo = mediator.getFirstPatternNo();
            firstPatternNo.setValue(patternNo);
            setFirstDir(patternNo > 1);
        }

		/// <summary>
		/// Overload that sets the enabled state of both first-direction controls together. Compare
		/// setFirstDir() with no argument, which fills the list.
		/// </summary>
		private void  setFirstDir(bool enable)
		{
			firstDir.setEnabled(enable);
			firstDirSpace.setEnabled(enable);
		}
		
         /// <summary>
         /// The second direction is enabled only when both counts exceed 1. For example, first = 1
         /// and second = 3 gives false, so the second direction stays disabled.
         /// </summary>
         private void setSecondPatternNo()
		{
            int patternNo = mediator.getSecondPatternNo();
			secondPatternNo.setValue(patternNo);
            int firstPatternNumber = mediator.getFirstPatternNo();
            setSecondDir(patternNo > 1 && firstPatternNumber > 1);
		}
		
		private void  setSecondDir(bool enable)
		{
			secondDir.setEnabled(enable);
			secondDirSpace.setEnabled(enable);
		}
		
		/// <summary>
		/// Rebuilds the first direction list. A null direction from the mediator leaves it empty.
		/// </summary>
		private void  setFirstDir()
		{
			firstDir.removeAll();
			System.Object dir = mediator.getFirstDir();
			if (dir != null)
				firstDir.addItem(listener.adaptObject(dir));
		}
		
		/// <summary>
		/// Works the same way as setFirstDir() but for the mediator's second direction.
		/// </summary>
		private void  setSecondDir()
		{
			secondDir.removeAll();
			System.Object dir = mediator.getSecondDir();
			if (dir != null)
				secondDir.addItem(listener.adaptObject(dir));
		}
		
		/// <summary>
		/// Copies the mediator's spacing into the edit. That change can raise Space_valueChanged,
		/// which sends the value back to the mediator.
		/// </summary>
		private void  setFirstDirSpace()
		{
			firstDirSpace.setValue(mediator.getFirstDirSpace());
		}

		private void  setSecondDirSpace()
		{
			secondDirSpace.setValue(mediator.getSecondDirSpace());
		}
		
		/// <summary>
		/// Tells the mediator which input area the user is now working in. Focus on a label or
		/// group box matches no branch and leaves the current area unchanged.
		/// </summary>
		public override void  childGotFocus(com.ms.wfc.ui.Control child)
		{
			base.childGotFocus(child);
			
			if (child == primitiveList)
			{
				mediator.setCurrentInterestArea(LinearPatternMediator.SET_PRIMITIVE_LIST);
			}
			else if (child == firstPatternNo)
			{
				mediator.setCurrentInterestArea(LinearPatternMediator.SET_FIRST_PATTERN_NO);
			}
			else if (child == secondPatternNo)
			{
				mediator.setCurrentInterestArea(LinearPatternMediator.SET_SECOND_PATTERN_NO);
			}
			else if (child == firstDir)
			{
				mediator.setCurrentInterestArea(LinearPatternMediator.SET_FIRST_DIRECTION);
			}
			else if (child == secondDir)
			{
				mediator.setCurrentInterestArea(LinearPatternMediator.SET_SECOND_DIRECTION);
			}
			else if (child == firstDirSpace)
			{
				mediator.setCurrentInterestArea(LinearPatternMediator.SET_FIRST_DIR_SPACE);
			}
			else if (child == secondDirSpace)
			{
				mediator.setCurrentInterestArea(LinearPatternMediator.SET_SECOND_DIR_SPACE);
			}
			
		}
		
		/// <summary>
		/// Asks the mediator to drop every primitive. The list itself is refreshed on the next
		/// helper update.
		/// </summary>
		private void  onClearAllPrimitives(System.Object source, com.ms.wfc.core.Event e)
		{
			mediator.removeAll();
		}
		
		private void  onRemovePrimitives(System.Object source, com.ms.wfc.core.Event e)
		{
			// Gets the source object of each item still unselected in the list and passes them to
			// mediator.selectAll.
			mediator.selectAll(AdapterSelector.getAllSources(primitiveList.getUnselectedItems()));
		}

        /// <summary>
        /// Connects the mediator's updates to the page. The page reference gives it access to the
        /// private setAll.
        /// </summary>
        public class PatternPageHelper : PageHelper
        {
            private LinearPatternPage page;
            public readonly LinearPatternMediator patternMediator;
            /// <summary>
            /// The argument is ignored. An inactive mediator cancels the dialog. Otherwise every
            /// control is reloaded and the OK state is checked again.
            /// </summary>
            public override void updatePageHelper(System.Object argument)
            {
                if (!patternMediator.isActive())
                {
                    processCancel(getDialog());
                }
                else
                {
                    page.setAll();
                    checkDialogOk();
                }
            }
            /// <summary>
            /// The base class receives the owner control and the general mediator, while the typed
            /// mediator is kept here for the activity check.
            /// </summary>
            public PatternPageHelper(LinearPatternPage page, com.ms.wfc.ui.UserControl owner, Mediator baseMediator, LinearPatternMediator patternMediator):base(owner, baseMediator)
            {
                this.page = page;
                this.patternMediator = patternMediator;
            }
        }
    }
}
