/*
 * Abstract viewer base whose design update forwards straight to the context-viewer update.
 */
using com.renvonix.engineering.ui;
using com.ms.wfc.ui;

namespace com.renvonix.design.ui
{
	public abstract class DesignViewer : ContextViewer
	{
		public DesignViewer(Control control) : base( control )
		{
		}

		public virtual void updateDesignViewer(object argument)
		{
			updateContextViewer(argument);
		}
	}
}
