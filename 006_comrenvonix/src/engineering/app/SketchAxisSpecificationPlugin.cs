/*
 * Selection plugin for axis creation: it lets several entities be picked at once and binds the
 * shared base-plugin selection flow to the context's axis specification mediator.
 */
using com.renvonix.design;
using com.renvonix.engineering.client;
using com.renvonix.ui.directX;
using com.renvonix.executive.locale;
using com.renvonix.utils;

namespace com.renvonix.engineering.app
{
	
	/// <summary>Plugin for the Axis Specification Dialog</summary>
	public sealed class SketchAxisSpecificationPlugin : SketchGeometrySpecificationPlugin
	{
		public override bool getMultiSelect()
		{
			return true;
		}

		public override void  initialize(BlockListener listener)
		{
			base.initialize(listener);
		}

		/// <summary>
		/// The page for this dialog fetches the same context mediator, so both work on one
		/// selection.
		/// </summary>
		public override SketchGeometrySpecificationMediator getGeometryMediator()
		{
			return getContext().getAxisSpecificationMediator();
		}
	}
}
