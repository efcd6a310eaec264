/*
 * Supplies one small function object per edit command of the sheet metal command map. The commands
 * cover regeneration, reference geometry, grid toggling, feature and sketch editing, part and
 * assembly configurations, and engineering annotations. Each nested class takes the owning
 * SheetMetalEditCommandMap in its constructor and stores it in a field. Its execute method
 * receives an untyped argument, casts it to DesignEditor, and returns the command object that a
 * factory builds for that editor. Callers must pass a DesignEditor: any other non-null object
 * makes the cast throw InvalidCastException before a factory is reached.
 */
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
        /// Turns an editor into a regenerate command. The cast is the only logic here, and the
        /// command itself comes from DesignCommandFactory.newRegenerate.
        /// </summary>
        public class RegenerateFunction : UnaryFunction
        {
            /// <summary>
            /// The map that created this function, set once in the constructor and not reassigned
            /// anywhere in this class.
            /// </summary>
            private SheetMetalEditCommandMap commandMap;

            public RegenerateFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// A null argument passes the cast unchanged and reaches the factory as null; a
            /// non-null object of another type throws InvalidCastException.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newRegenerate((DesignEditor)@object);
            }
        }

        /// <summary>
        /// Same shape as RegenerateFunction, but it requests a generate-to-end command for the
        /// given editor.
        /// </summary>
        public class GenerateToEndSmFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public GenerateToEndSmFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newGenerateToEnd((DesignEditor)@object);
            }
        }

        /// <summary>
        /// Builds the command that launches part editing from this editor.
        /// </summary>
        public class EditPartsSubassemContextFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public EditPartsSubassemContextFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // The constant false is the only argument besides the editor, and
                // newLaunchEditPart decides what it means. This function always passes false, so
                // it cannot request the other variant.
                return DesignCommandFactory.newLaunchEditPart((DesignEditor)@object, false);
            }
        }

        /// <summary>
        /// The plane, point and axis functions take their commands from FeatureCommandFactory
        /// rather than DesignCommandFactory, but they follow the same cast-and-delegate pattern.
        /// </summary>
        public class PlaneGeneralFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public PlaneGeneralFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newGeneralPlane((DesignEditor)@object);
            }
        }

        public class InsertPointFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public InsertPointFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // The factory is given only the editor, so nothing in this call sets a position
                // for the point.
                return FeatureCommandFactory.newPoint((DesignEditor)@object);
            }
        }

        public class AxisFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public AxisFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newAxis((DesignEditor)@object);
            }
        }

        /// <summary>
        /// The only function in the map that builds its command with a constructor instead of a
        /// factory method.
        /// </summary>
        public class InsertSurfaceFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public InsertSurfaceFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // Each call constructs a new InsertSurfaceCommand bound to the editor passed in,
                // so two calls never share a command instance.
                return new InsertSurfaceCommand((DesignEditor)@object);
            }
        }

        public class ToggleGridFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public ToggleGridFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // Builds a grid toggle command from the editor alone; no on or off state is
                // passed, so the resulting state is not decided by this call.
                return DesignCommandFactory.newToggleGrid((DesignEditor)@object);
            }
        }

        public class EditFeatureFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public EditFeatureFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// No feature is chosen here; only the editor is handed to newEditFeature.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newEditFeature((DesignEditor)@object);
            }
        }

        public class EditFeatureSketchFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public EditFeatureSketchFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// Works like EditFeatureFunction but asks for the sketch-editing command. The two
            /// differ only in which factory method they call.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newEditFeatureSketch((DesignEditor)@object);
            }
        }

        public class PartConfigurationCommandFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public PartConfigurationCommandFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // Part configurations need only the editor, while the assembly variants below also
                // pass a flag.
                return DesignCommandFactory.newPartConfiguration((DesignEditor)@object);
            }
        }

        public class AssemblyConfigurationCommandFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public AssemblyConfigurationCommandFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // Passes false to newAssemblyConfiguration. The popup variant below makes the same
                // call with true, and that flag is the only difference between them.
                return DesignCommandFactory.newAssemblyConfiguration((DesignEditor)@object, false);
            }
        }

        public class AssemblyConfigurationPopupCommandFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public AssemblyConfigurationPopupCommandFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // Same factory call as AssemblyConfigurationCommandFunction, but the flag is true.
                return DesignCommandFactory.newAssemblyConfiguration((DesignEditor)@object, true);
            }
        }

        /// <summary>
        /// Together with the lock and unlock functions, this uses DesignCommandFactory methods
        /// without the "new" prefix. They are called the same way, and their results are returned
        /// unchanged.
        /// </summary>
        public class ActivateConfigurationCommandFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public ActivateConfigurationCommandFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.activateConfiguration((DesignEditor)@object);
            }
        }

        public class LockConfigurationCommandFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public LockConfigurationCommandFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // Lock and unlock are separate functions, each bound to one factory method, so
                // choosing between them is left to whoever maps commands to these functions.
                return DesignCommandFactory.lockConfiguration((DesignEditor)@object);
            }
        }

        public class UnlockConfigurationCommandFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public UnlockConfigurationCommandFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.unlockConfiguration((DesignEditor)@object);
            }
        }

        /// <summary>
        /// The datum, datum target, weld, finish, GDT and note functions all delegate to
        /// EngineeringCommandFactory and pass the cast editor as the sole argument.
        /// </summary>
        public class InsertDatumFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public InsertDatumFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return EngineeringCommandFactory.newInsertDatum((DesignEditor)@object);
            }
        }

        /// <summary>
        /// Separate from InsertDatumFunction because it calls newInsertDatumTarget; the rest of the
        /// two classes is identical.
        /// </summary>
        public class InsertDatumTargetFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public InsertDatumTargetFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                return EngineeringCommandFactory.newInsertDatumTarget((DesignEditor)@object);
            }
        }

        public class InsertWeldFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public InsertWeldFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // Returns whatever newInsertWeld produces for the editor, without checking or
                // wrapping it.
                return EngineeringCommandFactory.newInsertWeld((DesignEditor)@object);
            }
        }

        public class InsertFinishFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public InsertFinishFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // Returns the command from newInsertFinish exactly as produced for the cast
                // editor.
                return EngineeringCommandFactory.newInsertFinish((DesignEditor)@object);
            }
        }

        public class InsertGdtFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public InsertGdtFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // Calls newInsertGDT, which is spelled in capitals on the factory even though this
                // class name uses mixed case.
                return EngineeringCommandFactory.newInsertGDT((DesignEditor)@object);
            }
        }

        public partial class InsertNoteFunction : UnaryFunction
        {
            /// <summary>
            /// Owning map, held like the field in every other function of this file.
            /// </summary>
            private SheetMetalEditCommandMap commandMap;

            public InsertNoteFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            public virtual object execute(object @object)
            {
                // Casts the argument and returns the note command from EngineeringCommandFactory,
                // following the same rules as every other execute here.
                return EngineeringCommandFactory.newInsertNote((DesignEditor)@object);
            }
        }
    }
}
