// Stand-in for WFC (com.ms.wfc.ui), written for this project: how many months a month calendar shows across and
// down.
namespace com.ms.wfc.ui
{
	public class Dimensions
	{
	}
}
