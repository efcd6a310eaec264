/*
 * Shows notice text above a "don't show again" checkbox, with OK and Exit buttons. The constructor
 * builds the controls and stores the text after decodeText. onAddControls lays them out inside the
 * page area. When the modal page closes, onExitModal copies the checkbox state into a field that
 * getDontShowAgain then reports.
 */
namespace com.renvonix.executive.setup
{
	using System.Resources;
	using com.ms.vjsharp.cor;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	using com.renvonix;
	using com.renvonix.executive;
	public class NoticeSplashPage : SplashPage
	{
		[JavaFlags(0)]
		public NoticeSplashPage(string text)
			: base(true, 512)
		{
			this.textLabel = new SplashTextArea();
			this.dontShowAgainCheck = new CheckBox();
			this.text = decodeText(text);
		}

		public virtual bool getDontShowAgain()
		{
			// Stays false until onExitModal has run.
			return dontShowAgain;
		}

		public override void onAddControls()
		{
			Point off = this.getPageLocation();
			Point size = this.getPageSize();
			int th = this.getFontHeight();
			int left = off.x;
			int top = off.y;
			textLabel.setLocation(left, top);
			// Leaves one checkbox row below the text: with page height 200, font height 14 and
			// spacing 6, the text area gets 200 - (14 + 12) = 174.
			textLabel.setSize(size.x, size.y - (th + 2 * this.getStandardSpacing()));
			textLabel.setTabStop(false);
			addControl(textLabel);
			textLabel.setText(text);
			// Places the checkbox one spacing below the text area's actual height.
			top += textLabel.getSize().y + this.getStandardSpacing();
			dontShowAgainCheck.setLocation(left, top);
			dontShowAgainCheck.setSize(size.x, th);
			dontShowAgainCheck.setTabIndex(0);
			dontShowAgainCheck.setText(SetupStrings.getLocalizedString("SETUP_DONT_SHOW_NOTICE"));
			addControl(dontShowAgainCheck);
			this.addSplashButton(new SplashButton(SetupStrings.getLocalizedString("EXECUTIVE_BUTTON_TEXT_OK"), 1, 1));
			this.addSplashButton(new SplashButton(SetupStrings.getLocalizedString("EXECUTIVE_BUTTON_TEXT_EXIT"), 2, 512));
		}

		public override bool onExitModal(int result)
		{
			// Records the checkbox state while the page is closing, so the choice is still
			// available afterwards.
			this.dontShowAgain = dontShowAgainCheck.getChecked();
			return true;
		}

		[JavaFlags(0)]
		public virtual void setText(string text)
		{
			// Shows the given text without decodeText and leaves the stored text field unchanged.
			textLabel.setText(text);
		}

		private readonly string text;
		private readonly SplashTextArea textLabel;
		private readonly CheckBox dontShowAgainCheck;
		private bool dontShowAgain;
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	} // class
} // ns
