/*
 * A WFC user control that shows one localized message, centered in a label. The label is docked to
 * fill the whole page, and the page's own text is set to a separate localized string.
 */
namespace com.renvonix.ui
{
	using com.ms.wfc.app;
	using System.ComponentModel;
	using com.ms.wfc.core;
	using System.Drawing;
	using com.renvonix.client;
	using com.renvonix.executive;
	using com.renvonix.repository;
	using com.renvonix.utils;

	public	class NoInfoPage:com.renvonix.ui.StandardUserControl
	{
		private com.ms.wfc.core.Container components;

		private com.renvonix.ui.FlatLabel flatLabel1;

		public NoInfoPage()
		{
			components = new com.ms.wfc.core.Container();
			flatLabel1 = new com.renvonix.ui.FlatLabel();
			initForm();
		}

		public override void  dispose()
		{
			base.dispose();
			// The container is disposed after the base control.
			components.dispose();
		}

		private void  initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(300, 300));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NOINFOPAGE"));

			// With FILL docking the label resizes with the page, so the explicit 300×300 size only
			// applies until layout runs.
			flatLabel1.setDock(com.ms.wfc.ui.DockStyle.FILL);
			flatLabel1.setSize(new com.ms.wfc.ui.Point(300, 300));
			flatLabel1.setTabIndex(0);
			flatLabel1.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_THERE_IS_NO"));
			flatLabel1.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);

			this.setNewControls(new com.ms.wfc.ui.Control[] { flatLabel1});
		}
	}
}
