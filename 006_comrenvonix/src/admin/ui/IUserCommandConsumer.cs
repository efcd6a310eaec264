using System;

namespace com.renvonix.admin.ui
{
	// This interface permits users of controls to register as command targets
	public interface IUserCommandConsumer
	{
		/// <summary>
		/// The objects that commands act on. Callers should expect an empty array when nothing is
		/// selected.
		/// </summary>
		Object[] getSelectedObjects();

		/// <summary>
		/// Gives the consumer the source of its menus and command adapters.
		/// </summary>
		void setProducer( IUserCommandProducer producer );
	}

}
