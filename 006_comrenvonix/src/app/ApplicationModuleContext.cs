/*
 * Keeps one shared, lazily built instance that holds the application's modules in a fixed order
 * and passes calls on to each of them. The private constructor fills the list through initialize,
 * and getSingleton hands out that instance until selfDestruct clears it. Callers can collect one
 * editor plugin per module, or let each module add its prototype to a user profile.
 */
namespace com.renvonix.app
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IAutoSingleton;")]
    public partial class ApplicationModuleContext : com.renvonix.utils.IAutoSingleton
    {
        /// <summary>
        /// Ordered list of module objects. Every element is cast to IApplicationModule when read,
        /// so anything else stored here throws on use.
        /// </summary>
        private com.fenvovio.jgl.Array modules;
        /// <summary>
        /// Class object that getSingleton locks on.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32778)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static java.lang.Class @class = java.lang.Class.FromType(typeof(ApplicationModuleContext));
        /// <summary>
        /// Shared instance. It is null until the first getSingleton call, and null again after
        /// selfDestruct.
        /// </summary>
        private static com.renvonix.app.ApplicationModuleContext singleton;
        /// <summary>
        /// isSheetMetalInstalled checks this field alone, not the module list.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public com.renvonix.design.app.SheetMetalModule sheetMetalModule;
        
        private ApplicationModuleContext()
        {
            ApplicationModuleContext _this = this;
            modules = new com.fenvovio.jgl.Array();
            // Runs only after the list exists, because initialize adds to it.
            _this.initialize();
        }
        
        /// <summary>
        /// Fills the module list with the application modules of the program: parts, sheet metal,
        /// assemblies and their exploded views, design booleans, drawings and bills of materials.
        /// </summary>
        private void initialize()
        {
            modules.add(new com.renvonix.design.app.PartModule());
            modules.add(new com.renvonix.design.app.SheetMetalModule());
            modules.add(new com.renvonix.design.app.AssemblyModule());
            modules.add(new com.renvonix.design.app.AssemblyExplodedViewModule());
            modules.add(new com.renvonix.design.app.DesignBooleanModule());
            modules.add(new com.renvonix.drawing.app.DrawingModule());
            modules.add(new com.renvonix.BOM.app.BOMModule());
        }

        public virtual void selfDestruct()
        {
            // Only drops the shared reference. The next getSingleton builds a new instance with
            // freshly created modules.
            singleton = null;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static com.renvonix.app.ApplicationModuleContext getSingleton()
        {
            // The method is also marked synchronized, so under concurrent calls the null check and
            // creation happen once.
            lock (@class)
            {
                if (singleton == null)
                {
                    singleton = new com.renvonix.app.ApplicationModuleContext();
                }
                return singleton;
            }
        }
        
        public virtual bool isSheetMetalInstalled()
        {
            return this.sheetMetalModule != null;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual com.renvonix.engineering.ui.EditorPlugin[] getEditorPlugins(com.renvonix.utils.Profile userProfile)
        {
            int count = this.modules.size();
        	// Holds exactly one slot per module, in list order. With seven modules, index 0 holds
        	// the part module's plugin and index 6 the bill of materials plugin.
        	com.renvonix.engineering.ui.EditorPlugin[] result = new com.renvonix.engineering.ui.EditorPlugin[count];
        	for (int i = 0; i < count; i++) {
        		result[i] = ((com.renvonix.engineering.ui.IApplicationModule) this.modules.at(i)).getEditorPlugin(userProfile);
        	}
        	return result;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void addProfilePrototypes(com.renvonix.utils.Profile userProfile)
        {
            // Visits the modules in list order and passes the same profile to each.
            com.fenvovio.jgl.ForwardIterator e = this.modules.start();
        	while (e.hasMoreElements()) {
        		((com.renvonix.engineering.ui.IApplicationModule) e.nextElement()).addProfilePrototype(userProfile);
        	}
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            // Runs the Java-style clone check before the shallow copy. The attribute declares that
            // this may raise CloneNotSupportedException.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            // Uses the Java-style object text form instead of the .NET default.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
