// Stand-in for WFC (com.ms.wfc.html), written for this project: the document of a page in an HTMLControl, with
// its ready state and window. Nothing is parsed or rendered.
namespace com.ms.wfc.html
{
	public class DhDocument
	{
		private readonly string url;

		private readonly DhWindow window;

		private ReadyStateEventHandler readyStateHandler;

		public DhDocument(string url)
		{
			this.url = url;
			window = new DhWindow(url);
		}

		public virtual string getDocumentURL()
		{
			return url;
		}

		public virtual DhWindow getWindow()
		{
			return window;
		}

		public virtual void addOnReadyStateChange(ReadyStateEventHandler value)
		{
			readyStateHandler = (ReadyStateEventHandler)global::com.ms.lang.Delegate.combine(readyStateHandler, value);
		}

		public virtual void removeOnReadyStateChange(ReadyStateEventHandler value)
		{
			readyStateHandler = (ReadyStateEventHandler)global::com.ms.lang.Delegate.remove(readyStateHandler, value);
		}

		/// <summary>Tells the ready-state handlers the new state ("loading", "interactive", "complete").</summary>
		public virtual void setReadyState(string state)
		{
			if (readyStateHandler != null)
			{
				ReadyStateEvent e = new ReadyStateEvent(state);
				e.extendedInfo = new DhEventInfo(this);
				readyStateHandler.invoke(this, e);
			}
		}
	}
}
