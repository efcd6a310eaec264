// Stand-in for WFC (com.ms.wfc.html), written for this project: the features of a window that DhWindow.open makes.
namespace com.ms.wfc.html
{
	public class DhWindowInfo
	{
	}
}
