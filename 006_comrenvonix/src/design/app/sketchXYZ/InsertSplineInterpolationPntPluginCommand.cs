/*
 * Launches InsertSplineInterpolationPntPlugin, which is offered only while XYZ sketching is active
 * and the sketch listener reports normal B-spline primitives, and which needs at least one
 * primitive.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using SketchXYZListener = com.renvonix.design.app.sketchXYZ.SketchXYZListener;




public class InsertSplineInterpolationPntPluginCommand : SketchXYZPluginCommand
{

	public InsertSplineInterpolationPntPluginCommand(DesignEditor editor) : base(editor, java.lang.Class.FromType(typeof(InsertSplineInterpolationPntPlugin)))
	{
	}

	public override bool isAvailable()
	{
		bool available;
		if (!editor.isSketchingXYZ())
		{
			available = false;
		}
		else
		{
			available = editor.getSketchXYZListener().sketchHasNormalBSplinePrimitives();
		}
		return available;
	}

	public override int getMinPrimitiveCount()
	{
		return 1;
	}
}
}
