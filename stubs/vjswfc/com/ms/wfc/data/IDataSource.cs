// Stand-in for WFC (com.ms.wfc.data), written for this project: something that hands out data members
// (recordsets) by name.
namespace com.ms.wfc.data
{
	public interface IDataSource
	{
		object getDataMember(string dataMember, java.lang.Class type);
	}
}
