// Stand-in for WFC (com.ms.wfc.ui), written for this project: a control laying out its children.
namespace com.ms.wfc.ui
{
	public class LayoutEvent : global::com.ms.wfc.core.Event
	{
	}
}
