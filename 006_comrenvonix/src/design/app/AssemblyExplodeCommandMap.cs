/*
 * Maps 106 distinct string command keys to small function objects, each of which turns one
 * editor-like argument into a command object. The outer class's constructor creates one instance
 * of each nested class, passes itself in as owner, and hands every key/function pair to the
 * inherited addCommand; finding a function by its key is left to CommandMap. When called, each
 * nested execute casts its single object argument to DesignEditor, StandardBrowser or
 * IDesignSceneOwner and returns whatever a command factory or a command constructor builds from
 * it. The functions keep no per-call state, so one registered instance can serve any number of
 * calls.
 */
using com.ms.vjsharp.lang;
using com.renvonix.design.app;
using com.fenvovio.jgl;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.renvonix.ui;


namespace com.renvonix.design.app
{
    /// <summary>
    /// Declares no fields of its own. All it contributes is the 106 registrations made in its
    /// constructor, so the table is complete as soon as construction returns. Every nested class
    /// has the same shape: a private back reference to this map, an execute that builds a command,
    /// a constructor, and MemberwiseClone and ToString members. Only the body of execute differs
    /// from one class to the next.
    /// </summary>
    public class AssemblyExplodeCommandMap : CommandMap
    {
        /// <summary>
        /// Registered under "UNDO". Like every sibling, it is public and has a public constructor,
        /// so code outside this map can also create one with any owner, including null.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class UndoFunction : UnaryFunction
        {
            /// <summary>
            /// Back reference to the map that created this function. It is assigned only in the
            /// constructor, and no shown member reassigns it.
            /// </summary>
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Casts the argument to DesignEditor and returns the result of
            /// RoutedCommandFactory.newUndo, typed as object. A non-null argument of another type
            /// makes the cast throw InvalidCastException before the factory runs. A null argument
            /// passes the cast and reaches the factory as null. The method is virtual, so a
            /// subclass can change the command built for "UNDO" without touching the registration.
            /// </summary>
            public virtual object execute(object object_Renamed) => RoutedCommandFactory.newUndo((DesignEditor)object_Renamed);

            /// <summary>
            /// Stores owner first and tests it afterwards, so the field is set even when owner is
            /// null.
            /// </summary>
            public UndoFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                // Runs only when owner is null. The null is handed to ObjectImpl.getClass and the
                // return value is discarded, so this branch matters only for whatever that call
                // does with null. Nothing else checks owner.
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            /// <summary>
            /// Declared public virtual with the same name as System.Object's protected
            /// MemberwiseClone, so it hides that method for callers that hold this class type.
            /// ObjectImpl.clone is called on this first. The object actually returned comes from
            /// base.MemberwiseClone, a shallow copy, so the copy shares the same outer map
            /// reference.
            /// </summary>
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            /// <summary>
            /// Overrides ToString by delegating to ObjectImpl.jloToString, so the text comes from
            /// that helper and not from System.Object's default, which is the type name.
            /// </summary>
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "REDO". It has the same structure as UndoFunction and differs only in
        /// the factory method its execute calls.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class RedoFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Same cast rule as for undo: a DesignEditor or null is accepted, and any other type
            /// throws InvalidCastException. The command comes from RoutedCommandFactory.newRedo and
            /// is passed back without being kept here.
            /// </summary>
            public virtual object execute(object object_Renamed) => RoutedCommandFactory.newRedo((DesignEditor)object_Renamed);

            public RedoFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under the key string "SELECTALL", written without an underscore. Most other
        /// multi-word keys in this map separate their words with one, as "SELECT_TOOLBARS" does.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class SelectAllFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// One of four functions built on RoutedCommandFactory, along with undo, redo and copy.
            /// The editor goes straight to newSelectAll after the cast, with no extra arguments.
            /// </summary>
            public virtual object execute(object object_Renamed) => RoutedCommandFactory.newSelectAll((DesignEditor)object_Renamed);

            public SelectAllFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "EDIT_EXPLODEDVIEW". It opens the exploded-view group, whose members
        /// call DesignCommandFactory instead of RoutedCommandFactory.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class EditExplodedViewFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns DesignCommandFactory.newEditAssemblyExplodedView for the cast editor.
            /// Nothing is read from the owner map, so the result depends only on the argument and
            /// the factory.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newEditAssemblyExplodedView((DesignEditor)object_Renamed);

            public EditExplodedViewFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// The key "CMD_EDIT_EXPLODED_VIEW_STEPS" carries a CMD_ prefix that "EDIT_EXPLODEDVIEW"
        /// lacks. Both styles occur in this map, so the prefix is part of each key string exactly
        /// as registered.
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class EditExplodedViewStepsFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Builds its command with newEditExplodedStepsCommand. That is a different factory
            /// method from the one used for EDIT_EXPLODEDVIEW, so the two keys yield separate
            /// commands from the same editor.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newEditExplodedStepsCommand((DesignEditor)object_Renamed);

            public EditExplodedViewStepsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "EDIT_BASE_ASSEMBLY". It sits in the exploded-view group between the
        /// steps editor and the automatic explosion.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class EditBaseAssemblyFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// The key "EDIT_BASE_ASSEMBLY" resolves to
            /// DesignCommandFactory.newExitAssemblyExplodedView. To see what runs for this key,
            /// follow that factory method; no method here is named after the base assembly.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newExitAssemblyExplodedView((DesignEditor)object_Renamed);

            public EditBaseAssemblyFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "EXPLODE_ASSEMBLY". The separate key "MANUAL_EXPLODE" belongs to
        /// ManualExplodeFunction.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class ExplodeAssemblyFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// "EXPLODE_ASSEMBLY" is served by newAutoExplosion, and "MANUAL_EXPLODE" by
            /// newManualExplodeMode. The two paths share no code in this map, so changing one
            /// leaves the other as it is.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newAutoExplosion((DesignEditor)object_Renamed);

            public ExplodeAssemblyFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "RESTORE_PARTS" in the exploded-view group.
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class RestorePartsFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Delegates to DesignCommandFactory.newRestoreParts with the cast editor and adds no
            /// arguments of its own. A null editor reaches the factory unchanged.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newRestoreParts((DesignEditor)object_Renamed);

            public RestorePartsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_TRAILS". Its counterpart is TogglePartTrailFunction under
        /// "TOGGLE_PART_TRAIL".
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class ToggleTrailsFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Calls newToggleGlobalTrailVisibility. "TOGGLE_PART_TRAIL" reaches
            /// newToggleTrailVisibility instead, so the two trail keys differ only in which factory
            /// method they call.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleGlobalTrailVisibility((DesignEditor)object_Renamed);

            public ToggleTrailsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_PART_TRAIL". Its body mirrors ToggleTrailsFunction's except for
        /// the factory method.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class TogglePartTrailFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns DesignCommandFactory.newToggleTrailVisibility for the cast editor. Which
            /// part is affected is not passed from here; only the editor is handed over.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleTrailVisibility((DesignEditor)object_Renamed);

            public TogglePartTrailFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "EXPAND_EXPLOSION". It shares a single factory method with
        /// ContractExplosionFunction.
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class ExpandExplosionFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes true as the second argument of newScaleExplosion, while
            /// ContractExplosionFunction passes false. That boolean literal is the only thing that
            /// tells the two keys apart.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newScaleExplosion((DesignEditor)object_Renamed, true);

            public ExpandExplosionFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CONTRACT_EXPLOSION", the partner of "EXPAND_EXPLOSION".
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class ContractExplosionFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Same call as for EXPAND_EXPLOSION, with the flag set to false. Swapping the two
            /// literals would swap what the two keys do.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newScaleExplosion((DesignEditor)object_Renamed, false);

            public ContractExplosionFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "MANUAL_EXPLODE", the last key of the exploded-view group.
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class ManualExplodeFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns DesignCommandFactory.newManualExplodeMode for the cast editor, separate from
            /// the automatic path under "EXPLODE_ASSEMBLY".
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newManualExplodeMode((DesignEditor)object_Renamed);

            public ManualExplodeFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "NEW_WORKSPACE". It begins the file and window group, whose members use
        /// BrowserCommandFactory, FeatureCommandFactory and direct constructors.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class NewWorkspaceFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Although it goes through BrowserCommandFactory, the argument is still cast to
            /// DesignEditor, not to StandardBrowser as the publishing functions do.
            /// </summary>
            public virtual object execute(object object_Renamed) => BrowserCommandFactory.newNewWorkspace((DesignEditor)object_Renamed);

            public NewWorkspaceFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "OPEN_DESIGN".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class OpenDesignFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// One of four functions that reach FeatureCommandFactory, together with the
            /// measurement tool, look-at view and sectioning. The argument is cast to DesignEditor.
            /// </summary>
            public virtual object execute(object object_Renamed) => FeatureCommandFactory.newOpenDesign((DesignEditor)object_Renamed);

            public OpenDesignFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CLOSE_WINDOW".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class CloseWindowFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Second user of BrowserCommandFactory. It casts to DesignEditor like
            /// NewWorkspaceFunction, so both browser-factory keys accept the same argument type.
            /// </summary>
            public virtual object execute(object object_Renamed) => BrowserCommandFactory.newCloseWindowCommand((DesignEditor)object_Renamed);

            public CloseWindowFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "IMPORT_FILE". Its execute is identical to
        /// AssemblyImportFileFunction's.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class ImportFileFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Builds the command directly with new, so every call returns a fresh
            /// ImportFileCommand. This function keeps no reference to it.
            /// </summary>
            public virtual object execute(object object_Renamed) => new ImportFileCommand((DesignEditor)object_Renamed);

            public ImportFileFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "ASSEMBLY_IMPORT_FILE". It has its own class and instance but the same
        /// execute body as ImportFileFunction, so both keys produce the same kind of command from
        /// the same editor.
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class AssemblyImportFileFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Same construction as under IMPORT_FILE. The two classes are independent, so editing
            /// one does not change the other key's behaviour.
            /// </summary>
            public virtual object execute(object object_Renamed) => new ImportFileCommand((DesignEditor)object_Renamed);

            public AssemblyImportFileFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "EXPORT_FILE".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class ExportFileFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Creates a new ExportFileCommand on each call from the cast editor. A null argument
            /// reaches that constructor as null.
            /// </summary>
            public virtual object execute(object object_Renamed) => new ExportFileCommand((DesignEditor)object_Renamed);

            public ExportFileFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SAVE_DESIGN_AS". It is the only function in this map that constructs
        /// SaveDesignCommand.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class SaveDesignAsFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes the fixed literals true and false after the editor to the SaveDesignCommand
            /// constructor. Nothing from the caller or the owner map can change them for this key.
            /// </summary>
            public virtual object execute(object object_Renamed) => new SaveDesignCommand((DesignEditor)object_Renamed, true, false);

            public SaveDesignAsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_PUBLISH_TO_PDF_FILE". It is the first of three publishing
        /// functions, and all three cast to StandardBrowser.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class PublishToPdfFileFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Casts to StandardBrowser instead of DesignEditor, so this key must receive a
            /// StandardBrowser or null. Any other non-null object, a DesignEditor included unless
            /// it is also a StandardBrowser, throws InvalidCastException here.
            /// </summary>
            public virtual object execute(object object_Renamed) => PublishPDFCommandFactory.newPublishToPDFCommand((StandardBrowser)object_Renamed);

            public PublishToPdfFileFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_CONTINUE_PUBLISHING".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class ContinuePublishingFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Same StandardBrowser cast as the PDF function. It returns
            /// PublishPDFCommandFactory.newContinuePublishingCommand.
            /// </summary>
            public virtual object execute(object object_Renamed) => PublishPDFCommandFactory.newContinuePublishingCommand((StandardBrowser)object_Renamed);

            public ContinuePublishingFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_PUBLISH_TO_HTML".
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class PublishToHTMLFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// The HTML command also comes from PublishPDFCommandFactory, through
            /// newPublishHTMLCommand. All three publishing keys therefore depend on that one
            /// factory class.
            /// </summary>
            public virtual object execute(object object_Renamed) => PublishPDFCommandFactory.newPublishHTMLCommand((StandardBrowser)object_Renamed);

            public PublishToHTMLFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "DESIGN_PROPERTIES".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class DesignPropertiesFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Uses newDesignProperties. This is separate from "PROPERTIES" and "STATUS", which
            /// both go through newShowProperties.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newDesignProperties((DesignEditor)object_Renamed);

            public DesignPropertiesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "EXIT_APPLICATION".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class ExitApplicationFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Names ApplicationExitCommand by its full namespace, com.renvonix.app, because that
            /// namespace is not among the using directives. A new instance is built on each call.
            /// </summary>
            public virtual object execute(object object_Renamed) => new com.renvonix.app.ApplicationExitCommand((DesignEditor)object_Renamed);

            public ExitApplicationFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "COPY".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class CopyFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// The fourth RoutedCommandFactory user. It casts to DesignEditor and returns newCopy's
            /// result as is.
            /// </summary>
            public virtual object execute(object object_Renamed) => RoutedCommandFactory.newCopy((DesignEditor)object_Renamed);

            public CopyFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_ROTATE_MODE". Like the view functions that follow, it names
        /// com.renvonix.design.ui.ViewCommandFactory in full, since that namespace is not among the
        /// using directives.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class SetRotateModeFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newRotateMode for the cast editor. These early view-mode keys still take a
            /// DesignEditor, unlike the IDesignSceneOwner group further down.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newRotateMode((DesignEditor)object_Renamed);

            public SetRotateModeFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_SELECT_MODE".
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class SetSelectModeFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// "SET_SELECT_MODE" is served by ViewCommandFactory.newSetDefaultListener. No factory
            /// method in this map is named after select mode.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetDefaultListener((DesignEditor)object_Renamed);

            public SetSelectModeFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "ZOOM_SELECTION".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class ZoomSelectionFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Casts to DesignEditor, unlike "ZOOM_MODE", "ZOOM_RECTANGLE" and "ZOOM_FIT", which
            /// cast to IDesignSceneOwner. An argument that satisfies one zoom key does not
            /// necessarily satisfy the others.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newZoomToSelection((DesignEditor)object_Renamed);

            public ZoomSelectionFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "PAN_MODE".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class PanModeFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns ViewCommandFactory.newPanMode for the cast editor and passes nothing else.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newPanMode((DesignEditor)object_Renamed);

            public PanModeFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_DESIGN_EXPLORER".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class ToggleDesignExplorerFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Delegates to newToggleDesignExplorer. The editor is the only input, so any state the
            /// toggle depends on must live with the editor or the factory, not here.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleDesignExplorer((DesignEditor)object_Renamed);

            public ToggleDesignExplorerFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "NO_SPLIT". It is the first of four viewer-split keys.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class NoSplitFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newUnSplitViewer for the cast editor.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newUnSplitViewer((DesignEditor)object_Renamed);

            public NoSplitFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SPLIT_HORIZONTAL".
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class SplitHorizontalFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Calls newSplitViewerHorizontally. Each split key has its own factory method, with no
            /// shared parameter.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSplitViewerHorizontally((DesignEditor)object_Renamed);

            public SplitHorizontalFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SPLIT_VERTICAL".
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class SplitVerticalFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Calls newSplitViewerVertically for the cast editor.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSplitViewerVertically((DesignEditor)object_Renamed);

            public SplitVerticalFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SPLIT_BOTH_WAYS".
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class SplitBothWaysFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// "SPLIT_BOTH_WAYS" maps to the factory method newSplitViewerFourWays.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSplitViewerFourWays((DesignEditor)object_Renamed);

            public SplitBothWaysFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "PROFILE_OPTIONS".
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class ProfileOptionsFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newEditProfileOptions for the cast editor.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newEditProfileOptions((DesignEditor)object_Renamed);

            public ProfileOptionsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CUSTOM_TOOLBARS".
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class CustomToolbarsFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Calls newCustomToolbars. "SELECT_TOOLBARS" uses a separate method,
            /// newSelectToolbars.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newCustomToolbars((DesignEditor)object_Renamed);

            public CustomToolbarsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SELECT_TOOLBARS".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class SelectToolbarsFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newSelectToolbars for the cast editor.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSelectToolbars((DesignEditor)object_Renamed);

            public SelectToolbarsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SHOW_ARROWS".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class ShowArrowsFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// The key "SHOW_ARROWS" reaches DesignCommandFactory.newToggleArrowStatus.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleArrowStatus((DesignEditor)object_Renamed);

            public ShowArrowsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_VIEW_SELECTION".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class ViewSelectionFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// This is the only function here that reaches a factory in
            /// com.renvonix.engineering.app. It writes that factory's full namespace because the
            /// namespace is not imported.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.engineering.app.EngineeringCommandFactory.newViewSelection((DesignEditor)object_Renamed);

            public ViewSelectionFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_SHOW_SELECTION_FILTERS". The fifteen filter keys that follow set
        /// or toggle individual filters.
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class ShowSelectionFiltersFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns DesignCommandFactory.newSelectionFilter with no integer, unlike the filter
            /// keys after it.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSelectionFilter((DesignEditor)object_Renamed);

            public ShowSelectionFiltersFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_ASSEMBLY". It is the first of eight keys that call
        /// newSetTopologySelectionFilter, each with its own integer constant.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class FilterAssemblyFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 1. The constant goes to the factory exactly as written; nothing here
            /// combines, checks or stores it.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 1);

            public FilterAssemblyFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_PART".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class FilterPartFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 4 to newSetTopologySelectionFilter. The fifteen filter constants in this map
            /// are all different from one another.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 4);

            public FilterPartFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_FEATURE".
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class FilterFeatureFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 8 through to the same set-filter factory method.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 8);

            public FilterFeatureFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_TOPOLOGY".
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class FilterTopologyFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 622624. This is a larger literal than the others in the group, but it is
            /// handed over unchanged just like them.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 622624);

            public FilterTopologyFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_DEFAULT_TOPOLOGY".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class FilterDefaultTopologyFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 98336 to newSetTopologySelectionFilter. Changing this literal changes only
            /// this key's filter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 98336);

            public FilterDefaultTopologyFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_FACE".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class FilterFaceFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 32 to the set-filter factory method.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 32);

            public FilterFaceFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_EDGE".
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class FilterEdgeFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 32768 to the set-filter factory method.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 32768);

            public FilterEdgeFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_VERTEX". It is the last of the eight set-filter keys.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class FilterVertexFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 524288 to newSetTopologySelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 524288);

            public FilterVertexFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_SKETCH". It is the first of seven keys that call
        /// newToggleSelectionFilter instead of newSetTopologySelectionFilter.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class FilterSketchFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 8192. None of the seven toggle constants equals any of the eight set
            /// constants, so the two factory methods never receive the same value from this map.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 8192);

            public FilterSketchFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_DIMENSION".
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class FilterDimensionFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 1024 to the toggle-filter factory method.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 1024);

            public FilterDimensionFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_ANNOTATION".
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class FilterAnnotationFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 512 to newToggleSelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 512);

            public FilterAnnotationFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_AXIS".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class FilterAxisFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 256 to newToggleSelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 256);

            public FilterAxisFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_PLANE".
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class FilterPlaneFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 128 to newToggleSelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 128);

            public FilterPlaneFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_POINT".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class FilterPointFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 131072 to newToggleSelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 131072);

            public FilterPointFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_FILTER_REDLINE". It is the last of the toggle-filter keys.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class FilterRedlineFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 1048576, the largest toggle constant here, to newToggleSelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 1048576);

            public FilterRedlineFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "PROPERTIES". Its execute body is identical to StatusFunction's.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class PropertiesFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns DesignCommandFactory.newShowProperties. "STATUS" builds the same kind of
            /// command through a separate instance.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newShowProperties((DesignEditor)object_Renamed);

            public PropertiesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "STATUS". Apart from the class name it matches PropertiesFunction line
        /// for line.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class StatusFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Calls newShowProperties exactly as PropertiesFunction does. Changing what "STATUS"
            /// does means editing this line, not the factory.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newShowProperties((DesignEditor)object_Renamed);

            public StatusFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "MEASUREMENT_PROPERTIES".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class MeasurementPropertiesFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// The key "MEASUREMENT_PROPERTIES" reaches FeatureCommandFactory.newMeasurementTool
            /// with the cast editor.
            /// </summary>
            public virtual object execute(object object_Renamed) => FeatureCommandFactory.newMeasurementTool((DesignEditor)object_Renamed);

            public MeasurementPropertiesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "PREVIOUS_VIEW". Its partner is NextViewFunction.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class PreviousViewFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns ViewCommandFactory.newPreviousView for the cast editor.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newPreviousView((DesignEditor)object_Renamed);

            public PreviousViewFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "NEXT_VIEW".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class NextViewFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Calls newNextView. Previous and next are separate factory methods, not one method
            /// with a direction flag.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newNextView((DesignEditor)object_Renamed);

            public NextViewFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_DESIGN_LOOK_AT_VIEW".
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class DesignLookAtViewFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Goes to FeatureCommandFactory.newLookAtView, not to ViewCommandFactory, even though
            /// it is a view command.
            /// </summary>
            public virtual object execute(object object_Renamed) => FeatureCommandFactory.newLookAtView((DesignEditor)object_Renamed);

            public DesignLookAtViewFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_VIEW_DESIGN_SECTION".
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class ViewDesignSectionFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns FeatureCommandFactory.newViewSectioning for the cast editor.
            /// </summary>
            public virtual object execute(object object_Renamed) => FeatureCommandFactory.newViewSectioning((DesignEditor)object_Renamed);

            public ViewDesignSectionFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "ZOOM_MODE". From here through "TOGGLE_REDLINES", every function casts
        /// its argument to IDesignSceneOwner.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class ZoomModeFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// The cast targets an interface, so any object whose class implements
            /// IDesignSceneOwner is accepted, whatever its concrete type. Other non-null objects
            /// throw InvalidCastException.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newZoomMode((IDesignSceneOwner)object_Renamed);

            public ZoomModeFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "ZOOM_RECTANGLE".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class ZoomRectangleFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newZoomToRectangle for the scene owner. Where the rectangle comes from is
            /// not passed from here.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newZoomToRectangle((IDesignSceneOwner)object_Renamed);

            public ZoomRectangleFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "ZOOM_FIT".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class ZoomFitFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newZoomToFit, with the same IDesignSceneOwner cast as the other two zoom
            /// keys in this group.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newZoomToFit((IDesignSceneOwner)object_Renamed);

            public ZoomFitFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_WIREFRAME". It is one of six whole-scene keys that share
        /// newSetViewMode and differ only in the integer.
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class SetWireframeFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 2. "SET_MEMBER_WIREFRAME" passes the same 2 to newSetViewModeForParts, so the
            /// scene and per-part keys line up number for number.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 2);

            public SetWireframeFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_SHADED".
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class SetShadedFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 1 to newSetViewMode. Its per-part twin "SET_MEMBER_SHADED" also uses 1.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 1);

            public SetShadedFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_SHADED_WITH_BORDERS".
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class SetShadedWithBordersFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 3 to newSetViewMode, matching the 3 used by "SET_MEMBER_SHADED_WITH_BORDERS".
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 3);

            public SetShadedWithBordersFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_SHADED_WITH_EDGES".
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class SetShadedWithEdgesFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 5 to newSetViewMode, matching the 5 used by "SET_MEMBER_SHADED_WITH_EDGES".
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 5);

            public SetShadedWithEdgesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_VISIBLE_EDGES". It has no per-part counterpart in this map.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class SetVisibleEdgesFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 8 to newSetViewMode. No per-part key passes 8.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 8);

            public SetVisibleEdgesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_VISIBLE_AND_HIDDEN_EDGES". It has no per-part counterpart either.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class SetVisibleAndHiddenEdgesFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 16, the largest of the six view-mode constants, to newSetViewMode.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 16);

            public SetVisibleAndHiddenEdgesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_MEMBER_WIREFRAME". It is the first of four per-part keys that call
        /// newSetViewModeForParts.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class SetMemberWireframeFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 2, the same value "SET_WIREFRAME" gives newSetViewMode. Only the factory
            /// method differs between the two keys.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)object_Renamed, 2);

            public SetMemberWireframeFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_MEMBER_SHADED".
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class SetMemberShadedFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 1 to newSetViewModeForParts.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)object_Renamed, 1);

            public SetMemberShadedFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_MEMBER_SHADED_WITH_BORDERS".
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class SetMemberShadedWithBordersFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 3 to newSetViewModeForParts.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)object_Renamed, 3);

            public SetMemberShadedWithBordersFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_MEMBER_SHADED_WITH_EDGES". It is the last per-part view-mode key.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class SetMemberShadedWithEdgesFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes 5 to newSetViewModeForParts.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)object_Renamed, 5);

            public SetMemberShadedWithEdgesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_SILHOUETTE_EDGES".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class SetSilhouetteEdgesFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Uses its own factory method, newSetSilhouetteEdges, instead of an integer passed to
            /// newSetViewMode.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetSilhouetteEdges((IDesignSceneOwner)object_Renamed);

            public SetSilhouetteEdgesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_WIREFRAME".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class ToggleWireframeFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newToggleWireframeShaded for the scene owner. This is separate from the
            /// fixed modes set by "SET_WIREFRAME" and "SET_SHADED".
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleWireframeShaded((IDesignSceneOwner)object_Renamed);

            public ToggleWireframeFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_FLAT_SHADING". Its partner is SetGoraudShadingFunction.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class SetFlatShadingFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newSetFlatShading for the scene owner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetFlatShading((IDesignSceneOwner)object_Renamed);

            public SetFlatShadingFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_GORAUD_SHADING". The key and the factory method use the same
        /// spelling.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class SetGoraudShadingFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newSetGoraudShading. Like the flat-shading key, it takes no mode argument.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetGoraudShading((IDesignSceneOwner)object_Renamed);

            public SetGoraudShadingFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_ORTHOGRAPHIC". Its partner is SetPerspectiveFunction.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class SetOrthographicFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newSetOrthographic. Projection is chosen by which method is called, not by a
            /// flag.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetOrthographic((IDesignSceneOwner)object_Renamed);

            public SetOrthographicFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "SET_PERSPECTIVE".
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class SetPerspectiveFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newSetPerspective for the cast scene owner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetPerspective((IDesignSceneOwner)object_Renamed);

            public SetPerspectiveFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CUSTOM_ORIENTATIONS". It is one of two functions that call
        /// DesignCommandFactory while casting to IDesignSceneOwner.
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class CustomOrientationsFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns DesignCommandFactory.newCustomOrientation. This factory elsewhere takes a
            /// DesignEditor, but here it receives the scene-owner cast.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newCustomOrientation((IDesignSceneOwner)object_Renamed);

            public CustomOrientationsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "ROTATION_POINTS".
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class RotationPointsFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// The key "ROTATION_POINTS" reaches DesignCommandFactory.newCustomRotation with the
            /// scene owner.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newCustomRotation((IDesignSceneOwner)object_Renamed);

            public RotationPointsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_ALLREFS". It begins the visibility toggles that run through
        /// "TOGGLE_REDLINES".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class ToggleAllrefsFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// The short key "TOGGLE_ALLREFS" reaches ViewCommandFactory.newToggleAllReferences.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleAllReferences((IDesignSceneOwner)object_Renamed);

            public ToggleAllrefsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_PLANES".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class TogglePlanesFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newTogglePlanes for the scene owner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newTogglePlanes((IDesignSceneOwner)object_Renamed);

            public TogglePlanesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_AXES".
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class ToggleAxesFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newToggleAxes for the scene owner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleAxes((IDesignSceneOwner)object_Renamed);

            public ToggleAxesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_POINTS".
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class TogglePointsFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newTogglePoints for the scene owner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newTogglePoints((IDesignSceneOwner)object_Renamed);

            public TogglePointsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_CONSTRAINTS".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class ToggleConstraintsFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newToggleConstraints for the scene owner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleConstraints((IDesignSceneOwner)object_Renamed);

            public ToggleConstraintsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_ANNOTATIONS".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class ToggleAnnotationsFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// The key "TOGGLE_ANNOTATIONS" reaches newToggle3DAnnotations.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggle3DAnnotations((IDesignSceneOwner)object_Renamed);

            public ToggleAnnotationsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_SKETCH_DIMENSIONS".
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class ToggleSketchDimensionsFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newToggleSketchDimensions. This is separate from "TOGGLE_SKETCHES", which
            /// reaches newToggleSketches.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleSketchDimensions((IDesignSceneOwner)object_Renamed);

            public ToggleSketchDimensionsFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_SKETCHES".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class ToggleSketchesFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newToggleSketches for the scene owner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleSketches((IDesignSceneOwner)object_Renamed);

            public ToggleSketchesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "TOGGLE_REDLINES". It is the last function that casts to
        /// IDesignSceneOwner.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class ToggleRedlinesFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// The key "TOGGLE_REDLINES" reaches newToggleMarkups.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleMarkups((IDesignSceneOwner)object_Renamed);

            public ToggleRedlinesFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "LOCATE_NODE". From here on, the argument is cast to DesignEditor
        /// again.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class LocateNodeFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns DesignCommandFactory.newLocateNode for the cast editor.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newLocateNode((DesignEditor)object_Renamed);

            public LocateNodeFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "PRINT_DESIGN". Its partner is PrintPreviewFunction.
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class PrintDesignFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newPrintDesign for the cast editor.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newPrintDesign((DesignEditor)object_Renamed);

            public PrintDesignFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_PRINT_PREVIEW". The key has a CMD_ prefix, while "PRINT_DESIGN"
        /// does not.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class PrintPreviewFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Returns newPrintDesignPreview. Print and preview are separate factory methods.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newPrintDesignPreview((DesignEditor)object_Renamed);

            public PrintPreviewFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_ORIENT_FRONT". It is the first of seven keys that share
        /// newOrientView and differ only in a string literal.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class OrientFrontFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes "FRONT" to newOrientView exactly as written. No constant or enum guards the
            /// seven literals, so a misspelt one would reach the factory unchecked.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "FRONT");

            public OrientFrontFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_ORIENT_BACK".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class OrientBackFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes "BACK" to newOrientView.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "BACK");

            public OrientBackFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_ORIENT_LEFT".
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class OrientLeftFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes "LEFT" to newOrientView.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "LEFT");

            public OrientLeftFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_ORIENT_RIGHT".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class OrientRightFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes "RIGHT" to newOrientView.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "RIGHT");

            public OrientRightFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_ORIENT_TOP".
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class OrientTopFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes "TOP" to newOrientView.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "TOP");

            public OrientTopFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_ORIENT_BOTTOM".
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class OrientBottomFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes "BOTTOM" to newOrientView.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "BOTTOM");

            public OrientBottomFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_ORIENT_ISOMETRIC". It is the last of the seven orientation keys.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class OrientIsometricFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes "ISOMETRIC", the one orientation literal that does not name a side.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "ISOMETRIC");

            public OrientIsometricFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_ROLL_CLOCKWISE". Its partner is RollCounterClockwiseFunction.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class RollClockwiseFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Passes true to newRollCamera. The counter-clockwise key passes false, so that
            /// literal alone selects the direction.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newRollCamera((DesignEditor)object_Renamed, true);

            public RollClockwiseFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "CMD_ROLL_COUNTER_CLOCKWISE".
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class RollCounterClockwiseFunction : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Same call as the clockwise key, with false. Swapping the two literals would swap the
            /// two keys' behaviour.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newRollCamera((DesignEditor)object_Renamed, false);

            public RollCounterClockwiseFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Registered under "ACTIVATE_CONFIGURATION_COMMAND", the last key registered.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class ActivateConfigurationCommandFunction : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// DesignCommandFactory.activateConfiguration is the only factory method reached from
            /// this map whose name does not start with "new". It still receives just the cast
            /// editor.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.activateConfiguration((DesignEditor)object_Renamed);

            public ActivateConfigurationCommandFunction(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Makes 106 addCommand calls, each with its own key string and a new function whose owner
        /// is this map. No key repeats. Two pairs of keys, IMPORT_FILE with ASSEMBLY_IMPORT_FILE
        /// and PROPERTIES with STATUS, build identical commands through separate instances.
        /// </summary>
        public AssemblyExplodeCommandMap()
        {
            // The nested constructors only store this and never call back into it, so passing this
            // before construction ends reaches no half-built state of the map. The editing keys
            // come first: undo, redo and select all.
            addCommand("UNDO", new UndoFunction(this));
            addCommand("REDO", new RedoFunction(this));
            addCommand("SELECTALL", new SelectAllFunction(this));
            // The exploded-view keys follow, from editing the view and its steps through
            // automatic, scaled and manual explosion.
            addCommand("EDIT_EXPLODEDVIEW", new EditExplodedViewFunction(this));
            addCommand("CMD_EDIT_EXPLODED_VIEW_STEPS", new EditExplodedViewStepsFunction(this));
            addCommand("EDIT_BASE_ASSEMBLY", new EditBaseAssemblyFunction(this));
            addCommand("EXPLODE_ASSEMBLY", new ExplodeAssemblyFunction(this));
            addCommand("RESTORE_PARTS", new RestorePartsFunction(this));
            addCommand("TOGGLE_TRAILS", new ToggleTrailsFunction(this));
            addCommand("TOGGLE_PART_TRAIL", new TogglePartTrailFunction(this));
            addCommand("EXPAND_EXPLOSION", new ExpandExplosionFunction(this));
            addCommand("CONTRACT_EXPLOSION", new ContractExplosionFunction(this));
            addCommand("MANUAL_EXPLODE", new ManualExplodeFunction(this));
            // File, window, publishing and exit keys come next. The three publishing keys are the
            // only ones whose functions need a StandardBrowser argument.
            addCommand("NEW_WORKSPACE", new NewWorkspaceFunction(this));
            addCommand("OPEN_DESIGN", new OpenDesignFunction(this));
            addCommand("CLOSE_WINDOW", new CloseWindowFunction(this));
            addCommand("IMPORT_FILE", new ImportFileFunction(this));
            addCommand("ASSEMBLY_IMPORT_FILE", new AssemblyImportFileFunction(this));
            addCommand("EXPORT_FILE", new ExportFileFunction(this));
            addCommand("SAVE_DESIGN_AS", new SaveDesignAsFunction(this));
            // The publishing functions cast to StandardBrowser, so whatever the caller passes
            // under these three keys must be that type or null.
            addCommand("CMD_PUBLISH_TO_PDF_FILE", new PublishToPdfFileFunction(this));
            addCommand("CMD_CONTINUE_PUBLISHING", new ContinuePublishingFunction(this));
            addCommand("CMD_PUBLISH_TO_HTML", new PublishToHTMLFunction(this));
            addCommand("DESIGN_PROPERTIES", new DesignPropertiesFunction(this));
            addCommand("EXIT_APPLICATION", new ExitApplicationFunction(this));
            // Copy, then the mode, split, toolbar and arrow keys, all of which cast to
            // DesignEditor.
            addCommand("COPY", new CopyFunction(this));
            addCommand("SET_ROTATE_MODE", new SetRotateModeFunction(this));
            addCommand("SET_SELECT_MODE", new SetSelectModeFunction(this));
            addCommand("ZOOM_SELECTION", new ZoomSelectionFunction(this));
            addCommand("PAN_MODE", new PanModeFunction(this));
            addCommand("TOGGLE_DESIGN_EXPLORER", new ToggleDesignExplorerFunction(this));
            // The four split keys each reach their own ViewCommandFactory method.
            addCommand("NO_SPLIT", new NoSplitFunction(this));
            addCommand("SPLIT_HORIZONTAL", new SplitHorizontalFunction(this));
            addCommand("SPLIT_VERTICAL", new SplitVerticalFunction(this));
            addCommand("SPLIT_BOTH_WAYS", new SplitBothWaysFunction(this));
            addCommand("PROFILE_OPTIONS", new ProfileOptionsFunction(this));
            addCommand("CUSTOM_TOOLBARS", new CustomToolbarsFunction(this));
            addCommand("SELECT_TOOLBARS", new SelectToolbarsFunction(this));
            addCommand("SHOW_ARROWS", new ShowArrowsFunction(this));
            addCommand("CMD_VIEW_SELECTION", new ViewSelectionFunction(this));
            // The selection-filter block runs from here through "CMD_FILTER_REDLINE": one key
            // opens the filter command and fifteen pass integer constants.
            addCommand("CMD_SHOW_SELECTION_FILTERS", new ShowSelectionFiltersFunction(this));
            // The eight set-filter keys are registered together, before the seven toggle-filter
            // keys.
            addCommand("CMD_FILTER_ASSEMBLY", new FilterAssemblyFunction(this));
            addCommand("CMD_FILTER_PART", new FilterPartFunction(this));
            addCommand("CMD_FILTER_FEATURE", new FilterFeatureFunction(this));
            addCommand("CMD_FILTER_TOPOLOGY", new FilterTopologyFunction(this));
            addCommand("CMD_FILTER_DEFAULT_TOPOLOGY", new FilterDefaultTopologyFunction(this));
            addCommand("CMD_FILTER_FACE", new FilterFaceFunction(this));
            addCommand("CMD_FILTER_EDGE", new FilterEdgeFunction(this));
            addCommand("CMD_FILTER_VERTEX", new FilterVertexFunction(this));
            // The seven toggle-filter keys start here and all call newToggleSelectionFilter.
            addCommand("CMD_FILTER_SKETCH", new FilterSketchFunction(this));
            addCommand("CMD_FILTER_DIMENSION", new FilterDimensionFunction(this));
            addCommand("CMD_FILTER_ANNOTATION", new FilterAnnotationFunction(this));
            addCommand("CMD_FILTER_AXIS", new FilterAxisFunction(this));
            addCommand("CMD_FILTER_PLANE", new FilterPlaneFunction(this));
            addCommand("CMD_FILTER_POINT", new FilterPointFunction(this));
            addCommand("CMD_FILTER_REDLINE", new FilterRedlineFunction(this));
            // "PROPERTIES" and "STATUS" are registered in sequence and behave the same.
            addCommand("PROPERTIES", new PropertiesFunction(this));
            addCommand("STATUS", new StatusFunction(this));
            addCommand("MEASUREMENT_PROPERTIES", new MeasurementPropertiesFunction(this));
            addCommand("PREVIOUS_VIEW", new PreviousViewFunction(this));
            addCommand("NEXT_VIEW", new NextViewFunction(this));
            addCommand("CMD_DESIGN_LOOK_AT_VIEW", new DesignLookAtViewFunction(this));
            addCommand("CMD_VIEW_DESIGN_SECTION", new ViewDesignSectionFunction(this));
            // From "ZOOM_MODE" through "TOGGLE_REDLINES", every registered function casts its
            // argument to IDesignSceneOwner.
            addCommand("ZOOM_MODE", new ZoomModeFunction(this));
            addCommand("ZOOM_RECTANGLE", new ZoomRectangleFunction(this));
            addCommand("ZOOM_FIT", new ZoomFitFunction(this));
            // The six scene-wide view modes come first, then the four per-part modes that reuse
            // the integers 2, 1, 3 and 5.
            addCommand("SET_WIREFRAME", new SetWireframeFunction(this));
            addCommand("SET_SHADED", new SetShadedFunction(this));
            addCommand("SET_SHADED_WITH_BORDERS", new SetShadedWithBordersFunction(this));
            addCommand("SET_SHADED_WITH_EDGES", new SetShadedWithEdgesFunction(this));
            addCommand("SET_VISIBLE_EDGES", new SetVisibleEdgesFunction(this));
            addCommand("SET_VISIBLE_AND_HIDDEN_EDGES", new SetVisibleAndHiddenEdgesFunction(this));
            // The per-part view-mode keys reuse the same integers as their scene-wide counterparts
            // and differ only in calling newSetViewModeForParts.
            addCommand("SET_MEMBER_WIREFRAME", new SetMemberWireframeFunction(this));
            addCommand("SET_MEMBER_SHADED", new SetMemberShadedFunction(this));
            addCommand("SET_MEMBER_SHADED_WITH_BORDERS", new SetMemberShadedWithBordersFunction(this));
            addCommand("SET_MEMBER_SHADED_WITH_EDGES", new SetMemberShadedWithEdgesFunction(this));
            addCommand("SET_SILHOUETTE_EDGES", new SetSilhouetteEdgesFunction(this));
            addCommand("TOGGLE_WIREFRAME", new ToggleWireframeFunction(this));
            addCommand("SET_FLAT_SHADING", new SetFlatShadingFunction(this));
            addCommand("SET_GORAUD_SHADING", new SetGoraudShadingFunction(this));
            addCommand("SET_ORTHOGRAPHIC", new SetOrthographicFunction(this));
            addCommand("SET_PERSPECTIVE", new SetPerspectiveFunction(this));
            addCommand("CUSTOM_ORIENTATIONS", new CustomOrientationsFunction(this));
            addCommand("ROTATION_POINTS", new RotationPointsFunction(this));
            // The reference, plane, axis, point, constraint, annotation, sketch and redline
            // visibility keys follow as a block.
            addCommand("TOGGLE_ALLREFS", new ToggleAllrefsFunction(this));
            addCommand("TOGGLE_PLANES", new TogglePlanesFunction(this));
            addCommand("TOGGLE_AXES", new ToggleAxesFunction(this));
            addCommand("TOGGLE_POINTS", new TogglePointsFunction(this));
            addCommand("TOGGLE_CONSTRAINTS", new ToggleConstraintsFunction(this));
            addCommand("TOGGLE_ANNOTATIONS", new ToggleAnnotationsFunction(this));
            addCommand("TOGGLE_SKETCH_DIMENSIONS", new ToggleSketchDimensionsFunction(this));
            addCommand("TOGGLE_SKETCHES", new ToggleSketchesFunction(this));
            addCommand("TOGGLE_REDLINES", new ToggleRedlinesFunction(this));
            // The DesignEditor cast resumes here, for node location, printing, orientation, roll
            // and configuration.
            addCommand("LOCATE_NODE", new LocateNodeFunction(this));
            addCommand("PRINT_DESIGN", new PrintDesignFunction(this));
            addCommand("CMD_PRINT_PREVIEW", new PrintPreviewFunction(this));
            // The seven orientation keys differ only in the string each one passes to
            // newOrientView.
            addCommand("CMD_ORIENT_FRONT", new OrientFrontFunction(this));
            addCommand("CMD_ORIENT_BACK", new OrientBackFunction(this));
            addCommand("CMD_ORIENT_LEFT", new OrientLeftFunction(this));
            addCommand("CMD_ORIENT_RIGHT", new OrientRightFunction(this));
            addCommand("CMD_ORIENT_TOP", new OrientTopFunction(this));
            addCommand("CMD_ORIENT_BOTTOM", new OrientBottomFunction(this));
            addCommand("CMD_ORIENT_ISOMETRIC", new OrientIsometricFunction(this));
            // The two roll keys differ only in the boolean passed to newRollCamera.
            addCommand("CMD_ROLL_CLOCKWISE", new RollClockwiseFunction(this));
            addCommand("CMD_ROLL_COUNTER_CLOCKWISE", new RollCounterClockwiseFunction(this));
            // The last registration. Since nothing follows it, the map holds all 106 keys once the
            // constructor returns.
            addCommand("ACTIVATE_CONFIGURATION_COMMAND", new ActivateConfigurationCommandFunction(this));
        }

    } // end of class: AssemblyExplodeCommandMap

} // end of namespace: com.renvonix.design.app
