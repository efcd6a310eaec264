/*
 * Shows a borderless, top-most, 480x320 splash window centered on screen that hosts an embedded
 * HTML control. When the control is created, the network is available and the executive is not
 * running offline, it looks up the StartupAdURL resource and loads that URL. When the handle is
 * created, it loads close.html from the application home directory if that file exists. Navigating
 * to any URL ending in CloseWindow hides the form before navigation and closes it once navigation
 * completes.
 */
#region Using directives

using com.renvonix.net;
using com.renvonix.executive;

using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.html;
using WebBrowser = com.ms.wfc.html;

#endregion

namespace com.renvonix.app
{
public class AdvertisingSplashForm : Form
{
	// Constants
	private const String DEFAULT_AD_FILE = "close.html";
	/// <summary>
	/// Built once, at class initialization, from the home directory path.
	/// </summary>
	private static readonly String DEFAULT_AD_FILE_PATH = com.renvonix.utils.ApplicationContext.getHomeDirectoryPath() + java.io.File.separator + DEFAULT_AD_FILE;

	// Member Variables
	private NoScrollWebControl webControl;

	// Member Classes
    private class NoScrollWebControl : HTMLControl
	{
		private const int SCROLL_NO = 2;

		private com.ms.wfc.html.DhDocument currentDocument = null;
		private AdvertisingSplashForm form;

		/// <summary>
		/// Each time a document becomes ready, keeps a reference to it and subscribes to its
		/// ready-state changes so scrolling can be set on its window.
		/// </summary>
		public override void onDocumentReady(DocumentReadyEvent @event)
		{
			base.onDocumentReady(@event);
			currentDocument = getDocument();
			if (currentDocument != null)
				currentDocument.addOnReadyStateChange(new ReadyStateEventHandler(this.onReadyStateEvent));       
		}

		/// <summary>
		/// Passes SCROLL_NO to the window's scroll setting whenever the ready state changes; any
		/// exception while doing so is ignored.
		/// </summary>
		private void onReadyStateEvent(Object sender, ReadyStateEvent @event)
		{
			try
			{
				if (currentDocument != null && currentDocument.getWindow() != null)
					currentDocument.getWindow().setScroll(SCROLL_NO);
			}
			catch (System.Exception exception)
			{
			}
		}

		public NoScrollWebControl(AdvertisingSplashForm form)
		{
			this.form = form;
		}
	}

	// Construction
	public AdvertisingSplashForm(Form owner) : base()
	{
		webControl = new NoScrollWebControl(this);
		setOwner(owner);
		initForm();
	}

	// Event Handling
	public override void onCreateControl()
	{
		setAutoScroll(false);
		this.performLayout();
		try
		{
			if (NetworkMonitor.getSingleton().isNetworkAvailable() && Executive.getSingleton().isRunningOffline() == false)
			{
				String[] paramNames = new String[] { "StartupAdURL" };
				java.lang.Throwable[] exceptionTable = new java.lang.Throwable[paramNames.Length];
				// The exception table has one slot per requested name. Failures are only printed,
				// and paramValues[0] is used as the URL in any case.
				String[] paramValues = Disco.getSingleton().lookupResources(paramNames, null, exceptionTable);
				for (int i = 0; i < exceptionTable.Length; i++)
				{
					if (exceptionTable[i] != null)
						exceptionTable[i].printStackTrace();
				}

				webControl.setURL(paramValues[0]);
			}
		}
		catch (System.Exception e)
		{
			// Errors during the lookup are printed and do not stop control creation.
			com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e).printStackTrace();
		}
		base.onCreateControl();
	}

	public override void onCreateHandle(Event @event)
	{
		base.onCreateHandle(@event);

		java.io.File closeTabFile = new java.io.File(DEFAULT_AD_FILE_PATH);
		if (closeTabFile.exists())
		{
			webControl.setURL(DEFAULT_AD_FILE_PATH);
		}
	}

	private void onCloseSplash(object sender, WebBrowser.DWebBrowserEventsBeforeNavigateEvent navigateEvent)
	{
		if (navigateEvent.URL.EndsWith("CloseWindow", StringComparison.Ordinal))
			hide();
	}

	private void onAfterCloseSplash(object sender, WebBrowser.DWebBrowserEventsNavigateCompleteEvent navigateEvent)
	{
		if (navigateEvent.URL.EndsWith("CloseWindow", StringComparison.Ordinal))
			close();
	}

	// Internal methods
	private void initForm()
	{
		this.setClientSize(new Point(480, 320));

		setMaximizeBox(false);
		setMinimizeBox(false);
		setControlBox(false);
		setBorderStyle(FormBorderStyle.NONE);
		setStartPosition(FormStartPosition.CENTER_SCREEN);
		setTopMost(true);
		setShowInTaskbar(false);
		setAutoScroll(false);
		setAutoScrollMargin(new Point(20, 20));

		// The control starts 2 pixels outside the top-left corner and is 4 pixels larger than the
		// 480x320 client area, so it overhangs each edge by 2 pixels. The anchors keep that
		// overhang on resize.
		webControl.setLocation(-2, -2);
		webControl.setSize(484, 324);
		webControl.setAnchor(ControlAnchor.LEFT|ControlAnchor.TOP|ControlAnchor.RIGHT|ControlAnchor.BOTTOM);
		webControl.addOnBeforeNavigate(new WebBrowser.DWebBrowserEventsBeforeNavigateHandler(this.onCloseSplash));
		webControl.addOnNavigateComplete(new WebBrowser.DWebBrowserEventsNavigateCompleteHandler(this.onAfterCloseSplash));
		setNewControls(new Control[] { webControl });
	}
}
} //com.renvonix.app
