/*
 * Builds a dialog page for scaling a part, letting the user pick scaling about the origin or the
 * centroid and either one uniform factor or separate X, Y and Z factors. All state lives in the
 * scale mediator taken from the owning editor's context; the controls only read from it and write
 * back to it. The constructor must run initMediator before initResources and before the first
 * updatePageHelper call, since both use fields it sets. From then on the nested helper refreshes
 * the controls through populateDialog, and the four nested decorators route each edit's parameter
 * reads and writes to one mediator factor.
 */
namespace com.renvonix.design.app
{
	/// <summary>
	/// Property page for scaling a part.
	/// </summary>
	public class PartScalePage : com.renvonix.ui.StandardPage
	{
		/// <summary>
		/// Editor that hosts the page; it supplies the design context, the scale mediator, and the
		/// dialog parent used by showPage.
		/// </summary>
		private DesignEditor owner;
		/// <summary>
		/// Shared scale state; the nested decorator and helper classes reach it as page.mediator,
		/// so it must be set before any of them is used.
		/// </summary>
		private com.renvonix.design.client.ScaleMediator mediator;
		private com.renvonix.ui.PageHelper helper;
		/// <summary>
		/// One decorator per edit; each binds its edit to a different mediator factor (uniform, X,
		/// Y, Z).
		/// </summary>
		private com.renvonix.engineering.ui.EquationDecorator scaleFactorDecorator;
		private com.renvonix.engineering.ui.EquationDecorator scaleFactorDecoratorX;
		private com.renvonix.engineering.ui.EquationDecorator scaleFactorDecoratorY;
		private com.renvonix.engineering.ui.EquationDecorator scaleFactorDecoratorZ;
		/// <summary>
		/// Number of decimal places applied to all four scale factor edits in initForm.
		/// </summary>
		private static int SCALE_FACTOR_PRECISION = 3;
		private com.renvonix.engineering.ui.DoubleEdit scaleFactorEdit;
		private com.renvonix.ui.FlatLabel scaleFactorLabel;
		private com.renvonix.engineering.ui.DoubleEdit scaleFactorEditX;
		private com.renvonix.ui.FlatLabel scaleFactorLabelX;
		private com.renvonix.engineering.ui.DoubleEdit scaleFactorEditY;
		private com.renvonix.ui.FlatLabel scaleFactorLabelY;
		private com.renvonix.engineering.ui.DoubleEdit scaleFactorEditZ;
		private com.renvonix.ui.FlatLabel scaleFactorLabelZ;
		private com.renvonix.ui.FlatComboBox scaleTypeCombo;
		private com.renvonix.ui.FlatLabel scaleTypeLabel;
		private com.renvonix.ui.FlatCheckBox uniformCheckBox;

		/// <summary>
		/// Creates the scale page.
		/// </summary>
		/// <param name="owner"> parent form </param>
		public PartScalePage(DesignEditor owner)
		{
			// Controls are created first because initForm configures them and initMediator hands
			// the edits to their decorators.
			scaleFactorEdit = new com.renvonix.engineering.ui.DoubleEdit();
			scaleFactorLabel = new com.renvonix.ui.FlatLabel();
			scaleFactorEditX = new com.renvonix.engineering.ui.DoubleEdit();
			scaleFactorLabelX = new com.renvonix.ui.FlatLabel();
			scaleFactorEditY = new com.renvonix.engineering.ui.DoubleEdit();
			scaleFactorLabelY = new com.renvonix.ui.FlatLabel();
			scaleFactorEditZ = new com.renvonix.engineering.ui.DoubleEdit();
			scaleFactorLabelZ = new com.renvonix.ui.FlatLabel();
			scaleTypeCombo = new com.renvonix.ui.FlatComboBox();
			scaleTypeLabel = new com.renvonix.ui.FlatLabel();
			uniformCheckBox = new com.renvonix.ui.FlatCheckBox();
			this.setLocalizationMode(2);
			this.owner = owner;
			// Order matters: initMediator sets mediator and helper, which initResources and the
			// updatePageHelper call below rely on.
			this.initForm();
			this.initMediator();
			this.initResources();
			this.initUIScheme();
			this.setHelpID("SCALE_FEATURE");
			// Performs the first refresh: it either cancels the dialog when the mediator is
			// inactive or fills the controls from the mediator.
			this.helper.updatePageHelper(null);
			this.setLayout(0);
		}

		public override void showPage()
		{
			// Opens this page as a dialog on the owner, with helper driving its refresh and OK
			// handling.
			com.renvonix.ui.PageHelper.showPageInDialog(owner, this, helper);
		}

		private void initMediator()
		{
			// The page edits the context's scale mediator, not a copy it owns.
			mediator = owner.getContext().getScaleMediator();
			scaleFactorDecorator = new ScaleFactorDecorator(this, owner, scaleFactorEdit);
			scaleFactorDecorator.setControlID("scaleFactorDecorator");
			scaleFactorDecoratorX = new ScaleFactorDecoratorX(this, owner, scaleFactorEditX);
			scaleFactorDecoratorX.setControlID("scaleFactorDecoratorX");
			scaleFactorDecoratorY = new ScaleFactorDecoratorY(this, owner, scaleFactorEditY);
			scaleFactorDecoratorY.setControlID("scaleFactorDecoratorY");
			scaleFactorDecoratorZ = new ScaleFactorDecoratorZ(this, owner, scaleFactorEditZ);
			scaleFactorDecoratorZ.setControlID("scaleFactorDecoratorZ");
			// The helper receives this page twice: as the page whose populateDialog it calls, and
			// as the control for the base PageHelper.
			helper = new PageHelperPage1(this, this, mediator);
		}

		private void initResources()
		{
			// An existing name is left as it is; only a null name gets an indexed default built
			// from the localized page title.
			if (mediator.getName() == null)
			{
				mediator.setName(mediator.getIndexedName(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ScalePage")));
			}
		}

		private void initUIScheme()
		{
			// Ties each edit and the combo to its caption label, then gives the edits the same
			// design context the mediator came from.
			scaleFactorEdit.setCaptionLabel(scaleFactorLabel);
			scaleFactorEditX.setCaptionLabel(scaleFactorLabelX);
			scaleFactorEditY.setCaptionLabel(scaleFactorLabelY);
			scaleFactorEditZ.setCaptionLabel(scaleFactorLabelZ);
			scaleTypeCombo.setCaptionLabel(scaleTypeLabel);
			com.renvonix.design.client.DesignContext context = owner.getContext();
			scaleFactorEdit.setContext(context);
			scaleFactorEditX.setContext(context);
			scaleFactorEditY.setContext(context);
			scaleFactorEditZ.setContext(context);
		}

		private void populateDialog()
		{
			// Index 0 means about origin and 1 means about centroid, matching the item order set
			// in initForm; for example, getAboutCentroid() true selects index 1.
			scaleTypeCombo.setSelectedIndex(mediator.getAboutCentroid() ? 1 : 0);
			// Exactly one group is visible: uniform mode shows the single factor edit, decorator
			// and label, otherwise the X, Y and Z sets are shown. This matters because the uniform
			// edit and the X edit sit at the same position.
			bool isUniform = mediator.getUniform();
			uniformCheckBox.setChecked(isUniform);
			scaleFactorEdit.setVisible(isUniform);
			scaleFactorDecorator.setVisible(isUniform);
			scaleFactorLabel.setVisible(isUniform);
			scaleFactorEditX.setVisible(!isUniform);
			scaleFactorDecoratorX.setVisible(!isUniform);
			scaleFactorLabelX.setVisible(!isUniform);
			scaleFactorEditY.setVisible(!isUniform);
			scaleFactorDecoratorY.setVisible(!isUniform);
			scaleFactorLabelY.setVisible(!isUniform);
			scaleFactorEditZ.setVisible(!isUniform);
			scaleFactorDecoratorZ.setVisible(!isUniform);
			scaleFactorLabelZ.setVisible(!isUniform);
			// Only the decorators that are visible are reset from the mediator's current
			// parameters.
			if (isUniform)
			{
				scaleFactorDecorator.resetValue();
			}
			else 
			{
				scaleFactorDecoratorX.resetValue();
				scaleFactorDecoratorY.resetValue();
				scaleFactorDecoratorZ.resetValue();
			}
			// Runs on every refresh; updatePageHelper may call it again when the mediator can
			// commit.
			helper.checkDialogOk();
		}

		/// <summary>
		/// Inverse of the mapping in populateDialog: any index other than 0 sets about centroid, so
		/// index 1 gives true.
		/// </summary>
		private void onScaleTypeChanged(object sender, com.ms.wfc.core.Event event_sender)
		{
			int selection = scaleTypeCombo.getSelectedIndex();
			mediator.setAboutCentroid(selection != 0);
		}

		/// <summary>
		/// Only the mediator is updated here; the visible edit groups change only when
		/// populateDialog runs again.
		/// </summary>
		private void onSetUniform(object sender, com.ms.wfc.core.Event event_sender)
		{
			mediator.setUniform(uniformCheckBox.getChecked());
		}

		private void initForm()
		{
			// Controls are stacked vertically within the 185 by 240 page; the combo and edits use
			// nearly the full 181 width.
			this.setSize(new com.ms.wfc.ui.Point(185, 240));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("SCALE_FEATURE"));
			scaleTypeLabel.setControlID("scaleTypeLabel");
			scaleTypeLabel.setLocation(new com.ms.wfc.ui.Point(2, 0));
			scaleTypeLabel.setSize(new com.ms.wfc.ui.Point(80, 16));
			scaleTypeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ScalePage_ScaleType"));
			scaleTypeLabel.setTextAlign(17);
			scaleTypeCombo.setControlID("scaleTypeCombo");
			scaleTypeCombo.setLocation(new com.ms.wfc.ui.Point(2, 16));
			scaleTypeCombo.setSize(new com.ms.wfc.ui.Point(181, 20));
			scaleTypeCombo.setTabIndex(1);
			scaleTypeCombo.setText("");
			scaleTypeCombo.setMaxDropDownItems(3);
			scaleTypeCombo.setStyle(2);
			// Item order defines the index meaning used by populateDialog and onScaleTypeChanged,
			// so reordering these items would swap origin and centroid.
			scaleTypeCombo.setItems(new object[]{com.renvonix.executive.locale.LString.getLocalizedString("DLG_ScalePage_AboutOrigin"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_ScalePage_AboutCentroid")});
			// The handler is bound by method name string, so renaming onScaleTypeChanged also
			// requires changing this string; the same applies to onSetUniform below.
			scaleTypeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onScaleTypeChanged"));
			uniformCheckBox.setControlID("uniformCheckBox");
			uniformCheckBox.setLocation(new com.ms.wfc.ui.Point(2, 48));
			uniformCheckBox.setSize(new com.ms.wfc.ui.Point(150, 23));
			uniformCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ScalePage_Uniform"));
			uniformCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSetUniform"));
			// Uniform edit and its label share the X edit's and X label's locations (y 96 and 80);
			// populateDialog keeps only one pair visible.
			scaleFactorEdit.setControlID("scaleFactorEdit");
			scaleFactorEdit.setLocation(new com.ms.wfc.ui.Point(2, 96));
			scaleFactorEdit.setSize(new com.ms.wfc.ui.Point(181, 20));
			scaleFactorEdit.setTabIndex(2);
			// All four edits accept plain numbers only, step 0.1 on the spinner, and show
			// SCALE_FACTOR_PRECISION decimals.
			scaleFactorEdit.setAcceptEquations(false);
			scaleFactorEdit.setSpinnerIncrement(0.1);
			scaleFactorEdit.setPrecision(SCALE_FACTOR_PRECISION);
			scaleFactorLabel.setControlID("scaleFactorLabel");
			scaleFactorLabel.setLocation(new com.ms.wfc.ui.Point(2, 80));
			scaleFactorLabel.setSize(new com.ms.wfc.ui.Point(128, 16));
			scaleFactorLabel.setTabStop(false);
			scaleFactorLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ScalePage_ScaleFactor"));
			scaleFactorLabel.setTextAlign(17);
			scaleFactorEditX.setControlID("scaleFactorEditX");
			scaleFactorEditX.setLocation(new com.ms.wfc.ui.Point(2, 96));
			scaleFactorEditX.setSize(new com.ms.wfc.ui.Point(181, 20));
			// Tab indices run 1 for the combo, 2 for the uniform edit, and 3 to 5 for X, Y and Z.
			scaleFactorEditX.setTabIndex(3);
			scaleFactorEditX.setAcceptEquations(false);
			scaleFactorEditX.setSpinnerIncrement(0.1);
			scaleFactorEditX.setPrecision(SCALE_FACTOR_PRECISION);
			scaleFactorLabelX.setControlID("scaleFactorLabelX");
			scaleFactorLabelX.setLocation(new com.ms.wfc.ui.Point(2, 80));
			scaleFactorLabelX.setSize(new com.ms.wfc.ui.Point(128, 16));
			scaleFactorLabelX.setTabStop(false);
			scaleFactorLabelX.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ScalePage_ScaleFactorX"));
			scaleFactorLabelX.setTextAlign(17);
			scaleFactorEditY.setControlID("scaleFactorEditY");
			scaleFactorEditY.setLocation(new com.ms.wfc.ui.Point(2, 140));
			scaleFactorEditY.setSize(new com.ms.wfc.ui.Point(181, 20));
			scaleFactorEditY.setTabIndex(4);
			scaleFactorEditY.setAcceptEquations(false);
			scaleFactorEditY.setSpinnerIncrement(0.1);
			scaleFactorEditY.setPrecision(SCALE_FACTOR_PRECISION);
			scaleFactorLabelY.setControlID("scaleFactorLabelY");
			scaleFactorLabelY.setLocation(new com.ms.wfc.ui.Point(2, 124));
			scaleFactorLabelY.setSize(new com.ms.wfc.ui.Point(128, 16));
			scaleFactorLabelY.setTabStop(false);
			scaleFactorLabelY.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ScalePage_ScaleFactorY"));
			scaleFactorLabelY.setTextAlign(17);
			scaleFactorEditZ.setControlID("scaleFactorEditZ");
			scaleFactorEditZ.setLocation(new com.ms.wfc.ui.Point(2, 184));
			scaleFactorEditZ.setSize(new com.ms.wfc.ui.Point(181, 20));
			scaleFactorEditZ.setTabIndex(5);
			scaleFactorEditZ.setAcceptEquations(false);
			scaleFactorEditZ.setSpinnerIncrement(0.1);
			scaleFactorEditZ.setPrecision(SCALE_FACTOR_PRECISION);
			scaleFactorLabelZ.setControlID("scaleFactorLabelZ");
			scaleFactorLabelZ.setLocation(new com.ms.wfc.ui.Point(2, 168));
			scaleFactorLabelZ.setSize(new com.ms.wfc.ui.Point(128, 16));
			scaleFactorLabelZ.setTabStop(false);
			scaleFactorLabelZ.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ScalePage_ScaleFactorZ"));
			scaleFactorLabelZ.setTextAlign(17);
			// Registers every control with the page; controls left out of this array would not be
			// part of the page.
			this.setNewControls(new com.ms.wfc.ui.Control[]{scaleTypeLabel, scaleTypeCombo, uniformCheckBox, scaleFactorLabelX, scaleFactorEditX, scaleFactorLabelY, scaleFactorEditY, scaleFactorLabelZ, scaleFactorEditZ, scaleFactorLabel, scaleFactorEdit});
		}

		/// <summary>
		/// Connects the uniform edit to the mediator: getParameter supplies the current scale
		/// factor parameter and setParameterValue passes an entered value back to setScaleFactor.
		/// </summary>
		public class ScaleFactorDecorator : com.renvonix.engineering.ui.EquationDecorator
		{
			private PartScalePage page;
			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return page.mediator.getScaleFactor();
			}

			public override void setParameterValue(object value)
			{
				page.mediator.setScaleFactor(value);
			}

			public ScaleFactorDecorator(PartScalePage page, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit)
				: base(editor, edit)
			{
				this.page = page;
			}
		}

		/// <summary>
		/// Same pattern as ScaleFactorDecorator, bound to the mediator's X scale factor.
		/// </summary>
		public class ScaleFactorDecoratorX : com.renvonix.engineering.ui.EquationDecorator
		{
			private PartScalePage page;
			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return page.mediator.getScaleFactorX();
			}

			public override void setParameterValue(object value)
			{
				page.mediator.setScaleFactorX(value);
			}

			public ScaleFactorDecoratorX(PartScalePage page, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit)
				: base(editor, edit)
			{
				this.page = page;
			}
		}

		/// <summary>
		/// Same pattern as ScaleFactorDecorator, bound to the mediator's Y scale factor.
		/// </summary>
		public class ScaleFactorDecoratorY : com.renvonix.engineering.ui.EquationDecorator
		{
			private PartScalePage page;
			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return page.mediator.getScaleFactorY();
			}

			public override void setParameterValue(object value)
			{
				page.mediator.setScaleFactorY(value);
			}

			public ScaleFactorDecoratorY(PartScalePage page, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit)
				: base(editor, edit)
			{
				this.page = page;
			}
		}

		/// <summary>
		/// Same pattern as ScaleFactorDecorator, bound to the mediator's Z scale factor.
		/// </summary>
		public class ScaleFactorDecoratorZ : com.renvonix.engineering.ui.EquationDecorator
		{
			private PartScalePage page;
			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return page.mediator.getScaleFactorZ();
			}

			public override void setParameterValue(object value)
			{
				page.mediator.setScaleFactorZ(value);
			}

			public ScaleFactorDecoratorZ(PartScalePage page, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit)
				: base(editor, edit)
			{
				this.page = page;
			}
		}

		/// <summary>
		/// Refresh logic for the page; updatePageHelper ignores its argument, so the constructor's
		/// null is fine.
		/// </summary>
		public class PageHelperPage1 : com.renvonix.ui.PageHelper
		{
			private PartScalePage page;
			public override void updatePageHelper(object argument)
			{
				// An inactive mediator cancels the dialog without repopulating, so the controls
				// are not refreshed from it.
				if (!page.mediator.isActive())
				{
					this.processCancel(this.getDialog());
				}
				else 
				{
					page.populateDialog();
					// The OK state is checked again only when the mediator reports it can commit,
					// after populateDialog has already checked it once.
					if (page.mediator.canCommit())
					{
						this.checkDialogOk();
					}
				}
			}

			/// <summary>
			/// The base helper is given the page control and the mediator; the page reference is
			/// kept separately to reach populateDialog and the scale mediator.
			/// </summary>
			public PageHelperPage1(PartScalePage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator pageMediator)
				: base(control, pageMediator)
			{
				this.page = page;
			}
		}
	}
}
