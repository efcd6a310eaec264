// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A list view's column header was clicked.</summary>
	public class ColumnClickEvent : global::com.ms.wfc.core.Event
	{
		public readonly int column;

		public ColumnClickEvent(int column) => this.column = column;
	}
}
