// Stand-in for WFC (com.ms.wfc.data), written for this project: an ADO recordset notification with its
// reason (adReason) and status (adStatus, 1 = OK).
namespace com.ms.wfc.data
{
	public class RecordsetEvent : global::com.ms.wfc.core.Event
	{
		public readonly int adReason;

		public readonly int adStatus;

		public RecordsetEvent(int adReason, int adStatus)
		{
			this.adReason = adReason;
			this.adStatus = adStatus;
		}
	}
}
