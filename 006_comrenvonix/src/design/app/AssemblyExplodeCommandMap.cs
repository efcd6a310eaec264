using com.ms.vjsharp.lang;
using com.renvonix.design.app;
using com.fenvovio.jgl;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.renvonix.ui;


namespace com.renvonix.design.app
{
    /// <summary>
    /// Maps each command key string to a UnaryFunction whose execute builds the matching command
    /// from the object passed in. The table is filled once, in the constructor. Each nested class
    /// serves exactly one registration there, so changing what a key does means editing the class
    /// paired with that key.
    /// </summary>
    public class AssemblyExplodeCommandMap : CommandMap
    {
        /// <summary>
        /// All nested function classes follow one pattern. The constructor stores the owning map.
        /// Execute casts its single argument to the type one factory call or constructor needs and
        /// returns what that call gives back. A change to the pattern has to be repeated in every
        /// class.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class ma : UnaryFunction
        {
            /// <summary>
            /// EditorBrowsable(Never) hides this field from completion lists. The constructor still
            /// assigns it, and MemberwiseClone copies it.
            /// </summary>
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves UNDO. The argument must be a DesignEditor or null. Any other type throws
            /// InvalidCastException at this cast, while null passes the cast and reaches newUndo as
            /// null. The same rule holds for every execute below that casts to DesignEditor.
            /// </summary>
            public virtual object execute(object object_Renamed) => RoutedCommandFactory.newUndo((DesignEditor)object_Renamed);

            /// <summary>
            /// Each instance belongs to the map that passes itself in here. The constructor table
            /// always passes this.
            /// </summary>
            public ma(AssemblyExplodeCommandMap owner)
            {
                // Assigned before the null test, so outer already holds owner when the test runs.
                outer = owner;
                // The branch runs only when owner is null.
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            /// <summary>
            /// Declared public virtual, so for callers holding this type it hides the protected
            /// object.MemberwiseClone. The attribute declares CloneNotSupportedException to J#
            /// callers. Every nested class repeats this method unchanged.
            /// </summary>
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                // Runs before the copy, so an exception from ObjectImpl.clone ends the method
                // before any copy is made. Its return value is not kept.
                ObjectImpl.clone(this);
                // This is a shallow copy, so the clone shares the same outer reference as the
                // original.
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                // The text comes from the J# runtime's jloToString rather than the .NET default of
                // the type name. Every nested class formats itself the same way.
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class mb : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves REDO and follows the same cast rule as UNDO.
            /// </summary>
            public virtual object execute(object object_Renamed) => RoutedCommandFactory.newRedo((DesignEditor)object_Renamed);

            public mb(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class mc : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SELECTALL. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => RoutedCommandFactory.newSelectAll((DesignEditor)object_Renamed);

            public mc(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class md : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves EDIT_EXPLODEDVIEW. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newEditAssemblyExplodedView((DesignEditor)object_Renamed);

            public md(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class me : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_EDIT_EXPLODED_VIEW_STEPS. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newEditExplodedStepsCommand((DesignEditor)object_Renamed);

            public me(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class mf : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves EDIT_BASE_ASSEMBLY by calling newExitAssemblyExplodedView. The key and
            /// factory names differ, so trace the key through the constructor table when changing
            /// it.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newExitAssemblyExplodedView((DesignEditor)object_Renamed);

            public mf(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class mg : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves EXPLODE_ASSEMBLY by calling newAutoExplosion.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newAutoExplosion((DesignEditor)object_Renamed);

            public mg(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class mh : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves RESTORE_PARTS. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newRestoreParts((DesignEditor)object_Renamed);

            public mh(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class mi : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_TRAILS through the global trail factory. TOGGLE_PART_TRAIL uses a
            /// different factory call.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleGlobalTrailVisibility((DesignEditor)object_Renamed);

            public mi(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class mj : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_PART_TRAIL through newToggleTrailVisibility, which is distinct from
            /// the global toggle used by TOGGLE_TRAILS.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleTrailVisibility((DesignEditor)object_Renamed);

            public mj(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class mk : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves EXPAND_EXPLOSION and passes true. CONTRACT_EXPLOSION uses the same factory
            /// with false, and the flag is the only difference between the two entries.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newScaleExplosion((DesignEditor)object_Renamed, true);

            public mk(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class ml : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CONTRACT_EXPLOSION and passes false to the same factory that EXPAND_EXPLOSION
            /// calls with true.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newScaleExplosion((DesignEditor)object_Renamed, false);

            public ml(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class mm : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves MANUAL_EXPLODE. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newManualExplodeMode((DesignEditor)object_Renamed);

            public mm(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class mn : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves NEW_WORKSPACE through BrowserCommandFactory, although the argument is still
            /// cast to DesignEditor.
            /// </summary>
            public virtual object execute(object object_Renamed) => BrowserCommandFactory.newNewWorkspace((DesignEditor)object_Renamed);

            public mn(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class mo : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves OPEN_DESIGN through FeatureCommandFactory. The argument must be a
            /// DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => FeatureCommandFactory.newOpenDesign((DesignEditor)object_Renamed);

            public mo(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class mp : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CLOSE_WINDOW through BrowserCommandFactory. The argument must be a
            /// DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => BrowserCommandFactory.newCloseWindowCommand((DesignEditor)object_Renamed);

            public mp(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class mq : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves IMPORT_FILE and builds ImportFileCommand directly instead of going through a
            /// factory. Each execute therefore yields a distinct command object.
            /// </summary>
            public virtual object execute(object object_Renamed) => new ImportFileCommand((DesignEditor)object_Renamed);

            public mq(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class mr : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves ASSEMBLY_IMPORT_FILE with the same body as the IMPORT_FILE entry. The two are
            /// separate classes, so a change to one key's import behaviour has to be made in both
            /// places to keep them alike.
            /// </summary>
            public virtual object execute(object object_Renamed) => new ImportFileCommand((DesignEditor)object_Renamed);

            public mr(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class mt : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves EXPORT_FILE and builds ExportFileCommand directly. Each execute yields a
            /// distinct command object.
            /// </summary>
            public virtual object execute(object object_Renamed) => new ExportFileCommand((DesignEditor)object_Renamed);

            public mt(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class mu : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SAVE_DESIGN_AS and builds SaveDesignCommand directly with the flag pair true,
            /// false. This is the only save entry in this table, so no other flag combination is
            /// reachable from here.
            /// </summary>
            public virtual object execute(object object_Renamed) => new SaveDesignCommand((DesignEditor)object_Renamed, true, false);

            public mu(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class mv : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_PUBLISH_TO_PDF_FILE. Unlike most entries, this one casts to
            /// StandardBrowser, so the argument must be a StandardBrowser or null. The other two
            /// publishing entries follow the same rule.
            /// </summary>
            public virtual object execute(object object_Renamed) => PublishPDFCommandFactory.newPublishToPDFCommand((StandardBrowser)object_Renamed);

            public mv(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class mw : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_CONTINUE_PUBLISHING. Like the other publishing entries, it needs a
            /// StandardBrowser argument.
            /// </summary>
            public virtual object execute(object object_Renamed) => PublishPDFCommandFactory.newContinuePublishingCommand((StandardBrowser)object_Renamed);

            public mw(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class mx : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_PUBLISH_TO_HTML. It is built by the same factory class as the PDF
            /// commands and needs a StandardBrowser argument.
            /// </summary>
            public virtual object execute(object object_Renamed) => PublishPDFCommandFactory.newPublishHTMLCommand((StandardBrowser)object_Renamed);

            public mx(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class my : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves DESIGN_PROPERTIES, which is a different factory call from the PROPERTIES and
            /// STATUS entries.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newDesignProperties((DesignEditor)object_Renamed);

            public my(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class mz : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves EXIT_APPLICATION. The argument goes through two casts, first to DesignEditor
            /// and then to StandardBrowser, so it must satisfy both. Otherwise InvalidCastException
            /// is thrown before ApplicationExitCommand is built.
            /// </summary>
            public virtual object execute(object object_Renamed) => new com.renvonix.app.ApplicationExitCommand((StandardBrowser)(DesignEditor)object_Renamed);

            public mz(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class na : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves COPY. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => RoutedCommandFactory.newCopy((DesignEditor)object_Renamed);

            public na(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class nb : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_ROTATE_MODE. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newRotateMode((DesignEditor)object_Renamed);

            public nb(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class nc : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_SELECT_MODE. The key name and the factory name differ, so searching for
            /// one will not find the other.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetDefaultListener((DesignEditor)object_Renamed);

            public nc(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class nd : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves ZOOM_SELECTION. Unlike ZOOM_MODE and the other zoom keys, it casts to
            /// DesignEditor.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newZoomToSelection((DesignEditor)object_Renamed);

            public nd(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class ne : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves PAN_MODE. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newPanMode((DesignEditor)object_Renamed);

            public ne(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class nf : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_DESIGN_EXPLORER. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleDesignExplorer((DesignEditor)object_Renamed);

            public nf(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class ng : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves NO_SPLIT by calling newUnSplitViewer.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newUnSplitViewer((DesignEditor)object_Renamed);

            public ng(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class nh : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SPLIT_HORIZONTAL. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSplitViewerHorizontally((DesignEditor)object_Renamed);

            public nh(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class ni : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SPLIT_VERTICAL. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSplitViewerVertically((DesignEditor)object_Renamed);

            public ni(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class nj : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SPLIT_BOTH_WAYS by calling newSplitViewerFourWays.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSplitViewerFourWays((DesignEditor)object_Renamed);

            public nj(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class nk : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves PROFILE_OPTIONS. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newEditProfileOptions((DesignEditor)object_Renamed);

            public nk(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class nl : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CUSTOM_TOOLBARS. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newCustomToolbars((DesignEditor)object_Renamed);

            public nl(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class nm : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SELECT_TOOLBARS. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSelectToolbars((DesignEditor)object_Renamed);

            public nm(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class nn : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SHOW_ARROWS by calling newToggleArrowStatus.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleArrowStatus((DesignEditor)object_Renamed);

            public nn(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class no : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_VIEW_SELECTION through the engineering command factory, the only entry
            /// here taken from that factory.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.engineering.app.EngineeringCommandFactory.newViewSelection((DesignEditor)object_Renamed);

            public no(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class np : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_SHOW_SELECTION_FILTERS. It takes no filter value, unlike the CMD_FILTER_
            /// keys.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSelectionFilter((DesignEditor)object_Renamed);

            public np(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class nq : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_ASSEMBLY and passes 1. The filter keys from here through
            /// CMD_FILTER_VERTEX all call newSetTopologySelectionFilter and differ only in the
            /// integer passed. The value goes to the factory unchanged.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 1);

            public nq(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class nr : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_PART and passes 4 to newSetTopologySelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 4);

            public nr(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class ns : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_FEATURE and passes 8 to newSetTopologySelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 8);

            public ns(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class nt : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_TOPOLOGY. It differs from CMD_FILTER_DEFAULT_TOPOLOGY only in the
            /// integer passed, so keep the two values distinct when editing either.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 622624);

            public nt(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class nu : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_DEFAULT_TOPOLOGY. It uses the same factory as CMD_FILTER_TOPOLOGY,
            /// with its own integer.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 98336);

            public nu(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class nv : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_FACE and passes 32 to newSetTopologySelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 32);

            public nv(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class nw : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_EDGE and passes 32768 to newSetTopologySelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 32768);

            public nw(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class nx : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_VERTEX and passes 524288 to newSetTopologySelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor)object_Renamed, 524288);

            public nx(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class ny : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_SKETCH. From here through CMD_FILTER_REDLINE, the filter keys call
            /// newToggleSelectionFilter rather than the set-style factory used by the entries
            /// above. Moving a key between the two groups changes which factory receives its value.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 8192);

            public ny(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class nz : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_DIMENSION and passes 1024 to newToggleSelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 1024);

            public nz(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class oa : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_ANNOTATION and passes 512 to newToggleSelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 512);

            public oa(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class ob : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_AXIS and passes 256 to newToggleSelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 256);

            public ob(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class oc : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_PLANE and passes 128 to newToggleSelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 128);

            public oc(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class od : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_POINT and passes 131072 to newToggleSelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 131072);

            public od(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class oe : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_FILTER_REDLINE and passes 1048576 to newToggleSelectionFilter.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newToggleSelectionFilter((DesignEditor)object_Renamed, 1048576);

            public oe(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class of : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves PROPERTIES. STATUS is registered with an identical body in its own class.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newShowProperties((DesignEditor)object_Renamed);

            public of(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class og : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves STATUS with the same call as the PROPERTIES entry, so both keys produce
            /// newShowProperties for the editor. They are separate classes and change
            /// independently.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newShowProperties((DesignEditor)object_Renamed);

            public og(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class oh : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves MEASUREMENT_PROPERTIES by calling newMeasurementTool.
            /// </summary>
            public virtual object execute(object object_Renamed) => FeatureCommandFactory.newMeasurementTool((DesignEditor)object_Renamed);

            public oh(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class oi : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves PREVIOUS_VIEW. NEXT_VIEW is its counterpart in the same factory.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newPreviousView((DesignEditor)object_Renamed);

            public oi(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class oj : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves NEXT_VIEW. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newNextView((DesignEditor)object_Renamed);

            public oj(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class ol : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_DESIGN_LOOK_AT_VIEW through FeatureCommandFactory.
            /// </summary>
            public virtual object execute(object object_Renamed) => FeatureCommandFactory.newLookAtView((DesignEditor)object_Renamed);

            public ol(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class oo : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_VIEW_DESIGN_SECTION through FeatureCommandFactory.
            /// </summary>
            public virtual object execute(object object_Renamed) => FeatureCommandFactory.newViewSectioning((DesignEditor)object_Renamed);

            public oo(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class op : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves ZOOM_MODE. From here through the toggle commands, the argument is cast to the
            /// IDesignSceneOwner interface rather than DesignEditor, so any object implementing
            /// that interface is accepted.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newZoomMode((IDesignSceneOwner)object_Renamed);

            public op(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class oq : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves ZOOM_RECTANGLE. The argument must implement IDesignSceneOwner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newZoomToRectangle((IDesignSceneOwner)object_Renamed);

            public oq(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class ot : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves ZOOM_FIT. The argument must implement IDesignSceneOwner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newZoomToFit((IDesignSceneOwner)object_Renamed);

            public ot(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class ou : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_WIREFRAME with mode 2. The mode numbers do not follow key order:
            /// SET_SHADED uses 1, while the bordered, edged, visible-edge and hidden-edge keys use
            /// 3, 5, 8 and 16.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 2);

            public ou(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class ov : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_SHADED with mode 1.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 1);

            public ov(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class ow : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_SHADED_WITH_BORDERS with mode 3.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 3);

            public ow(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class ox : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_SHADED_WITH_EDGES with mode 5.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 5);

            public ox(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class oy : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_VISIBLE_EDGES with mode 8. No SET_MEMBER_ key exists for this mode.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 8);

            public oy(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class oz : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_VISIBLE_AND_HIDDEN_EDGES with mode 16. No SET_MEMBER_ key exists for this
            /// mode.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewMode((IDesignSceneOwner)object_Renamed, 16);

            public oz(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class pa : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_MEMBER_WIREFRAME. The SET_MEMBER_ keys reuse the numbers of their SET_
            /// counterparts (2, 1, 3, 5) but call newSetViewModeForParts. A number changed on one
            /// side has to be matched on the other.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)object_Renamed, 2);

            public pa(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class pb : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_MEMBER_SHADED with mode 1, matching SET_SHADED.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)object_Renamed, 1);

            public pb(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class pc : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_MEMBER_SHADED_WITH_BORDERS with mode 3, matching SET_SHADED_WITH_BORDERS.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)object_Renamed, 3);

            public pc(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class pd : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_MEMBER_SHADED_WITH_EDGES with mode 5, matching SET_SHADED_WITH_EDGES.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)object_Renamed, 5);

            public pd(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class pe : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_SILHOUETTE_EDGES. It takes no mode number, unlike the SET_ view-mode
            /// keys.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetSilhouetteEdges((IDesignSceneOwner)object_Renamed);

            public pe(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class pf : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_WIREFRAME, a toggle that is separate from the numbered SET_WIREFRAME
            /// mode.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleWireframeShaded((IDesignSceneOwner)object_Renamed);

            public pf(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class pg : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_FLAT_SHADING. The argument must implement IDesignSceneOwner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetFlatShading((IDesignSceneOwner)object_Renamed);

            public pg(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class ph : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_GORAUD_SHADING. The key and the factory method share this spelling.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetGoraudShading((IDesignSceneOwner)object_Renamed);

            public ph(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class pi : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_ORTHOGRAPHIC. SET_PERSPECTIVE is its counterpart.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetOrthographic((IDesignSceneOwner)object_Renamed);

            public pi(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class pj : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves SET_PERSPECTIVE. The argument must implement IDesignSceneOwner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newSetPerspective((IDesignSceneOwner)object_Renamed);

            public pj(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class pk : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CUSTOM_ORIENTATIONS. It uses DesignCommandFactory but casts to
            /// IDesignSceneOwner like the view entries around it.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newCustomOrientation((IDesignSceneOwner)object_Renamed);

            public pk(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class pl : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves ROTATION_POINTS by calling newCustomRotation.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newCustomRotation((IDesignSceneOwner)object_Renamed);

            public pl(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class pm : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_ALLREFS. The argument must implement IDesignSceneOwner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleAllReferences((IDesignSceneOwner)object_Renamed);

            public pm(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class pn : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_PLANES. The argument must implement IDesignSceneOwner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newTogglePlanes((IDesignSceneOwner)object_Renamed);

            public pn(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class po : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_AXES. The argument must implement IDesignSceneOwner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleAxes((IDesignSceneOwner)object_Renamed);

            public po(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class pp : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_POINTS. The argument must implement IDesignSceneOwner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newTogglePoints((IDesignSceneOwner)object_Renamed);

            public pp(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class pq : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_CONSTRAINTS. The argument must implement IDesignSceneOwner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleConstraints((IDesignSceneOwner)object_Renamed);

            public pq(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class pr : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_ANNOTATIONS by calling newToggle3DAnnotations.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggle3DAnnotations((IDesignSceneOwner)object_Renamed);

            public pr(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class ps : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_SKETCH_DIMENSIONS. The argument must implement IDesignSceneOwner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleSketchDimensions((IDesignSceneOwner)object_Renamed);

            public ps(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class pt : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_SKETCHES. The argument must implement IDesignSceneOwner.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleSketches((IDesignSceneOwner)object_Renamed);

            public pt(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class pu : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves TOGGLE_REDLINES by calling newToggleMarkups.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newToggleMarkups((IDesignSceneOwner)object_Renamed);

            public pu(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class pv : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves LOCATE_NODE. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newLocateNode((DesignEditor)object_Renamed);

            public pv(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class pw : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves PRINT_DESIGN. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newPrintDesign((DesignEditor)object_Renamed);

            public pw(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class px : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_PRINT_PREVIEW. The argument must be a DesignEditor or null.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.newPrintDesignPreview((DesignEditor)object_Renamed);

            public px(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class py : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_ORIENT_FRONT. The orientation is passed as an upper-case string equal to
            /// the key's suffix. The text has to match what newOrientView accepts, since the
            /// compiler cannot check it.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "FRONT");

            public py(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class pz : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_ORIENT_BACK, passing the string "BACK".
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "BACK");

            public pz(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        public class qa : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_ORIENT_LEFT, passing the string "LEFT".
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "LEFT");

            public qa(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class qb : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_ORIENT_RIGHT, passing the string "RIGHT".
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "RIGHT");

            public qb(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class qc : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_ORIENT_TOP, passing the string "TOP".
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "TOP");

            public qc(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class qd : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_ORIENT_BOTTOM, passing the string "BOTTOM".
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "BOTTOM");

            public qd(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class qe : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_ORIENT_ISOMETRIC, passing the string "ISOMETRIC".
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newOrientView((DesignEditor)object_Renamed, "ISOMETRIC");

            public qe(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class qf : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_ROLL_CLOCKWISE and passes true. CMD_ROLL_COUNTER_CLOCKWISE passes false
            /// to the same factory.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newRollCamera((DesignEditor)object_Renamed, true);

            public qf(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class qg : UnaryFunction
        {
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves CMD_ROLL_COUNTER_CLOCKWISE and passes false. The clockwise key passes true.
            /// </summary>
            public virtual object execute(object object_Renamed) => com.renvonix.design.ui.ViewCommandFactory.newRollCamera((DesignEditor)object_Renamed, false);

            public qg(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class qh : UnaryFunction
        {
            [JavaFlags(32770)]
            [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodeCommandMap outer;

            /// <summary>
            /// Serves ACTIVATE_CONFIGURATION_COMMAND by calling activateConfiguration, whose name
            /// lacks the new prefix of the other factory calls.
            /// </summary>
            public virtual object execute(object object_Renamed) => DesignCommandFactory.activateConfiguration((DesignEditor)object_Renamed);

            public qh(AssemblyExplodeCommandMap owner)
            {
                outer = owner;
                if ((object)owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                object result = base.MemberwiseClone();
                return result;
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);
                return result;
            }
        }

        /// <summary>
        /// Registers every key once, each with its own new function instance bound to this map.
        /// Keys are matched as exact strings, so renaming one here breaks any lookup that still
        /// uses the old text. How a repeated key would be treated is decided by
        /// CommandMap.addCommand, not here.
        /// </summary>
        public AssemblyExplodeCommandMap()
        {
            // The undo, redo and select-all entries come first, followed by the exploded-view
            // editing and explosion-step commands.
            addCommand("UNDO", new ma(this));
            addCommand("REDO", new mb(this));
            addCommand("SELECTALL", new mc(this));
            addCommand("EDIT_EXPLODEDVIEW", new md(this));
            addCommand("CMD_EDIT_EXPLODED_VIEW_STEPS", new me(this));
            addCommand("EDIT_BASE_ASSEMBLY", new mf(this));
            addCommand("EXPLODE_ASSEMBLY", new mg(this));
            addCommand("RESTORE_PARTS", new mh(this));
            addCommand("TOGGLE_TRAILS", new mi(this));
            addCommand("TOGGLE_PART_TRAIL", new mj(this));
            addCommand("EXPAND_EXPLOSION", new mk(this));
            addCommand("CONTRACT_EXPLOSION", new ml(this));
            addCommand("MANUAL_EXPLODE", new mm(this));
            // File, publishing and application-level commands start here.
            addCommand("NEW_WORKSPACE", new mn(this));
            addCommand("OPEN_DESIGN", new mo(this));
            addCommand("CLOSE_WINDOW", new mp(this));
            // IMPORT_FILE and ASSEMBLY_IMPORT_FILE are two keys with identical function bodies in
            // separate classes.
            addCommand("IMPORT_FILE", new mq(this));
            addCommand("ASSEMBLY_IMPORT_FILE", new mr(this));
            addCommand("EXPORT_FILE", new mt(this));
            addCommand("SAVE_DESIGN_AS", new mu(this));
            addCommand("CMD_PUBLISH_TO_PDF_FILE", new mv(this));
            addCommand("CMD_CONTINUE_PUBLISHING", new mw(this));
            addCommand("CMD_PUBLISH_TO_HTML", new mx(this));
            addCommand("DESIGN_PROPERTIES", new my(this));
            addCommand("EXIT_APPLICATION", new mz(this));
            addCommand("COPY", new na(this));
            // Interaction modes, split views, toolbar and explorer commands follow.
            addCommand("SET_ROTATE_MODE", new nb(this));
            addCommand("SET_SELECT_MODE", new nc(this));
            addCommand("ZOOM_SELECTION", new nd(this));
            addCommand("PAN_MODE", new ne(this));
            addCommand("TOGGLE_DESIGN_EXPLORER", new nf(this));
            addCommand("NO_SPLIT", new ng(this));
            addCommand("SPLIT_HORIZONTAL", new nh(this));
            addCommand("SPLIT_VERTICAL", new ni(this));
            addCommand("SPLIT_BOTH_WAYS", new nj(this));
            addCommand("PROFILE_OPTIONS", new nk(this));
            addCommand("CUSTOM_TOOLBARS", new nl(this));
            addCommand("SELECT_TOOLBARS", new nm(this));
            addCommand("SHOW_ARROWS", new nn(this));
            addCommand("CMD_VIEW_SELECTION", new no(this));
            addCommand("CMD_SHOW_SELECTION_FILTERS", new np(this));
            // Selection filters begin here. The entries through CMD_FILTER_VERTEX use the
            // set-style factory, and those from CMD_FILTER_SKETCH on use the toggle factory.
            addCommand("CMD_FILTER_ASSEMBLY", new nq(this));
            addCommand("CMD_FILTER_PART", new nr(this));
            addCommand("CMD_FILTER_FEATURE", new ns(this));
            addCommand("CMD_FILTER_TOPOLOGY", new nt(this));
            addCommand("CMD_FILTER_DEFAULT_TOPOLOGY", new nu(this));
            addCommand("CMD_FILTER_FACE", new nv(this));
            addCommand("CMD_FILTER_EDGE", new nw(this));
            addCommand("CMD_FILTER_VERTEX", new nx(this));
            addCommand("CMD_FILTER_SKETCH", new ny(this));
            addCommand("CMD_FILTER_DIMENSION", new nz(this));
            addCommand("CMD_FILTER_ANNOTATION", new oa(this));
            addCommand("CMD_FILTER_AXIS", new ob(this));
            addCommand("CMD_FILTER_PLANE", new oc(this));
            addCommand("CMD_FILTER_POINT", new od(this));
            addCommand("CMD_FILTER_REDLINE", new oe(this));
            // PROPERTIES and STATUS produce the same command.
            addCommand("PROPERTIES", new of(this));
            addCommand("STATUS", new og(this));
            addCommand("MEASUREMENT_PROPERTIES", new oh(this));
            addCommand("PREVIOUS_VIEW", new oi(this));
            addCommand("NEXT_VIEW", new oj(this));
            addCommand("CMD_DESIGN_LOOK_AT_VIEW", new ol(this));
            addCommand("CMD_VIEW_DESIGN_SECTION", new oo(this));
            // From ZOOM_MODE through TOGGLE_REDLINES, the functions cast their argument to
            // IDesignSceneOwner, except CUSTOM_ORIENTATIONS, which uses a different factory but
            // the same cast.
            addCommand("ZOOM_MODE", new op(this));
            addCommand("ZOOM_RECTANGLE", new oq(this));
            addCommand("ZOOM_FIT", new ot(this));
            // The view-mode numbers here are 2, 1, 3, 5, 8 and 16. The four SET_MEMBER_ entries
            // after them repeat 2, 1, 3 and 5.
            addCommand("SET_WIREFRAME", new ou(this));
            addCommand("SET_SHADED", new ov(this));
            addCommand("SET_SHADED_WITH_BORDERS", new ow(this));
            addCommand("SET_SHADED_WITH_EDGES", new ox(this));
            addCommand("SET_VISIBLE_EDGES", new oy(this));
            addCommand("SET_VISIBLE_AND_HIDDEN_EDGES", new oz(this));
            addCommand("SET_MEMBER_WIREFRAME", new pa(this));
            addCommand("SET_MEMBER_SHADED", new pb(this));
            addCommand("SET_MEMBER_SHADED_WITH_BORDERS", new pc(this));
            addCommand("SET_MEMBER_SHADED_WITH_EDGES", new pd(this));
            addCommand("SET_SILHOUETTE_EDGES", new pe(this));
            addCommand("TOGGLE_WIREFRAME", new pf(this));
            addCommand("SET_FLAT_SHADING", new pg(this));
            addCommand("SET_GORAUD_SHADING", new ph(this));
            addCommand("SET_ORTHOGRAPHIC", new pi(this));
            addCommand("SET_PERSPECTIVE", new pj(this));
            addCommand("CUSTOM_ORIENTATIONS", new pk(this));
            addCommand("ROTATION_POINTS", new pl(this));
            addCommand("TOGGLE_ALLREFS", new pm(this));
            addCommand("TOGGLE_PLANES", new pn(this));
            addCommand("TOGGLE_AXES", new po(this));
            addCommand("TOGGLE_POINTS", new pp(this));
            addCommand("TOGGLE_CONSTRAINTS", new pq(this));
            addCommand("TOGGLE_ANNOTATIONS", new pr(this));
            addCommand("TOGGLE_SKETCH_DIMENSIONS", new ps(this));
            addCommand("TOGGLE_SKETCHES", new pt(this));
            addCommand("TOGGLE_REDLINES", new pu(this));
            addCommand("LOCATE_NODE", new pv(this));
            addCommand("PRINT_DESIGN", new pw(this));
            addCommand("CMD_PRINT_PREVIEW", new px(this));
            // The orientation keys pass FRONT, BACK, LEFT, RIGHT, TOP, BOTTOM and ISOMETRIC as
            // strings.
            addCommand("CMD_ORIENT_FRONT", new py(this));
            addCommand("CMD_ORIENT_BACK", new pz(this));
            addCommand("CMD_ORIENT_LEFT", new qa(this));
            addCommand("CMD_ORIENT_RIGHT", new qb(this));
            addCommand("CMD_ORIENT_TOP", new qc(this));
            addCommand("CMD_ORIENT_BOTTOM", new qd(this));
            addCommand("CMD_ORIENT_ISOMETRIC", new qe(this));
            addCommand("CMD_ROLL_CLOCKWISE", new qf(this));
            addCommand("CMD_ROLL_COUNTER_CLOCKWISE", new qg(this));
            addCommand("ACTIVATE_CONFIGURATION_COMMAND", new qh(this));
        }

    } // end of class: AssemblyExplodeCommandMap

} // end of namespace: com.renvonix.design.app
