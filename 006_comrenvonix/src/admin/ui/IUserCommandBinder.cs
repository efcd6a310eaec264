namespace com.renvonix.admin.ui
{
	// This interface permits users of controls to register as command targets
	public interface IUserCommandBinder
	{
		/// <summary>
		/// Registers the consumer as the target of this control's user commands.
		/// </summary>
		void bind( IUserCommandConsumer consumer );
	}

}
