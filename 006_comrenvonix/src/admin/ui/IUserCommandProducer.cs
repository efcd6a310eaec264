using com.renvonix.ui;

namespace com.renvonix.admin.ui
{
	// This interface permits users of controls to register as command targets
	public interface IUserCommandProducer
	{
		/// <summary>
		/// Context menu and adapters that the producer exposes to bound consumers.
		/// </summary>
		com.ms.wfc.ui.ContextMenu    getContextMenu();
		MenuCommandAdapter[] getMenuCommandAdapters();
	}

}
