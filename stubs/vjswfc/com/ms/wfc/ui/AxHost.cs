// Stand-in for WFC (com.ms.wfc.ui), written for this project: the host of an ActiveX control. No ActiveX
// control runs here; the host keeps the form it belongs to.
namespace com.ms.wfc.ui
{
	public class AxHost : Control
	{
		private Form containingForm;

		public virtual void setContainingForm(Form value)
		{
			containingForm = value;
		}
	}
}
