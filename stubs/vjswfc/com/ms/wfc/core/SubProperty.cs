// Stand-in for WFC (com.ms.wfc.core), written for this project: a part of a property value that the designer
// shows on its own. No member is called here.
namespace com.ms.wfc.core
{
	public class SubProperty
	{
	}
}
