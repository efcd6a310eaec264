/*
 * Activates SketchFromFilePlugin through the base command, then opens the sketch-from-file page
 * for the editor's current sketch listener.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using Class = java.lang.Class;
	using DesignEditor = com.renvonix.design.app.DesignEditor;

	public class SketchFromFilePluginCommand : SketchXYZPluginCommand
	{
		public SketchFromFilePluginCommand(DesignEditor editor) : base(editor, Class.FromType(typeof(SketchFromFilePlugin)))
		{
		} // ctor

		public override void execute()
		{
			if (isAvailable())
			{
				base.execute();


				SketchXYZListener listener = editor.getSketchXYZListener();
				// When no listener exists, the base command has still run but no page is shown.
				if (listener != null)
				{
					SketchFromFilePage.show(editor, listener);
				}
			} // if isAvailable
		} // execute


		/// <summary>
		/// Reports a minimum of zero, in place of the base command's value.
		/// </summary>
		public override int getMinPrimitiveCount()
        {
			return 0;
		}
	} // End of SketchFromFilePluginCommand
} // End of root namespace
