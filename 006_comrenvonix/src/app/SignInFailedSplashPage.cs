/*
 * Shows a failure message in red on a splash page, with one button for each supported result bit
 * set in resultOptions. The constructor picks the page's cancel result from the same bits before
 * any controls exist, through the static determineCancelResult. onAddControls then adds the
 * buttons and gives the message area the page's full location and size. Every result closes the
 * page, since onExitModal accepts all of them.
 */
namespace com.renvonix.app
{
	public class SignInFailedSplashPage : com.renvonix.executive.SplashPage
	{
		private readonly System.String message;
		private readonly int resultOptions;
		private readonly com.renvonix.client.ClientState clientState;
		private readonly com.renvonix.executive.SplashTextArea messageLabel = new com.renvonix.executive.SplashTextArea();
		private com.renvonix.executive.SplashButton offlineButton;
		private com.renvonix.executive.SplashButton exitButton;
		private com.renvonix.executive.SplashButton retryButton;
		private com.renvonix.executive.SplashButton restartButton;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SignInFailedSplashPage(System.String message, int resultOptions, com.renvonix.client.ClientState clientState) : base(true, com.renvonix.app.SignInFailedSplashPage.determineCancelResult(resultOptions, clientState))
		{
			this.message = message;
			this.resultOptions = resultOptions;
			this.clientState = clientState;
		}
		
		public override void onAddControls()
		{
			// Each button's third argument is the result it returns, and it equals the bit that
			// enables it: 128, 64, 8 and 32.
			if ((this.resultOptions & 128) != 0)
			{
				this.retryButton = new com.renvonix.executive.SplashButton(com.renvonix.executive.locale.LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_RETRY"), 0, 128);
				this.addSplashButton(this.retryButton);
			}
			if ((this.resultOptions & 64) != 0)
			{
				this.restartButton = new com.renvonix.executive.SplashButton(com.renvonix.executive.locale.LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_RESTART"), 0, 64);
				this.addSplashButton(this.restartButton);
			}
			if ((this.resultOptions & 8) != 0)
			{
				this.offlineButton = new com.renvonix.executive.SplashButton(com.renvonix.executive.locale.LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_OFFLINE"), 1, 8);
				this.addSplashButton(this.offlineButton);
			}
			if ((this.resultOptions & 32) != 0)
			{
				// The exit button is created whenever bit 32 is set, but it is added to the page
				// only while startup has not completed.
				this.exitButton = new com.renvonix.executive.SplashButton(com.renvonix.executive.locale.LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_EXIT"), 2, 32);
				if (!this.clientState.getHasStartupCompleted())
				{
					this.addSplashButton(this.exitButton);
				}
			}
			com.ms.wfc.ui.Point pageLocation = this.getPageLocation();
			com.ms.wfc.ui.Point pageSize = this.getPageSize();
			((com.ms.wfc.ui.Control)this.messageLabel).setLocation(pageLocation);
			((com.ms.wfc.ui.Control)this.messageLabel).setSize(pageSize);
			((com.ms.wfc.ui.Control)this.messageLabel).setTabStop(false);
			this.addControl((com.ms.wfc.ui.Control)this.messageLabel);
			this.messageLabel.setText(this.message);
			this.messageLabel.setForeColor(com.ms.wfc.ui.Color.RED);
		}
		
		public override bool onExitModal(int result)
		{
			return true;
		}
		
		/// <summary>
		/// Cancel maps to 8, the result of the button for bit 8, when that bit is set, and
		/// otherwise to 32. For example, resultOptions 160 (128 | 32) has no 8 bit and gives 32,
		/// while 136 (128 | 8) gives 8.
		/// </summary>
		private static int determineCancelResult(int resultOptions, com.renvonix.client.ClientState clientState)
		{
			if ((resultOptions & 8) == 0)
			{
				return 32;
			}
			else
			{
				return 8;
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
