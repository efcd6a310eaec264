// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC splitter (resizes the docked control before it) over a System.Windows.Forms.Splitter.</summary>
	public class Splitter : Control
	{
		private SplitterEventHandler splitterMoved, splitterMoving;

		public Splitter()
		{
			WF.Splitter sp = (WF.Splitter)getPeer();
			sp.SplitterMoved += (s, e) => onSplitterMoved(new SplitterEvent(e.X, e.Y, e.SplitX, e.SplitY));
			sp.SplitterMoving += (s, e) => onSplitterMoving(new SplitterEvent(e.X, e.Y, e.SplitX, e.SplitY));
		}

		protected override WF.Control createPeer() => new WF.Splitter();

		public virtual void addOnSplitterMoved(SplitterEventHandler h) => splitterMoved = (SplitterEventHandler)global::com.ms.lang.Delegate.combine(splitterMoved, h);

		public virtual void onSplitterMoved(SplitterEvent e) => splitterMoved?.invoke(this, e);

		public virtual void onSplitterMoving(SplitterEvent e) => splitterMoving?.invoke(this, e);

		public virtual void setMinExtra(int value) => ((WF.Splitter)getPeer()).MinExtra = value;

		public virtual void setMinSize(int value) => ((WF.Splitter)getPeer()).MinSize = value;

		public virtual int getMinSize() => ((WF.Splitter)getPeer()).MinSize;

		public virtual void setSplitPosition(int value) => ((WF.Splitter)getPeer()).SplitPosition = value;

		public virtual void setBorderStyle(int value) => ((WF.Splitter)getPeer()).BorderStyle = (WF.BorderStyle)value;
	}
}
