/*
 * Event that carries, in a public field, the ToolbarCommandAdapter it concerns.
 */
namespace com.renvonix.ui
{
// Event for ToolbarCommandAdapter Event
public class ToolbarCommandAdapterEvent : com.ms.wfc.core.Event
{
	public ToolbarCommandAdapter adapter = null;
	public ToolbarCommandAdapterEvent(ToolbarCommandAdapter adapter)
	{
		this.adapter = adapter;
	}
}
}
