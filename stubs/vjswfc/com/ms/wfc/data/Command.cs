// Stand-in for WFC (com.ms.wfc.data), written for this project: an ADO command, its text and the connection it runs on.
namespace com.ms.wfc.data
{
	public class Command
	{
		private Connection activeConnection;

		private string commandText;

		public virtual void setActiveConnection(Connection connection)
		{
			activeConnection = connection;
		}

		public virtual void setCommandText(string text)
		{
			commandText = text;
		}

		internal Connection getActiveConnection()
		{
			return activeConnection;
		}
	}
}
