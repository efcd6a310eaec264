/*
 * Feature menu command that is available only while the editor's design context is not flattened,
 * and reports through the editor's change alerter.
 */
using com.renvonix.design.app;
using com.renvonix.utils;

namespace com.renvonix.design.ui
{
	public class FlattenMenuCommand : FeatureMenuCommand
	{
		private DesignEditor editorIn;
		
		public FlattenMenuCommand( DesignEditor editor , java.lang.Class pageClass , java.lang.Class listenerClass ) : base(editor , pageClass , listenerClass)
		{
			this.editorIn = editor;
		}

		/// <summary>
		/// The protected base constructor leaves the page and listener classes null, so the
		/// inherited execute skips both.
		/// </summary>
		public FlattenMenuCommand( DesignEditor editor )
		{
			this.editorIn = editor;
		}

		public override bool isAvailable()
		{
			bool isFlattened = editorIn.getContext().isFlattened();
			return !isFlattened;
		}
	    
	    public override Alerter getAlerter() 
	    {
	        return editorIn.getChangeAlerter();
	    }
	}
}
