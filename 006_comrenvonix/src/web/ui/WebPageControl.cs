/*
 * Hosts an HTML page and turns its links into commands. Before each navigation, onBeforeNavigate
 * decodes the URL and splits the query after "?" into "&"-separated "key=value" pairs. For each
 * key registered through addEventHandler, it runs the command with the value as the event object,
 * then cancels the navigation so the page stays. http URLs are blocked while the network monitor
 * reports no network. onDocumentReady moves the ready-state handler to each new document.
 * onReadyStateEvent then reapplies the scroll setting, swaps an http page that starts loading
 * offline for the default URL or "about:blank", and records the first completed URL.
 */
using System;
using com.ms.vjsharp.cor;
using System.Diagnostics.CodeAnalysis;
using com.renvonix.ui;
using com.fenvovio.jgl;
using com.ms.wfc.ui;
using com.ms.wfc.html;
using com.ms.wfc.core;
using com.ms.vjsharp.lang;
using com.ms.wfc.io;
using com.ms.vjsharp.util;
using com.renvonix.net;
namespace com.renvonix.web.ui
{
	[JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
	public class WebPageControl : HTMLControl, ILocalizableControl
	{
		private const String QUERY_STRING_DELIMITER = "?";
		private const String DATA_SET_DELIMITER = "&";
		private const String DATA_DELIMITER = "=";
		private const String HTTP_STRING = "http";
		private const String BLANK_DOCUMENT = "about:blank";
		private readonly LocalizableControlAggregate aggregate;
		/// <summary>
		/// Maps a lower-case key to its command. Only keys added here are acted on in
		/// onBeforeNavigate.
		/// </summary>
		private HashMap handledCommandIDMap;
		private IWebCommandInfoProvider webCommandInfoProvider;
		/// <summary>
		/// This is the document whose ready-state events are hooked, replaced on each
		/// onDocumentReady. The new-window path and checkLayout reach the window through it.
		/// </summary>
		private DhDocument currentDocument;
		private ReadyStateEventHandler readyStateEventHandler;
		private Boolean showScrollBars;
		private String defaultURL;
		/// <summary>
		/// This holds the URL set through setStoredURL or, if none was set, the URL of the first
		/// completed document. With openLinksInNewWindow, any navigation to a different URL opens
		/// in a new window.
		/// </summary>
		private String myURL;
		/// <summary>
		/// This stays set while the offline fallback page loads, so its own "loading" state does
		/// not trigger another redirect. It is cleared on "complete".
		/// </summary>
		private Boolean isLoading;
		private static Int32 count = 0;
		private Boolean openLinksInNewWindow;

		/// <summary>
		/// The provider must be non-null, because addEventHandler calls it directly.
		/// </summary>
		public WebPageControl(IWebCommandInfoProvider webCommandInfoProvider)
		{
			handledCommandIDMap = new HashMap();
			currentDocument = null;
			readyStateEventHandler = new ReadyStateEventHandler(this, "onReadyStateEvent");
			showScrollBars = true;
			aggregate = new LocalizableControlAggregate(this);
			this.webCommandInfoProvider = webCommandInfoProvider;
			addOnBeforeNavigate(new DWebBrowserEventsBeforeNavigateHandler(this, "onBeforeNavigate"));
		}

		public virtual Int32 getAttributes()
		{
			return 2;
		}

		public virtual String getControlID()
		{
			return aggregate.getControlID();
		}

		public virtual String getStoredURL()
		{
			return myURL;
		}

		public virtual void setBackgroundPainter(PaintEventHandler handler)
		{
		}

		public virtual void setControlID(String controlID)
		{
			aggregate.setControlID(controlID);
		}

		public virtual void setStoredURL(String url)
		{
			setURL(url);
			myURL = url;
		}

		public virtual void addEventHandler(String commandID)
		{
			WebCommand command = webCommandInfoProvider.getCommand(commandID);
			if (command != null)
			{
				// An ID the provider does not know is ignored. The key is stored lowercased so
				// that lookups in onBeforeNavigate ignore case.
				handledCommandIDMap.add(StringImpl.toLowerCase(commandID), command);
			}
		}

		public virtual void checkLayout()
		{
			try
			{
				// checkLayout runs on every ready-state change, before the document or its window
				// may exist, hence the null checks.
				if (currentDocument != null && currentDocument.getWindow() != null)
				{
					int scroll = !showScrollBars ? 2 : 0;
					currentDocument.getWindow().setScroll(scroll);
				}
			}
			catch (System.Exception exception)
			{
				// Errors are dropped so a layout failure cannot stop the rest of
				// onReadyStateEvent.
				java.lang.Throwable x = ThrowableWrapper.wrapThrowable(exception);
			}
		}

		public virtual void removeEventHandler(String commandID)
		{
			handledCommandIDMap.remove(StringImpl.toLowerCase(commandID));
		}

		public virtual void setDefaultURL(String defaultURL)
		{
			this.defaultURL = defaultURL;
		}

		public virtual void setOpenLinksInNewWindow(Boolean openLinksInNewWindow)
		{
			this.openLinksInNewWindow = openLinksInNewWindow;
		}

		public virtual void setShowScrollBars(Boolean showScrollBars)
		{
			this.showScrollBars = showScrollBars;
		}

		public override void dispose()
		{
			DhDocument doc = getDocument();
			if (currentDocument != null)
			{
				currentDocument.removeOnReadyStateChange(readyStateEventHandler);
			}
			removeOnBeforeNavigate(new DWebBrowserEventsBeforeNavigateHandler(this, "onBeforeNavigate"));
			base.dispose();
		}

		[JavaFlags(4)]
		public override void onDocumentReady(DocumentReadyEvent @event)
		{
			base.onDocumentReady(@event);
			DhDocument doc = getDocument();
			// The handler is detached from the previous document before the new one is hooked, so
			// only one document at a time reports to onReadyStateEvent.
			if (currentDocument != null)
			{
				currentDocument.removeOnReadyStateChange(readyStateEventHandler);
			}
			currentDocument = doc;
			if (currentDocument != null)
			{
				currentDocument.addOnReadyStateChange(readyStateEventHandler);
			}
		}

		private String decode(String eventURL)
		{
			// Decoding turns escapes such as "%20" into plain characters before splitting. Encoded
			// "&" or "=" inside a value therefore split it too.
			return URLDecoder.decode(eventURL);
		}

		private Boolean needsInternetConnectivity(String url)
		{
			int needsConnection;
			// The test is the same substring one as WebCommandFactory.isWebData, so any URL
			// containing "http" needs a network.
			if (url != null && StringImpl.indexOf(url,HTTP_STRING) != -1)
			{
				needsConnection = 1;
			}
			else
			{
				needsConnection = 0;
			}
			return needsConnection != 0;
		}

		[JavaFlags(2)]
		private void onBeforeNavigate(Object sender, DWebBrowserEventsBeforeNavigateEvent navigateEvent)
		{
			WebPageControl _this = this;
			int blockedValue;
			// A URL is blocked only when it needs a network and the monitor reports none. Blocked
			// URLs skip command dispatch entirely.
			if (!_this.needsInternetConnectivity(navigateEvent.URL) || NetworkMonitor.getSingleton().isNetworkAvailable())
			{
				blockedValue = 0;
			}
			else
			{
				blockedValue = 1;
			}
			Boolean blocked = blockedValue != 0;
			Boolean handled = false;
			if (!blocked)
			{
				String decodedURL = _this.decode(navigateEvent.URL);
				// Only the text after the first "?" is parsed, and a URL without "?" runs no
				// command.
				Int32 queryIndex = StringImpl.indexOf(decodedURL,QUERY_STRING_DELIMITER);
				if (queryIndex != -1)
				{
					// For example, "page.htm?help_file=intro.htm&foo=1" gives the tokens
					// "help_file=intro.htm" and "foo=1".
					java.util.StringTokenizer tokens = new java.util.StringTokenizer(StringImpl.substring(decodedURL,queryIndex + 1), DATA_SET_DELIMITER);
					if (tokens.countTokens() > 0)
					{
						while (tokens.hasMoreTokens())
						{
							String token = tokens.nextToken();
							try
							{
								Int32 delimiterIndex = StringImpl.indexOf(token,DATA_DELIMITER);
								// Tokens without "=" are skipped. The value is everything after
								// the first "=", so "a=b=c" runs command "a" with "b=c".
								if (delimiterIndex != -1)
								{
									String commandID = StringImpl.substring(token, 0, delimiterIndex);
									String value = StringImpl.substring(token,delimiterIndex + 1);
									WebCommand command = (WebCommand)handledCommandIDMap.get(StringImpl.toLowerCase(commandID));
									Int32 foundValue;
									if (command == null)
									{
										foundValue = 0;
									}
									else
									{
										foundValue = 1;
									}
									// Each token overwrites handled, so only the last pair decides
									// it. "help_file=x&foo=1" ends with handled false because
									// "foo" is not registered.
									handled = foundValue != 0;
									if (command != null && command.isAvailable())
									{
										// Each matched pair runs its command at once, in query
										// order, with a new event.
										command.execute(new WebControlEvent(value, webCommandInfoProvider));
									}
								}
							}
							catch (System.Exception exception)
							{
								// A failure in one pair is printed, and the remaining pairs are
								// still processed.
								java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
								throwable.printStackTrace();
							}
						}
					}
				}
			}
			// This branch ignores blocked and handled, so a differing URL always opens in a new
			// window, even when a command ran. It needs currentDocument to be set.
			if (openLinksInNewWindow && myURL != null && !StringImpl.equalsIgnoreCase(myURL,navigateEvent.URL))
			{
				currentDocument.getWindow().open(navigateEvent.URL, "_blank", new DhWindowInfo(), false);
				Int32 i;
				for (i = 0; i < navigateEvent.Cancel.Length; i++)
				{
					navigateEvent.Cancel.SetValue(true, i);
				}
			}
			else
			{
				Int32 j;
				for (j = 0; j < navigateEvent.Cancel.Length; j++)
				{
					Boolean[] cancel = navigateEvent.Cancel;
					Int32 index = j;
					Int32 cancelValue;
					// This reduces to "not blocked and not handled". The navigation proceeds only
					// then, and is cancelled when blocked or when a command key matched.
					if (!blocked && (blocked || !handled))
					{
						cancelValue = 0;
					}
					else
					{
						cancelValue = 1;
					}
					cancel.SetValue(cancelValue != 0, index);
				}
			}
		}

		[JavaFlags(2)]
		private void onReadyStateEvent(Object sender, ReadyStateEvent @event)
		{
			WebPageControl _this = this;
			try
			{
				checkLayout();
				DhEventInfo eventInfo = (DhEventInfo)@event.extendedInfo;
				// The redirect happens once per load and needs all four conditions: a "loading"
				// state, no redirect pending, no network, and an http document URL.
				if (StringImpl.equals(@event.state, "loading") && !isLoading && !NetworkMonitor.getSingleton().isNetworkAvailable() && _this.needsInternetConnectivity(eventInfo.getDocument().getDocumentURL()))
				{
					isLoading = true;
					// Without a default URL the control shows "about:blank", which needs no
					// network and so does not redirect again.
					String url = defaultURL == null ? BLANK_DOCUMENT : defaultURL;
					setURL(url);
					return;
				}
				if (StringImpl.equals(@event.state, "complete"))
				{
					isLoading = false;
					// The URL is captured only while none is stored, so a URL set through
					// setStoredURL is kept.
					if (myURL == null && currentDocument != null && currentDocument.getWindow() != null)
					{
						myURL = currentDocument.getWindow().getURL();
					}
				}
			}
			catch (System.Exception exception)
			{
				// Errors are printed and swallowed so the browser's event never sees an exception
				// from this handler.
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				throwable.printStackTrace();
			}
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(41)]
		public class ClassInfo : HTMLControl.ClassInfo
		{
			public override void getProperties(IProperties properties)
			{
				base.getProperties(properties);
				// This adds the control-ID property to the properties the base class info lists.
				properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
