/*
 * Dialog page for specifying a sketch point, built on the shared geometry specification page. show
 * creates a page for the given listener and displays it in a dialog owned by the workspace editor,
 * cast to StandardBrowser. The page takes its mediator from the listener's context and supplies
 * its own help key.
 */
using System;
using System.Windows.Forms;

using com.ms.wfc.data;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.server;
using com.renvonix.ui;
using com.renvonix.ui.directX;

using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
 
namespace com.renvonix.engineering.app
{
    public class SketchPointSpecificationPage : SketchGeometrySpecificationPage
    {
		public SketchPointSpecificationPage(BlockListener listener) : base(listener)
        {
        }

        /// <summary>
        /// Declared with new, so it hides the base show and the version that runs depends on the
        /// type named in the call.
        /// </summary>
        public new static void show(IEngineeringWorkspaceEditor owner, BlockListener listener, BlockDefinitionContext context) 
		{
            SketchPointSpecificationPage page = new SketchPointSpecificationPage(listener);
            PageHelper.showPageInDialog(
                (StandardBrowser)owner,
                page,
                page.getPageHelper(),
                67);
        }

        public override SketchGeometrySpecificationMediator getGeometryMediator()
        {
            return getListener().getContext().getPointSpecificationMediator();
        }
		public override String getHelpString()
		{
			return "DLG_INSERT_POINT";
		}
   }
}
