/*
 * Defines the selection-filter bits for scene meshes and the masks built from them, and a console
 * dump that names a mask. A nested wrapper gives one part instance its own tree of display frames:
 * the constructor builds hidden, shaded-face, edge, section and centerline frames once, and
 * setFrameVisibilities then shows or hides them from a view mode copied from the builder.
 * Highlighting asks the builder's topologyBuilder for the body's topology count and picks an edge
 * or face frame, or falls back to an extent box that is built lazily. An override mesh is released
 * both in setMeshData and on frame removal. Two static helpers build line figures: a ZX label and
 * an origin triad with X, Y and Z letters.
 */
namespace com.renvonix.design.ui {
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.renvonix.utils;
    using com.renvonix.ui.directX;
    using com.renvonix.net.collaboration;
    using com.renvonix.engineering.client;
    using com.renvonix.engineering.ui;
    using com.renvonix.design.client;
    using com.renvonix.geometry;
    using com.renvonix.topology;
    using com.renvonix.design.SM;
    public sealed partial class DesignSceneBuilder : SceneBuilder {
        /// <summary>
        /// The mesh priorities are single bits of the selection filter, from ASSEMBLY (1) up to
        /// TRIAD; debugSelectionFilter lists them from the highest bit down, with the bits it tests
        /// as literals (SURFACE_EDGE 0x4000, SKETCH 0x2000, SKETCHXYZ 0x1000, SURFACE_FACE 16).
        /// </summary>
        public const int SURFACE_FACE_MESH_PRIORITY = 0x10, FACE_MESH_PRIORITY = 0x20, ARROW_MESH_PRIORITY = 0x40,
            PLANE_MESH_PRIORITY = 0x80, AXIS_MESH_PRIORITY = 0x100, ANNOTATION_MESH_PRIORITY = 0x200,
            DIMENSION_MESH_PRIORITY = 0x400, TRAILSEGMENT_MESH_PRIORITY = 0x800, SKETCHXYZ_MESH_PRIORITY = 0x1000,
            SKETCH_MESH_PRIORITY = 0x2000, EDGE_MESH_PRIORITY = 0x8000, THICKNESS_EDGE_MESH_PRIORITY = 0x10000,
            POINT_MESH_PRIORITY = 0x20000, SURFACE_VERTEX_MESH_PRIORITY = 0x40000, VERTEX_HOTSPOT_PRIORITY = 0x80000,
            REDLINE_MESH_PRIORITY = 0x100000, TRIAD_MESH_PRIORITY = 0x200000;

        /// <summary>
        /// The combined filters, as the filter commands set them (ViewCommandMap, DesignCommandFactory,
        /// DesignSceneViewer.setTopologySelectionFilter/setSurfaceSelectionFilter).
        /// </summary>
        public const int DEFAULT_TOPOLOGY_MESH_FILTER = FACE_MESH_PRIORITY | EDGE_MESH_PRIORITY | THICKNESS_EDGE_MESH_PRIORITY,
            TOPOLOGY_MESH_FILTER = DEFAULT_TOPOLOGY_MESH_FILTER | VERTEX_HOTSPOT_PRIORITY,
            TOPOLOGY_PRIORITY_MASK = TOPOLOGY_MESH_FILTER | 1 | 4 | 8,
            SURFACE_DEFAULT_TOPOLOGY_MESH_FILTER = SURFACE_FACE_MESH_PRIORITY | 0x4000,
            SURFACE_TOPOLOGY_MESH_FILTER = SURFACE_DEFAULT_TOPOLOGY_MESH_FILTER | SURFACE_VERTEX_MESH_PRIORITY,
            SURFACE_TOPOLOGY_PRIORITY_MASK = SURFACE_TOPOLOGY_MESH_FILTER | 2,
            REFERENCE_GEOMETRY_MESH_FILTER = PLANE_MESH_PRIORITY | AXIS_MESH_PRIORITY | POINT_MESH_PRIORITY;

        /// <summary>A body with this many topology items or more is highlighted by its box instead of its edges or faces (as drawings draw big parts by their boxes).</summary>
        private const long EDGE_ROLLOVER_THRESHOLD = 100000, FACE_ROLLOVER_THRESHOLD = 100000;

        /// <summary>
        /// Prints the mask in decimal, then the labels for it. Exact values are tested first: each
        /// named combined mask, and also -5 and -9, prints a single name and stops. Any other value
        /// falls through to the last branch. That branch tests each bit from TRIAD (0x200000) down
        /// to 1 and prints one line per set bit, so a value of 0 prints only the header.
        /// </summary>
        public static void debugSelectionFilter(int filterMaskValue) {
            java.lang.System.@out.println("Selection Filter = " + filterMaskValue);
            // The combined masks work out to TOPOLOGY_PRIORITY_MASK 0x9802D, DEFAULT_TOPOLOGY
            // 0x18020, TOPOLOGY 0x98020, REFERENCE_GEOMETRY 0x20180, SURFACE_DEFAULT_TOPOLOGY
            // 0x4010, SURFACE_TOPOLOGY 0x44010 and SURFACE_TOPOLOGY_PRIORITY 0x44012. They are all
            // different, so at most one of these exact tests can match.
            if ((filterMaskValue == TOPOLOGY_PRIORITY_MASK)) {
                java.lang.System.@out.println("...TOPOLOGY_PRIORITY");
            } else {
                if ((filterMaskValue == DEFAULT_TOPOLOGY_MESH_FILTER)) {
                    java.lang.System.@out.println("...DEFAULT_TOPOLOGY");
                } else {
                    if ((filterMaskValue == TOPOLOGY_MESH_FILTER)) {
                        java.lang.System.@out.println("...TOPOLOGY");
                    } else {
                        if ((filterMaskValue == REFERENCE_GEOMETRY_MESH_FILTER)) {
                            java.lang.System.@out.println("...REFERENCE_GEOMETRY");
                        } else {
                            // In two's complement, -5 is every bit set except 4 and -9 is every
                            // bit set except 8. Only these two negative values get a single name.
                            // Any other negative value reaches the bit-by-bit branch and lists one
                            // label per set bit, so -1 lists every label there.
                            if ((filterMaskValue == -5)) {
                                java.lang.System.@out.println("...PART");
                            } else {
                                if ((filterMaskValue == -9)) {
                                    java.lang.System.@out.println("...ASSEMBLY");
                                } else {
                                    if ((filterMaskValue == SURFACE_DEFAULT_TOPOLOGY_MESH_FILTER)) {
                                        java.lang.System.@out.println("...SURFACE_DEFAULT_TOPOLOGY");
                                    } else {
                                        if ((filterMaskValue == SURFACE_TOPOLOGY_MESH_FILTER)) {
                                            java.lang.System.@out.println("...SURFACE_TOPOLOGY");
                                        } else {
                                            if ((filterMaskValue == SURFACE_TOPOLOGY_PRIORITY_MASK)) {
                                                java.lang.System.@out.println("...SURFACE_TOPOLOGY_PRIORITY");
                                            } else {
                                                // This branch handles any mask that is not one of
                                                // the exact values above. Every test runs, so
                                                // several labels can print. For example, FACE | EDGE
                                                // = 0x8020 prints "...EDGE" then "...FACE", highest
                                                // bit first. For a set bit up to 0x200000 the AND is
                                                // a positive int, so the > 0 test holds.
                                                if (((filterMaskValue & TRIAD_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...TRIAD");
                                                }
                                                if (((filterMaskValue & REDLINE_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...REDLINE");
                                                }
                                                if (((filterMaskValue & VERTEX_HOTSPOT_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...VERTEX_HOTSPOT");
                                                }
                                                if (((filterMaskValue & SURFACE_VERTEX_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...SURFACE_VERTEX");
                                                }
                                                if (((filterMaskValue & POINT_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...POINT");
                                                }
                                                if (((filterMaskValue & THICKNESS_EDGE_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...THICKNESS_EDGE");
                                                }
                                                if (((filterMaskValue & EDGE_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...EDGE");
                                                }
                                                // Unlike the bits after it, 0x4000 has no named
                                                // constant of its own. It is the same bit that
                                                // SURFACE_DEFAULT_TOPOLOGY_MESH_FILTER adds next to
                                                // SURFACE_FACE_MESH_PRIORITY, and it is listed here
                                                // between EDGE (0x8000) and SKETCH (0x2000).
                                                if (((filterMaskValue & 0x4000) > 0)) {
                                                    java.lang.System.@out.println("...SURFACE_EDGE");
                                                }
                                                if (((filterMaskValue & 0x2000) > 0)) {
                                                    java.lang.System.@out.println("...SKETCH");
                                                }
                                                if (((filterMaskValue & 0x1000) > 0)) {
                                                    java.lang.System.@out.println("...SKETCHXYZ");
                                                }
                                                if (((filterMaskValue & TRAILSEGMENT_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...TRAILSEGMENT");
                                                }
                                                if (((filterMaskValue & DIMENSION_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...DIMENSION");
                                                }
                                                if (((filterMaskValue & ANNOTATION_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...ANNOTATION");
                                                }
                                                if (((filterMaskValue & AXIS_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...AXIS");
                                                }
                                                if (((filterMaskValue & PLANE_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...PLANE");
                                                }
                                                if (((filterMaskValue & ARROW_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...ARROW");
                                                }
                                                if (((filterMaskValue & FACE_MESH_PRIORITY) > 0)) {
                                                    java.lang.System.@out.println("...FACE");
                                                }
                                                if (((filterMaskValue & 16) > 0)) {
                                                    java.lang.System.@out.println("...SURFACE_FACE");
                                                }
                                                // The four lowest bits, 8, 4, 2 and 1, have no named
                                                // constants in this file. TOPOLOGY_PRIORITY_MASK
                                                // adds 1, 4 and 8 to the topology filter, and
                                                // SURFACE_TOPOLOGY_PRIORITY_MASK adds 2 to the
                                                // surface filter. Those two masks differ from their
                                                // filters only in these bits.
                                                if (((filterMaskValue & 8) > 0)) {
                                                    java.lang.System.@out.println("...FEATURE");
                                                }
                                                if (((filterMaskValue & 4) > 0)) {
                                                    java.lang.System.@out.println("...PART");
                                                }
                                                if (((filterMaskValue & 2) > 0)) {
                                                    java.lang.System.@out.println("...SURFACE");
                                                }
                                                if (((filterMaskValue & 1) > 0)) {
                                                    java.lang.System.@out.println("...ASSEMBLY");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        [JavaFlags(32)]
        [InnerAttribute()]
        public partial class DesignPartInstanceWrapper : FrameAdapter {
            /// <summary>
            /// This is the owning builder. The wrapper reads its currentViewMode, coarseDisplay,
            /// edgePenWidth, topologyBuilder and context through this reference, so every wrapper
            /// of one builder sees the same settings.
            /// </summary>
            private DesignSceneBuilder sceneBuilder;
            private PartInstance part;
            private Array vertexHotSpots;
            /// <summary>
            /// Copied from the builder's currentViewMode at construction. setViewMode changes it
            /// and setFrameVisibilities reads it, so assigning it without calling
            /// setFrameVisibilities leaves the frames set for the old mode.
            /// </summary>
            internal int viewMode;
            /// <summary>
            /// Starts true. showPartVisible changes it and triggers updateState, and
            /// updateCenterLines builds centerlines only while it is true.
            /// </summary>
            private bool partVisibility;
            /// <summary>
            /// Taken from part.isSheetMetal() in the constructor. updateCenterLines tests it before
            /// looking at the part's states.
            /// </summary>
            private bool isSheetMetal;
            private int edgeColor;
            private int lastBodyTimeStamp;
            /// <summary>
            /// Read by getExtentSet and updateCenterLines. The count and highlight methods ask
            /// part.getSolidBody() instead of using this field.
            /// </summary>
            private ISolidBody solidBody;
            private ISolidBody lastSectionBody;
            /// <summary>
            /// Holds the override mesh data, and overrideMesh holds the mesh made from it.
            /// setMeshData and onFrameRemove take the mesh out of visibleSetFrame and release it
            /// before dropping the reference.
            /// </summary>
            private DataMeshHolder overrideMeshHolder;
            private MeshAdapter overrideMesh;
            /// <summary>
            /// Holds a wire box of the part's extents. It is built on the first getExtentSet call
            /// and reused after that.
            /// </summary>
            private FrameAdapter extentSet;
            private FrameAdapter silhouetteFrame;
            private FrameAdapter hiddenFrame;
            private FrameAdapter hiddenSetFrame;
            private FrameAdapter vertexSetFrame;
            private FrameAdapter visibleFrame;
            private FrameAdapter visibleSetFrame;
            /// <summary>
            /// Consolidated twin of visibleSetFrame. The highlight methods choose the consolidated
            /// frames when topologyBuilder reports the body as consolidated.
            /// </summary>
            private FrameAdapter consolidatedVisibleSetFrame;
            private FrameAdapter visibleEdgeColorFrame;
            private FrameAdapter visibleEdgeSetFrame;
            private FrameAdapter consolidatedVisibleEdgeSetFrame;
            private FrameAdapter sectionCreatedFacesFrame;
            private FrameAdapter sectionCreatedEdgesFrame;
            /// <summary>
            /// Holds the visuals of unbent faces that updateCenterLines finds. It is cleared on
            /// every call to that method.
            /// </summary>
            private FrameAdapter centerlinesSetFrame;
            /// <summary>
            /// Builds the frame tree under this wrapper. There is a hidden branch with color 0 and
            /// a visible branch with SHADED_COLOR, and both use color override. The visible branch
            /// holds the two face sets, and an edge branch with WIREFRAME_COLOR whose two edge sets
            /// take the builder's edgePenWidth. It also holds the two section frames that ignore
            /// mesh colors and the centerline frame with UNBENT_BENDS_COLOR. Face-named frames take
            /// content type 2, edge-named frames type 1, and the hidden set type 5.
            /// </summary>
            [JavaFlags(0)]
            public DesignPartInstanceWrapper(
                        DesignSceneBuilder builder, 
                        PartInstance part) : 
                    base(builder.getCanvas(), part, null) {
                this.sceneBuilder = builder;
                this.vertexHotSpots = new Array();
                // The view mode must be set before setFrameVisibilities runs at the end, because
                // it decides which frames start visible.
                this.viewMode = this.sceneBuilder.currentViewMode;
                this.partVisibility = true;
                this.part = part;
                this.hiddenFrame = this.newChild();
                this.hiddenFrame.setColorOverride(true);
                this.hiddenFrame.setColor(0);
                this.hiddenSetFrame = this.hiddenFrame.newChild();
                this.hiddenSetFrame.setContentType(5);
                this.vertexSetFrame = this.hiddenSetFrame.newChild();
                this.visibleFrame = this.newChild();
                this.visibleFrame.setColorOverride(true);
                this.visibleFrame.setColor(SHADED_COLOR);
                this.visibleSetFrame = this.visibleFrame.newChild();
                this.visibleSetFrame.setContentType(2);
                this.consolidatedVisibleSetFrame = this.visibleFrame.newChild();
                this.consolidatedVisibleSetFrame.setContentType(2);
                this.visibleEdgeColorFrame = this.visibleFrame.newChild();
                this.visibleEdgeColorFrame.setColorOverride(true);
                this.visibleEdgeColorFrame.setColor(WIREFRAME_COLOR);
                this.visibleEdgeColorFrame.setContentType(1);
                this.visibleEdgeSetFrame = this.visibleEdgeColorFrame.newChild();
                this.visibleEdgeSetFrame.setPenWidth(builder.edgePenWidth);
                this.visibleEdgeSetFrame.setContentType(1);
                this.consolidatedVisibleEdgeSetFrame = this.visibleEdgeColorFrame.newChild();
                this.consolidatedVisibleEdgeSetFrame.setPenWidth(builder.edgePenWidth);
                this.consolidatedVisibleEdgeSetFrame.setContentType(1);
                this.sectionCreatedFacesFrame = this.visibleFrame.newChild();
                this.sectionCreatedFacesFrame.setContentType(2);
                this.sectionCreatedFacesFrame.setIgnoreMeshColors(true);
                this.sectionCreatedEdgesFrame = this.visibleFrame.newChild();
                this.sectionCreatedEdgesFrame.setContentType(1);
                this.sectionCreatedEdgesFrame.setIgnoreMeshColors(true);
                this.centerlinesSetFrame = this.visibleFrame.newChild();
                this.centerlinesSetFrame.setColorOverride(true);
                this.centerlinesSetFrame.setColor(UNBENT_BENDS_COLOR);
                this.centerlinesSetFrame.setContentType(2);
                this.isSheetMetal = part.isSheetMetal();
                // This call runs last because it touches the edge, face and section frames, and
                // all of them must already exist. Calling it earlier would dereference a null
                // frame.
                this.setFrameVisibilities();
            }
            
            /// <summary>
            /// Prints this wrapper's class-and-hash name, then each frame field with its
            /// class-and-hash name and hash code, using 0 for a null field. It ends with a
            /// debugGraph call.
            /// </summary>
            private void debugDump() {
                java.lang.System.@out.println(ApplicationContext.getShortClassNameAndHash(this));
                java.lang.System.@out.println(("  overrideMesh\t\t\t\t\t\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.overrideMesh) + (" handle = " + (this.overrideMesh != null ? this.overrideMesh.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  extentSet\t\t\t\t\t\t\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.extentSet) + (" handle = " + (this.extentSet != null ? this.extentSet.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  silhouetteFrame\t\t\t\t\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.silhouetteFrame) + (" handle = " + (this.silhouetteFrame != null ? this.silhouetteFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  visibleSetFrame\t\t\t\t\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.visibleSetFrame) + (" handle = " + (this.visibleSetFrame != null ? this.visibleSetFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  visibleEdgeColorFrame\t\t\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.visibleEdgeColorFrame) + (" handle = " + (this.visibleEdgeColorFrame != null ? this.visibleEdgeColorFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  visibleEdgeSetFrame\t\t\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.visibleEdgeSetFrame) + (" handle = " + (this.visibleEdgeSetFrame != null ? this.visibleEdgeSetFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  sectionCreatedFacesFrame\t\t   \t: " + (ApplicationContext.getShortClassNameAndHash(this.sectionCreatedFacesFrame) + (" handle = " + (this.sectionCreatedFacesFrame != null ? this.sectionCreatedFacesFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  sectionCreatedEdgesFrame\t\t   \t: " + (ApplicationContext.getShortClassNameAndHash(this.sectionCreatedEdgesFrame) + (" handle = " + (this.sectionCreatedEdgesFrame != null ? this.sectionCreatedEdgesFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  visibleFrame\t\t\t\t\t\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.visibleFrame) + (" handle = " + (this.visibleFrame != null ? this.visibleFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  hiddenFrame\t\t\t\t\t\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.hiddenFrame) + (" handle = " + (this.hiddenFrame != null ? this.hiddenFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  hiddenSetFrame\t\t\t\t\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.hiddenSetFrame) + (" handle = " + (this.hiddenSetFrame != null ? this.hiddenSetFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  vertexSetFrame\t\t\t\t\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.vertexSetFrame) + (" handle = " + (this.vertexSetFrame != null ? this.vertexSetFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  centerlinesSetFrame\t\t\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.centerlinesSetFrame) + (" handle = " + (this.centerlinesSetFrame != null ? this.centerlinesSetFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  consolidatedVisibleSetFrame\t\t\t: " + (ApplicationContext.getShortClassNameAndHash(this.consolidatedVisibleSetFrame) + (" handle = " + (this.consolidatedVisibleSetFrame != null ? this.consolidatedVisibleSetFrame.GetHashCode() : 0)))));
                java.lang.System.@out.println(("  consolidatedVisibleEdgeSetFrame\t: " + (ApplicationContext.getShortClassNameAndHash(this.consolidatedVisibleEdgeSetFrame) + (" handle = " + (this.consolidatedVisibleEdgeSetFrame != null ? this.consolidatedVisibleEdgeSetFrame.GetHashCode() : 0)))));
                debugGraph("DesignPartInstanceWrapper.debugDump () ...", 0x7f3, 30, 0);
            }
            
            /// <summary>
            /// Frees what this wrapper holds outside its child tree, then lets the base class
            /// remove the frame. extentSet comes from the canvas rather than from newChild, so it
            /// is removed explicitly. The override mesh is taken out of visibleSetFrame before it
            /// is released. deferComCalls is passed to each of these calls. The override mesh and
            /// its holder are nulled, so a second call skips them.
            /// </summary>
            [JavaFlags(4)]
            public override void onFrameRemove(bool deferComCalls) {
                if ((this.extentSet != null)) {
                    this.extentSet.remove(deferComCalls);
                }
                if ((this.overrideMesh != null)) {
                    this.visibleSetFrame.removeVisualMesh(this.overrideMesh, deferComCalls);
                    this.overrideMesh.release(deferComCalls);
                    this.overrideMeshHolder = null;
                    this.overrideMesh = null;
                }
                base.onFrameRemove(deferComCalls);
            }
            
            /// <summary>
            /// Returns a frame holding one wire cube of the part's extents, cached after the first
            /// call. The extent starts from solidBody if it is set, then adds the extents of each
            /// surface's body, skipping surfaces that have no body. If nothing supplies an extent,
            /// or the sum is empty, the cached frame holds no mesh. The cube is scaled by the
            /// scaling component of the part's transform. Later calls return the same frame without
            /// recomputing, even if bodies change.
            /// </summary>
            [JavaFlags(0)]
            public virtual FrameAdapter getExtentSet() {
                if ((this.extentSet != null)) {
                    return this.extentSet;
                }
                this.extentSet = this.getCanvas().newFrameAdapter();
                this.extentSet.setDefaultMeshID(0);
                ExtentXYZ currentExtent = null;
                if ((this.solidBody != null)) {
                    currentExtent = this.solidBody.getExtents();
                }
                Sequence surfaces = this.part.getSurfaces();
                if ((surfaces != null)) {
                    ForwardIterator iter = surfaces.start();
                    for (
                    ; !iter.atEnd(); 
                    ) {
                        SurfaceInstance surface = ((SurfaceInstance)iter.nextElement());
                        ISolidBody body = surface.getSolidBody();
                        if ((body != null)) {
                            // When solidBody was null, the first surface body seeds the sum, and
                            // later bodies are combined with add.
                            if ((currentExtent == null)) {
                                currentExtent = body.getExtents();
                            }
                            else {
                                currentExtent = currentExtent.add(body.getExtents());
                            }
                        }
                    }
                }
                if (((currentExtent != null) 
                            && !currentExtent.isEmpty())) {
                    MeshAdapter cube = this.extentSet.newWireMesh(new ExtentCubeXYZ(currentExtent));
                    cube.setScale(this.part.getTransform().scalingComponent());
                }
                return this.extentSet;
            }
            
            /// <summary>
            /// Returns the visible branch's color, which the constructor set to SHADED_COLOR.
            /// </summary>
            [JavaFlags(0)]
            public virtual int getVisibleColor() {
                return this.visibleFrame.getColor();
            }
            
            /// <summary>
            /// Returns 0 for a part with no body or a hidden part, so such a part counts as having
            /// no topology. Otherwise the count comes from the builder's topologyBuilder.
            /// </summary>
            public virtual long getTopologyCount() {
                ISolidBody body = this.part.getSolidBody();
                if (((body != null) 
                            && this.part.isVisible())) {
                    return this.sceneBuilder.topologyBuilder.getTopologyCount(body);
                }
                return 0L;
            }
            
            /// <summary>
            /// Chooses the frame drawn for the main highlight. A visible body with more than one
            /// and fewer than EDGE_ROLLOVER_THRESHOLD topology items is highlighted through its
            /// edge set. The consolidated edge set is used when topologyBuilder marks the body as
            /// consolidated. Every other case falls back to the extent box, which may be built on
            /// this call: no body, a hidden part, a count of 0 or 1, or a count of 100000 or more.
            /// For example, 250 items gives an edge set and 100000 gives the box.
            /// </summary>
            [JavaFlags(0)]
            public virtual FrameAdapter getPrimaryHighlightFrame() {
                ISolidBody body = this.part.getSolidBody();
                if (((body != null) 
                            && this.part.isVisible())) {
                    long count = this.sceneBuilder.topologyBuilder.getTopologyCount(body);
                    if ((count > 1) 
                                && (count < EDGE_ROLLOVER_THRESHOLD)) {
                        if (this.sceneBuilder.topologyBuilder.getIsConsolidated(body)) {
                            return this.consolidatedVisibleEdgeSetFrame;
                        }
                        else {
                            return this.visibleEdgeSetFrame;
                        }
                    }
                }
                return this.getExtentSet();
            }
            
            /// <summary>
            /// Chooses the face frame for the secondary highlight. It returns null when there is no
            /// body, faces are not shown, the part is hidden, or the count reaches
            /// FACE_ROLLOVER_THRESHOLD, so callers must allow null. Unlike the primary frame there
            /// is no lower bound, so a count of 0 or 1 still returns a face set. The count is
            /// fetched only after the first three tests pass.
            /// </summary>
            [JavaFlags(0)]
            public virtual FrameAdapter getSecondaryHighlightFrame() {
                ISolidBody body = this.part.getSolidBody();
                if ((((body != null) 
                            && this.showFaces()) 
                            && this.part.isVisible()) 
                            && (this.sceneBuilder.topologyBuilder.getTopologyCount(body) < FACE_ROLLOVER_THRESHOLD)) {
                    if (this.sceneBuilder.topologyBuilder.getIsConsolidated(body)) {
                        return this.consolidatedVisibleSetFrame;
                    }
                    else {
                        return this.visibleSetFrame;
                    }
                }
                return null;
            }
            
            /// <summary>
            /// Keeps, in input order, the topology instances whose state ID is a key in stateIDs,
            /// and wraps each one's topology in a new TimeStampedTopology. The lookup uses a boxed
            /// java.lang.Integer, so the set must hold Integer keys, as updateCenterLines fills it.
            /// An empty set or an empty sequence gives an empty Array.
            /// </summary>
            [JavaFlags(0)]
            public virtual Sequence getTimeStampedTopologiesByStateIDs(
                        Set stateIDs, 
                        Sequence instances) {
                Sequence stamped = new Array();
                ForwardIterator iter = instances.start();
                for (
                ; iter.hasMoreElements(); 
                ) {
                    TopologyInstance entity = ((TopologyInstance)iter.nextElement());
                    if ((stateIDs.get((new java.lang.Integer(entity.getStateID()))) != null)) {
                        stamped.add(TimeStampedTopology.newInstance(entity.getTopology()));
                    }
                }
                return stamped;
            }
            
            [JavaFlags(0)]
            public virtual PartInstance getPart() {
                return this.part;
            }
            
            /// <summary>
            /// Asks the builder's topologyBuilder to refresh the part's solid body. If the part has
            /// a section body, that is refreshed next, with the same refinement flag and busy key.
            /// </summary>
            [JavaFlags(0)]
            public virtual void refreshSolidBody(
                        bool refinementsWereSet, 
                        IBusyBodyContextObject key, 
                        bool rebuildScene) {
                this.sceneBuilder.topologyBuilder.refreshSolidBody(this.part.getSolidBody(), refinementsWereSet, key);
                if (this.part.hasSectionBody()) {
                    this.sceneBuilder.topologyBuilder.refreshSolidBody(this.part.getSectionBody(), refinementsWereSet, key);
                }
            }
            
            /// <summary>
            /// Takes any current override mesh out of visibleSetFrame and releases it, then stores
            /// the new holder. No mesh is built here. This uses the overloads without
            /// deferComCalls, unlike onFrameRemove.
            /// </summary>
            [JavaFlags(0)]
            public virtual void setMeshData(DataMeshHolder overrideMeshHolder) {
                if ((this.overrideMesh != null)) {
                    this.visibleSetFrame.removeVisualMesh(this.overrideMesh);
                    this.overrideMesh.release();
                    this.overrideMesh = null;
                }
                this.overrideMeshHolder = overrideMeshHolder;
            }
            
            /// <summary>
            /// Shorthand for a mode change that is always followed by a state update.
            /// </summary>
            [JavaFlags(0)]
            public virtual void setViewMode(int targetViewMode) {
                this.setViewMode(targetViewMode, true);
            }
            
            /// <summary>
            /// Does nothing when the mode is unchanged. Otherwise it stores the mode and resets the
            /// frame visibilities at once, and updateState(true, key) runs only when update is
            /// true. The busy key comes from the builder's context. That context must be an
            /// EngineeringContext whose session is an IReplicatingSession, or the casts throw.
            /// </summary>
            [JavaFlags(0)]
            public virtual void setViewMode(int targetViewMode, bool update) {
                if ((targetViewMode != this.viewMode)) {
                    this.viewMode = targetViewMode;
                    this.setFrameVisibilities();
                    IBusyBodyContextObject key = ((IReplicatingSession)((EngineeringContext)this.sceneBuilder.context).getEngineeringSession()).getBusyBodyContext();
                    if (update) {
                        this.updateState(true, key);
                    }
                }
            }
            
            /// <summary>
            /// Sets the edge frames' z-buffer override and which face and edge frames are shown.
            /// The override is on only when the builder is not in coarse display and viewMode has
            /// bit 4 set. So mode 5 (4 | 1) gets it, while modes 1, 2 and 3 do not. Mode 1 shows
            /// faces only, modes 3 and 5 show faces and edges, and mode 2 shows edges only. Any
            /// other mode leaves visibilities as they were and changes only the override.
            /// </summary>
            private void setFrameVisibilities() {
                this.visibleEdgeSetFrame.setZBufferOverride((!this.sceneBuilder.coarseDisplay 
                        && ((this.viewMode & 4) == 4)));
                this.consolidatedVisibleEdgeSetFrame.setZBufferOverride((!this.sceneBuilder.coarseDisplay 
                        && ((this.viewMode & 4) == 4)));
                this.sectionCreatedEdgesFrame.setZBufferOverride((!this.sceneBuilder.coarseDisplay 
                        && ((this.viewMode & 4) == 4)));
                if ((this.viewMode == 1)) {
                    this.visibleSetFrame.setVisible(true);
                    this.sectionCreatedFacesFrame.setVisible(true);
                    this.consolidatedVisibleSetFrame.setVisible(true);
                    this.visibleEdgeColorFrame.setVisible(false);
                    this.sectionCreatedEdgesFrame.setVisible(false);
                }
                else {
                    if (((this.viewMode == 3) 
                                || (this.viewMode == 5))) {
                        this.visibleSetFrame.setVisible(true);
                        this.sectionCreatedFacesFrame.setVisible(true);
                        this.consolidatedVisibleSetFrame.setVisible(true);
                        this.visibleEdgeColorFrame.setVisible(true);
                        this.sectionCreatedEdgesFrame.setVisible(true);
                    }
                    else {
                        if ((this.viewMode == 2)) {
                            this.visibleSetFrame.setVisible(false);
                            this.sectionCreatedFacesFrame.setVisible(false);
                            this.consolidatedVisibleSetFrame.setVisible(false);
                            this.visibleEdgeColorFrame.setVisible(true);
                            this.sectionCreatedEdgesFrame.setVisible(true);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Only a change of value triggers updateState. Storing false also stops
            /// updateCenterLines from building centerlines.
            /// </summary>
            [JavaFlags(0)]
            public virtual void showPartVisible(bool visibility) {
                if ((this.partVisibility != visibility)) {
                    this.partVisibility = visibility;
                    IBusyBodyContextObject key = ((IReplicatingSession)((EngineeringContext)this.sceneBuilder.context).getEngineeringSession()).getBusyBodyContext();
                    this.updateState(true, key);
                }
            }
            
            /// <summary>
            /// Clears the centerline frame first, so it stays empty unless every test below passes.
            /// Comparing partVisibility with haveUnbentSheetMetal, which is true here, requires
            /// partVisibility to be true. The other tests require a visible sheet-metal part with a
            /// solidBody. When they all pass, the frame is refilled with the visuals of unbent
            /// faces.
            /// </summary>
            [JavaFlags(0)]
            public virtual void updateCenterLines(IBusyBodyContextObject key, bool rebuildScene) {
                bool haveUnbentSheetMetal = true;
                this.centerlinesSetFrame.removeAllVisuals();
                if ((((this.isSheetMetal 
                            && (this.solidBody != null)) 
                            && this.part.isVisible()) 
                            && (this.partVisibility == haveUnbentSheetMetal))) {
                    try {
                        // With rebuildScene set, the work counts as one busy-body step. The
                        // finally block consumes and stops that step whether the code returns
                        // normally or throws.
                        if (rebuildScene) {
                            BusyBodyManager.start(key, 1L);
                        }
                        // Collects the state ID of each design state whose operation is an
                        // IUnbendOperation. The IDs are boxed as Integer to match the lookup in
                        // getTimeStampedTopologiesByStateIDs.
                        Set states = new HashSet();
                        Sequence defaultStates = this.part.getPart().getStates();
                        ForwardIterator iterStates = defaultStates.start();
                        for (
                        ; iterStates.hasMoreElements(); 
                        ) {
                            IDesignState state = ((IDesignState)iterStates.nextElement());
                            IDesignOperation op = state.getOperation();
                            if ((op is IUnbendOperation)) {
                                states.add(new java.lang.Integer(state.getStateID()));
                            }
                        }
                        // Of the faces created by those unbend states, only faces whose IFace
                        // reports isUnbent get a visual. findVisualForObject is given the
                        // TimeStampedTopology wrapper, not the bare face.
                        Sequence faces = this.getTimeStampedTopologiesByStateIDs(states, this.part.getFaces());
                        ForwardIterator sfaces = faces.start();
                        for (
                        ; sfaces.hasMoreElements(); 
                        ) {
                            TimeStampedTopology face = ((TimeStampedTopology)sfaces.nextElement());
                            if (((IFace)face.topology).isUnbent()) {
                                this.centerlinesSetFrame.addVisual(this.getCanvas().findVisualForObject(face));
                            }
                        }
                        return;
                    }
                    catch (System.Exception e) {
                        java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
                        ApplicationContext.logException(t);
                    }
                    finally {
                        if (rebuildScene) {
                            BusyBodyManager.consume(key);
                            BusyBodyManager.stop(key);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds the letters Z and X side by side as 5 UV line strokes: 3 for the Z and 2 for the
        /// X, hence 2 + 3. The Z spans u -0.04 to -0.02 and v 0 to 0.02, with a top stroke, a
        /// diagonal and a bottom stroke. The X spans u -0.02 to 0 with two crossing diagonals, so
        /// the label ends at u = 0.
        /// </summary>
        private static CompositeFigureUV makeZXtext() {
            int count = (2 + 3);
            LineUV[] lines = new LineUV[count];
            lines[0] = new LineUV(new PointUV((0 - 0.040), 0.020), new PointUV((0 - 0.020), 0.020));
            lines[1] = new LineUV(new PointUV((0 - 0.020), 0.020), new PointUV((0 - 0.040), 0));
            lines[2] = new LineUV(new PointUV((0 - 0.040), 0), new PointUV((0 - 0.020), 0));
            lines[3] = new LineUV(new PointUV((0 - 0.020), 0.020), new PointUV(0, 0));
            lines[4] = new LineUV(new PointUV((0 - 0.020), 0), new PointUV(0, 0.020));
            return new CompositeFigureUV(new Array(lines));
        }
        
        /// <summary>
        /// Builds an origin triad of 20 lines. Each axis has a shaft 0.05 long and a triangular
        /// arrowhead, 4 lines per axis and 12 in all, plus an X (2), Y (3) and Z (3) letter beyond
        /// the tips. xOff 0.06 puts each letter just past the 0.055 arrow tip. zOff -0.01 with side
        /// 0.02 centers each 0.02-wide letter across its axis, from -0.01 to 0.01.
        /// </summary>
        private static CompositeFigureXYZ getOriginFigure() {
            double xOff = 0.060;
            double zOff = (0 - 0.010);
            double side = 0.020;
            int count = ((7 * 2) + (3 * 2));
            LineXYZ[] lines = new LineXYZ[count];
            // The X letter is two crossing diagonals in the XY plane, over x 0.06 to 0.08 and y
            // -0.01 to 0.01.
            lines[0] = new LineXYZ(new PointXYZ(xOff, (side + zOff), 0), new PointXYZ((side + xOff), zOff, 0));
            lines[1] = new LineXYZ(new PointXYZ(xOff, zOff, 0), new PointXYZ((side + xOff), (side + zOff), 0));
            // The Y letter lies in the YZ plane (x = 0) along the y axis. Two strokes meet at y
            // 0.07, z 0, and a stem runs from there down to z -0.01.
            lines[2] = new LineXYZ(new PointXYZ(0, xOff, (side + zOff)), new PointXYZ(0, ((side / 2) + xOff), ((side / 2) + zOff)));
            lines[3] = new LineXYZ(new PointXYZ(0, (side + xOff), (side + zOff)), new PointXYZ(0, ((side / 2) + xOff), ((side / 2) + zOff)));
            lines[4] = new LineXYZ(new PointXYZ(0, ((side / 2) + xOff), ((side / 2) + zOff)), new PointXYZ(0, ((side / 2) + xOff), zOff));
            // The Z letter lies in the XZ plane (y = 0) along the z axis, from z 0.06 to 0.08. A
            // stroke across x at each end is joined by a diagonal from the far end to the near
            // one.
            lines[5] = new LineXYZ(new PointXYZ(zOff, 0, (side + xOff)), new PointXYZ((side + zOff), 0, (side + xOff)));
            lines[6] = new LineXYZ(new PointXYZ((side + zOff), 0, (side + xOff)), new PointXYZ(zOff, 0, xOff));
            lines[7] = new LineXYZ(new PointXYZ(zOff, 0, xOff), new PointXYZ((side + zOff), 0, xOff));
            // The X axis is a shaft from the origin to x 0.05, a base from y -0.005 to 0.005 at x
            // 0.05, and two sides meeting at the tip, x 0.055. The Y and Z axes repeat this
            // pattern, with the base across z and across x respectively.
            lines[8] = new LineXYZ(new PointXYZ(0, 0, 0), new PointXYZ((side + 0.030), 0, 0));
            lines[9] = new LineXYZ(new PointXYZ((side + 0.030), (0 - 0.005), 0), new PointXYZ((side + 0.030), 0.005, 0));
            lines[10] = new LineXYZ(new PointXYZ((side + 0.030), 0.005, 0), new PointXYZ((side + 0.035), 0, 0));
            lines[11] = new LineXYZ(new PointXYZ((side + 0.030), (0 - 0.005), 0), new PointXYZ((side + 0.035), 0, 0));
            lines[12] = new LineXYZ(new PointXYZ(0, 0, 0), new PointXYZ(0, (side + 0.030), 0));
            lines[13] = new LineXYZ(new PointXYZ(0, (side + 0.030), (0 - 0.005)), new PointXYZ(0, (side + 0.030), 0.005));
            lines[14] = new LineXYZ(new PointXYZ(0, (side + 0.030), 0.005), new PointXYZ(0, (side + 0.035), 0));
            lines[15] = new LineXYZ(new PointXYZ(0, (side + 0.030), (0 - 0.005)), new PointXYZ(0, (side + 0.035), 0));
            lines[16] = new LineXYZ(new PointXYZ(0, 0, 0), new PointXYZ(0, 0, (side + 0.030)));
            lines[17] = new LineXYZ(new PointXYZ((0 - 0.005), 0, (side + 0.030)), new PointXYZ(0.005, 0, (side + 0.030)));
            lines[18] = new LineXYZ(new PointXYZ(0.005, 0, (side + 0.030)), new PointXYZ(0, 0, (side + 0.035)));
            lines[19] = new LineXYZ(new PointXYZ((0 - 0.005), 0, (side + 0.030)), new PointXYZ(0, 0, (side + 0.035)));
            return new CompositeFigureXYZ(new Array(lines));
        }
    }
}
