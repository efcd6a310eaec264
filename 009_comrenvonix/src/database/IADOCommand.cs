/*
 * Command contract: attach a connection and set the command text to run.
 */
namespace com.renvonix.database
{
	public interface IADOCommand
	{
		void setActiveConnection( IADOConnection connection );

		void setCommandText( System.String commandText );
	}
}
