/*
 * Builds the dialog page for a rectangular hole pattern: a picture beside three rows of fields for
 * length, width and angle. Each field has a nested EquationDecorator that reads and writes its
 * value through the shared SketchPatternMediator. The page's edits therefore go straight to the
 * mediator's length, width or shape angle. The private constructor creates the controls and sets
 * the mediator's shape to RectangleShape. It then runs initForm, initMediator and initResources in
 * that order. The static show method builds a page and passes it to HoleStandardPage.show,
 * updateDialog refreshes the three decorators, and onDispose detaches them from their edits.
 */
using com.renvonix.design.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.ms.wfc.ui;
using com.ms.com;using System;
using System.ComponentModel;

namespace com.renvonix.engineering.app
{
	public class HoleRectanglePage : HoleStandardPage
	{
		private com.renvonix.engineering.ui.EquationDecorator lengthDecorator;
		private com.renvonix.engineering.ui.EquationDecorator widthDecorator;
		private com.renvonix.engineering.ui.EquationDecorator angleDecorator;
		private com.renvonix.ui.FlatPictureBox pictureBox;
		private com.renvonix.ui.FlatLabel lengthLabel;
		private com.renvonix.engineering.ui.DistanceEdit lengthEdit;
		private com.renvonix.ui.FlatLabel widthLabel;
		private com.renvonix.engineering.ui.DistanceEdit widthEdit;
		private com.renvonix.ui.FlatLabel angleLabel;
		private com.renvonix.engineering.ui.AngleEdit angleEdit;
		private com.renvonix.ui.StandardBrowser owner;

		/// <summary>
		/// Binds the length edit to the mediator: getParameter returns the mediator's length
		/// parameter, and setParameterValue passes the entered value straight to setLength without
		/// converting it here.
		/// </summary>
		public class LengthDecorator : com.renvonix.engineering.ui.EquationDecorator
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private HoleRectanglePage outer;

			public LengthDecorator(HoleRectanglePage outer, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor designEditor, com.renvonix.engineering.ui.MeasurementEdit edit, com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator) : base(designEditor, edit) {
				this.outer = outer;
				// The outer field is assigned before this check, but a null page still makes
				// construction fail with NullReferenceException.
				if (outer == null) throw new NullReferenceException();
				this.sketchPatternMediator = sketchPatternMediator;
			}

			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;
			public override com.renvonix.parametrics.IParameter getParameter()
			{
				com.renvonix.parametrics.IParameter returnObject;
				returnObject = sketchPatternMediator.getLength();
				return returnObject;
			}

			public override void setParameterValue(object value)
			{
				sketchPatternMediator.setLength(value);
			}
		}

		/// <summary>
		/// Same pattern as LengthDecorator, but bound to the mediator's getWidth and setWidth.
		/// </summary>
		public class WidthDecorator : com.renvonix.engineering.ui.EquationDecorator
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private HoleRectanglePage outer;

			public WidthDecorator(HoleRectanglePage outer, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor designEditor, com.renvonix.engineering.ui.MeasurementEdit edit, com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator) : base(designEditor, edit) {
				this.outer = outer;
				if (outer == null) throw new NullReferenceException();
				this.sketchPatternMediator = sketchPatternMediator;
			}

			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;
			public override com.renvonix.parametrics.IParameter getParameter()
			{
				com.renvonix.parametrics.IParameter returnObject;
				returnObject = sketchPatternMediator.getWidth();
				return returnObject;
			}

			public override void setParameterValue(object value)
			{
				sketchPatternMediator.setWidth(value);
			}
		}

		/// <summary>
		/// Same pattern again, but bound to the mediator's shape angle through getShapeAngle and
		/// setShapeAngle.
		/// </summary>
		public class AngleDecorator : com.renvonix.engineering.ui.EquationDecorator
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private HoleRectanglePage outer;

			public AngleDecorator(HoleRectanglePage outer, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor designEditor, com.renvonix.engineering.ui.MeasurementEdit edit, com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator) : base(designEditor, edit) {
				this.outer = outer;
				if (outer == null) throw new NullReferenceException();
				this.sketchPatternMediator = sketchPatternMediator;
			}

			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;
			public override com.renvonix.parametrics.IParameter getParameter()
			{
				com.renvonix.parametrics.IParameter returnObject;
				returnObject = sketchPatternMediator.getShapeAngle();
				return returnObject;
			}

			public override void setParameterValue(object value)
			{
				sketchPatternMediator.setShapeAngle(value);
			}
		}

		/// <summary>
		/// Private, so pages are built only through show. The edits are created first because
		/// setContext, initForm and the decorators made in initMediator all use them.
		/// </summary>
		private HoleRectanglePage(com.renvonix.ui.StandardBrowser owner, BlockListener listener, com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator) : base(owner, listener, sketchPatternMediator) {
			pictureBox = new com.renvonix.ui.FlatPictureBox();
			lengthLabel = new com.renvonix.ui.FlatLabel();
			lengthEdit = new com.renvonix.engineering.ui.DistanceEdit();
			widthLabel = new com.renvonix.ui.FlatLabel();
			widthEdit = new com.renvonix.engineering.ui.DistanceEdit();
			angleLabel = new com.renvonix.ui.FlatLabel();
			angleEdit = new com.renvonix.engineering.ui.AngleEdit();
			sketchPatternMediator.setShape(java.lang.Class.FromType(typeof(RectangleShape)));
			this.setLocalizationMode(2);
			this.owner = owner;
			this.listener = listener;
			this.sketchPatternMediator = sketchPatternMediator;
			// All three edits share the listener's context, so listener must not be null here.
			lengthEdit.setContext(listener.getContext());
			widthEdit.setContext(listener.getContext());
			angleEdit.setContext(listener.getContext());
			initForm();
			initMediator(sketchPatternMediator);
			initResources();
			setHelpID("HoleStandard_Rectangle");
			setLayout(0);
		}

		/// <summary>
		/// Base disposal runs first, then each decorator's buddy is cleared. This relies on
		/// initMediator having created all three decorators, which happens in every constructed
		/// page.
		/// </summary>
		public override void onDispose(com.ms.wfc.core.Event @event) {
			base.onDispose(@event);
			lengthDecorator.setBuddy(null);
			widthDecorator.setBuddy(null);
			angleDecorator.setBuddy(null);
		}

		/// <summary>
		/// Takes the mediator from the context, so the page's decorators and HoleStandardPage.show
		/// work on the same SketchPatternMediator instance.
		/// </summary>
		public static void show(com.renvonix.ui.StandardBrowser owner, BlockListener listener, com.renvonix.engineering.client.BlockDefinitionContext context, bool isEditing) {
			HoleStandardPage.show(new HoleRectanglePage(owner, listener, context.getSketchPatternMediator()), owner, listener, context, isEditing);
		}

		private void initMediator(com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator) {
			this.sketchPatternMediator = sketchPatternMediator;
			sketchPatternMediator.setShape(java.lang.Class.FromType(typeof(RectangleShape)));
			// owner is cast through object to DesignEditor. If the browser passed in is not a
			// DesignEditor at runtime, this line throws InvalidCastException and the page is never
			// completed.
			lengthDecorator = new LengthDecorator(this, (DesignEditor)(object)owner, lengthEdit, sketchPatternMediator);
			lengthDecorator.setControlID("holeRectangle_lengthDecorator");
			widthDecorator = new WidthDecorator(this, (DesignEditor)(object)owner, widthEdit, sketchPatternMediator);
			widthDecorator.setControlID("holeRectangle_widthDecorator");
			angleDecorator = new AngleDecorator(this, (DesignEditor)(object)owner, angleEdit, sketchPatternMediator);
			angleDecorator.setControlID("holeRectangle_angleDecorator");
			// Runs only after all three decorators exist, so anything it triggers can reach them.
			updateStandardHoleDialog();
		}

		/// <summary>
		/// Resets the decorators in length, width, angle order. It depends on initMediator having
		/// already created them.
		/// </summary>
		public override void updateDialog() {
			lengthDecorator.resetValue();
			widthDecorator.resetValue();
			angleDecorator.resetValue();
		}

		/// <summary>
		/// Runs after initForm, so each caption is linked to a label that already has its localized
		/// text and position.
		/// </summary>
		private void initResources() {
			pictureBox.setImage(getTransparentBitmap("HOLE_RECTANGLE_BMP"));
			lengthEdit.setCaptionLabel(lengthLabel);
			widthEdit.setCaptionLabel(widthLabel);
			angleEdit.setCaptionLabel(angleLabel);
		}

		/// <summary>
		/// Lays out a 120 by 120 picture at the left and three label and edit rows. Labels sit at x
		/// 150 and edits at x 270, with rows 40 pixels apart at y 20, 60 and 100. Tab indices 1 to
		/// 7 follow that order, and only the edits keep tab stops.
		/// </summary>
		private void initForm() {
			this.setText(LString.getLocalizedString("HoleStandard_Rectangle"));
			pictureBox.setLocation(new Point(8, 10));
			pictureBox.setSize(new Point(120, 120));
			pictureBox.setBorderStyle(0);
			pictureBox.setTabIndex(1);
			pictureBox.setTabStop(false);
			pictureBox.setText("");
			pictureBox.setSizeMode(2);
			lengthLabel.setControlID("holeRectangle_LengthLabel");
			lengthLabel.setLocation(new Point(150, 20));
			lengthLabel.setSize(new Point(100, 30));
			lengthLabel.setTabIndex(2);
			lengthLabel.setTabStop(false);
			lengthLabel.setText(LString.getLocalizedString("DLG_HoleStandard_XL"));
			lengthLabel.setVisible(true);
			lengthLabel.setTextAlign(4);
			lengthEdit.setControlID("holeRectangle_LengthEdit");
			lengthEdit.setBackColor(Color.CONTROL);
			lengthEdit.setCursor(Cursor.DEFAULT);
			lengthEdit.setLocation(new Point(270, 20));
			lengthEdit.setSize(new Point(80, 20));
			lengthEdit.setTabIndex(3);
			lengthEdit.setText("");
			lengthEdit.setSpinnerWidth(16);
			lengthEdit.setVisible(true);
			lengthEdit.setValue(0d);
			widthLabel.setControlID("holeRectangle_WidthLabel");
			widthLabel.setLocation(new Point(150, 60));
			widthLabel.setSize(new Point(100, 30));
			widthLabel.setTabIndex(4);
			widthLabel.setTabStop(false);
			widthLabel.setText(LString.getLocalizedString("DLG_HoleStandard_YL"));
			widthLabel.setVisible(true);
			widthLabel.setTextAlign(4);
			widthEdit.setControlID("holeRectangle_WidthEdit");
			widthEdit.setBackColor(Color.CONTROL);
			widthEdit.setCursor(Cursor.DEFAULT);
			widthEdit.setLocation(new Point(270, 60));
			widthEdit.setSize(new Point(80, 20));
			widthEdit.setTabIndex(5);
			widthEdit.setText("");
			widthEdit.setSpinnerWidth(16);
			widthEdit.setVisible(true);
			widthEdit.setValue(0d);
			angleLabel.setControlID("holeRectangle_AngleLabel");
			angleLabel.setLocation(new Point(150, 100));
			angleLabel.setSize(new Point(100, 30));
			angleLabel.setTabIndex(6);
			angleLabel.setTabStop(false);
			angleLabel.setText(LString.getLocalizedString("DLG_HoleStandard_A"));
			angleLabel.setVisible(true);
			angleLabel.setTextAlign(4);
			angleEdit.setControlID("holeRectangle_AngleEdit");
			angleEdit.setBackColor(Color.CONTROL);
			angleEdit.setCursor(Cursor.DEFAULT);
			angleEdit.setLocation(new Point(270, 100));
			angleEdit.setSize(new Point(80, 20));
			angleEdit.setTabIndex(7);
			angleEdit.setText("");
			angleEdit.setSpinnerWidth(16);
			angleEdit.setVisible(true);
			angleEdit.setValue(0d);
			// Hands all seven controls to the base page in the same order as their tab indices.
			setNewControls(new Control[] {
				pictureBox,
				lengthLabel,
				lengthEdit,
				widthLabel,
				widthEdit,
				angleLabel,
				angleEdit
			});
		}
	}
}
