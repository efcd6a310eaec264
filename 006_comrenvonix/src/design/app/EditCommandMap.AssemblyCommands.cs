/*
 * Provides the nested UnaryFunction classes of EditCommandMap, each of which turns the object it
 * receives into a command. Each execute casts its argument to DesignEditor, passes it to one
 * static method of DesignCommandFactory or FeatureCommandFactory, and returns that result
 * unchanged as object. The classes differ only in which factory method they call and which
 * constant arguments they add. Apart from the EditCommandMap reference given to the constructor,
 * no instance holds any state. Each class also exposes a public MemberwiseClone that returns a
 * shallow copy, and most route ToString through ObjectImpl.
 */
using System.ComponentModel;
using System.Resources;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
    public partial class EditCommandMap : ViewCommandMap
    {
        /// <summary>
        /// Maps an editor to the command from DesignCommandFactory.newColorFeatures, passing the
        /// editor with the constant arguments false and true. The classes below follow the same
        /// pattern, so adding a command means copying this layout and changing only the execute
        /// body.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class FeatureColorMainMenuFunction : UnaryFunction
        {
            /// <summary>
            /// Holds the EditCommandMap passed to the constructor. A clone shares this same
            /// reference, because MemberwiseClone copies fields shallowly.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            /// <summary>
            /// The result depends only on the argument and the constants below, so repeated calls
            /// with the same editor make the same factory call.
            /// </summary>
            public virtual object execute(object @object)
            {
                // The cast throws InvalidCastException when the argument is not a DesignEditor. A
                // null argument passes the cast and reaches newColorFeatures as null, and that
                // method decides what happens next.
                return DesignCommandFactory.newColorFeatures((DesignEditor)@object, false, true);
            }
            public FeatureColorMainMenuFunction(EditCommandMap owner)
            {
                this.owner = owner;
                // The assignment above runs before this test, so a null owner is still stored. The
                // test only controls whether ObjectImpl.getClass is called with that null.
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            /// <summary>
            /// The thrown-exceptions attribute is metadata only, because C# does not enforce
            /// checked exceptions. A caller gets no compile-time requirement to handle
            /// CloneNotSupportedException.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                // The value ObjectImpl.clone returns is discarded. The copy handed back is the
                // field-by-field copy from base.MemberwiseClone, so owner is shared between
                // original and copy. Because this public method has the same signature as the
                // protected object.MemberwiseClone, it hides that method rather than overriding
                // it.
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                // Each nested function in this file with a ToString produces its text through this
                // same ObjectImpl helper, passing itself.
                return ObjectImpl.jloToString(this);
            }
        }
        /// <summary>
        /// Returns DesignCommandFactory.newFixMember for the editor, with no extra arguments.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class FixMemberFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                // Any exception thrown by the factory reaches the caller of execute unchanged,
                // because nothing here catches it.
                return DesignCommandFactory.newFixMember((DesignEditor)@object);
            }
            public FixMemberFunction(EditCommandMap owner)
            {
                this.owner = owner;
                // When owner is not null, construction ends after the assignment with no further
                // calls.
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// This is the first function here that takes its command from FeatureCommandFactory
        /// instead of DesignCommandFactory, through newToggleAutoRegeneration.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class AutoRegenerateFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                // The declared return type is object, so callers must cast the command to use it
                // as anything more specific.
                return FeatureCommandFactory.newToggleAutoRegeneration((DesignEditor)@object);
            }
            public AutoRegenerateFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            /// <summary>
            /// Calling this on an instance gives a new AutoRegenerateFunction whose execute behaves
            /// the same, since execute depends only on its argument.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns FeatureCommandFactory.newToggleUpdateOnActivateConfiguration for the editor. The
        /// class name says Active while the factory method says Activate, so search by the factory
        /// name when tracing this command.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class UpdateOnActiveConfigFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newToggleUpdateOnActivateConfiguration((DesignEditor)@object);
            }
            public UpdateOnActiveConfigFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Calls DesignCommandFactory.newRegenerate, the same call RegenerateAssemblyFunction
        /// makes. For a given editor both classes therefore make the same factory call, but editing
        /// one class does not change the other.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class RegenerateFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                // The cast is the only check on the argument before the factory call.
                return DesignCommandFactory.newRegenerate((DesignEditor)@object);
            }
            public RegenerateFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns DesignCommandFactory.newGenerateToEnd for the editor, with no extra arguments.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class GenerateToEndFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newGenerateToEnd((DesignEditor)@object);
            }
            public GenerateToEndFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Its execute body matches RegenerateFunction exactly. Nothing in this class itself is
        /// specific to assemblies.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class RegenerateAssemblyFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newRegenerate((DesignEditor)@object);
            }
            public RegenerateAssemblyFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Calls newLaunchEditPart with the editor and true, the same call
        /// EditPartsSubassemCanvasFunction makes. EditPartsSubassemContextFunction passes false
        /// instead, and EditPartsSubassemCanvasNewWindowFunction adds a third argument true. Those
        /// constants are the only difference among the four.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class EditPartsSubassemFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                // The flag true is fixed at compile time, so a menu entry bound to this class
                // cannot choose the other value.
                return DesignCommandFactory.newLaunchEditPart((DesignEditor)@object, true);
            }
            public EditPartsSubassemFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Its execute body is identical to EditPartsSubassemFunction, so binding either class to
        /// an entry gives the same factory call.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class EditPartsSubassemCanvasFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newLaunchEditPart((DesignEditor)@object, true);
            }
            public EditPartsSubassemCanvasFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Calls the three-argument form of newLaunchEditPart with true and true. The added third
        /// argument is what separates it from EditPartsSubassemCanvasFunction.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class EditPartsSubassemCanvasNewWindowFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                // Both flags are constants, so the same pair reaches the factory on each call.
                return DesignCommandFactory.newLaunchEditPart((DesignEditor)@object, true, true);
            }
            public EditPartsSubassemCanvasNewWindowFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// This is the only launch-edit-part function here that passes false as the second
        /// argument.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class EditPartsSubassemContextFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newLaunchEditPart((DesignEditor)@object, false);
            }
            public EditPartsSubassemContextFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns DesignCommandFactory.newEditRootAssembly for the editor, with no extra
        /// arguments.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class EditRootAssemblyFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newEditRootAssembly((DesignEditor)@object);
            }
            public EditRootAssemblyFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns FeatureCommandFactory.newInsertNewPart for the editor. Its layout matches
        /// InsertNewAssemblyFunction below, which calls newInsertNewAssembly on the same factory.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class afu : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newInsertNewPart((DesignEditor)@object);
            }
            public afu(EditCommandMap owner)
            {
                // The owner is stored exactly as in the other functions; execute makes no use of
                // it.
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns FeatureCommandFactory.newInsertNewAssembly for the editor.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class InsertNewAssemblyFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newInsertNewAssembly((DesignEditor)@object);
            }
            public InsertNewAssemblyFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns DesignCommandFactory.newEditEquation for the editor, with no extra arguments.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class EquationFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newEditEquation((DesignEditor)@object);
            }
            public EquationFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns FeatureCommandFactory.newPrecisePlacement for the editor.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class PrecisePlacementFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newPrecisePlacement((DesignEditor)@object);
            }
            public PrecisePlacementFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns DesignCommandFactory.newMinimumMoveMode for the editor, with no extra arguments.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class MinimumMoveModeFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newMinimumMoveMode((DesignEditor)@object);
            }
            public MinimumMoveModeFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns DesignCommandFactory.newToggleTriadVisibility for the editor. Whatever toggling
        /// happens is left to the returned command, because this class keeps no visibility state of
        /// its own.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class ToggleTriadFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newToggleTriadVisibility((DesignEditor)@object);
            }
            public ToggleTriadFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns DesignCommandFactory.newEditAssemblyExplodedView for the editor. Its counterpart
        /// is EditBaseAssemblyFunction, which calls newExitAssemblyExplodedView.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class EditExplodedViewFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newEditAssemblyExplodedView((DesignEditor)@object);
            }
            public EditExplodedViewFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Despite its name, this class returns DesignCommandFactory.newExitAssemblyExplodedView.
        /// Look here when changing how the exploded view is left.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class EditBaseAssemblyFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                // Go by this call, not the class name, when deciding which menu action it serves.
                return DesignCommandFactory.newExitAssemblyExplodedView((DesignEditor)@object);
            }
            public EditBaseAssemblyFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns DesignCommandFactory.newInsertAssemblyExplodedView for the editor. Together with
        /// the edit, exit and copy functions around it, this makes four exploded-view commands,
        /// each taking only the editor.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class InsertNewExplodedViewFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newInsertAssemblyExplodedView((DesignEditor)@object);
            }
            public InsertNewExplodedViewFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        /// Returns DesignCommandFactory.newCopyAssemblyExplodedView for the editor.
        /// </summary>
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class DuplicateExplodedViewFunction : UnaryFunction
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newCopyAssemblyExplodedView((DesignEditor)@object);
            }
            public DuplicateExplodedViewFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            /// <summary>
            /// As in the other functions, the copy shares owner with the original, and
            /// ObjectImpl.clone runs first with its result discarded.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
        [Inner, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public partial class MakeDrawingOfDesignFunction : UnaryFunction
        {
            /// <summary>
            /// Holds the EditCommandMap passed to the constructor. As elsewhere, a clone copies
            /// this reference rather than the map itself.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private EditCommandMap owner;
            /// <summary>
            /// Returns DesignCommandFactory.newMakeDrawing for the editor. The same cast rule
            /// holds: a non-DesignEditor argument throws InvalidCastException, and null passes
            /// through to the factory.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newMakeDrawing((DesignEditor)@object);
            }
            /// <summary>
            /// Construction matches the other functions: owner is assigned first, and the null test
            /// only decides whether ObjectImpl.getClass is called.
            /// </summary>
            public MakeDrawingOfDesignFunction(EditCommandMap owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            /// <summary>
            /// The object returned comes from base.MemberwiseClone, not from ObjectImpl.clone,
            /// whose result is ignored.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }
    }
}
