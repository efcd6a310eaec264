/*
 * Builds a hole-standard dialog page for a rectangle with rounded corners: a preview picture plus
 * four labelled edits for length, width, corner radius and angle. The constructor lays out the
 * controls, then binds each edit to a nested EquationDecorator subclass that reads and writes one
 * parameter of the SketchPatternMediator, then attaches caption labels and the bitmap. The page
 * and all four decorators hold the same mediator instance, which the static show method takes from
 * the block definition context. Disposal runs the base disposal, then clears each decorator's
 * buddy.
 */
using System.ComponentModel;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.parametrics;
using com.renvonix.design.app;
using com.renvonix.ui;
using java.lang;
using com.renvonix.executive.locale;
namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Derives from HoleStandardPage, which supplies the listener and sketchPatternMediator fields
	/// assigned here, the show overload and updateStandardHoleDialog.
	/// </summary>
	public class HoleRectangleWithRCornerPage : HoleStandardPage
	{

		private StandardBrowser owner;
		/// <summary>
		/// One decorator per edit; all four are created in initMediator, so they stay null until
		/// the constructor reaches that call.
		/// </summary>
		private EquationDecorator lengthDecorator;
		private EquationDecorator widthDecorator;
		private EquationDecorator radiusDecorator;
		private EquationDecorator angleDecorator;
		private FlatPictureBox pictureBox;
		private FlatLabel lengthLabel;
		private DistanceEdit lengthEdit;
		private FlatLabel widthLabel;
		private DistanceEdit widthEdit;
		private FlatLabel radiusLabel;
		private DistanceEdit radiusEdit;
		private FlatLabel angleLabel;
		private AngleEdit angleEdit;

		/// <summary>
		/// Private, so pages are built only through the static show method. The steps run in order:
		/// edits first get the listener's context, initForm places the controls, initMediator needs
		/// those edit instances to bind its decorators, and initResources then links the caption
		/// labels.
		/// </summary>
		private HoleRectangleWithRCornerPage(StandardBrowser owner, BlockListener listener, SketchPatternMediator sketchPatternMediator) : base(owner, listener, sketchPatternMediator)
		{
			this.pictureBox = new FlatPictureBox();
			this.lengthLabel = new FlatLabel();
			this.lengthEdit = new DistanceEdit();
			this.widthLabel = new FlatLabel();
			this.widthEdit = new DistanceEdit();
			this.radiusLabel = new FlatLabel();
			this.radiusEdit = new DistanceEdit();
			this.angleLabel = new FlatLabel();
			this.angleEdit = new AngleEdit();
			// Selects the rounded-corner rectangle shape on the mediator before any decorator is
			// bound to it.
			sketchPatternMediator.setShape(Class.FromType(typeof(RectangleWithRCornerShape)));
			setLocalizationMode(2);
			this.owner = owner;
			// These assign fields inherited from HoleStandardPage.
			this.listener = listener;
			this.sketchPatternMediator = sketchPatternMediator;
			lengthEdit.setContext(listener.getContext());
			widthEdit.setContext(listener.getContext());
			radiusEdit.setContext(listener.getContext());
			angleEdit.setContext(listener.getContext());
			this.initForm();
			this.initMediator(sketchPatternMediator);
			this.initResources();
			setHelpID("HoleStandard_RectangleWithR");
			setLayout(0);
		}

		/// <summary>
		/// Relies on initMediator having run; otherwise the decorators are null and clearing a
		/// buddy throws NullReferenceException.
		/// </summary>
		public override void onDispose(Event event_Renamed)
		{
			base.onDispose(event_Renamed);
			this.lengthDecorator.setBuddy(null);
			this.widthDecorator.setBuddy(null);
			this.radiusDecorator.setBuddy(null);
			this.angleDecorator.setBuddy(null);
		}

		/// <summary>
		/// Builds a page around the context's mediator, then passes it with the same arguments to
		/// the inherited show overload.
		/// </summary>
		public static void  show(StandardBrowser owner, BlockListener listener, BlockDefinitionContext context, bool isEditing)
		{
			show(new HoleRectangleWithRCornerPage(owner, listener, context.getSketchPatternMediator()), owner, listener, context, isEditing);
		}

		private void  initMediator(SketchPatternMediator sketchPatternMediator)
		{
			this.sketchPatternMediator = sketchPatternMediator;
			sketchPatternMediator.setShape(Class.FromType(typeof(RectangleWithRCornerShape)));
			// The double cast through object compiles whatever owner's static type is, but throws
			// InvalidCastException at run time if owner is not a DesignEditor.
			this.lengthDecorator = new LengthDecorator(this, (DesignEditor)(object)owner, lengthEdit, sketchPatternMediator);
			this.lengthDecorator.setControlID("holeRCorner_lengthDecorator");
			this.widthDecorator = new WidthDecorator(this, (DesignEditor)(object)owner, widthEdit, sketchPatternMediator);
			this.widthDecorator.setControlID("holeRCorner_widthDecorator");
			this.radiusDecorator = new RadiusDecorator(this, (DesignEditor)(object)owner, radiusEdit, sketchPatternMediator);
			this.radiusDecorator.setControlID("holeRCorner_radiusDecorator");
			this.angleDecorator = new AngleDecorator(this, (DesignEditor)(object)owner, angleEdit, sketchPatternMediator);
			this.angleDecorator.setControlID("holeRCorner_angleDecorator");
			// Runs only after all four decorators are assigned.
			updateStandardHoleDialog();
		}

		/// <summary>
		/// Asks each decorator to reset its value; each decorator's getParameter reads the matching
		/// mediator parameter.
		/// </summary>
		public override void  updateDialog()
		{
			this.lengthDecorator.resetValue();
			this.widthDecorator.resetValue();
			this.radiusDecorator.resetValue();
			this.angleDecorator.resetValue();
		}

		private void  initResources()
		{
			this.pictureBox.setImage(getTransparentBitmap("HOLE_RECTANGLEWITHR_BMP"));
			// Pairs each edit with the label placed beside it in initForm.
			this.lengthEdit.setCaptionLabel(lengthLabel);
			this.widthEdit.setCaptionLabel(widthLabel);
			this.radiusEdit.setCaptionLabel(radiusLabel);
			this.angleEdit.setCaptionLabel(angleLabel);
		}

		private void  initForm()
		{
			// Layout: a 120 by 120 picture on the left, labels at x=150 and edits at x=270, in
			// rows 40 pixels apart at y=10, 50, 90 and 130. Tab indexes run 1 to 9 in the same
			// order; the picture and labels are not tab stops.
			this.setText(LString.getLocalizedString("HoleStandard_RectangleWithR"));
			this.pictureBox.setLocation(new Point(8, 10));
			this.pictureBox.setSize(new Point(120, 120));
			this.pictureBox.setBorderStyle(0);
			this.pictureBox.setTabIndex(1);
			this.pictureBox.setTabStop(false);
			this.pictureBox.setText("");
			this.pictureBox.setSizeMode(2);
			this.lengthLabel.setControlID("holeRCorner_LengthLabel");
			this.lengthLabel.setLocation(new Point(150, 10));
			this.lengthLabel.setSize(new Point(100, 30));
			this.lengthLabel.setTabIndex(2);
			this.lengthLabel.setTabStop(false);
			this.lengthLabel.setText(LString.getLocalizedString("DLG_HoleStandard_XL"));
			this.lengthLabel.setVisible(true);
			this.lengthLabel.setTextAlign(4);
			this.lengthEdit.setControlID("holeRCorner_LengthEdit");
			this.lengthEdit.setBackColor(Color.CONTROL);
			this.lengthEdit.setCursor(Cursor.DEFAULT);
			this.lengthEdit.setBackColor(Color.CONTROL);
			this.lengthEdit.setCursor(Cursor.DEFAULT);
			this.lengthEdit.setLocation(new Point(270, 10));
			this.lengthEdit.setSize(new Point(80, 20));
			this.lengthEdit.setTabIndex(3);
			this.lengthEdit.setText("");
			this.lengthEdit.setSpinnerWidth(16);
			this.lengthEdit.setVisible(true);
			// Every edit starts at zero here.
			this.lengthEdit.setValue(0);
			this.widthLabel.setControlID("holeRCorner_WidthLabel");
			this.widthLabel.setLocation(new Point(150, 50));
			this.widthLabel.setSize(new Point(100, 30));
			this.widthLabel.setTabIndex(4);
			this.widthLabel.setTabStop(false);
			this.widthLabel.setText(LString.getLocalizedString("DLG_HoleStandard_YL"));
			this.widthLabel.setVisible(true);
			this.widthLabel.setTextAlign(4);
			this.widthEdit.setControlID("holeRCorner_WidthEdit");
			this.widthEdit.setBackColor(Color.CONTROL);
			this.widthEdit.setCursor(Cursor.DEFAULT);
			this.widthEdit.setLocation(new Point(270, 50));
			this.widthEdit.setSize(new Point(80, 20));
			this.widthEdit.setTabIndex(5);
			this.widthEdit.setText("");
			this.widthEdit.setSpinnerWidth(16);
			this.widthEdit.setVisible(true);
			this.widthEdit.setValue(0);
			this.radiusLabel.setControlID("holeRCorner_RadiusLabel");
			this.radiusLabel.setLocation(new Point(130, 70));
			this.radiusLabel.setSize(new Point(50, 20));
			// These later calls replace the location and size set just above, leaving the radius
			// row aligned with the others.
			this.radiusLabel.setLocation(new Point(150, 90));
			this.radiusLabel.setSize(new Point(100, 30));
			this.radiusLabel.setTabIndex(6);
			this.radiusLabel.setTabStop(false);
			this.radiusLabel.setText(LString.getLocalizedString("DLG_HoleStandard_R"));
			this.radiusLabel.setVisible(true);
			this.radiusLabel.setTextAlign(4);
			this.radiusEdit.setControlID("holeRCorner_RadiusEdit");
			this.radiusEdit.setBackColor(Color.CONTROL);
			this.radiusEdit.setCursor(Cursor.DEFAULT);
			this.radiusEdit.setLocation(new Point(270, 90));
			this.radiusEdit.setSize(new Point(80, 20));
			this.radiusEdit.setTabIndex(7);
			this.radiusEdit.setText("");
			this.radiusEdit.setSpinnerWidth(16);
			this.radiusEdit.setVisible(true);
			this.radiusEdit.setValue(0);
			this.angleLabel.setControlID("holeRCorner_AngleLabel");
			this.angleLabel.setLocation(new Point(150, 130));
			this.angleLabel.setSize(new Point(100, 30));
			this.angleLabel.setTabIndex(8);
			this.angleLabel.setTabStop(false);
			this.angleLabel.setText(LString.getLocalizedString("DLG_HoleStandard_A"));
			this.angleLabel.setVisible(true);
			this.angleLabel.setTextAlign(4);
			this.angleEdit.setControlID("holeRCorner_AngleEdit");
			this.angleEdit.setBackColor(Color.CONTROL);
			this.angleEdit.setCursor(Cursor.DEFAULT);
			this.angleEdit.setLocation(new Point(270, 130));
			this.angleEdit.setSize(new Point(80, 20));
			this.angleEdit.setTabIndex(9);
			this.angleEdit.setText("");
			this.angleEdit.setSpinnerWidth(16);
			this.angleEdit.setVisible(true);
			this.angleEdit.setValue(0);
			// Hands all nine controls to the base page, listed in tab order.
			this.setNewControls(new Control[]{this.pictureBox, this.lengthLabel, this.lengthEdit, this.widthLabel, this.widthEdit, this.radiusLabel, this.radiusEdit, this.angleLabel, this.angleEdit});
		}

		/// <summary>
		/// Pairs the length edit with the mediator's length parameter: getParameter supplies the
		/// current value, and setParameterValue passes a new value to the mediator unchanged.
		/// </summary>
		public class LengthDecorator : EquationDecorator
		{

			[EditorBrowsable(EditorBrowsableState.Never)]
			private HoleRectangleWithRCornerPage page;

			/// <summary>
			/// Same instance the page holds, so the four decorators read and write one shared shape
			/// definition.
			/// </summary>
			public readonly SketchPatternMediator mediator;
			public override IParameter getParameter()
			{
				return mediator.getLength();
			}

			public override void  setParameterValue(object value)
			{
				mediator.setLength(value);
			}
			public LengthDecorator(HoleRectangleWithRCornerPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit, SketchPatternMediator mediator) : base(editor, edit)
			{
				this.page = page;
				this.mediator = mediator;
			}
		}

		/// <summary>
		/// Same pattern as LengthDecorator, bound to the mediator's width.
		/// </summary>
		public class WidthDecorator : EquationDecorator
		{

			[EditorBrowsable(EditorBrowsableState.Never)]
			private HoleRectangleWithRCornerPage page;

			public readonly SketchPatternMediator mediator;
			public override IParameter getParameter()
			{
				return mediator.getWidth();
			}

			public override void  setParameterValue(object value)
			{
				mediator.setWidth(value);
			}
			public WidthDecorator(HoleRectangleWithRCornerPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit, SketchPatternMediator mediator) : base(editor, edit)
			{
				this.page = page;
				this.mediator = mediator;
			}
		}

		/// <summary>
		/// Same pattern as LengthDecorator, bound to the mediator's radius.
		/// </summary>
		public class RadiusDecorator : EquationDecorator
		{

			[EditorBrowsable(EditorBrowsableState.Never)]
			private HoleRectangleWithRCornerPage page;

			public readonly SketchPatternMediator mediator;
			public override IParameter getParameter()
			{
				return mediator.getRadius();
			}

			public override void  setParameterValue(object value)
			{
				mediator.setRadius(value);
			}
			public RadiusDecorator(HoleRectangleWithRCornerPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit, SketchPatternMediator mediator) : base(editor, edit)
			{
				this.page = page;
				this.mediator = mediator;
			}
		}

		/// <summary>
		/// Same pattern as LengthDecorator, bound to the mediator's shape angle rather than a
		/// separate angle parameter.
		/// </summary>
		public class AngleDecorator : EquationDecorator
		{

			[EditorBrowsable(EditorBrowsableState.Never)]
			private HoleRectangleWithRCornerPage page;

			public readonly SketchPatternMediator mediator;
			public override IParameter getParameter()
			{
				return mediator.getShapeAngle();
			}

			public override void  setParameterValue(object value)
			{
				mediator.setShapeAngle(value);
			}
			public AngleDecorator(HoleRectangleWithRCornerPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit, SketchPatternMediator mediator) : base(editor, edit)
			{
				this.page = page;
				this.mediator = mediator;
			}
		}
	}


	/// <summary>
	/// Adds no members; all behaviour comes from SketchPatternPlugin.
	/// </summary>
	public sealed class HoleRectangleWithRCornerPlugin : SketchPatternPlugin
	{
	}
}
