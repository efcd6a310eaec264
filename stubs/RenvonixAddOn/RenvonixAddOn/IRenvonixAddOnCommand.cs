// Stand-in for the add-on COM interop library (RenvonixAddOn), written for this project: an interactive command of an add-on, which the client feeds with the canvas's mouse, key and paint events. Each event method returns true when the command ignored the event, so the client handles it itself.
namespace RenvonixAddOn
{
	public interface IRenvonixAddOnCommand
	{
		/// <summary>The site the client gave the command (null until the client sets it).</summary>
		IADAddOnCommandSite CommandSite { get; set; }

		string TabName { get; }

		/// <summary>The extents of what the command draws (xmin, ymin, zmin, xmax, ymax, zmax), or null.</summary>
		System.Array Extents { get; }

		bool AddTab();

		void OnShowUI(int hwnd);

		bool IsTwoWayToggle();

		void OnComplete();

		void OnTerminate();

		void OnRender(int hDC, int clipX, int clipY, int clipWidth, int clipHeight);

		void On3DRender();

		bool OnClick(int screenX, int screenY, ADDONMouseButtons buttons);

		bool OnDoubleClick(int screenX, int screenY);

		bool OnMouseDown(int screenX, int screenY, ADDONMouseButtons buttons);

		bool OnMouseMove(int screenX, int screenY, ADDONMouseButtons buttons);

		bool OnMouseUp(int screenX, int screenY, ADDONMouseButtons buttons);

		bool OnMouseWheel(double delta);

		bool OnKeyDown(int keyCode);

		bool OnKeyUp(int keyCode);

		bool OnEscape();

		void OnSelectionChange();
	}
}
