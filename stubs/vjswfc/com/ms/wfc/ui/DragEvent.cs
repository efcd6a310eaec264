// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A drag-and-drop event: the data, the pressed keys, the screen position and the allowed/chosen effect (DragDropEffect).</summary>
	public class DragEvent : global::com.ms.wfc.core.Event
	{
		public readonly global::com.ms.wfc.app.IDataObject data;

		public readonly int keyState;

		public readonly int x;

		public readonly int y;

		public readonly int allowedEffect;

		public int effect;

		public DragEvent(global::com.ms.wfc.app.IDataObject data, int keyState, int x, int y, int allowedEffect, int effect)
		{
			this.data = data;
			this.keyState = keyState;
			this.x = x;
			this.y = y;
			this.allowedEffect = allowedEffect;
			this.effect = effect;
		}
	}
}
