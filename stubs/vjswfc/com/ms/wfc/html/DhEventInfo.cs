// Stand-in for WFC (com.ms.wfc.html), written for this project: the extended information of an HTML event.
namespace com.ms.wfc.html
{
	public class DhEventInfo
	{
		private readonly DhDocument document;

		public DhEventInfo(DhDocument document)
		{
			this.document = document;
		}

		public virtual DhDocument getDocument()
		{
			return document;
		}
	}
}
