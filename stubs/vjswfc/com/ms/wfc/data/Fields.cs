// Stand-in for WFC (com.ms.wfc.data), written for this project: the fields of an ADO recordset, as far as
// callers ask (their count).
namespace com.ms.wfc.data
{
	public class Fields
	{
		private readonly int count;

		public Fields(int count)
		{
			this.count = count;
		}

		public virtual int getCount()
		{
			return count;
		}
	}
}
