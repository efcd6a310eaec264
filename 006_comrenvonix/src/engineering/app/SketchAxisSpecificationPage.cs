using com.fenvovio.jgl;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.ui;


namespace com.renvonix.engineering.app
{
    
    /// <summary>Axis specification page. Allows for the creation of axes.</summary>
    public class SketchAxisSpecificationPage : SketchGeometrySpecificationPage
    {
        /// <summary>
        /// The base constructor builds the form and calls getGeometryMediator, so this page's
        /// mediator comes from the listener's context before any subclass field is set.
        /// </summary>
        public SketchAxisSpecificationPage(BlockListener listener) : base(listener)
        {
        }

        /// <summary>Creates the axis page and shows it in a dialog
        /// </summary>
        /// <param name="owner">owner editor</param>
        /// <param name="listener">Listener</param>
        /// <param name="context">Context</param>
        public static void show(IEngineeringWorkspaceEditor owner, 
            BlockListener listener, BlockDefinitionContext context)
        {
            // The page creates its own PageHelper in the base constructor; the dialog is driven
            // through that helper.
            SketchAxisSpecificationPage linePage = new SketchAxisSpecificationPage(listener);
            // The owner editor must be a StandardBrowser or this cast throws.
            PageHelper.showPageInDialog((StandardBrowser) owner, linePage, linePage.getPageHelper(),
                67);
        }

        /// <summary>
        /// Called from the base constructor, so it must rely only on the listener passed in, never
        /// on fields of this subclass.
        /// </summary>
        public override SketchGeometrySpecificationMediator getGeometryMediator()
        {
            return getListener().getContext().getAxisSpecificationMediator();
        }

        public override string getHelpString()
        {
            // Used both as the localized page title key and as the help ID.
            return "Insert_Axis";
        }
    }
}
