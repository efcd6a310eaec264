#pragma warning disable 108

using System;

using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.fenvovio.jgl;

using com.renvonix.executive.locale;
using com.renvonix.ui;

using EventHandler = com.ms.wfc.core.EventHandler;
using Container = com.ms.wfc.core.Container;

namespace com.renvonix.drawing.app
{
	public partial class ScalePage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = new Container();
		private com.renvonix.ui.FlatEdit numeratorEdit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatLabel denominatorLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatEdit denominatorEdit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatLabel numeratorLabel = new com.renvonix.ui.FlatLabel();
		
		private double scaleDenominator;
		private double scaleNumerator;
		private com.renvonix.ui.StandardDialog dialog;
		
		
		/// <summary>
		/// Numerator and denominator form the ratio numerator:denominator, for example 1 and 50 for
		/// 1:50.
		/// </summary>
		public ScalePage(double scaleNumerator, double scaleDenominator)
		{
			this.setLocalizationMode(2);
			
			this.scaleNumerator = scaleNumerator;
			this.scaleDenominator = scaleDenominator;
			
			this.InitForm();
			this.InitDialogFields();
			
			this.setHelpID("SCALE");
			this.setLayout(0);
		}
		
		/// <summary>
		/// IObserver method.  This method is called repeatedly in response to
		/// TextChanged events in all editable controls.  The return value determines 
		/// the enabled state of the OK button.
		/// </summary>
		public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
		{
			// OK is enabled only when both parts are strictly positive. For example, 1:50 enables
			// OK, while 0:50 or a negative value keeps it disabled.
			bool result = this.scaleDenominator > 0.0 && this.scaleNumerator > 0.0;
			
			return result;
		}

		/// <summary>
		/// IObserver method.  This method is called when the user cancels
		/// the dialog.
		/// </summary>
		public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
		{
			return;
		}

		/// <summary>
		/// IObserver method.  This method is called when the user clicks OK 
		/// in the dialog.  The return value determines whether to close the 
		/// dialog.
		/// </summary>
		public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
		{
			// Always closes the dialog. The values have already been checked by canEnableOk.
			bool result = true;
			
			return result;
		}
		
		/// <summary>
		/// Each edit keeps its part of the scale as typed; text that is no number counts as 0, so
		/// the OK button stays off until both parts are valid.
		/// </summary>
		private void onNumeratorTextChanged(object sender, Event e)
		{
			this.scaleNumerator = parseScalePart(this.numeratorEdit.getText());
			if (this.dialog != null)
				this.dialog.checkOk();
		}

		private void onDenominatorTextChanged(object sender, Event e)
		{
			this.scaleDenominator = parseScalePart(this.denominatorEdit.getText());
			if (this.dialog != null)
				this.dialog.checkOk();
		}

		private static double parseScalePart(string text)
		{
			double value;
			return double.TryParse(com.renvonix.executive.locale.Localizer.internalizeNumber(text), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0.0;
		}
		
		public virtual double getScaleDenominator()
		{
			return this.scaleDenominator;
		}
		
		public virtual double getScaleNumerator()
		{
			return this.scaleNumerator;
		}


		public virtual int showPageModal(Form owner)
		{
			this.dialog = new com.renvonix.ui.StandardDialog(owner, this);
			int returnValue = this.dialog.showDialog(owner, null);
			
			return returnValue;
		}

		/// <summary>
		/// Focus is set after the base call, because the edit needs a window handle first. The
		/// caret starts in the denominator field.
		/// </summary>
		public override void onCreateControl()
		{
			base.onCreateControl();
			
			User32.SetFocus(this.denominatorEdit.getHandle());

		}
		
		/// <summary>
		/// Runs after InitForm, which clears both edits. The stored values are written as
		/// locale-formatted numbers, for example 50.0 formatted with the locale's decimal
		/// separator.
		/// </summary>
		private void InitDialogFields()
		{
			this.numeratorEdit.setText(com.renvonix.executive.locale.Localizer.localizeNumber(java.lang.Double.toString(this.scaleNumerator)));
			this.numeratorEdit.setCaptionLabel(this.numeratorLabel);
			
			this.denominatorEdit.setText(com.renvonix.executive.locale.Localizer.localizeNumber(java.lang.Double.toString(this.scaleDenominator)));
			this.denominatorEdit.setCaptionLabel(this.denominatorLabel);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		public override void dispose()
		{
			base.dispose();
			components.dispose();
		}

		/// <summary>
		/// NOTE: The following code is required by the Visual J++ form
		/// designer.  It can be modified using the form editor.  Do not
		/// modify it using the code editor.
		/// </summary>
		private void InitForm()
		{
			this.setSize(new Point(289, 49));
			this.setText(LString.getLocalizedString("DLG_SCALE"));
			
			this.numeratorLabel.setControlID("numeratorLabel");
			this.numeratorLabel.setLocation(new Point(8, 18));
			this.numeratorLabel.setSize(new Point(40, 16));
			this.numeratorLabel.setTabIndex(0);
			this.numeratorLabel.setTabStop(false);
			this.numeratorLabel.setText(LString.getLocalizedString("DLG_HatchPropertiesBox_830"));
			this.numeratorLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
			
			this.numeratorEdit.setControlID("numeratorEdit");
			this.numeratorEdit.setLocation(new Point(50, 16));
			this.numeratorEdit.setSize(new Point(88, 20));
			this.numeratorEdit.setTabIndex(1);
			this.numeratorEdit.setText("");
			this.numeratorEdit.addOnTextChanged(new EventHandler(this.onNumeratorTextChanged));
			
			this.denominatorLabel.setControlID("denominatorLabel");
			this.denominatorLabel.setLocation(new Point(160, 16));
			this.denominatorLabel.setSize(new Point(16, 16));
			this.denominatorLabel.setTabIndex(2);
			this.denominatorLabel.setTabStop(false);
			this.denominatorLabel.setText(LString.getLocalizedString("SCALE_SEPERATOR_2"));
			this.denominatorLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
			
			this.denominatorEdit.setControlID("denominatorEdit");
			this.denominatorEdit.setLocation(new Point(200, 16));
			this.denominatorEdit.setSize(new Point(80, 20));
			this.denominatorEdit.setTabIndex(3);
			this.denominatorEdit.setText("");
			this.denominatorEdit.addOnTextChanged(new EventHandler(this.onDenominatorTextChanged));
			
			this.setNewControls(new Control[] {
				this.denominatorEdit,
				this.denominatorLabel,
				this.numeratorLabel,
				this.numeratorEdit});
		}
	}
}
