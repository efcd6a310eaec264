// Stand-in for WFC (com.ms.wfc.core), written for this project: the access to a property value that a
// ValueEditor edits. No member is called here.
namespace com.ms.wfc.core
{
	public interface IValueAccess
	{
	}
}
