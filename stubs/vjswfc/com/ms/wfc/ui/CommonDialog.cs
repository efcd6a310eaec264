// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The base of WFC's standard dialogs over a System.Windows.Forms.CommonDialog; showDialog returns a DialogResult.</summary>
	public abstract class CommonDialog : global::com.ms.wfc.core.Component
	{
		protected abstract System.Windows.Forms.CommonDialog dialog();

		public virtual int showDialog() => Form.modal(() => dialog().ShowDialog());

		public virtual int showDialog(Control owner)
		{
			System.Windows.Forms.IWin32Window w = owner == null ? null : owner.getPeer();
			return Form.modal(() => w == null ? dialog().ShowDialog() : dialog().ShowDialog(w));
		}

		public virtual void reset() => dialog().Reset();

		public override void dispose() => dialog().Dispose();
	}
}
