/*
 * Menu command that turns the active scene viewer's camera about the Z axis in five redrawn steps,
 * timed under a profiler key that also decides isRequired.
 */
using System;
using com.ms.vjsharp;

namespace com.renvonix.tools
{
	using DesignEditor = com.renvonix.design.app.DesignEditor;
	using DesignSceneViewer = com.renvonix.design.ui.DesignSceneViewer;
	using MenuCommand = com.renvonix.ui.MenuCommand;
	using Profiling = com.renvonix.utils.Profiling;
	
	public class TestDisplayMenuCommand : MenuCommand
	{
		private DesignEditor editor;
		private DesignSceneViewer sceneViewer;
		/// <summary>
		/// π·72/360 = π/5 radians, which is 36 degrees, so the five steps in execute add up to π.
		/// </summary>
		private static readonly double thirtySixDegrees = System.Math.PI * (2.0 * 36.0) / 360.0;

		public TestDisplayMenuCommand(DesignEditor editor)
		{
			this.editor = editor;
			// The viewer is fetched once here, so a viewer made active later is not the one
			// execute rotates.
			sceneViewer = editor.getActiveSceneViewer();
		}
		// end TestDisplayMenuCommand()
		
		/// <summary>
		/// Turns the view once around the Z axis in five redrawn steps (back where it started),
		/// timed by the profiler under TestDisplay.rotateViewport.
		/// </summary>
		public override void execute()
		{
			// The placeholder from pushMethod is popped in the finally block, so the profiler
			// entry is closed even if a step throws.
			object placeHolder = Profiling.pushMethod("TestDisplay.rotateViewport");
			try
			{
				for (int i = 0; i < 5; i++)
				{
					// The view point is read again on each pass, so each rotation builds on the
					// one just set.
					com.renvonix.collaboration.ViewPoint viewPoint = sceneViewer.getViewPoint();
					com.renvonix.geometry.TransformXYZ transform = viewPoint.transform.multiply(com.renvonix.geometry.TransformXYZ.newRotationAboutZ(com.renvonix.geometry.AngleUV.fromRadians(thirtySixDegrees)));
					sceneViewer.setViewPoint(new com.renvonix.collaboration.ViewPoint(viewPoint.isPerspective, transform, viewPoint.extents), true, false);
				}
			}
			finally
			{
				Profiling.popMethod(placeHolder);
			}
		}

		public override bool isRequired()
		{
			return Profiling.isMethodRegistered("TestDisplay.rotateViewport");
		} // end isRequired()
	} // end TestDisplayMenuCommand
}
