using com.renvonix.design.app;
using com.renvonix.ui;

namespace com.renvonix.design.ui
{
	/// <summary>
	/// Holds the editor with the page and listener classes for a feature command.
	/// </summary>
	public class FeatureMenuCommand : MenuCommand
	{
		private DesignEditor editorIn;
		private java.lang.Class pageClass;
		private java.lang.Class listenerClass;
		
		public FeatureMenuCommand( DesignEditor editor , java.lang.Class pageClass , java.lang.Class listenerClass )
		{
			this.editorIn = editor;
			this.pageClass = pageClass;
			this.listenerClass = listenerClass;
		}

		/// <summary>
		/// Starts the listener class on the editor's scene viewer, then shows the page class for the
		/// editor; a null class is skipped.
		/// </summary>
		public override void execute()
		{
			if (listenerClass != null)
				listenerClass.getConstructor(new java.lang.Class[] { java.lang.Class.FromType(typeof(DesignSceneViewer)) }).newInstance(new object[] { editorIn.getActiveSceneViewer() });
			if (pageClass != null)
				((StandardPage)pageClass.getConstructor(new java.lang.Class[] { java.lang.Class.FromType(typeof(DesignEditor)) }).newInstance(new object[] { editorIn })).showPage();
		}

		/// <summary>
		/// Leaves every field unset; subclasses using it must keep their own editor.
		/// </summary>
		protected FeatureMenuCommand()
		{
		}
	}
}
