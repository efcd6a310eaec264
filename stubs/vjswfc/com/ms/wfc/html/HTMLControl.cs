// Stand-in for WFC (com.ms.wfc.html), written for this project: a control that shows an HTML page. The browser
// engine behind it is not here: this plain stand-in keeps the page's URL and its history, and, as nothing is
// rendered, raises the navigation events and tells that the document is ready (and complete) as soon as the URL
// is set.
namespace com.ms.wfc.html
{
	public class HTMLControl : global::com.ms.wfc.ui.AxHost
	{
		/// <summary>The command IDs of onCommandStateChange (as the browser control numbers them).</summary>
		public const int CSC_NAVIGATEFORWARD = 1;

		public const int CSC_NAVIGATEBACK = 2;

		private string url;

		private DhDocument document;

		private readonly System.Collections.Generic.List<string> history = new System.Collections.Generic.List<string>();

		private int position = -1;

		private DWebBrowserEventsBeforeNavigateHandler beforeNavigateHandler;

		private DWebBrowserEventsNavigateCompleteHandler navigateCompleteHandler;

		private DocumentReadyEventHandler documentReadyHandler;

		private CommandStateChangeHandler commandStateChangeHandler;

		public virtual string getURL()
		{
			return url;
		}

		public virtual void setURL(string value)
		{
			navigate(value, true);
		}

		/// <summary>The document of the page shown, or null before the first page.</summary>
		public virtual DhDocument getDocument()
		{
			return document;
		}

		public virtual void GoBack()
		{
			if (position > 0)
			{
				position--;
				navigate(history[position], false);
			}
		}

		public virtual void GoForward()
		{
			if (position < history.Count - 1)
			{
				position++;
				navigate(history[position], false);
			}
		}

		/// <summary>A handler may cancel the navigation; otherwise the page becomes the shown one.</summary>
		private void navigate(string value, bool record)
		{
			DWebBrowserEventsBeforeNavigateEvent before = new DWebBrowserEventsBeforeNavigateEvent(value);
			onBeforeNavigate(before);
			if (before.Cancel[0])
			{
				return;
			}
			url = value;
			if (record)
			{
				history.RemoveRange(position + 1, history.Count - position - 1);
				history.Add(value);
				position = history.Count - 1;
			}
			document = new DhDocument(value);
			onNavigateComplete(new DWebBrowserEventsNavigateCompleteEvent(value));
			onDocumentReady(new DocumentReadyEvent());
			document.setReadyState("complete");
			onCommandStateChange(new CommandStateChangeEvent(CSC_NAVIGATEBACK, position > 0));
			onCommandStateChange(new CommandStateChangeEvent(CSC_NAVIGATEFORWARD, position < history.Count - 1));
		}

		public virtual void onBeforeNavigate(DWebBrowserEventsBeforeNavigateEvent e)
		{
			if (beforeNavigateHandler != null)
			{
				beforeNavigateHandler.invoke(this, e);
			}
		}

		public virtual void onNavigateComplete(DWebBrowserEventsNavigateCompleteEvent e)
		{
			if (navigateCompleteHandler != null)
			{
				navigateCompleteHandler.invoke(this, e);
			}
		}

		public virtual void onDocumentReady(DocumentReadyEvent e)
		{
			if (documentReadyHandler != null)
			{
				documentReadyHandler.invoke(this, e);
			}
		}

		public virtual void onCommandStateChange(CommandStateChangeEvent e)
		{
			if (commandStateChangeHandler != null)
			{
				commandStateChangeHandler.invoke(this, e);
			}
		}

		public virtual void addOnBeforeNavigate(DWebBrowserEventsBeforeNavigateHandler value)
		{
			beforeNavigateHandler = (DWebBrowserEventsBeforeNavigateHandler)global::com.ms.lang.Delegate.combine(beforeNavigateHandler, value);
		}

		public virtual void removeOnBeforeNavigate(DWebBrowserEventsBeforeNavigateHandler value)
		{
			beforeNavigateHandler = (DWebBrowserEventsBeforeNavigateHandler)global::com.ms.lang.Delegate.remove(beforeNavigateHandler, value);
		}

		public virtual void addOnNavigateComplete(DWebBrowserEventsNavigateCompleteHandler value)
		{
			navigateCompleteHandler = (DWebBrowserEventsNavigateCompleteHandler)global::com.ms.lang.Delegate.combine(navigateCompleteHandler, value);
		}

		public virtual void addOnDocumentReady(DocumentReadyEventHandler value)
		{
			documentReadyHandler = (DocumentReadyEventHandler)global::com.ms.lang.Delegate.combine(documentReadyHandler, value);
		}

		public virtual void addOnCommandStateChange(CommandStateChangeHandler value)
		{
			commandStateChangeHandler = (CommandStateChangeHandler)global::com.ms.lang.Delegate.combine(commandStateChangeHandler, value);
		}
	}
}
