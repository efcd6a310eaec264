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
        /// Each functor in this map takes the editor as its single argument and returns the command
        /// to start; the functor's class decides which command that is.
        /// </summary>
        public class aaz : UnaryFunction
        {
            private EditCommandMap owner;

            public aaz(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                // The argument must be a DesignEditor; any other type throws InvalidCastException
                // here, while null passes the cast unchanged and reaches the factory as null.
                return FeatureCommandFactory.newInsertCatalogFeature((DesignEditor)@object);
            }
        }

        public class aba : UnaryFunction
        {
            private EditCommandMap owner;

            public aba(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newExportCatalogFeature((DesignEditor)@object);
            }
        }

        public class abb : UnaryFunction
        {
            private EditCommandMap owner;

            public abb(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newFaceAndEdgeTaper((DesignEditor)@object);
            }
        }

        public class abc : UnaryFunction
        {
            private EditCommandMap owner;

            public abc(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                // The popup-menu variant is built by its own factory method, separate from the one
                // in abb, so the two taper entry points can be changed independently.
                return FeatureCommandFactory.newFaceAndEdgeTaperForPopupMenu((DesignEditor)@object);
            }
        }

        public class abd : UnaryFunction
        {
            private EditCommandMap owner;

            public abd(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newFilletEdge((DesignEditor)@object);
            }
        }

        public class abe : UnaryFunction
        {
            private EditCommandMap owner;

            public abe(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                // Popup-menu variant of the fillet command from abe's neighbour abd; it uses its
                // own factory method and is kept apart from the plain fillet functor.
                return FeatureCommandFactory.newFilletEdgeForPopupMenu((DesignEditor)@object);
            }
        }

        public class abf : UnaryFunction
        {
            private EditCommandMap owner;

            public abf(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newGeneralPlane((DesignEditor)@object);
            }
        }

        public class abg : UnaryFunction
        {
            private EditCommandMap owner;

            public abg(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newPoint((DesignEditor)@object);
            }
        }

        public class abh : UnaryFunction
        {
            private EditCommandMap owner;

            public abh(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.newAxis((DesignEditor)@object);
            }
        }

        public class abi : UnaryFunction
        {
            private EditCommandMap owner;

            public abi(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return FeatureCommandFactory.new3Ddimension((DesignEditor)@object);
            }
        }

        public class abj : UnaryFunction
        {
            private EditCommandMap owner;

            public abj(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newPartConfiguration((DesignEditor)@object);
            }
        }

        public class abk : UnaryFunction
        {
            private EditCommandMap owner;

            public abk(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                // Same factory call as abl, differing only in the boolean passed with the editor;
                // keep the two flags matched to the actions they are bound to, since swapping them
                // swaps the commands without any error.
                return DesignCommandFactory.newAssemblyConfiguration((DesignEditor)@object, false);
            }
        }

        public class abl : UnaryFunction
        {
            private EditCommandMap owner;

            public abl(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                // The true flag here is the only difference from abk, so this functor and abk must
                // stay bound to different actions.
                return DesignCommandFactory.newAssemblyConfiguration((DesignEditor)@object, true);
            }
        }

        public class abm : UnaryFunction
        {
            private EditCommandMap owner;

            public abm(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                // Locking and unlocking are separate functors, so each action always yields the
                // same command regardless of the configuration's current state.
                return DesignCommandFactory.lockConfiguration((DesignEditor)@object);
            }
        }

        public class abn : UnaryFunction
        {
            private EditCommandMap owner;

            public abn(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.unlockConfiguration((DesignEditor)@object);
            }
        }

        public class abo : UnaryFunction
        {
            private EditCommandMap owner;

            public abo(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newEditFeature((DesignEditor)@object);
            }
        }

        public class abp : UnaryFunction
        {
            private EditCommandMap owner;

            public abp(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return DesignCommandFactory.newEditFeatureSketch((DesignEditor)@object);
            }
        }

        public class abq : UnaryFunction
        {
            private EditCommandMap owner;

            public abq(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                // Unlike the other functors, this one constructs the command itself instead of
                // going through a factory, so every call returns a new InsertSurfaceCommand for
                // the given editor.
                return new InsertSurfaceCommand((DesignEditor)@object);
            }
        }

        public class abr : UnaryFunction
        {
            private EditCommandMap owner;

            public abr(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                // Engineering annotation commands come from the engineering factory, named in full
                // here, rather than from the design factories used above.
                return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertDatum((DesignEditor)@object);
            }
        }

        public class abt : UnaryFunction
        {
            private EditCommandMap owner;

            public abt(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertDatumTarget((DesignEditor)@object);
            }
        }

        public class abu : UnaryFunction
        {
            private EditCommandMap owner;

            public abu(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertWeld((DesignEditor)@object);
            }
        }

        public class abv : UnaryFunction
        {
            private EditCommandMap owner;

            public abv(EditCommandMap owner)
            {
                this.owner = owner;
            }

            public virtual object execute(object @object)
            {
                return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertFinish((DesignEditor)@object);
            }
        }

        public partial class abw : UnaryFunction
        {
            private EditCommandMap owner;

            /// <summary>
            /// Like the other functors, this one relies on the argument being a DesignEditor and
            /// returns whatever the engineering factory produces for geometric tolerances.
            /// </summary>
            public virtual object execute(object @object)
            {
                return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertGDT((DesignEditor)@object);
            }
        }
    }
}
