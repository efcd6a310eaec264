/*
 * Edits a circular feature pattern: it builds a fixed layout of lists, edits and buttons, then
 * keeps them in step with the FeatureCircularPatternMediator taken from the owner's context. User
 * actions write straight into the mediator, while the nested PatternPageHelper's updatePageHelper
 * either cancels the dialog when the mediator is inactive or calls populateDialog to reload every
 * control from the mediator. The insideChange flag is shared by both directions, so a reload is
 * skipped while a handler is writing, and radio events raised by a reload are ignored. Two
 * EquationDecorator subclasses bind the spacing and count edits to mediator parameters. The
 * constructor's order (contexts, layout, resources, mediator) must hold, because the decorators
 * and helper wrap controls and a mediator that must already exist.
 */
using System;
using com.renvonix.utils;
using com.renvonix.design.client;
using com.renvonix.executive.locale;
using com.renvonix.engineering.ui;
using com.renvonix.ui;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Summary description for FeatureCircularPatternPage.
	/// </summary>
	public class FeatureCircularPatternPage : StandardPage
	{
		/// <summary>
		/// Editor that supplies the context (and so the mediator), the adapter selector used to
		/// show features as list items, and the parent for the dialog.
		/// </summary>
		private DesignEditor owner;

		FlatLabel featureLabel = new FlatLabel();
		IconListBox featureList = new IconListBox();
		FlatLabel numberLabel = new FlatLabel();
		IntegerEdit patternNoEdit = new IntegerEdit();
		FlatGroupBox angleGroupBox = new FlatGroupBox();
		FlatPictureBox includedAnglePictureBox = new FlatPictureBox();
		FlatRadioButton includedAngleRadioButton = new FlatRadioButton();
		FlatPictureBox revolutionAnglePictureBox = new FlatPictureBox();
		FlatRadioButton revolutionAngleRadioButton = new FlatRadioButton();
		AngleEdit spacingEdit = new AngleEdit();
		FlatCheckBox reverseCheck = new FlatCheckBox();
		FlatLabel axisLabel = new FlatLabel();
		IconListBox rotationAxisList = new IconListBox();
		FlatCheckBox patternGeometryCheckBox = new FlatCheckBox();
		FlatEdit nameEdit = new FlatEdit();
		FlatLabel nameLabel = new FlatLabel();

		private FeatureCircularPatternMediator mediator;
		/// <summary>
		/// True while a handler writes to the mediator or while populateDialog writes to the
		/// controls; populateDialog returns at once when it is set, and onAngleRadioChanged ignores
		/// events raised while it is set.
		/// </summary>
		private bool insideChange = false;
		private PageHelper helper;

		/// <summary>
		/// Bind spacingEdit and patternNoEdit to the mediator's spacing and count parameters;
		/// populateDialog calls their resetValue to reload both edits.
		/// </summary>
		EquationDecorator spacingDecorator;
		EquationDecorator patternNoDecorator;

		public FeatureCircularPatternPage(com.renvonix.design.app.DesignEditor owner) : base()
		{
			setLocalizationMode(2);
			this.owner = owner;

			// Both edits get the context before initForm lays them out and before initMediator
			// wraps them in decorators.
			spacingEdit.setContext(owner.getContext());
			patternNoEdit.setContext(owner.getContext());

			initForm();
			initResources();
			initMediator();

			this.setHelpID("Feature_Circular_Pattern");
			this.setLayout(0);
		}

		/// <summary>
		/// Tells the mediator which list or check box now has focus, so later picks go to that
		/// area; focus on any other child leaves the current area as it was.
		/// </summary>
		public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);

			if (child == featureList)
			{
				mediator.setCurrentInterestArea(FeaturePatternMediator.FEATURE);
			}
			
			if (child == rotationAxisList)
			{
				mediator.setCurrentInterestArea(FeatureCircularPatternMediator.ROTATION_AXIS);
			}

			if (child == patternGeometryCheckBox)
			{
				mediator.setCurrentInterestArea(FeaturePatternMediator.PATTERN_GEOMETRY);
			}
		}

		public override void showPage()
		{
			// A null or empty name is replaced with an indexed name built from the localized base
			// text before the page is shown.
			if(mediator.getName() == null || mediator.getName() == "")
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("FEATURE_PATTERN")));
			PageHelper.showPageInDialog(owner, this, helper);
			// Passing null runs a full reload through PatternPageHelper.updatePageHelper once the
			// page is in its dialog.
			helper.updatePageHelper(null);
		}
		#region helpers

		private void initMediator()
		{
			// The mediator is shared through the owner's context, so the decorators and helper
			// below must be built after it is fetched.
			mediator = owner.getContext().getFeatureCircularPatternMediator();

			spacingDecorator = new SpacingDecorator(this, owner, spacingEdit);
			spacingDecorator.setControlID("spacingDecorator");

			patternNoDecorator = new PatternNoDecorator(this, owner, patternNoEdit);
			patternNoDecorator.setControlID("patternNoDecorator");

			// The page is passed twice: once so the helper can reach the mediator and
			// populateDialog, once as the page the base helper shows.
			this.helper = new PatternPageHelper(this, this, mediator);
		}


		private void initResources()
		{
			featureList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			rotationAxisList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

			// Caption labels pair each input with the label text set in initForm.
			nameEdit.setCaptionLabel(nameLabel);
			featureList.setCaptionLabel(featureLabel);
			rotationAxisList.setCaptionLabel(axisLabel);
			patternNoEdit.setCaptionLabel(numberLabel);
		}

		/// <summary>
		/// Empties the list first, then the mediator's feature set, so the list shows nothing that
		/// the mediator still holds.
		/// </summary>
		private void onClearAllItems(object sender, Event e)
		{
			featureList.removeAll();

			mediator.clearAllFeatures();
		}

		private void onPatternGeometryCheckChanged(Object source, Event e)
		{
			insideChange = true;
			// The new state is read from the sender rather than from the field, which is the same
			// check box here.
			mediator.setPatternGeometry(((FlatCheckBox)(source)).getChecked());
			insideChange = false;
		}

		private void onTextChangeForName(object sender, Event e)
		{
			// The name is written while holding the mediator's monitor, so it is set as one step
			// against other code locking the same object.
			lock (mediator)
			{
				insideChange = true;
				mediator.setName(nameEdit.getText());
				insideChange = false;
			}
		}
		
		/// <summary>
		/// Removes every selected entry, from the last up, so the indices still to come keep
		/// their place; the index into the mediator's feature sequence assumes the list shows the
		/// features in the same order. Nothing is done when no entry is selected.
		/// </summary>
		private void onRemoveItems(object sender, Event e)
		{
			com.fenvovio.jgl.Sequence sequence = mediator.getFeatures();
			int[] selected = featureList.getSelectedIndices();

			if (selected.Length > 0)
			{
				// Example: with selected indices [0, 2] over features A, B, C, C is removed first
				// and then A, leaving B; removing A first would shift C to index 1 and index 2
				// would then point past the end.
				for (int k = selected.Length - 1; k >= 0; k--)
					sequence.remove(sequence.at(selected[k]));
				mediator.removeSelectedFeature(sequence);
			}
		}

		/// <summary>
		/// Writes the reverse flag straight to the mediator; insideChange is set meanwhile so
		/// populateDialog does not run during the write.
		/// </summary>
		private void reverseChanged(Object source, Event e)
		{
			insideChange = true;
			mediator.setReverse(((FlatCheckBox)(source)).getChecked());
			insideChange = false;
		}

		/// <summary>
		/// Acts only when an axis entry is selected; the list holds at most one entry, because
		/// setRotationAxis adds no more than one.
		/// </summary>
		private void onRemoveAxis(object sender, Event e)
		{
			if (rotationAxisList.getSelectedItem() != null)
			{
				rotationAxisList.removeAll();
				mediator.clearAxis();
				mediator.selectAll(AdapterSelector.getAllSources(rotationAxisList.getUnselectedItems()));
			}
		}

		/// <summary>
		/// Only the button that becomes checked writes to the mediator, so one click that checks
		/// one button and unchecks the other gives one write; events raised by populateDialog are
		/// ignored through insideChange.
		/// </summary>
		private void onAngleRadioChanged(object sender, Event e)
		{
			if (insideChange)
				return;
			if (sender == includedAngleRadioButton)
			{
				if (includedAngleRadioButton.getChecked())
				{
					mediator.setUseCompleteRevolution(false);
				}
			}
			else if (sender == revolutionAngleRadioButton)
			{
				if (revolutionAngleRadioButton.getChecked())
				{
					mediator.setUseCompleteRevolution(true);
				}
			}
		}

		/// <summary>
		/// Same steps as onRemoveAxis, but without needing a selected entry first.
		/// </summary>
		private void onClearAllAxis(object sender, Event e)
		{
			rotationAxisList.removeAll();
			mediator.clearAxis();
			mediator.selectAll(AdapterSelector.getAllSources(rotationAxisList.getUnselectedItems()));
		}

		/// <summary>
		/// Reloads every control from the mediator; insideChange stays set for the whole pass so
		/// handlers fired by these writes do not send values back.
		/// </summary>
		private void populateDialog()
		{
			if (!insideChange)
			{
				insideChange = true;
				setFeatureList();
				patternGeometryCheckBox.setChecked(mediator.getPatternGeometry());
				setRotationAxis();
				patternNoDecorator.resetValue();
				this.setReverse();
				spacingDecorator.resetValue();
				bool useRevolution = mediator.getUseCompleteRevolution();
				// Spacing can be typed only when the included angle is chosen; a complete
				// revolution turns the edit off.
				spacingEdit.setEnabled(!useRevolution);
				// Buttons are only changed when they differ: with useRevolution true and the
				// included button checked, included is set false and revolution set true; if both
				// already match, neither is touched.
				if (includedAngleRadioButton.getChecked() == useRevolution)
					includedAngleRadioButton.setChecked(!useRevolution);

				if (revolutionAngleRadioButton.getChecked() != useRevolution)
					revolutionAngleRadioButton.setChecked(useRevolution);

				setOperationName();
				insideChange = false;
			}
		}



		/// <summary>
		/// Rebuilds the list in the mediator's sequence order, which onRemoveItems depends on when
		/// it maps list indices back to features.
		/// </summary>
		void setFeatureList()
		{
			com.fenvovio.jgl.Sequence selectFeatures = mediator.getFeatures();
			featureList.removeAll();

			com.fenvovio.jgl.ForwardIterator iter = selectFeatures.start();
			while (!iter.atEnd())
			{
				featureList.addItem(owner.getAdapterSelector().forceAdapter(iter.get()));
				iter.advance();
			}
		}

		void setOperationName()
		{
			this.nameEdit.setText(mediator.getName());
		}

		/// <summary>
		/// Shows the mediator's axis as one text entry, or leaves the list empty when there is no
		/// axis.
		/// </summary>
		void setRotationAxis()
		{
			rotationAxisList.removeAll();

			Object axisFeature = mediator.getAxisInstance();

			if (axisFeature != null)
			{
				rotationAxisList.addItem(owner.getAdapterSelector().getAdapter(axisFeature).getText());
			}
		}

		void setReverse()
		{
			reverseCheck.setChecked(mediator.isReverse());
		}

		#endregion helpers
		/// <summary>
		/// Loads a localized image as a Bitmap and makes its white pixels transparent so the icon
		/// blends with the group box; the cast assumes the image really is a Bitmap.
		/// </summary>
		static Bitmap getTransparentBitmap(string bitmapName)
		{
			Bitmap bmp = (Bitmap)LImage.getLocalizedImage(bitmapName);
			bmp.setTransparentColor(Color.WHITE);
			bmp.setTransparent(true);
			return bmp;
		}

		#region init form

		/// <summary>
		/// Required field for the Win32 Forms Designer. It ensures the correct initialization
		/// of the Designer. Do not modify this method's contents; always recreate it using
		/// the Designer.
		/// </summary>
		private Container components = new Container();

		/// <summary>
		/// Initialize the form.  Note that it is usually a mistake to modify this
		/// code manually; the Forms Designer expects to have full control over its
		/// contents.
		/// </summary>
		private void initForm()
		{
			this.setSize(new Point(193, 320));
			this.setText(LString.getLocalizedString("Feature_Circular_Pattern"));

			this.featureLabel.setControlID("featureLabel");
			this.featureLabel.setLocation(new Point(8, 2));
			this.featureLabel.setSize(new Point(130, 16));
			this.featureLabel.setTabIndex(0);
			this.featureLabel.setTabStop(false);
			this.featureLabel.setText(LString.getLocalizedString("RENVONIX_FEATURES_TO_PATTERN"));
			this.featureLabel.setTextAlign(17);

			this.featureList.setControlID("featureList");
			this.featureList.setLocation(new Point(8, 22));
			this.featureList.setSize(new Point(180, 105));
			this.featureList.setTabIndex(1);
			this.featureList.setText("");
			// Extended multi-selection lets several features be picked at once, which
			// onRemoveItems handles by index.
			this.featureList.setSelectionMode(SelectionMode.MULTI_EXTENDED);
			this.featureList.setUseTabStops(true);
			this.featureList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
			this.featureList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));

			this.numberLabel.setControlID("numberLabel");
			this.numberLabel.setLocation(new Point(8, 126));
			this.numberLabel.setSize(new Point(47, 20));
			this.numberLabel.setTabIndex(5);
			this.numberLabel.setTabStop(false);
			this.numberLabel.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_537"));
			this.numberLabel.setTextAlign(17);

			this.patternNoEdit.setControlID("patternNoEdit");
			this.patternNoEdit.setLocation(new Point(58, 122));
			this.patternNoEdit.setSize(new Point(127, 20));
			this.patternNoEdit.setTabIndex(6);
			// Placeholder count; the decorator's resetValue in populateDialog replaces it with the
			// mediator's value.
			this.patternNoEdit.setText("1");
			this.patternNoEdit.setShowFormatted(true);

			this.angleGroupBox.setControlID("angleGroupBox");
			this.angleGroupBox.setLocation(new Point(8, 146));
			this.angleGroupBox.setSize(new Point(178, 94));
			this.angleGroupBox.setTabIndex(3);
			this.angleGroupBox.setTabStop(false);
			this.angleGroupBox.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_ANGLE"));

			this.includedAnglePictureBox.setControlID("includedAnglePictureBox");
			this.includedAnglePictureBox.setLocation(new Point(40, 16));
			this.includedAnglePictureBox.setSize(new Point(30, 25));
			this.includedAnglePictureBox.setTabIndex(6);
			this.includedAnglePictureBox.setTabStop(false);
			this.includedAnglePictureBox.setText("");
			this.includedAnglePictureBox.setImage(getTransparentBitmap("INCLUDED_ANGLE"));
			// The picture boxes are disabled and only show icons beside the radio buttons.
			this.includedAnglePictureBox.setEnabled(false);

			this.includedAngleRadioButton.setControlID("includedAngleRadioButton");
			this.includedAngleRadioButton.setLocation(new Point(70, 20));
			this.includedAngleRadioButton.setSize(new Point(20, 20));
			this.includedAngleRadioButton.setTabIndex(0);
			this.includedAngleRadioButton.setTabStop(true);
			// Included angle starts checked; populateDialog then sets both buttons to match the
			// mediator.
			this.includedAngleRadioButton.setChecked(true);
			this.includedAngleRadioButton.setText("");
			this.includedAngleRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAngleRadioChanged"));

			this.revolutionAnglePictureBox.setControlID("revolutionAnglePictureBox");
			this.revolutionAnglePictureBox.setLocation(new Point(95, 16));
			this.revolutionAnglePictureBox.setSize(new Point(30, 27));
			this.revolutionAnglePictureBox.setTabIndex(6);
			this.revolutionAnglePictureBox.setTabStop(false);
			this.revolutionAnglePictureBox.setText("");
			this.revolutionAnglePictureBox.setImage(getTransparentBitmap("REVOLUTION_ANGLE"));
			this.revolutionAnglePictureBox.setEnabled(false);

			this.revolutionAngleRadioButton.setControlID("revolutionAngleRadioButton");
			this.revolutionAngleRadioButton.setLocation(new Point(124, 20));
			this.revolutionAngleRadioButton.setSize(new Point(20, 20));
			this.revolutionAngleRadioButton.setTabIndex(1);
			this.revolutionAngleRadioButton.setTabStop(true);
			this.revolutionAngleRadioButton.setChecked(false);
			this.revolutionAngleRadioButton.setText("");
			this.revolutionAngleRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAngleRadioChanged"));

			this.spacingEdit.setControlID("spacingEdit");
			this.spacingEdit.setBackColor(Color.CONTROL);
			this.spacingEdit.setLocation(new Point(10, 44));
			this.spacingEdit.setSize(new Point(157, 20));
			this.spacingEdit.setTabIndex(8);

			this.reverseCheck.setControlID("reverseCheck");
			this.reverseCheck.setLocation(new Point(10, 66));
			this.reverseCheck.setSize(new Point(115, 23));
			this.reverseCheck.setTabIndex(9);
			this.reverseCheck.setText(LString.getLocalizedString("DLG_FeatureCircularPatternPage_526"));
			this.reverseCheck.setChecked(false);
			this.reverseCheck.setThreeState(false);
			this.reverseCheck.setCheckState(0);
			this.reverseCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "reverseChanged"));

			this.axisLabel.setControlID("axisLabel");
			this.axisLabel.setLocation(new Point(8, 251));
			this.axisLabel.setSize(new Point(50, 16));
			this.axisLabel.setTabIndex(3);
			this.axisLabel.setTabStop(false);
			this.axisLabel.setText(LString.getLocalizedString("RENVONIX_CENTER"));
			this.axisLabel.setTextAlign(17);

			this.rotationAxisList.setControlID("rotationAxisList");
			this.rotationAxisList.setLocation(new Point(58, 249));
			this.rotationAxisList.setSize(new Point(128, 20));
			this.rotationAxisList.setTabIndex(4);
			this.rotationAxisList.setText("");
			this.rotationAxisList.setUseTabStops(true);
			this.rotationAxisList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveAxis"));
			this.rotationAxisList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllAxis"));

			this.patternGeometryCheckBox.setControlID("patternGeometryCheckBox");
			this.patternGeometryCheckBox.setLocation(new Point(58, 268));
			this.patternGeometryCheckBox.setSize(new Point(120, 22));
			this.patternGeometryCheckBox.setTabIndex(2);
			this.patternGeometryCheckBox.setText(LString.getLocalizedString("RENVONIX_PATTERN_GEOMETRY"));
			this.patternGeometryCheckBox.setChecked(true);
			this.patternGeometryCheckBox.setThreeState(false);
			this.patternGeometryCheckBox.setCheckState(0);
			// Wired to click rather than checked-changed, unlike reverseCheck.
			this.patternGeometryCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onPatternGeometryCheckChanged"));

			this.nameLabel.setControlID("nameLabel");
			this.nameLabel.setLocation(new Point(8, 301));
			this.nameLabel.setSize(new Point(46, 20));
			this.nameLabel.setTabIndex(10);
			this.nameLabel.setTabStop(false);
			this.nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
			this.nameLabel.setTextAlign(17);

			this.nameEdit.setControlID("nameEdit");
			this.nameEdit.setLocation(new Point(58, 299));
			this.nameEdit.setSize(new Point(130, 20));
			this.nameEdit.setTabIndex(11);
			this.nameEdit.setText("");
			this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForName"));

			// Only top-level controls are listed here; the angle controls belong to angleGroupBox
			// below, so their locations are measured inside the group box.
			this.setNewControls(new Control[] {
					this.featureLabel,
					this.featureList,
					this.numberLabel,
					this.patternNoEdit,
					this.angleGroupBox,
					this.axisLabel,
					this.rotationAxisList,
					this.patternGeometryCheckBox,
					this.nameLabel,
					this.nameEdit});
			this.angleGroupBox.setNewControls(new Control[] {
							   this.includedAnglePictureBox,
							   this.includedAngleRadioButton,
							   this.revolutionAnglePictureBox,
							   this.revolutionAngleRadioButton,
							   this.spacingEdit,
							   this.reverseCheck});
		}

		#endregion

		/// <summary>
		/// Connects dialog refreshes to this page: either closes the dialog or reloads the controls
		/// and checks whether OK may be enabled.
		/// </summary>
		public class PatternPageHelper :  PageHelper
		{
			private FeatureCircularPatternPage outer;

			public override void updatePageHelper(object argument)
			{
				// An inactive mediator means there is no pattern left to edit, so the dialog is
				// cancelled rather than reloaded.
				if (!this.outer.mediator.isActive())
				{
					processCancel(getDialog());
				}
				else
				{
					this.outer.populateDialog();
					this.checkDialogOk();
				}
			}

			public PatternPageHelper(FeatureCircularPatternPage outer, UserControl page, Mediator pageMediator): base(page, pageMediator)
			{
				this.outer = outer;
			}
		}

		/// <summary>
		/// Gives the base decorator the mediator's spacing parameter to show in spacingEdit and
		/// sends edited values back through setSpacing.
		/// </summary>
		public class SpacingDecorator :  EquationDecorator
		{
			private FeatureCircularPatternPage outer;

			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return this.outer.mediator.getSpacing();
			}
			
			public override void  setParameterValue(object value)
			{
				outer.mediator.setSpacing(value);
			}
			
			public SpacingDecorator(FeatureCircularPatternPage outer, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit):base(editor, edit)
			{
				this.outer = outer;
			}
		}

		/// <summary>
		/// Same binding as SpacingDecorator, but for the pattern count shown in patternNoEdit,
		/// through getPatternNo and setPatternNo.
		/// </summary>
		public class PatternNoDecorator :  EquationDecorator
		{
			private FeatureCircularPatternPage outer;

			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return this.outer.mediator.getPatternNo();
			}
			
			public override void  setParameterValue(object value)
			{
				this.outer.mediator.setPatternNo(value);
			}
			
			public PatternNoDecorator(FeatureCircularPatternPage outer, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit):base(editor, edit)
			{
				this.outer = outer;
			}
		}
	}
}
