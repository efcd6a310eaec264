/*
 * Undoable change that moves a scene viewer's view between two stored view points. Apply sets the
 * after point and unapply restores the before point, both passing true for the two flags.
 */
using com.renvonix.collaboration;
using com.renvonix.utils;

namespace com.renvonix.engineering.ui
{
	public class ViewChangeItem : ChangeItem
	{
		private com.renvonix.collaboration.ViewPoint pointAfter;
		private com.renvonix.collaboration.ViewPoint pointBefore;
		private ISceneProvider sceneViewer;

		public ViewChangeItem(ISceneProvider sceneViewer, com.renvonix.collaboration.ViewPoint pointBefore, com.renvonix.collaboration.ViewPoint pointAfter)
		{
			this.pointBefore = pointBefore;
			this.pointAfter = pointAfter;
			this.sceneViewer = sceneViewer;
		}

		public override System.Object implementApply()
		{
			sceneViewer.setViewPoint(pointAfter, true, true);
			return null;
		}

		public override System.Object implementUnapply()
		{
			sceneViewer.setViewPoint(pointBefore, true, true);
			return null;
		}

		/// <summary>
		/// Exposes the shallow Object.MemberwiseClone, so a copy shares the same viewer and view
		/// point objects.
		/// </summary>
		public new virtual System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
