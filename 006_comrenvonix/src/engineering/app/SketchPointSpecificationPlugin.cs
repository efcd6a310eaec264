/*
 * Point specification plugin that allows multiple selections and takes its mediator from its
 * context's point specification mediator, the same accessor the point page reaches through its
 * listener.
 */
using com.ms.wfc.core;
using com.ms.win32;

using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.engineering.client;
using com.renvonix.constraint;
using com.renvonix.utils;

namespace com.renvonix.engineering.app
{
    public class SketchPointSpecificationPlugin : SketchGeometrySpecificationPlugin
    {
		public override bool getMultiSelect()
		{
			return true;
		}

		public override void initialize(BlockListener listener)
		{
			base.initialize(listener);

		}

		public override SketchGeometrySpecificationMediator getGeometryMediator()
		{
			SketchGeometrySpecificationMediator ret;
			ret = getContext().getPointSpecificationMediator();
			return ret;
		}
    }
}
