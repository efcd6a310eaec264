/*
 * Builds the hole-standard page for a round hole: a preview picture and one labelled diameter
 * edit. The constructor lays out the controls, binds the edit to the diameter parameter of the
 * shared SketchPatternMediator through a nested DiameterDecorator, then attaches the caption label
 * and bitmap. updateDialog and onDispose both act on that single decorator.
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
	/// Derives from HoleStandardPage, which supplies the listener and sketchPatternMediator fields,
	/// the show overload and updateStandardHoleDialog.
	/// </summary>
	public class HoleRoundPage : HoleStandardPage
	{

		private StandardBrowser owner;
		private EquationDecorator diameterDecorator;
		private FlatPictureBox pictureBox;
		private FlatLabel diameterLabel;
		private DistanceEdit diameterEdit;

		/// <summary>
		/// Private, so pages come only from the static show method. initForm must run before
		/// initMediator, which binds the decorator to the diameter edit, and initResources then
		/// links the caption label.
		/// </summary>
		private HoleRoundPage(StandardBrowser owner, BlockListener listener, SketchPatternMediator sketchPatternMediator) : base(owner, listener, sketchPatternMediator)
		{
			this.pictureBox = new FlatPictureBox();
			this.diameterLabel = new FlatLabel();
			this.diameterEdit = new DistanceEdit();
			// Selects the round shape on the mediator before the decorator is bound to it.
			sketchPatternMediator.setShape(Class.FromType(typeof(RoundShape)));
			setLocalizationMode(2);
			this.owner = owner;
			this.listener = listener;
			this.sketchPatternMediator = sketchPatternMediator;
			diameterEdit.setContext(listener.getContext());
			this.initForm();
			this.initMediator(sketchPatternMediator);
			this.initResources();
			setHelpID("HoleStandard_Round");
			setLayout(0);
		}

		public static void  show(StandardBrowser owner, BlockListener listener, BlockDefinitionContext context, bool isEditing)
		{
			show(new HoleRoundPage(owner, listener, context.getSketchPatternMediator()), owner, listener, context, isEditing);
		}

		/// <summary>
		/// Assumes initMediator has run; a null decorator here would throw.
		/// </summary>
		public override void onDispose(Event event_Renamed)
		{
			base.onDispose(event_Renamed);
			this.diameterDecorator.setBuddy(null);
		}

		private void  initMediator(SketchPatternMediator sketchPatternMediator)
		{
			this.sketchPatternMediator = sketchPatternMediator;
			sketchPatternMediator.setShape(Class.FromType(typeof(RoundShape)));
			// The double cast through object throws InvalidCastException at run time if owner is
			// not a DesignEditor.
			this.diameterDecorator = new DiameterDecorator(this, (DesignEditor)(object)owner, diameterEdit, sketchPatternMediator);
			this.diameterDecorator.setControlID("holeRound_diameterDecorator");
			updateStandardHoleDialog();
		}

		public override void  updateDialog()
		{
			// The decorator's getParameter reads the mediator's diameter.
			this.diameterDecorator.resetValue();
		}

		private void  initResources()
		{
			this.pictureBox.setImage(getTransparentBitmap("HOLE_ROUND_BMP"));
			this.diameterEdit.setCaptionLabel(diameterLabel);
		}

		/// <summary>
		/// Layout: a 120 by 120 picture on the left, then one row at y=50 with the label at x=120
		/// and the edit at x=240; tab indexes run 1 to 3, and the picture and label are not tab
		/// stops.
		/// </summary>
		private void  initForm()
		{
			this.setText(LString.getLocalizedString("HoleStandard_Round"));
			this.pictureBox.setLocation(new Point(8, 10));
			this.pictureBox.setSize(new Point(120, 120));
			this.pictureBox.setBorderStyle(0);
			this.pictureBox.setTabIndex(1);
			this.pictureBox.setTabStop(false);
			this.pictureBox.setText("");
			this.pictureBox.setSizeMode(2);
			this.diameterLabel.setControlID("holeRound_DiameterLabel");
			this.diameterLabel.setLocation(new Point(120, 50));
			this.diameterLabel.setSize(new Point(100, 30));
			this.diameterLabel.setTabIndex(2);
			this.diameterLabel.setTabStop(false);
			this.diameterLabel.setText(LString.getLocalizedString("DLG_HoleStandard_D"));
			this.diameterLabel.setVisible(true);
			this.diameterLabel.setTextAlign(4);
			this.diameterEdit.setControlID("holeRound_DiameterEdit");
			this.diameterEdit.setBackColor(Color.CONTROL);
			this.diameterEdit.setCursor(Cursor.DEFAULT);
			this.diameterEdit.setLocation(new Point(240, 50));
			this.diameterEdit.setSize(new Point(80, 20));
			this.diameterEdit.setTabIndex(3);
			this.diameterEdit.setText("");
			this.diameterEdit.setSpinnerWidth(16);
			this.diameterEdit.setVisible(true);
			this.diameterEdit.setValue(0);
			this.setNewControls(new Control[]{this.pictureBox, this.diameterLabel, this.diameterEdit});
		}

		/// <summary>
		/// Pairs the diameter edit with the mediator's diameter parameter: getParameter supplies
		/// the current value, and setParameterValue passes a new value on unchanged.
		/// </summary>
		public class DiameterDecorator : EquationDecorator
		{

			[EditorBrowsable(EditorBrowsableState.Never)]
			private HoleRoundPage page;

			public readonly SketchPatternMediator mediator;
			public override IParameter getParameter()
			{
				return mediator.getDiameter();
			}

			public override void  setParameterValue(object value)
			{
				mediator.setDiameter(value);
			}
			public DiameterDecorator(HoleRoundPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit, SketchPatternMediator mediator) : base(editor, edit)
			{
				this.page = page;
				this.mediator = mediator;
			}
		}
	}


	/// <summary>
	/// Adds no members; all behaviour comes from SketchPatternPlugin.
	/// </summary>
	public sealed class HoleRoundPlugin : SketchPatternPlugin
	{
	}
}
