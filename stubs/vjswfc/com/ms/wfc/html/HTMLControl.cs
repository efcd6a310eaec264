// Stand-in for WFC (com.ms.wfc.html), written for this project: a control that shows an HTML page. The browser
// engine behind it is not here: this plain stand-in keeps the page's URL and, as nothing is rendered, tells that
// the document is ready as soon as the URL is set.
namespace com.ms.wfc.html
{
	public class HTMLControl : global::com.ms.wfc.ui.Control
	{
		private string url;

		public virtual string getURL()
		{
			return url;
		}

		public virtual void setURL(string value)
		{
			url = value;
			onDocumentReady(new DocumentReadyEvent());
		}

		public virtual void onDocumentReady(DocumentReadyEvent e)
		{
		}
	}
}
