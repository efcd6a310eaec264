// Stand-in for WFC (com.ms.wfc.core), written for this project: the designer's selection.
namespace com.ms.wfc.core
{
	public interface ISelectionService
	{
		object[] getSelectedComponents();

		void setSelectedComponents(object[] components);
	}
}
