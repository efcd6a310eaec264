/*
 * Dialog page for a regular polygon where the user sets the number of sides and chooses inscribed
 * or circumscribed. show() builds the page around the context's polygon mediator and opens it in a
 * dialog. Edits and clicks flow to the mediator through onSidesChanged and onRadioClick. Mediator
 * changes come back through PolygonPageHelper.updatePageHelper, which refills the controls with
 * updateDialog. The insideChange flag marks those refills so the handlers do not echo the values
 * back. OK commits the polygon, and an inactive mediator cancels the dialog.
 */
namespace com.renvonix.engineering.app
{
	public class PolygonPage : com.renvonix.ui.StandardPage
	{
		/// <summary>
		/// Order matters: initForm lays out the controls and wires their handlers before
		/// initMediator fills them with updateDialog, and that fill is shielded by insideChange.
		/// </summary>
		private PolygonPage(com.renvonix.engineering.ui.IEngineeringWorkspaceEditor owner, com.renvonix.engineering.app.BlockListener listener, com.renvonix.engineering.client.PolygonMediator mediator)
		{
			this.components = new com.ms.wfc.core.Container();
			this.sidesLabel = new com.renvonix.ui.FlatLabel();
			this.sidesEdit = new com.renvonix.engineering.ui.IntegerEdit();
			this.insideImage = new com.renvonix.ui.FlatPictureBox();
			this.outsideImage = new com.renvonix.ui.FlatPictureBox();
			this.insideRadio = new com.renvonix.ui.FlatRadioButton();
			this.outsideRadio = new com.renvonix.ui.FlatRadioButton();
			this.setLocalizationMode(2);
			this.listener = listener;
			this.owner = owner;
			this.sidesEdit.setContext(owner.getEngineeringContext());
			this.initForm();
			this.initMediator(mediator);
			this.initResources();
			this.setHelpID("Regular_Polygon");
			this.setLayout(0);
		}
		public static void  show(com.renvonix.engineering.ui.IEngineeringWorkspaceEditor owner, com.renvonix.engineering.app.BlockListener listener, com.renvonix.engineering.client.BlockDefinitionContext context)
		{
			com.renvonix.engineering.client.PolygonMediator mediator = context.getPolygonMediator();
			com.renvonix.engineering.app.PolygonPage dialog = new com.renvonix.engineering.app.PolygonPage(owner, listener, mediator);
			// The owner is cast to StandardBrowser, so an owner of any other type throws
			// InvalidCastException here.
			com.renvonix.ui.PageHelper.showPageInDialog((com.renvonix.ui.StandardBrowser) owner, dialog, dialog.helper, 12);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onCreateHandle(com.ms.wfc.core.Event e)
		{
			base.onCreateHandle(e);
			// The OK state is checked once the window handle exists, so it reflects the values
			// loaded in the constructor.
			this.helper.checkDialogOk();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onDispose(com.ms.wfc.core.Event e)
		{
			base.onDispose(e);
			// References are dropped on dispose so the page no longer holds the mediator, listener
			// or owner.
			this.mediator = null;
			this.listener = null;
			this.owner = null;
		}
		private void  initMediator(com.renvonix.engineering.client.PolygonMediator mediator)
		{
			this.mediator = mediator;
			// The same mediator is passed twice: once as the helper's base Mediator and once as
			// the typed PolygonMediator used for commit and activity checks.
			this.helper = new com.renvonix.engineering.app.PolygonPage.PolygonPageHelper(this, this, mediator, mediator);
			this.updateDialog();
		}
		private void  initResources()
		{
			this.sidesLabel.setControlID("sidesLabel");
			this.sidesEdit.setControlID("sidesEdit");
			this.insideRadio.setControlID("insideRadio");
			this.insideImage.setControlID("insideImage");
			this.outsideRadio.setControlID("outsideRadio");
			this.outsideImage.setControlID("outsideImage");
			return ;
		}
		private void  onRadioClick(object source, com.ms.wfc.core.Event e)
		{
			if (!this.insideChange)
			{
				// Clicks on outsideRadio or outsideImage select circumscribed; clicks on the
				// inside radio or image select inscribed.
				this.mediator.setCircumscribe(source == (object) this.outsideRadio || source == (object) this.outsideImage?true:false);
			}
		}
		private void  onSidesChanged(object source, com.ms.wfc.core.Event e)
		{
			if (!this.insideChange)
			{
				this.mediator.setSides(this.sidesEdit.getIntValue());
			}
			// This range check runs whether or not the change came from the user; values outside 3
			// to 720, such as 2 or 721, mark the edit invalid.
			if (this.sidesEdit.getIntValue() < 3 || this.sidesEdit.getIntValue() > 720)
			{
				this.sidesEdit.setInvalid("Invalid values");
			}
		}
		private void  updateDialog()
		{
			// isInside is always true, so the XOR negates circumscribe: the inside radio is
			// checked exactly when circumscribe is false.
			bool isInside = true;
			if (this.mediator != null)
			{
				// Set while the controls are written so that the value-changed and click handlers
				// do not send these values back to the mediator.
				this.insideChange = true;
				this.insideRadio.setChecked(this.mediator.getCircumscribe() ^ isInside);
				this.outsideRadio.setChecked(this.mediator.getCircumscribe());
				this.sidesEdit.setValue(this.mediator.getSides());
				this.insideChange = false;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class PolygonPageHelper:com.renvonix.ui.PageHelper
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.PolygonPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.PolygonMediator polygonMediator;
			public override void  updatePageHelper(object argument)
			{
				// When the mediator is no longer active, the dialog is cancelled; otherwise the
				// controls are refreshed and OK is rechecked.
				if (!this.polygonMediator.isActive())
				{
					this.processCancel(this.getDialog());
				}
				else
				{
					// Skipped while updateDialog is already writing the controls, which avoids a
					// nested refresh.
					if (!this.page.insideChange)
					{
						this.page.updateDialog();
						this.checkDialogOk();
					}
				}
			}
			public override bool  processOk(com.renvonix.ui.StandardDialog dialog)
			{
				// Commits the mediator's polygon and returns true so the dialog accepts OK.
				this.polygonMediator.commitPolygon();
				return true;
			}
			public PolygonPageHelper(com.renvonix.engineering.app.PolygonPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator baseMediator, com.renvonix.engineering.client.PolygonMediator polygonMediator):base(control, baseMediator)
			{
				this.page = page;
				this.polygonMediator = polygonMediator;
			}
		}
		private void  initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(200, 86));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Regular_Polygon"));
			this.sidesLabel.setLocation(new com.ms.wfc.ui.Point(22, 5));
			this.sidesLabel.setSize(new com.ms.wfc.ui.Point(48, 16));
			this.sidesLabel.setTabIndex(0);
			this.sidesLabel.setTabStop(false);
			this.sidesLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PolygonPage_Sides"));
			this.sidesEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
			this.sidesEdit.setLocation(new com.ms.wfc.ui.Point(76, 0));
			this.sidesEdit.setSize(new com.ms.wfc.ui.Point(90, 20));
			this.sidesEdit.setTabIndex(1);
			this.sidesEdit.setText("");
			// Ties the label to the edit as its caption.
			this.sidesEdit.setCaptionLabel(this.sidesLabel);
			this.sidesEdit.setAcceptEquations(false);
			// Negative and zero values are rejected by the edit itself, and onSidesChanged adds
			// the 3 to 720 range.
			this.sidesEdit.setAllowNegativeValues(false);
			this.sidesEdit.setAllowZeroValues(false);
			this.sidesEdit.setSpinnerWidth(17);
			this.sidesEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onSidesChanged"));
			this.insideImage.setLocation(new com.ms.wfc.ui.Point(46, 30));
			this.insideImage.setSize(new com.ms.wfc.ui.Point(48, 48));
			this.insideImage.setTabIndex(5);
			this.insideImage.setTabStop(false);
			this.insideImage.setText("");
			this.insideImage.setImage(com.renvonix.executive.locale.LImage.getLocalizedImage("POLYGON_INSCRIBED"));
			// Each picture shares onRadioClick, so clicking a picture behaves like clicking its
			// radio button.
			this.insideImage.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRadioClick"));
			this.outsideImage.setLocation(new com.ms.wfc.ui.Point(126, 30));
			this.outsideImage.setSize(new com.ms.wfc.ui.Point(48, 48));
			this.outsideImage.setTabIndex(3);
			this.outsideImage.setTabStop(false);
			this.outsideImage.setText("");
			this.outsideImage.setImage(com.renvonix.executive.locale.LImage.getLocalizedImage("POLYGON_CIRCUMSCRIBED"));
			this.outsideImage.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRadioClick"));
			this.insideRadio.setLocation(new com.ms.wfc.ui.Point(22, 30));
			this.insideRadio.setSize(new com.ms.wfc.ui.Point(72, 48));
			this.insideRadio.setTabIndex(2);
			this.insideRadio.setText("");
			this.insideRadio.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRadioClick"));
			this.outsideRadio.setLocation(new com.ms.wfc.ui.Point(102, 30));
			this.outsideRadio.setSize(new com.ms.wfc.ui.Point(72, 48));
			this.outsideRadio.setTabIndex(4);
			this.outsideRadio.setText("");
			this.outsideRadio.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRadioClick"));
			// Registers all six controls with the page.
			this.setNewControls(new com.ms.wfc.ui.Control[]{this.sidesEdit, this.sidesLabel, this.insideImage, this.outsideImage, this.outsideRadio, this.insideRadio});
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.ms.wfc.core.Container components;
		private com.renvonix.ui.FlatLabel sidesLabel;
		private com.renvonix.engineering.ui.IntegerEdit sidesEdit;
		private com.renvonix.ui.FlatPictureBox insideImage;
		private com.renvonix.ui.FlatPictureBox outsideImage;
		private com.renvonix.ui.FlatRadioButton insideRadio;
		private com.renvonix.ui.FlatRadioButton outsideRadio;
		private com.renvonix.engineering.client.PolygonMediator mediator;
		private com.renvonix.ui.PageHelper helper;
		private com.renvonix.engineering.app.BlockListener listener;
		private bool insideChange;
		private com.renvonix.engineering.ui.IEngineeringWorkspaceEditor owner;
	}
}
