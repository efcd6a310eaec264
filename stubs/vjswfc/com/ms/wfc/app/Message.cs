// Stand-in for WFC (com.ms.wfc.app), written for this project: a window message.
namespace com.ms.wfc.app
{
	public class Message
	{
		public int hWnd;

		public int msg;

		public int wParam;

		public int lParam;

		public int result;

		private System.Windows.Forms.Message raw;

		public Message(System.Windows.Forms.Message m)
		{
			raw = m;
			msg = m.Msg;
			wParam = (int)m.WParam.ToInt64();
			lParam = (int)m.LParam.ToInt64();
			result = (int)m.Result.ToInt64();
		}

		/// <summary>Takes the message back after System.Windows.Forms handled it, with its result.</summary>
		internal void setHandled(System.Windows.Forms.Message m)
		{
			raw = m;
			result = (int)m.Result.ToInt64();
		}

		/// <summary>The message for System.Windows.Forms; parameters that were not changed keep their full
		/// (pointer-sized) values.</summary>
		public virtual System.Windows.Forms.Message toSystem()
		{
			System.Windows.Forms.Message m = raw;
			m.Msg = msg;
			if (wParam != (int)raw.WParam.ToInt64())
			{
				m.WParam = new System.IntPtr(wParam);
			}
			if (lParam != (int)raw.LParam.ToInt64())
			{
				m.LParam = new System.IntPtr(lParam);
			}
			if (result != (int)raw.Result.ToInt64())
			{
				m.Result = new System.IntPtr(result);
			}
			return m;
		}
	}
}
