/*
 * Turns a design editor into a command object for reference geometry (planes, points, axes), solid
 * features (catalog features, tapers, fillets, surfaces, 3D dimensions), part and assembly
 * configurations, and engineering annotations (datums, datum targets, welds, finishes, GDT). Each
 * nested UnaryFunction is built with the enclosing EditCommandMap and keeps it in an owner field.
 * Its execute casts the single argument to DesignEditor and passes it to a FeatureCommandFactory,
 * DesignCommandFactory or EngineeringCommandFactory method, or to a constructor. The result is
 * returned as object. No instance shares state with another, so calls can come in any order.
 */
using com.fenvovio.jgl;
using java.util;
using com.renvonix.design;

namespace com.renvonix.design.app
{
    public partial class EditCommandMap : ViewCommandMap
    {
        public partial class OffsetRadiusFunction : UnaryFunction
        {
        }

        /// <summary>
        /// Produces the command that inserts a catalog feature into the editor's design.
        /// </summary>
        public class MenuCatalogFeatureFunction : UnaryFunction
        {
            /// <summary>
            /// C# nested classes hold no implicit reference to an outer instance, so the enclosing
            /// map has to be passed in and stored explicitly.
            /// </summary>
            private EditCommandMap owner;

            public MenuCatalogFeatureFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// The argument is cast without a type check. A non-DesignEditor object throws
            /// InvalidCastException here, while null passes the cast and reaches the factory as
            /// null.
            /// </summary>
            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newInsertCatalogFeature((DesignEditor)@object);
            }
        }

        /// <summary>
        /// Export counterpart of MenuCatalogFeatureFunction: it takes the editor and returns a
        /// command in the same way, but calls newExportCatalogFeature.
        /// </summary>
        public class ExportCatalogFeatureFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public ExportCatalogFeatureFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newExportCatalogFeature((DesignEditor)@object);
            }
        }

        /// <summary>
        /// Builds a face-and-edge taper command. NewAcisDraftFunction below differs only in the
        /// factory method it calls.
        /// </summary>
        public class AcisDraftFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public AcisDraftFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newFaceAndEdgeTaper((DesignEditor)@object);
            }
        }

        public class NewAcisDraftFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public NewAcisDraftFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Calls the popup-menu variant of the taper factory, so this class and
            /// AcisDraftFunction can be registered separately for the two entry points.
            /// </summary>
            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newFaceAndEdgeTaperForPopupMenu((DesignEditor)@object);
            }
        }

        /// <summary>
        /// Builds a fillet-edge command through the standard factory method. It pairs with
        /// NewFilletEdgeFunction the same way the two taper classes pair.
        /// </summary>
        public class FilletEdgeFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public FilletEdgeFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newFilletEdge((DesignEditor)@object);
            }
        }

        public class NewFilletEdgeFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public NewFilletEdgeFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Calls the popup-menu variant of the fillet factory. Apart from that call, this class
            /// is identical to FilletEdgeFunction.
            /// </summary>
            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newFilletEdgeForPopupMenu((DesignEditor)@object);
            }
        }

        /// <summary>
        /// Creates a general plane command. This class, PointFunction and AxisFunction are the
        /// reference-geometry entries in this group.
        /// </summary>
        public class PlaneGeneralFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public PlaneGeneralFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newGeneralPlane((DesignEditor)@object);
            }
        }

        public class PointFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public PointFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Returns a command for creating a point from the given editor.
            /// </summary>
            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newPoint((DesignEditor)@object);
            }
        }

        public class AxisFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public AxisFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Returns a command for creating an axis from the given editor.
            /// </summary>
            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newAxis((DesignEditor)@object);
            }
        }

        public class Insert3DdimensionFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public Insert3DdimensionFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// The factory call creates a 3D dimension command.
            /// </summary>
            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.new3Ddimension((DesignEditor)@object);
            }
        }

        /// <summary>
        /// Configuration commands come from DesignCommandFactory, not FeatureCommandFactory, and
        /// are keyed to the editor in the same way.
        /// </summary>
        public class PartConfigurationCommandFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public PartConfigurationCommandFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newPartConfiguration((DesignEditor)@object);
            }
        }

        public class AssemblyConfigurationCommandFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public AssemblyConfigurationCommandFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Passes false as the second argument. AssemblyConfigurationPopupCommandFunction
            /// passes true, and that flag is the only difference between the two classes.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newAssemblyConfiguration((DesignEditor)@object, false);
            }
        }

        public class AssemblyConfigurationPopupCommandFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public AssemblyConfigurationPopupCommandFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Same factory call as AssemblyConfigurationCommandFunction, but with true. Swapping
            /// the two literals would swap the behaviour of the two registered commands.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newAssemblyConfiguration((DesignEditor)@object, true);
            }
        }

        /// <summary>
        /// LockConfigurationCommandFunction and UnlockConfigurationCommandFunction map to two
        /// separate factory methods. The lock state is not toggled inside these classes.
        /// </summary>
        public class LockConfigurationCommandFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public LockConfigurationCommandFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Whatever lockConfiguration returns for this editor goes back to the caller
            /// unchanged.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.lockConfiguration((DesignEditor)@object);
            }
        }

        public class UnlockConfigurationCommandFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public UnlockConfigurationCommandFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Whatever unlockConfiguration returns for this editor goes back to the caller
            /// unchanged.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.unlockConfiguration((DesignEditor)@object);
            }
        }

        public class EditFeatureFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public EditFeatureFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Returns the command for editing a feature in the given editor.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newEditFeature((DesignEditor)@object);
            }
        }

        public class EditFeatureSketchFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public EditFeatureSketchFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Returns the command for editing a feature's sketch rather than the feature itself.
            /// </summary>
            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newEditFeatureSketch((DesignEditor)@object);
            }
        }

        public class InsertSurfaceFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public InsertSurfaceFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Unlike its neighbours, this class does not use a factory. It constructs
            /// InsertSurfaceCommand directly, so each call yields a new command object.
            /// </summary>
            public virtual object execute(object @object)
            {
                return new InsertSurfaceCommand((DesignEditor)@object);
            }
        }

        public class InsertDatumFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public InsertDatumFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// EngineeringCommandFactory lives in com.renvonix.engineering.app, which is not
            /// imported, so this call and the engineering calls below use the fully qualified name.
            /// </summary>
            public virtual object execute(object @object)
            {
                return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertDatum((DesignEditor)@object);
            }
        }

        public class InsertDatumTargetFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public InsertDatumTargetFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Builds the datum-target command, the companion to InsertDatumFunction's datum
            /// command.
            /// </summary>
            public virtual object execute(object @object)
            {
                return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertDatumTarget((DesignEditor)@object);
            }
        }

        public class InsertWeldFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public InsertWeldFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                // Returns the weld insertion command built for the editor.
                return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertWeld((DesignEditor)@object);
            }
        }

        public class InsertFinishFunction : UnaryFunction
        {
            private EditCommandMap owner;

            public InsertFinishFunction(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                // Returns the finish insertion command built for the editor.
                return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertFinish((DesignEditor)@object);
            }
        }

        public partial class InsertGdtFunction : UnaryFunction
        {
            /// <summary>
            /// Same role as the owner field in the sibling classes: it keeps the enclosing map for
            /// this instance.
            /// </summary>
            private EditCommandMap owner;

            public virtual object execute(object @object)
            {
                // Goes through the engineering factory's newInsertGDT with the same cast as the
                // other classes, so a non-editor argument fails in the same way.
                return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertGDT((DesignEditor)@object);
            }
        }
    }
}
