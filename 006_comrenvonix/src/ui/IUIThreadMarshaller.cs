/*
 * Reports a thread ID and issues marshalling tip-offs, optionally with wParam and lParam. It also
 * registers ICustomHandler callbacks by custom message ID, and each callback receives that ID and
 * both parameters.
 */
using com.renvonix.utils;
using System.Windows.Forms;

namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for IUIThreadMarshaller.
	/// </summary>
	public interface IUIThreadMarshaller
	{
		int getThreadID();

		void issueUIThreadMarshallingTipOff();

		void issueUIThreadMarshallingTipOff(int wParam, int lParam);

		void registerCustomHandler(int customMessageID, ICustomHandler handler);

	    public interface ICustomHandler 
		{
			void execute(int customMessageID, int wparam, int lparam);
		}
	}
}
