/*
 * Narrows selection while this plugin is active to figure primitives whose figure is a
 * BSplineCurveXYZ. The constructor creates the filter, initialize registers it with the context
 * after base setup, and terminate unregisters the same instance before base teardown.
 */
namespace com.renvonix.design.app.sketchXYZ
{



	using com.renvonix.engineering.app;

	using com.renvonix.utils;


	using UnaryPredicate = com.fenvovio.jgl.UnaryPredicate;

	
	using com.renvonix.design.sketchXYZ;
	using com.renvonix.ui.directX;
	
	public class InsertSplineInterpolationPntPlugin : SelectionPlugin
	{
		public override void initialize(SketchXYZListener listener)
		{
			base.initialize(listener);
            getContext().addSelectionFilterCallback(selectionFilterCallback);
		}

		public override void terminate()
		{
            getContext().removeSelectionFilterCallback(selectionFilterCallback);
			base.terminate();
		}

		private UnaryPredicate selectionFilterCallback;

		public class BSplineSelectionFilter : UnaryPredicate
		{
			public virtual bool execute(object candidate)
			{
				int c;
				// Anything that is not a figure primitive, or whose figure is another kind of
				// curve, yields false and is filtered out; only B-spline figures give true.
				if ((!((candidate) is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ)) || (!(((com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ)candidate).getFigure() is com.renvonix.geometry.BSplineCurveXYZ)))
				{
					c = 0;
				}
				else
				{
					c = 1;
				}
				return c != 0;
			}
		}
		public InsertSplineInterpolationPntPlugin()
		{
			selectionFilterCallback = new InsertSplineInterpolationPntPlugin.BSplineSelectionFilter();
		}
	}

}
