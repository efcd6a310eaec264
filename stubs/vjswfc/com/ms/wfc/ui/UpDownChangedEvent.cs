// Stand-in for WFC (com.ms.wfc.ui), written for this project: a spinner stepped up or down.
namespace com.ms.wfc.ui
{
	public class UpDownChangedEvent : global::com.ms.wfc.core.Event
	{
		/// <summary>The step: 1 up, -1 down.</summary>
		public readonly int delta;

		public UpDownChangedEvent(int delta)
		{
			this.delta = delta;
		}
	}
}
