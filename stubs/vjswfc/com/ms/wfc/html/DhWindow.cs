// Stand-in for WFC (com.ms.wfc.html), written for this project: the window of a page in an HTMLControl.
// Nothing is shown: a window keeps its URL and scroll setting, and open gives a new window for the URL.
namespace com.ms.wfc.html
{
	public class DhWindow
	{
		private readonly string url;

		private int scroll;

		public DhWindow(string url)
		{
			this.url = url;
		}

		public virtual string getURL()
		{
			return url;
		}

		public virtual void setScroll(int value)
		{
			scroll = value;
		}

		public virtual DhWindow open(string url, string name, DhWindowInfo info, bool replace)
		{
			return new DhWindow(url);
		}
	}
}
