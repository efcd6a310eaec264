/*
 * Menu command that, while the editor is sketching in 3D, runs the base plugin command for the
 * end-conditions plugin and then opens the end-conditions page on the editor's sketch listener.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using com.ms.vjsharp.cor;
	using com.renvonix.engineering.ui;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	
	public class BSplineXYZEndConditionsPluginCommand:SketchXYZPluginCommand
	{
		public BSplineXYZEndConditionsPluginCommand(DesignEditor editor):base(editor, java.lang.Class.FromType(typeof(BSplineXYZEndConditionsPlugin)))
		{
		}
		
		public override void  execute()
		{
			if (!isAvailable())
				return ;
			
			// The base command runs before the page opens, and the page then reads the listener
			// context's mediator.
			base.execute();
			SketchXYZListener listener = editor.getSketchXYZListener();
			BSplineXYZEndConditionsPage.show(editor, listener);
		}
		
		public override bool isAvailable()
		{
			return editor.isSketchingXYZ();
		}
		
		[JavaFlags(4)]
		public override int getMinPrimitiveCount()
		{
			return 1;
		}
	}
}
