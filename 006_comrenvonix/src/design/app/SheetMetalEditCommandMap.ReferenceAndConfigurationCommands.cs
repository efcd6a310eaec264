using System.Windows.Forms;
using com.ms.win32;
using com.ms.com;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.renvonix.client;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.app;

namespace com.renvonix.design.app
{
    // SheetMetal edit application command map
    public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap
    {
        /// <summary>
        /// Each nested class serves one menu or toolbar action. execute takes the editor and
        /// returns the command built for it, and the constructor keeps a reference to the owning
        /// map.
        /// </summary>
        public class avk : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avk(SheetMetalEditCommandMap commandMap)
            {
                // A null map is accepted here, because nothing in this class dereferences the
                // field.
                this.commandMap = commandMap;
            }

            /// <summary>
            /// The argument is cast to DesignEditor without a type check, so any other object
            /// throws InvalidCastException. A null argument passes the cast and is handed to the
            /// factory as it is. The same holds for every execute in this map.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newRegenerate((DesignEditor)@object);
            }
        }

        public class avl : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avl(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // This entry sits beside the plain regenerate entry (avk) and differs only in the
                // factory method it calls.
                return DesignCommandFactory.newGenerateToEnd((DesignEditor)@object);
            }
        }

        public class avm : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avm(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // The second argument is fixed at false for this entry. No other entry in this map
                // calls newLaunchEditPart, so the true case cannot be reached from here.
                return DesignCommandFactory.newLaunchEditPart((DesignEditor)@object, false);
            }
        }

        public class avn : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avn(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newGeneralPlane((DesignEditor)@object);
            }
        }

        public class avo : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avo(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newPoint((DesignEditor)@object);
            }
        }

        public class avp : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avp(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newAxis((DesignEditor)@object);
            }
        }

        public class avq : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avq(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// Unlike the other entries, this one builds its command with new rather than through a
            /// factory. Every call therefore returns a distinct InsertSurfaceCommand bound to the
            /// given editor.
            /// </summary>
            public virtual object execute(object @object)
            {
                return new InsertSurfaceCommand((DesignEditor)@object);
            }
        }

        public class avr : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avr(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newToggleGrid((DesignEditor)@object);
            }
        }

        public class avs : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avs(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newEditFeature((DesignEditor)@object);
            }
        }

        public class avt : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avt(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newEditFeatureSketch((DesignEditor)@object);
            }
        }

        public class avu : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avu(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newPartConfiguration((DesignEditor)@object);
            }
        }

        public class avv : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avv(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// This uses the same factory call as avw, and only the final flag differs: false here,
            /// true there. Changing one of the two entries usually means checking the other.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newAssemblyConfiguration((DesignEditor)@object, false);
            }
        }

        public class avw : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avw(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// This is the counterpart of avv and passes true where avv passes false.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newAssemblyConfiguration((DesignEditor)@object, true);
            }
        }

        public class avx : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avx(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// Activation has one entry and no matching deactivate entry in this map.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.activateConfiguration((DesignEditor)@object);
            }
        }

        public class avy : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avy(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// Lock and unlock are separate entries (avy and avz) rather than one toggle. The grid,
            /// by contrast, has a single toggle entry.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.lockConfiguration((DesignEditor)@object);
            }
        }

        public class avz : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public avz(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.unlockConfiguration((DesignEditor)@object);
            }
        }

        public class awa : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public awa(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return EngineeringCommandFactory.newInsertDatum((DesignEditor)@object);
            }
        }

        public class awb : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public awb(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return EngineeringCommandFactory.newInsertDatumTarget((DesignEditor)@object);
            }
        }

        public class awc : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public awc(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return EngineeringCommandFactory.newInsertWeld((DesignEditor)@object);
            }
        }

        public class awd : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public awd(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return EngineeringCommandFactory.newInsertFinish((DesignEditor)@object);
            }
        }

        public class awe : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public awe(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return EngineeringCommandFactory.newInsertGDT((DesignEditor)@object);
            }
        }

        public partial class awf : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public awf(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return EngineeringCommandFactory.newInsertNote((DesignEditor)@object);
            }
        }
    }
}
