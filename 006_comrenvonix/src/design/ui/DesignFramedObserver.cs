/*
 * Decides which coordinate transform applies to each object the canvas draws or selects, and
 * builds lists of (object, transform) pairs that stand in for constraint symbols, mating targets,
 * parameters and topology. getSubstituteTransform picks a transform by the object's type and by
 * the viewer's current listener, such as block editing, 3D sketching or sketch editing. Every
 * substitute helper pairs each object it finds with the result of getSubstituteTransform, so the
 * pairs depend on which listener is active at the moment of the call. The viewer passed to the
 * constructor is the only state of this class and supplies both the listener and the current
 * design.
 */
namespace com.renvonix.design.ui {
    using System;
    using com.renvonix.client;
    using com.renvonix.collaboration;
    using com.renvonix.design.app;
    using com.renvonix.design.app.sketchXYZ;
    using com.renvonix.design.client;
    using com.renvonix.design.client.sketchXYZ;
    using com.renvonix.design.sketchXYZ;
    using com.renvonix.engineering;
    using com.renvonix.engineering.app;
    using static com.renvonix.engineering.ui.SceneBuilder;
    using com.renvonix.geometry;
    using com.renvonix.parametrics;
    using com.renvonix.topology;
    using com.renvonix.ui;
    using com.renvonix.ui.directX;
    using com.fenvovio.jgl;
    using Array = com.fenvovio.jgl.Array;

    public sealed partial class DesignFramedObserver : com.renvonix.ui.directX.FramedObserver {
        /// <summary>
        /// Source of the active GeometryListener and of the context holding the current design;
        /// every transform and substitute lookup below reads it at call time rather than caching
        /// results.
        /// </summary>
        private DesignSceneViewer viewer;

        /// <summary>
        /// The canvas, selection priority and selection color go straight to the base
        /// FramedObserver; only the viewer is kept here.
        /// </summary>
        public DesignFramedObserver(DesignSceneViewer viewer, com.renvonix.ui.directX.GeometryCanvas canvas, int selectionPriority, int selectionColor) : base(canvas, selectionPriority, selectionColor) {
            this.viewer = viewer;
        }
        /// <summary>
        /// Type checks run top to bottom and the first match wins, so an object that matches
        /// several branches gets the earliest one. Objects that reach the end without a match get
        /// the base class's transform.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.renvonix.geometry.TransformXYZ getSubstituteTransform(Object original) {
            // Annotation holders follow the active editor: a block listener's context transform
            // first, then a 3D sketch listener's, and otherwise the current design's transform.
            if (original is com.renvonix.engineering.IAnnotationHolder) {
                com.renvonix.ui.directX.GeometryListener listener = viewer.getCurrentListener();
                return ((listener is com.renvonix.engineering.app.BlockListener) ? ((com.renvonix.engineering.app.BlockListener)listener).getContext().getTransform() : ((listener is com.renvonix.design.app.sketchXYZ.SketchXYZListener) ? ((com.renvonix.design.app.sketchXYZ.SketchXYZListener)listener).getContext().getTransform() : viewer.getContext().getCurrentDesign().getTransform()));
            } else if (original is com.renvonix.design.client.SurfaceInstance) {
                return ((com.renvonix.design.client.SurfaceInstance)original).getTransform();
            } else if (original is com.renvonix.design.client.TopologyInstance) {
                return ((com.renvonix.design.client.MatingInstance)original).getTransform();
            } else if (original is com.renvonix.design.client.PartInstance) {
                return ((com.renvonix.design.client.PartInstance)original).getTransform();
            } else if (original is IDesignState) {
                return viewer.getContext().getCurrentDesign().getTransform();
            } else if (original is com.renvonix.design.client.ReferenceGeometryInstance) {
                return ((com.renvonix.design.client.ReferenceGeometryInstance)original).getTransform();
            } else if (original is IDesignSketch) {
                // A sketch gets the sketch listener's transform only when it is the sketch
                // currently being edited; any other sketch, or any sketch while another listener
                // is active, gets the identity transform.
                IDesignSketch sketch = (IDesignSketch)original;
                if (viewer.getCurrentListener() is com.renvonix.design.app.SketchListener) {
                    com.renvonix.design.app.SketchListener sketchListener = (com.renvonix.design.app.SketchListener)viewer.getCurrentListener();
                    if (sketch.Equals(sketchListener.getSketchContext().getCurrentSketch())) {
                        return sketchListener.getContext().getTransform();
                    }
                }
                return com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
            }
            // These block and constraint objects only take a listener transform while a block or
            // 3D sketch listener is active; otherwise control falls through to the later checks
            // and may end at the base transform.
            if (original is com.renvonix.engineering.IBlockPrimitive || original is com.renvonix.engineering.ITaggedFieldDefinition || original is com.renvonix.engineering.IBlockDimension || original is com.renvonix.constraint.IReferencePointUV || original is com.renvonix.engineering.ConstraintSymbol) {
                Object listener = viewer.getCurrentListener();
                if (listener is com.renvonix.engineering.app.BlockListener) {
                    return ((com.renvonix.engineering.app.BlockListener)listener).getContext().getTransform();
                } else if (listener is com.renvonix.design.app.sketchXYZ.SketchXYZListener) {
                    return ((com.renvonix.design.app.sketchXYZ.SketchXYZListener)listener).getContext().getTransform();
                }
            }
            // 3D sketch primitives and points take the sketch listener's transform only during 3D
            // sketch editing, and otherwise fall through.
            if (original is com.renvonix.design.sketchXYZ.IPrimitiveXYZ || original is com.renvonix.constraint.IReferencePointXYZ || original is com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive || original is com.renvonix.design.client.sketchXYZ.SketchBlockPoint) {
                Object listener = viewer.getCurrentListener();
                if (listener is com.renvonix.design.app.sketchXYZ.SketchXYZListener) {
                    return ((com.renvonix.design.app.sketchXYZ.SketchXYZListener)listener).getContext().getTransform();
                }
            }
            // An arrow tail handle uses the transform of the frame the canvas holds for its arrow,
            // so the handle moves with that arrow.
            if (original is com.renvonix.engineering.ui.SceneBuilder.ArrowTailHandle) {
                com.renvonix.collaboration.ParticipantArrow arrow = ((com.renvonix.engineering.ui.SceneBuilder.ArrowTailHandle)original).arrow;
                return getCanvas().findFrameForObject(arrow).getTransform();
            }
            return base.getSubstituteTransform(original);
        }
        
        /// <summary>
        /// Returns null when neither a block listener nor a 3D sketch listener is active. With one
        /// of them active it always returns a list, which stays empty unless the current design is
        /// a part.
        /// </summary>
        private Sequence getConstraintSymbolPrimarySubstitutes(com.renvonix.engineering.ConstraintSymbol symbol) {
            Object listener = viewer.getCurrentListener();
            if (listener is com.renvonix.engineering.app.BlockListener || listener is com.renvonix.design.app.sketchXYZ.SketchXYZListener) {
                com.renvonix.engineering.app.ConstraintSymbolFrameBuilder frameBuilder = null;
                if (listener is com.renvonix.engineering.app.BlockListener) {
                    frameBuilder = ((com.renvonix.engineering.app.BlockListener)listener).getConstraintSymbolFrameBuilder();
                } else if (listener is com.renvonix.design.app.sketchXYZ.SketchXYZListener) {
                    frameBuilder = ((com.renvonix.design.app.sketchXYZ.SketchXYZListener)listener).getConstraintSymbolFrameBuilder();
                }
                // The frame builder comes from whichever listener matched above, so the primary
                // substitutes reflect that editor's constraint symbols.
                Sequence primarySubstitutes = frameBuilder.getPrimarySubstitutes(symbol);
                Sequence substitutes = new Array();
                com.renvonix.design.client.DesignInstance currentDesign = viewer.getContext().getCurrentDesign();
                if (currentDesign is com.renvonix.design.client.PartInstance) {
                    ForwardIterator iterator = primarySubstitutes.start();
                    while (!iterator.atEnd()) {
                        Object element = iterator.nextElement();
                        Object target = null;
                        IMember member = null;
                        com.renvonix.design.client.PartInstance part = null;
                        // A Pair element carries a member and a target; the member chooses the
                        // part to search, and when it does not resolve to a part the current
                        // design is searched instead.
                        if (element is Pair) {
                            Object first = ((Pair)element).first;
                            member = (first is IMember) ? (IMember)first : null;
                            com.renvonix.design.client.DesignInstance targetDesign = viewer.getContext().findTargetDesign(member);
                            part = (targetDesign is com.renvonix.design.client.PartInstance) ? (com.renvonix.design.client.PartInstance)targetDesign : (com.renvonix.design.client.PartInstance)currentDesign;
                            target = ((Pair)element).second;
                        } else {
                            part = (com.renvonix.design.client.PartInstance)currentDesign;
                            target = element;
                        }
                        if (target is IDesignAxis) {
                            substitutes.add(new Pair(part.findAxisInstance((IDesignAxis)target), getSubstituteTransform(target)));
                        } else if (target is IDesignPoint) {
                            substitutes.add(new Pair(part.findPointInstance((IDesignPoint)target), getSubstituteTransform(target)));
                        } else if (target is com.renvonix.topology.IEdge) {
                            com.renvonix.design.client.TopologyInstance edgeTopology = part.findTopologyInstance((com.renvonix.topology.IEdge)target);
                            if (edgeTopology != null) {
                                com.renvonix.design.client.EdgeInstance edge = (com.renvonix.design.client.EdgeInstance)edgeTopology;
                                substitutes.add(new Pair(TimeStampedTopology.newInstance(edge.getEdge()), getSubstituteTransform(edge)));
                            }
                        } else if (target is com.renvonix.topology.IVertex) {
                            com.renvonix.design.client.TopologyInstance vertexTopology = part.findTopologyInstance((com.renvonix.topology.IVertex)target);
                            if (vertexTopology != null) {
                                com.renvonix.design.client.VertexInstance vertex = (com.renvonix.design.client.VertexInstance)vertexTopology;
                                substitutes.add(new Pair(vertex, getSubstituteTransform(vertex)));
                            }
                        } else {
                            // Targets of any other type are kept as found but placed with the
                            // symbol's transform rather than one of their own.
                            substitutes.add(new Pair(target, getSubstituteTransform(symbol)));
                        }
                    }
                }
                return substitutes;
            }
            return null;
        }
        
        /// <summary>
        /// Resolves the design a mating member refers to. For a design member, it returns the
        /// included design, or the sub-part of an included assembly whose member equals the given
        /// one. If no sub-part matches, that included assembly is returned. A sub-assembly member
        /// maps to the found sub-assembly, and any other member maps to the assembly passed in.
        /// </summary>
        private com.renvonix.design.client.DesignInstance getMatingTargetDesign(com.renvonix.design.client.AssemblyInstance assembly, IMember member) {
            com.renvonix.design.client.DesignInstance design = null;
            if (member is IDesignMember) {
                com.renvonix.design.client.InclusionInstance inclusion = assembly.findInclusion(member.getInclusion());
                design = inclusion.getIncludedDesign();
                // Example: if the included design is an assembly with parts P1 and P2 and only
                // P2's member equals the given member, P2 is returned.
                if (design is com.renvonix.design.client.AssemblyInstance) {
                    DList parts = new DList();
                    ((com.renvonix.design.client.AssemblyInstance)design).collectAllSubParts(parts);
                    ForwardIterator iterator = parts.start();
                    while (!iterator.atEnd()) {
                        com.renvonix.design.client.PartInstance part = (com.renvonix.design.client.PartInstance)iterator.nextElement();
                        if (part.getMember().Equals(member)) {
                            return part;
                        }
                    }
                } else {
                    return design;
                }
            } else if (member is IDesignSubAssemblyMember) {
                design = assembly.findSubAssembly((IDesignSubAssemblyMember)member);
            } else {
                design = assembly;
            }
            return design;
        }
        
        /// <summary>
        /// Edges and faces of a part are handed to getPrimarySubstitutes. Other topology, such as a
        /// vertex, is not handled by that first branch and only yields a result if it also counts
        /// as reference geometry or a sketch; anything else gives null.
        /// </summary>
        private Sequence getMatingTargetPrimarySubstitutes(com.renvonix.design.client.DesignInstance targetDesign, Object target) {
            if (targetDesign is com.renvonix.design.client.PartInstance && target is com.renvonix.topology.ITopologyObject) {
                com.renvonix.design.client.TopologyInstance topology = ((com.renvonix.design.client.PartInstance)targetDesign).findTopologyInstance((com.renvonix.topology.ITopologyObject)target);
                if (topology != null) {
                    if (topology is com.renvonix.design.client.EdgeInstance) {
                        return getPrimarySubstitutes(topology);
                    } else if (topology is com.renvonix.design.client.FaceInstance) {
                        return getPrimarySubstitutes(topology);
                    }
                }
            }
            if (target is IDesignReferenceGeometry) {
                com.renvonix.design.client.ReferenceGeometryInstance reference = null;
                if (target is IDesignAxis) {
                    reference = targetDesign.findAxisInstance((IDesignAxis)target);
                } else if (target is IDesignPlane) {
                    reference = targetDesign.findPlaneInstance((IDesignPlane)target);
                } else if (target is IDesignPoint) {
                    reference = targetDesign.findPointInstance((IDesignPoint)target);
                }
                // Forcing a visual makes the canvas create a drawable for the reference, so the
                // substitute can be shown even if that reference was not displayed before.
                if (reference != null) {
                    getCanvas().forceVisualForObject(reference);
                }
                // The result is a one-element array holding the reference paired with its own
                // transform.
                return new Array(1, new Pair(reference, getSubstituteTransform(reference)));
            } else if (target is IDesignSketch) {
                getCanvas().forceVisualForObject(target);
                return new Array(1, new Pair(target, getSubstituteTransform(target)));
            }
            return null;
        }
        
        /// <summary>
        /// A block dimension's parameter maps to the block definition's owner, when there is one,
        /// and to the dimension itself only while a block listener is active. A topology
        /// operation's parameter maps to its state's primary substitutes plus each of the
        /// operation's dimensions driven by this same parameter. Any other owner is passed to
        /// getPrimarySubstitutes.
        /// </summary>
        private Sequence getParameterPrimarySubstitutes(com.renvonix.parametrics.IParameter parameter) {
            IParameterOwner owner = parameter.getOwner();
            if (owner is com.renvonix.engineering.IBlockDimension) {
                Sequence substitutes = new Array();
                com.renvonix.engineering.IBlockDimension dimension = (com.renvonix.engineering.IBlockDimension)owner;
                com.renvonix.engineering.IBlockDefinitionOwner definitionOwner = dimension.getDefinition().getOwner();
                if (definitionOwner != null) {
                    substitutes.add(new Pair(definitionOwner, getSubstituteTransform(definitionOwner)));
                }
                if (viewer.getCurrentListener() is com.renvonix.engineering.app.BlockListener) {
                    substitutes.add(new Pair(dimension, getSubstituteTransform(dimension)));
                }
                return substitutes;
            } else if (owner is ITopologyOperation) {
                Sequence substitutes = new Array();
                IDesignState state = ((ITopologyOperation)owner).getState();
                Sequence stateSubstitutes = getPrimarySubstitutes(state);
                if (stateSubstitutes != null) {
                    ForwardIterator iterator = stateSubstitutes.start();
                    while (iterator.hasMoreElements()) {
                        substitutes.add(iterator.nextElement());
                    }
                }
                // Example: if the operation has dimensions D1, D2 and D3 and only D2's parameter
                // equals this one, only D2 is added after the state's substitutes.
                ForwardIterator dimensionIterator = state.getOperation().getDimensions().start();
                while (!dimensionIterator.atEnd()) {
                    com.renvonix.engineering.IDimensionXYZ dimension = (com.renvonix.engineering.IDimensionXYZ)dimensionIterator.nextElement();
                    if (parameter.Equals(dimension.getParameter())) {
                        substitutes.add(new Pair(dimension, getSubstituteTransform(dimension)));
                    }
                }
                return substitutes;
            }
            return getPrimarySubstitutes(owner);
        }
        
        /// <summary>
        /// Secondary substitutes follow the same redirection as the primary ones: a topology
        /// operation's parameter uses its design state, and any other owner is passed through
        /// unchanged.
        /// </summary>
        private Sequence getParameterSecondarySubstitutes(com.renvonix.parametrics.IParameter parameter) {
            IParameterOwner owner = parameter.getOwner();
            if (owner is ITopologyOperation) {
                IDesignState state = ((ITopologyOperation)owner).getState();
                return getSecondarySubstitutes(state);
            }
            return getSecondarySubstitutes(owner);
        }
        
        /// <summary>
        /// Each element must be a TopologyInstance; each one becomes a TimeStampedTopology of its
        /// topology paired with the instance's transform, and the input order is kept.
        /// </summary>
        private Sequence getTimeStampedTopologies(Sequence instances) {
            Sequence substitutes = new Array();
            ForwardIterator iterator = instances.start();
            while (!iterator.atEnd()) {
                com.renvonix.design.client.TopologyInstance instance = (com.renvonix.design.client.TopologyInstance)iterator.nextElement();
                substitutes.add(new Pair(TimeStampedTopology.newInstance(instance.getTopology()), getSubstituteTransform(instance)));
            }
            return substitutes;
        }
        
        /// <summary>
        /// Same mapping as getTimeStampedTopologies but keeps only instances from the given state.
        /// For example, with stateID 3 and instances from states 2, 3 and 3, two pairs are
        /// returned; if none match, the result is an empty list, not null.
        /// </summary>
        private Sequence getTimeStampedTopologiesByStateID(int stateID, Sequence instances) {
            Sequence substitutes = new Array();
            ForwardIterator iterator = instances.start();
            while (!iterator.atEnd()) {
                com.renvonix.design.client.TopologyInstance instance = (com.renvonix.design.client.TopologyInstance)iterator.nextElement();
                if (stateID == instance.getStateID()) {
                    substitutes.add(new Pair(TimeStampedTopology.newInstance(instance.getTopology()), getSubstituteTransform(instance)));
                }
            }
            return substitutes;
        }
    }
}
