/*
 * Collects a mirror definition for a block: an axis, which is a block primitive or a 3D axis
 * instance, and the primitives to be mirrored. A selection rebroadcaster sorts candidates by the
 * current interest area. In SET_MIRROR_AXIS, a line-shaped candidate becomes the axis together
 * with its 2D line. Otherwise the filtered selection becomes the primitive list through
 * noteChanges. commitPendingChanges turns a non-primitive axis into a primitive and asks the
 * session to add the mirror. onDeactivate unregisters the rebroadcaster and resets all state, so
 * the next onActivate builds and registers a fresh one.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.design.client;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
namespace com.renvonix.engineering.client
{
    public class MirrorBlockMediator : BlockDefinitionMediator
    {
        public static readonly InterestArea SET_MIRROR_AXIS;
        public static readonly InterestArea SET_PRIMITIVE_LIST;

        /// <summary>
        /// A block primitive or an AxisInstance, set together with mirrorFigure by the
        /// rebroadcaster.
        /// </summary>
        private Object mirrorAxis;
        private LineUV mirrorFigure;
        /// <summary>
        /// May be null; getPrimitives then substitutes a new empty list.
        /// </summary>
        private Sequence primitives;
        private com.renvonix.utils.SelectionRebroadcaster rebroadcaster;

        public MirrorBlockMediator(BlockDefinitionContext context):base(context)
        {
            rebroadcaster = null;
        }

        public virtual Object getMirrorAxis()
        {
            Object result = this.mirrorAxis;

            return result;
        }

        /// <summary>
        /// Wraps each primitive's figure in a mirror about the axis line. The list elements must be
        /// block primitives and mirrorFigure must be set.
        /// </summary>
        public virtual CompositeFigureUV getMirrorFigures()
        {
            CompositeFigureUV result = new CompositeFigureUV();

            ForwardIterator iterator = this.getPrimitives().start();

            while (!iterator.atEnd())
            {
                IBlockComponent component = (IBlockPrimitive)iterator.get();
                FigureUV figure = component.getFigure();

                result.addFigure(new MirrorFigureUV(mirrorFigure.asAxis(), figure));
                iterator.advance();
            }

            return result;
        }

        public virtual Sequence getPrimitives()
        {
            Sequence result = (primitives != null) ? primitives : new com.fenvovio.jgl.Array();

            return result;
        }

        public override bool isBlockValid()
        {
            // Needs an axis, at least one primitive and a line figure; the type test on a LineUV
            // field amounts to a non-null check.
            bool result =
                mirrorAxis != null && 
                !getPrimitives().isEmpty() && 
                mirrorFigure is LineUV
                ? true : false;

            return result;
        }

        public override void noteChanges(Object argument)
        {
            // Outside axis picking, the selection's elements replace the primitive list.
            if (argument is Selection && 
                !this.getCurrentInterestArea().Equals(SET_MIRROR_AXIS))
            {
                primitives = ((Selection) argument).getSelectedElements();
            }
            
            base.noteChanges(argument);
        }

        public virtual void setMirrorAxis(Object mirrorAxis)
        {
            this.mirrorAxis = mirrorAxis;
        }

        /// <summary>
        /// The rebroadcaster sets both fields together; calling the two setters separately leaves
        /// their consistency to the caller.
        /// </summary>
        public virtual void setMirrorFigure(LineUV mirrorFigure)
        {
            this.mirrorFigure = mirrorFigure;
        }

        [JavaFlags(4)]
        public override void commitPendingChanges()
        {
            IBlockPrimitive mirrorPrim = null;

            // An axis instance is not yet a block primitive, so the context creates one for it
            // before the mirror is added.
            if (this.mirrorAxis is IBlockPrimitive)
            {
                mirrorPrim = (IBlockPrimitive) this.mirrorAxis;
            } 
            else 
            {
                mirrorPrim = this.getContext().newPrimitiveForObject(this.mirrorAxis, false, true, true);
            }

            this.getContext().getSession().addMirror(mirrorPrim, 
                this.getPrimitives());
        }

        [JavaFlags(4)]
        public override void onActivate()
        {
            base.onActivate();
            
            // The rebroadcaster is created and registered only once per activation cycle, and each
            // activation resets it to the context's current selection.
            if (rebroadcaster == null)
            {
                rebroadcaster = new MirrorSelectionRebroadcaster(this, this);
                getContext().addCurrentSelectionObserver(rebroadcaster);
            }

            rebroadcaster.reset(getContext().getCurrentSelection());
        }

        [JavaFlags(4)]
        public override void onDeactivate()
        {
            base.onDeactivate();
            getContext().removeCurrentSelectionObserver(rebroadcaster);
            getContext().clearSelection();
            // Nulls the rebroadcaster after it has been removed, so the next onActivate registers
            // a new one.
            resetMediator();
        }

        private void resetMediator()
        {
            mirrorAxis = null;
            mirrorFigure = null;
            primitives = null;
            rebroadcaster = null;
        }
        [JavaFlags(32), InnerAttribute]
        public class MirrorSelectionRebroadcaster : SelectionRebroadcaster
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private MirrorBlockMediator enclosingInstance;
            /// <summary>
            /// Only block primitives and axis instances qualify; anything else is rejected with
            /// null.
            /// </summary>
            public override Object rebroadcastObject(Object candidate)
            {
                Object result;

                if (candidate is IBlockPrimitive || candidate is AxisInstance)
                {
                    Object primitive = null;
                    FigureUV figure = null;
                    bool isValidCandidate = false;

                    if (candidate is IBlockPrimitive)
                    {
                        primitive = candidate;
                        figure = ((IBlockPrimitive)primitive).getFigure();
                    } 
                    else 
                    {
                       // The 3D axis is moved into the block's frame by the inverse of the context
                       // transform before it is flattened to a 2D line.
                       LineXYZ _3daxis = ((AxisInstance) candidate).getAxis().asLine();
                       _3daxis = (LineXYZ) _3daxis.copyTransform(this.enclosingInstance.getContext().getTransform().invert());
                       primitive = candidate;
                       figure = _3daxis.get2DLine();
                    }

                    // While the axis is being set, any line figure becomes the axis. A non-line
                    // primitive picked in that area falls through to the branch below and can
                    // still be passed on.
                    if (figure is LineUV && 
                        enclosingInstance.getCurrentInterestArea().Equals(MirrorBlockMediator.SET_MIRROR_AXIS))
                    {
                        this.enclosingInstance.mirrorAxis = primitive;
                        this.enclosingInstance.mirrorFigure = (LineUV) figure;
                        isValidCandidate = true;
                    } 
                    else 
                    {
                        isValidCandidate = true;
                        
                        // Axis instances, multi-reference-point users and the definition's guide
                        // primitives cannot be mirrored.
                        if (primitive is AxisInstance)
                        {
                            isValidCandidate = false;
                        } 
                        else if (primitive is IMultipleRefPointUser)
                        {
                            isValidCandidate = false;
                        } 
                        else 
                        {
                            Sequence guidePrimitives = enclosingInstance.getSession().getDefinition().getGuidePrimitives();

                            for (int index = 0; index < guidePrimitives.size(); index++)
                            {
                                if (guidePrimitives.at(index).Equals(primitive))
                                {
                                    isValidCandidate = false;
                                    break;
                                }
                            }
                        }
                    }

                    result = isValidCandidate ? candidate : null;
                } 
                else 
                {
                    result = null;
                }

                return result;
            }
            public MirrorSelectionRebroadcaster(MirrorBlockMediator enclosingInstance, com.renvonix.utils.Notable dummy0):base(dummy0)
            {
                this.enclosingInstance = enclosingInstance;
                if (enclosingInstance == null)
                {
                    ObjectImpl.getClass(enclosingInstance);
                }
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override Object MemberwiseClone()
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

        static MirrorBlockMediator()
        {
            // Distinct marker instances that tell axis picking apart from primitive picking.
            SET_MIRROR_AXIS = new InterestArea();
            SET_PRIMITIVE_LIST = new InterestArea();
        }
    }
    
}
