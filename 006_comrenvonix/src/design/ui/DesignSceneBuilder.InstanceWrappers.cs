/*
 * Nested frame adapters of DesignSceneBuilder tie design objects (part instances, surface
 * instances, trail segments, coordinate systems and display axes) to frames of the builder's
 * canvas, and rebuild their meshes when asked. The part and surface wrappers share one rebuild
 * path in updateState: set the transform, stop there unless a rebuild is requested, clear every
 * visual set, recolour through updateColor, bring the solid body's references in the builder's
 * topologyBuilder up to date, update and attach its meshes, then redraw silhouettes and vertex hot
 * spots. Builder state read or written along the way includes currentViewMode, coarseDisplay,
 * showSilhouettes, refinementsWereSet, updatedSolidBodies and previousSurfaceBodies. Both wrappers
 * replace silhouettes through the static replaceSilhouettes helper. The smaller adapters only
 * rebuild one figure mesh, or a scaled axis triad, in updateSource.
 */
using System;

namespace com.renvonix.design.ui {
    public sealed partial class DesignSceneBuilder : com.renvonix.engineering.ui.SceneBuilder {
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public partial class DesignPartInstanceWrapper : com.renvonix.ui.directX.FrameAdapter {
            /// <summary>
            /// Picks a face colour, an edge colour and a reflectivity for the part and pushes them
            /// onto its frames. The part's own design is used when the design being edited is
            /// itself a part and this part is not dimmed. Otherwise the member supplies the values,
            /// either its own or its part-colour properties, and the part's design is the fallback
            /// when there is no member. Colours are converted from BGR to RGB before dimming and
            /// before being set on frames.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void updateColor() {
                // Constant true, used only to flip isPartofCurrentEdit in the XOR below.
                bool invert = true;
                // The centreline frame takes the unbent-bends colour on every call, whichever
                // colour source is chosen below.
                centerlinesSetFrame.setColor(DesignSceneBuilder.UNBENT_BENDS_COLOR);
                com.renvonix.design.client.InclusionInstance owner = part.getOwner();
                IDesignMember member = part.getMember();
                // With invert true the XOR is a negation, so dimmed is true exactly when the part
                // is not part of the current edit.
                bool dimmed = part.isPartofCurrentEdit() ^ invert;
                // The context is cast to DesignContext to learn whether the design now open is a
                // part rather than an assembly-like design.
                bool editingPart = ((com.renvonix.design.client.DesignContext)(object)sceneBuilder.getContext()).getCurrentDesign().isPart();
                int faceColor = 0;
                int reflectivity = 0;
                // edgeColor is a field, not a local, so it is reset here; otherwise a value from
                // an earlier call could survive to the zero check below.
                edgeColor = 0;
                bool hideFeatureColors = false;
                // The same condition is tested again before the section colours are set, so an
                // undimmed part of an edited part gets both its design colours and the fixed
                // section-view colour.
                if (editingPart && !dimmed) {
                    faceColor = part.getDesign().getColor();
                    reflectivity = part.getDesign().getReflectivity();
                    edgeColor = part.getDesign().getEdgeColor();
                    hideFeatureColors = part.getDesign().isHidingFeatureColors(null);
                } else {
                    if (member != null) {
                        // With usePartColor set the member defers to the part's colour properties;
                        // otherwise it supplies three boxed values of its own.
                        bool usePartColor = member.getMemberUsePartColor(null);
                        hideFeatureColors = member.getMemberHideFeatureColors(null);
                        if (!usePartColor) {
                            // Each of these getters must return a non-null Integer, because
                            // intValue is called on the result directly.
                            java.lang.Integer memberColor = member.getMemberColor();
                            faceColor = memberColor.intValue();
                            java.lang.Integer memberEdgeColor = member.getMemberEdgeColor();
                            edgeColor = memberEdgeColor.intValue();
                            java.lang.Integer memberReflectivity = member.getMemberReflectivity();
                            reflectivity = memberReflectivity.intValue();
                        } else {
                            // The array is read as face, edge and reflectivity at indexes 0, 1 and
                            // 2, so it must hold at least three entries.
                            int[] partColors = member.getPartColorProperties(null);
                            faceColor = partColors[0];
                            edgeColor = partColors[1];
                            reflectivity = partColors[2];
                        }
                    } else {
                        // No member: the part's design is used as in the editing branch, but
                        // hideFeatureColors is not read here and stays false.
                        faceColor = part.getDesign().getColor();
                        reflectivity = part.getDesign().getReflectivity();
                        edgeColor = part.getDesign().getEdgeColor();
                    }
                }
                // Zero counts as no edge colour. One is then derived from the face colour while
                // both are still in BGR form, so the derived value is converted along with the
                // others on the next lines.
                if (edgeColor == 0) {
                    edgeColor = DesignSceneBuilder.getEdgeColorFromFaceColor(faceColor);
                }
                faceColor = com.renvonix.utils.ColorScheme.convertBGRColorIntToRGBColorInt(faceColor);
                edgeColor = com.renvonix.utils.ColorScheme.convertBGRColorIntToRGBColorInt(edgeColor);
                // Only the face colour is dimmed, by a factor of 1.05 with level 133 when viewMode
                // has bit 2 set and 112 otherwise. For example, viewMode 3 uses 133 and viewMode 1
                // uses 112.
                if (dimmed) {
                    if ((viewMode & 2) == 2) {
                        faceColor = DesignSceneBuilder.dimColor(faceColor, 1.05, 133);
                    } else {
                        faceColor = DesignSceneBuilder.dimColor(faceColor, 1.05, 112);
                    }
                }
                // hideFeatureColors makes both the face frame and the edge colour frame ignore
                // colours carried by the meshes, so the single colours set here show instead.
                visibleFrame.setColor(faceColor);
                visibleFrame.setReflectivity(reflectivity);
                visibleFrame.setIgnoreMeshColors(hideFeatureColors);
                visibleEdgeColorFrame.setColorOverride(true);
                visibleEdgeColorFrame.setColor(edgeColor);
                visibleEdgeColorFrame.setIgnoreMeshColors(hideFeatureColors);
                // Section faces and edges override mesh colours on both branches below; only the
                // colour they receive differs.
                sectionCreatedFacesFrame.setColorOverride(true);
                sectionCreatedEdgesFrame.setColorOverride(true);
                if (editingPart && !dimmed) {
                    sectionCreatedFacesFrame.setColor(DesignSceneBuilder.DESIGN_SECTION_VIEW_COLOR);
                    sectionCreatedEdgesFrame.setColor(DesignSceneBuilder.DESIGN_SECTION_VIEW_COLOR);
                } else {
                    // The section colour is derived from the face colour after conversion and
                    // after any dimming, so a dimmed part also gets a section colour based on the
                    // dimmed value.
                    int sectionColor = DesignSceneBuilder.getSectionFaceColor(faceColor);
                    sectionCreatedFacesFrame.setColor(sectionColor);
                    sectionCreatedEdgesFrame.setColor(sectionColor);
                }
            }
            /// <summary>
            /// This overload always rebuilds the scene.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void updateState(bool viewHasChanged, com.renvonix.utils.IBusyBodyContextObject key) {
                updateState(viewHasChanged, key, true);
            }
            /// <summary>
            /// Sets the part's transform on every call. When rebuildScene is true it also clears
            /// and rebuilds all meshes, either from an override mesh or from the part's solid body
            /// (or section body). Body references are added and removed in pairs with
            /// topologyBuilder, so the body held in solidBody or lastSectionBody is the one whose
            /// reference this wrapper must release next.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void updateState(bool viewHasChanged, com.renvonix.utils.IBusyBodyContextObject key, bool rebuildScene) {
                // Constant true; it turns the Equals test below into an inequality test and makes
                // the visibility test require partVisibility to be true.
                bool enabled = true;
                DesignSceneBuilder.DesignPartInstanceWrapper self = this;
                com.renvonix.geometry.TransformXYZ transform = part.getTransform();
                setTransform(transform);
                // Without a rebuild only the transform moves; every frame keeps the visuals it
                // already had.
                if (!rebuildScene) {
                    return;
                }
                // The sets are emptied before anything is re-attached, so attachSolidBody never
                // adds visuals on top of those from the previous rebuild.
                visibleSetFrame.removeAllVisuals();
                visibleEdgeSetFrame.removeAllVisuals();
                consolidatedVisibleSetFrame.removeAllVisuals();
                consolidatedVisibleEdgeSetFrame.removeAllVisuals();
                sectionCreatedFacesFrame.removeAllVisuals();
                sectionCreatedEdgesFrame.removeAllVisuals();
                hiddenSetFrame.removeAllVisuals();
                // The extent frame's meshes belong to the previous body, so they are released and
                // the reference is dropped.
                if (extentSet != null) {
                    extentSet.releaseAllMeshes();
                    extentSet = null;
                }
                // Colours are applied before any mesh is attached on this rebuild.
                updateColor();
                // The old silhouette frame is always taken down; a new one is made only on the
                // visible-body path further on.
                if (silhouetteFrame != null) {
                    silhouetteFrame.releaseAllMeshes();
                    silhouetteFrame.remove();
                    silhouetteFrame = null;
                }
                // With an override holder no body work is done: no references, no bounding box, no
                // silhouettes and no hot spots. The mesh is built from the holder only when none
                // has been built yet; otherwise the existing mesh is re-added.
                if (overrideMeshHolder != null) {
                    if (overrideMesh == null) {
                        visibleSetFrame.newSolidMesh(overrideMeshHolder);
                    } else {
                        visibleSetFrame.addVisual(overrideMesh);
                    }
                } else {
                    com.renvonix.topology.ISolidBody sectionBody, currentBody;
                    // Section body path. A different section body releases the previous section
                    // reference, registers the new one against the part's solid body and becomes
                    // the body that is drawn. The same section body as last time changes nothing.
                    if (part.hasSectionBody()) {
                        sectionBody = part.getSectionBody();
                        // Equals is called on the new section body, so a null lastSectionBody on
                        // the first pass simply counts as different.
                        if (!sectionBody.Equals(lastSectionBody)) {
                            if (lastSectionBody != null) {
                                sceneBuilder.topologyBuilder.removeSolidBodyReference(lastSectionBody);
                            }
                            lastSectionBody = sectionBody;
                            sceneBuilder.topologyBuilder.addSectionBodyReference(sectionBody, part.getSolidBody());
                            solidBody = sectionBody;
                            viewHasChanged = true;
                        }
                    } else {
                        // Leaving section mode releases the section reference. The body returned
                        // by topologyBuilder becomes solidBody and is compared with the part's
                        // current body next.
                        if (lastSectionBody != null) {
                            solidBody = sceneBuilder.topologyBuilder.removeSolidBodyReference(lastSectionBody);
                            lastSectionBody = null;
                        }
                        currentBody = part.getSolidBody();
                        // When both bodies are null there is nothing to compare and nothing to
                        // register.
                        if (solidBody != null || currentBody != null) {
                            // If solidBody is null, the body changed exactly when currentBody is
                            // not null. Otherwise Equals XOR true is its negation; for example,
                            // the same body gives true ^ true, which is false, so no change is
                            // recorded.
                            var bodyChanged = solidBody == null
                                        ? (currentBody != null ? true : false)
                                        : solidBody.Equals(currentBody) ^ enabled;
                            // The old reference is released before the new one is added, and the
                            // part's timestamp is recorded with the change.
                            if (bodyChanged) {
                                if (solidBody != null) {
                                    sceneBuilder.topologyBuilder.removeSolidBodyReference(solidBody);
                                }
                                solidBody = currentBody;
                                if (solidBody != null) {
                                    sceneBuilder.topologyBuilder.addSolidBodyReference(solidBody, part.isSheetMetal());
                                }
                                lastBodyTimeStamp = part.getTimeStamp();
                                viewHasChanged = true;
                            }
                        }
                    }
                    // Hot spots are cleared on every rebuild and added back only for the current
                    // part with a body.
                    self.removeVertexHotSpots();
                    com.renvonix.geometry.ExtentXYZ extents = null;
                    // Extents start as the union of the extents of every surface body in the part;
                    // the first surface seeds the value. With no surfaces it stays null until the
                    // solid body's extents are used.
                    var surfaceIterator = part.getSurfaces().start();
                    while (!surfaceIterator.atEnd()) {
                        var surfaceInstance = (global::com.renvonix.design.client.SurfaceInstance)surfaceIterator.nextElement();
                        if (extents == null) {
                            extents = surfaceInstance.getSolidBody().getExtents();
                        } else {
                            extents = extents.add(surfaceInstance.getSolidBody().getExtents());
                        }
                    }
                    // The bounding box is set only when there is a body, and it then covers the
                    // body together with all surface bodies.
                    if (solidBody != null) {
                        if (part.isCurrent()) {
                            self.addVertexHotSpots();
                        }
                        if (extents == null) {
                            extents = solidBody.getExtents();
                        } else {
                            extents = extents.add(solidBody.getExtents());
                        }
                        setBoundingBox(extents);
                        // Meshes are built only for a part that is visible, not suppressed and
                        // whose partVisibility flag is true. A hidden part keeps empty visual sets
                        // after the clearing above.
                        if (part.isVisible() && !part.isSuppressed() && partVisibility == enabled) {
                            // updatedSolidBodies records bodies that have already been updated, so
                            // several instances sharing one body update it once. It is updated
                            // again when this wrapper's viewMode differs from the builder's
                            // current mode.
                            if (sceneBuilder.updatedSolidBodies.get(solidBody) == null || viewMode != sceneBuilder.currentViewMode) {
                                com.fenvovio.jgl.HashMap colorMap = null;
                                var workspace = part.getPart().getOwner();
                                // A light workspace gets the configuration colour map only when
                                // its load state is 2; any other workspace always gets it.
                                // Otherwise null is passed to updateSolidBody.
                                if (workspace is ILightPartWorkspace) {
                                    if (((global::com.renvonix.design.ILightPartWorkspace) workspace).getLoadState() == 2) {
                                        colorMap = part.getPart().getConfigOverridenColorMap(part.getConfigurationID());
                                    }
                                } else {
                                    colorMap = part.getPart().getConfigOverridenColorMap(part.getConfigurationID());
                                }
                                sceneBuilder.topologyBuilder.updateSolidBody(solidBody, colorMap, sceneBuilder.refinementsWereSet, key, sceneBuilder.context);
                                sceneBuilder.updatedSolidBodies.add(solidBody);
                                // Meshes of bodies that are not the current part are consolidated;
                                // the current part keeps its meshes unconsolidated.
                                if (!part.isCurrent()) {
                                    sceneBuilder.topologyBuilder.consolidateSolidBodyMeshes(solidBody, sceneBuilder.context);
                                }
                            }
                            // The body's meshes are attached to the part's edge, face, section and
                            // consolidated frames, and any change reported by attachSolidBody is
                            // OR-ed into viewHasChanged.
                            viewHasChanged |= sceneBuilder.topologyBuilder.attachSolidBody(solidBody, visibleEdgeSetFrame, sectionCreatedEdgesFrame, visibleSetFrame, sectionCreatedFacesFrame, consolidatedVisibleEdgeSetFrame, consolidatedVisibleSetFrame);
                            // Silhouettes and centrelines are refreshed only on this visible-body
                            // path.
                            updateSilhouettes(key, rebuildScene);
                            updateCenterLines(key, rebuildScene);
                        }
                    }
                }
            }
            /// <summary>
            /// Draws the silhouette edges of the body as the camera now sees it (when the builder
            /// shows silhouettes), in a child frame of this wrapper; the old ones are taken down.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void updateSilhouettes(com.renvonix.utils.IBusyBodyContextObject key, bool rebuildScene) {
                // The body comes from part.getSolidBody(), which can differ from the solidBody
                // field while a section body is shown. Passing null when silhouettes are off only
                // takes the old frame down.
                silhouetteFrame = replaceSilhouettes(this, silhouetteFrame, sceneBuilder.showSilhouettes ? part.getSolidBody() : null);
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void updateVertices() {
                DesignSceneBuilder.DesignPartInstanceWrapper self = this;
                if (part.isCurrent() && part.getSolidBody() != null) {
                    self.addVertexHotSpots();
                }
            }
            /// <summary>
            /// The vertex frame's colour override is set before updateFrameSet builds frames for
            /// the part's vertices, each shaped by a specializer bound to this wrapper.
            /// </summary>
            private void addVertexHotSpots() {
                vertexSetFrame.setColor(16777215);
                vertexSetFrame.setColorOverride(true);
                sceneBuilder.updateFrameSet(part.getVertices(), vertexSetFrame, new DesignSceneBuilder.DesignPartInstanceWrapper.VertexHotSpotSpecializer(this));
            }
            /// <summary>
            /// The vertex frame's children are dropped, then each frame recorded in vertexHotSpots
            /// has its meshes released and is removed before the array is emptied.
            /// </summary>
            private void removeVertexHotSpots() {
                vertexSetFrame.removeAllChildren();
                com.fenvovio.jgl.ForwardIterator iterator = vertexHotSpots.start();
                while (!iterator.atEnd()) {
                    com.renvonix.ui.directX.FrameAdapter hotSpot = (com.renvonix.ui.directX.FrameAdapter)iterator.nextElement();
                    hotSpot.releaseAllMeshes();
                    hotSpot.remove();
                }
                vertexHotSpots.clear();
            }
            /// <summary>
            /// Coarse display always hides edges. Otherwise edges show when viewMode has bit 2 or
            /// bit 4 set, or equals SURFACE_FACE_MESH_PRIORITY or 8; for example, 1 gives false and
            /// 3 gives true.
            /// </summary>
            private bool showEdges() {
                int edgesShown;
                if (sceneBuilder.coarseDisplay || (viewMode & 2) != 2 && (viewMode & 4) != 4 && viewMode != SURFACE_FACE_MESH_PRIORITY && viewMode != 8) {
                    edgesShown = 0;
                } else {
                    edgesShown = 1;
                }
                return edgesShown != 0;
            }
            /// <summary>
            /// Coarse display always shows faces. Otherwise faces show when viewMode has bit 1 set,
            /// or equals SURFACE_FACE_MESH_PRIORITY or 8; for example, 2 gives false and 3 gives
            /// true.
            /// </summary>
            private bool showFaces() {
                int facesShown;
                if (!sceneBuilder.coarseDisplay && (viewMode & 1) != 1 && viewMode != SURFACE_FACE_MESH_PRIORITY && viewMode != 8) {
                    facesShown = 0;
                } else {
                    facesShown = 1;
                }
                return facesShown != 0;
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        /// <summary>
        /// Takes down a wrapper's old silhouette frame and, for a body, draws its silhouette edges as
        /// the camera now sees it in a new child frame of the wrapper, which it returns (else null).
        /// </summary>
        private static com.renvonix.ui.directX.FrameAdapter replaceSilhouettes(com.renvonix.ui.directX.FrameAdapter wrapper, com.renvonix.ui.directX.FrameAdapter oldFrame, com.renvonix.topology.ISolidBody body) {
            // The old frame is removed first, so a null body still clears any earlier silhouettes.
            if (oldFrame != null) {
                oldFrame.releaseAllMeshes();
                oldFrame.remove();
            }
            if (body == null) {
                return null;
            }
            // The wrapper's canvas supplies the camera position, and the last argument asks for
            // the non-perspective case whenever the canvas is not using perspective.
            com.renvonix.ui.directX.GeometryCanvas canvas = wrapper.getCanvas();
            // The camera looks from its position at the scene's origin.
            com.fenvovio.jgl.Sequence edges = body.getSilhouetteEdges(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM, canvas.getCameraPosition(), com.renvonix.geometry.PointXYZ.ORIGIN_XYZ, !canvas.isUsingPerspective());
            // A frame is created even when there are no edges, so any non-null body yields a
            // non-null frame that the caller stores.
            com.renvonix.ui.directX.FrameAdapter frame = wrapper.newChild();
            // Set before the loop so every wire mesh below is made after the default mesh ID is
            // EDGE_MESH_PRIORITY.
            frame.setDefaultMeshID(EDGE_MESH_PRIORITY);
            // Each element of the sequence must be an IMeshProducer, or the cast fails.
            for (com.fenvovio.jgl.ForwardIterator each = edges.start(); !each.atEnd(); ) {
                frame.newWireMesh((com.renvonix.utils.IMeshProducer)each.nextElement());
            }
            return frame;
        }

        public partial class SurfaceInstanceWrapper : com.renvonix.ui.directX.FrameAdapter {
            private DesignSceneBuilder sceneBuilder;
            private com.renvonix.design.client.SurfaceInstance surface;
            private com.renvonix.design.client.PartInstance part;
            private global::com.fenvovio.jgl.Array vertexHotSpots;
            /// <summary>
            /// Copied from the builder at construction; it changes only through setViewMode.
            /// </summary>
            private int viewMode;
            private bool partVisibility;
            private bool isSheetMetal;
            /// <summary>
            /// Starts as SURFACES_COLOR; the edge colour actually drawn is set on edgesColorFrame
            /// by updateColor.
            /// </summary>
            private int edgeColor;
            /// <summary>
            /// Captured at construction and read only by getExtentSet; updateState and the
            /// highlight getters read surface.getSolidBody() again instead.
            /// </summary>
            private com.renvonix.topology.ISolidBody solidBody;
            /// <summary>
            /// Set by setMeshData. When present, updateState shows it in place of the surface
            /// body's meshes.
            /// </summary>
            private com.renvonix.ui.directX.MeshAdapter overrideMesh;
            /// <summary>
            /// Created on demand by getExtentSet; updateState rebuilds its box only once it exists.
            /// </summary>
            private com.renvonix.ui.directX.FrameAdapter extentSet;
            private com.renvonix.ui.directX.FrameAdapter silhouetteFrame;
            private com.renvonix.ui.directX.FrameAdapter hiddenFrame;
            private com.renvonix.ui.directX.FrameAdapter hiddenSetFrame;
            /// <summary>
            /// Parent of the face, edge colour, section and vertex frames, so its colour and
            /// reflectivity apply to all of them.
            /// </summary>
            private com.renvonix.ui.directX.FrameAdapter visibleFrame;
            private com.renvonix.ui.directX.FrameAdapter facesSetFrame;
            /// <summary>
            /// Carries the edge colour and pen width; edgesSetFrame under it holds the edge meshes.
            /// </summary>
            private com.renvonix.ui.directX.FrameAdapter edgesColorFrame;
            private com.renvonix.ui.directX.FrameAdapter edgesSetFrame;
            private com.renvonix.ui.directX.FrameAdapter sectionCreatedFacesFrame;
            private com.renvonix.ui.directX.FrameAdapter sectionCreatedEdgesFrame;
            private com.renvonix.ui.directX.FrameAdapter vertexSetFrame;
            /// <summary>
            /// Builds the frame tree: visibleFrame with faces, edge colour (with edge set under
            /// it), section faces, section edges and vertex children, and hiddenFrame with a hidden
            /// set. No meshes exist until updateState runs.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public SurfaceInstanceWrapper(DesignSceneBuilder builder, com.renvonix.design.client.SurfaceInstance surface) : base(builder.getCanvas(), surface, null) {
                DesignSceneBuilder.SurfaceInstanceWrapper self = this;
                sceneBuilder = builder;
                if (builder == null) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(builder);
                }
                vertexHotSpots = new global::com.fenvovio.jgl.Array();
                viewMode = sceneBuilder.currentViewMode;
                partVisibility = true;
                edgeColor = DesignSceneBuilder.SURFACES_COLOR;
                this.surface = surface;
                solidBody = surface.getSolidBody();
                part = surface.getPart();
                visibleFrame = newChild();
                hiddenFrame = newChild();
                hiddenFrame.setColorOverride(true);
                hiddenFrame.setColor(0);
                hiddenSetFrame = hiddenFrame.newChild();
                visibleFrame.setColorOverride(true);
                // A surface colour of 0 counts as unset and falls back to SURFACES_COLOR.
                if (surface.getColor() == 0) {
                    visibleFrame.setColor(DesignSceneBuilder.SURFACES_COLOR);
                } else {
                    visibleFrame.setColor(surface.getColor());
                }
                facesSetFrame = visibleFrame.newChild();
                facesSetFrame.setContentType(2);
                edgesColorFrame = visibleFrame.newChild();
                edgesColorFrame.setPenWidth(builder.edgePenWidth);
                edgesSetFrame = edgesColorFrame.newChild();
                edgesSetFrame.setContentType(1);
                sectionCreatedFacesFrame = visibleFrame.newChild();
                sectionCreatedFacesFrame.setContentType(2);
                // Section frames ignore mesh colours so the single section colour set by
                // updateColor shows.
                sectionCreatedFacesFrame.setIgnoreMeshColors(true);
                sectionCreatedEdgesFrame = visibleFrame.newChild();
                sectionCreatedEdgesFrame.setContentType(1);
                sectionCreatedEdgesFrame.setIgnoreMeshColors(true);
                vertexSetFrame = visibleFrame.newChild();
                // Applies the initial view mode's visibilities and z-buffer settings to the empty
                // frames.
                self.setFrameVisibilities();
            }
            /// <summary>
            /// The extent frame and the override mesh are not children created through newChild, so
            /// they are released here with the same deferComCalls flag. The mesh is taken off
            /// facesSetFrame before it is released.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override void onFrameRemove(bool deferComCalls) {
                if (extentSet != null) {
                    extentSet.remove(deferComCalls);
                }
                if (overrideMesh != null) {
                    facesSetFrame.removeVisualMesh(overrideMesh, deferComCalls);
                    overrideMesh.release(deferComCalls);
                    overrideMesh = null;
                }
                remove();
            }
            /// <summary>
            /// Created once and then reused. The box comes from the body captured at construction
            /// and is scaled by the part transform's scaling component. A null body or empty
            /// extents leave an empty frame, which is still returned.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual com.renvonix.ui.directX.FrameAdapter getExtentSet() {
                com.renvonix.geometry.ExtentXYZ extents;
                com.renvonix.ui.directX.MeshAdapter mesh;
                com.renvonix.ui.directX.FrameAdapter result;
                if (extentSet != null) {
                    result = extentSet;
                } else {
                    // Made from the canvas rather than as a child of this wrapper, so it is not
                    // part of this wrapper's frame tree.
                    extentSet = getCanvas().newFrameAdapter();
                    extentSet.setDefaultMeshID(2);
                    if (solidBody != null) {
                        extents = solidBody.getExtents();
                        if (extents != null && !extents.isEmpty()) {
                            mesh = extentSet.newWireMesh(new com.renvonix.geometry.ExtentCubeXYZ(extents));
                            mesh.setScale(part.getTransform().scalingComponent());
                        }
                    }
                    result = extentSet;
                }
                return result;
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual int getVisibleColor() {
                // Returns the colour last set by updateColor, or the constructor's colour before
                // the first update.
                return visibleFrame.getColor();
            }
            /// <summary>
            /// A visible surface with a body is highlighted through its edge meshes; otherwise
            /// through the extent box, which is created here if needed.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual com.renvonix.ui.directX.FrameAdapter getPrimaryHighlightFrame() {
                com.renvonix.topology.ISolidBody body = surface.getSolidBody();
                com.renvonix.ui.directX.FrameAdapter frame;
                if (body != null && surface.isVisible()) {
                    frame = edgesSetFrame;
                } else {
                    frame = getExtentSet();
                }
                return frame;
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual com.renvonix.ui.directX.FrameAdapter getSecondaryHighlightFrame() {
                DesignSceneBuilder.SurfaceInstanceWrapper self = this;
                com.renvonix.topology.ISolidBody body = surface.getSolidBody();
                com.renvonix.ui.directX.FrameAdapter frame;
                if (body != null && self.showFaces() && part.isVisible()) {
                    frame = facesSetFrame;
                } else {
                    frame = null;
                }
                return frame;
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual com.fenvovio.jgl.Sequence getTimeStampedTopologiesByStateIDs(com.fenvovio.jgl.Set stateIDs, com.fenvovio.jgl.Sequence instances) {
                com.fenvovio.jgl.Sequence topologies = new com.fenvovio.jgl.Array();
                com.fenvovio.jgl.ForwardIterator iterator = instances.start();
                com.renvonix.design.client.TopologyInstance instance;
                while (iterator.hasMoreElements()) {
                    instance = (com.renvonix.design.client.TopologyInstance)iterator.nextElement();
                    // The state ID is boxed to look it up, and a non-null result from get counts
                    // as membership.
                    if (stateIDs.@get(new java.lang.Integer(instance.getStateID())) != null) {
                        topologies.@add(TimeStampedTopology.newInstance(instance.getTopology()));
                    }
                }
                return topologies;
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual com.renvonix.design.client.SurfaceInstance getSurfaceInstance() {
                return surface;
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void refreshSolidBody(bool refinementsWereSet, com.renvonix.utils.IBusyBodyContextObject key, bool rebuildScene) {
                surface.updateTopology();
                sceneBuilder.topologyBuilder.refreshSolidBody(surface.getSolidBody(), refinementsWereSet, key);
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void setMeshData(com.renvonix.utils.DataMeshHolder overrideMeshHolder) {
                if (overrideMesh != null) {
                    facesSetFrame.removeVisualMesh(overrideMesh);
                    overrideMesh.release();
                    overrideMesh = null;
                }
                overrideMesh = newSolidMesh(overrideMeshHolder);
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void setViewMode(int targetViewMode) {
                DesignSceneBuilder.SurfaceInstanceWrapper self = this;
                if (targetViewMode != viewMode) {
                    viewMode = targetViewMode;
                    self.setFrameVisibilities();
                    com.renvonix.utils.IBusyBodyContextObject busyContext = sceneBuilder.context.getEngineeringSession().getBusyBodyContext();
                    updateState(true, busyContext);
                }
            }
            /// <summary>
            /// Edge and section-edge frames get a z-buffer override only when display is not coarse
            /// and viewMode has bit 4 set. Visibility then follows the mode: 1 shows faces only, 3
            /// or 5 show both, 2 shows edges only. Any other value, such as 4 or 8, leaves the
            /// visibilities as they were.
            /// </summary>
            private void setFrameVisibilities() {
                com.renvonix.ui.directX.FrameAdapter edgesFrame = edgesSetFrame;
                int edgesOverride;
                if (sceneBuilder.coarseDisplay || (viewMode & 4) != 4) {
                    edgesOverride = 0;
                } else {
                    edgesOverride = 1;
                }
                edgesFrame.setZBufferOverride(edgesOverride != 0);
                com.renvonix.ui.directX.FrameAdapter sectionEdgesFrame = sectionCreatedEdgesFrame;
                int sectionEdgesOverride;
                if (sceneBuilder.coarseDisplay || (viewMode & 4) != 4) {
                    sectionEdgesOverride = 0;
                } else {
                    sectionEdgesOverride = 1;
                }
                sectionEdgesFrame.setZBufferOverride(sectionEdgesOverride != 0);
                if (viewMode == 1) {
                    facesSetFrame.setVisible(true);
                    sectionCreatedFacesFrame.setVisible(true);
                    edgesSetFrame.setVisible(false);
                    sectionCreatedEdgesFrame.setVisible(false);
                } else {
                    if (viewMode == 3 || viewMode == 5) {
                        facesSetFrame.setVisible(true);
                        sectionCreatedFacesFrame.setVisible(true);
                        edgesSetFrame.setVisible(true);
                        sectionCreatedEdgesFrame.setVisible(true);
                    } else {
                        if (viewMode == 2) {
                            facesSetFrame.setVisible(false);
                            sectionCreatedFacesFrame.setVisible(false);
                            edgesSetFrame.setVisible(true);
                            sectionCreatedEdgesFrame.setVisible(true);
                        }
                    }
                }
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void showPartVisible(bool visibility) {
                if (partVisibility != visibility) {
                    partVisibility = visibility;
                    com.renvonix.utils.IBusyBodyContextObject busyContext = sceneBuilder.context.getEngineeringSession().getBusyBodyContext();
                    updateState(true, busyContext);
                }
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void updateColor() {
                bool invert = true;
                // As in the part wrapper, XOR with true makes dimmed the negation of
                // isPartofCurrentEdit.
                bool dimmed = part.isPartofCurrentEdit() ^ invert;
                int stateID = surface.getStateID();
                IDesign design = surface.getPart().getDesign();
                bool hidingFeatureColors = design.isHidingFeatureColors(null);
                int faceColor = DesignSceneBuilder.SURFACES_COLOR;
                int surfaceEdgeColor = DesignSceneBuilder.SURFACES_COLOR;
                int reflectivity = 0;
                if (!hidingFeatureColors) {
                    IDesignConfiguration configuration = design.getActiveConfiguration();
                    // The entry is read as face, edge and reflectivity at indexes 0, 1 and 2; a
                    // null entry keeps the default for that slot.
                    com.fenvovio.jgl.Array featureColor = configuration.getFeatureColor(new java.lang.Integer(stateID));
                    if (featureColor != null) {
                        if (featureColor.at(0) != null) {
                            faceColor = ((java.lang.Integer)featureColor.at(0)).intValue();
                        }
                        if (featureColor.at(1) != null) {
                            surfaceEdgeColor = ((java.lang.Integer)featureColor.at(1)).intValue();
                        }
                        if (featureColor.at(2) != null) {
                            reflectivity = ((java.lang.Integer)featureColor.at(2)).intValue();
                        }
                    }
                }
                // A zero colour, whether from the configuration or not, falls back to
                // SURFACES_COLOR.
                if (faceColor == 0) {
                    faceColor = DesignSceneBuilder.SURFACES_COLOR;
                }
                if (surfaceEdgeColor == 0) {
                    surfaceEdgeColor = DesignSceneBuilder.SURFACES_COLOR;
                }
                faceColor = com.renvonix.utils.ColorScheme.convertBGRColorIntToRGBColorInt(faceColor);
                surfaceEdgeColor = com.renvonix.utils.ColorScheme.convertBGRColorIntToRGBColorInt(surfaceEdgeColor);
                // Only the face colour is dimmed, with the same levels as parts; the edge colour
                // is set undimmed.
                if (dimmed) {
                    if ((viewMode & 2) == 2) {
                        faceColor = DesignSceneBuilder.dimColor(faceColor, 1.05, 133);
                    } else {
                        faceColor = DesignSceneBuilder.dimColor(faceColor, 1.05, 112);
                    }
                }
                visibleFrame.setColor(faceColor);
                visibleFrame.setReflectivity(reflectivity);
                edgesColorFrame.setColor(surfaceEdgeColor);
                edgesColorFrame.setColorOverride(true);
                sectionCreatedFacesFrame.setColorOverride(true);
                sectionCreatedFacesFrame.setColor(DesignSceneBuilder.DESIGN_SECTION_VIEW_COLOR);
                sectionCreatedEdgesFrame.setColorOverride(true);
                sectionCreatedEdgesFrame.setColor(DesignSceneBuilder.DESIGN_SECTION_VIEW_COLOR);
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void updateState(bool viewHasChanged, com.renvonix.utils.IBusyBodyContextObject key) {
                updateState(viewHasChanged, key, true);
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void updateState(bool viewHasChanged, com.renvonix.utils.IBusyBodyContextObject key, bool rebuildScene) {
                DesignSceneBuilder.SurfaceInstanceWrapper self = this;
                com.renvonix.geometry.TransformXYZ transform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
                setTransform(transform);
                if (!rebuildScene) {
                    return;
                }
                facesSetFrame.removeAllVisuals();
                edgesSetFrame.removeAllVisuals();
                sectionCreatedFacesFrame.removeAllVisuals();
                sectionCreatedEdgesFrame.removeAllVisuals();
                hiddenSetFrame.removeAllVisuals();
                com.renvonix.topology.ISolidBody body = surface.getSolidBody();
                // The box is rebuilt only if getExtentSet has already created the frame. The
                // body's own transform supplies the scale when it has one, and the part's
                // transform otherwise.
                if (extentSet != null) {
                    extentSet.releaseAllMeshes();
                    if (body != null) {
                        com.renvonix.ui.directX.MeshAdapter mesh = extentSet.newWireMesh(new com.renvonix.geometry.ExtentCubeXYZ(body.getExtents()));
                        if (body.getTransform() != null) {
                            mesh.setScale(body.getTransform().scalingComponent());
                        } else {
                            mesh.setScale(part.getTransform().scalingComponent());
                        }
                    }
                }
                if (silhouetteFrame != null) {
                    silhouetteFrame.releaseAllMeshes();
                    silhouetteFrame.remove();
                    silhouetteFrame = null;
                }
                // Colours are applied before meshes are attached on this rebuild.
                updateColor();
                if (overrideMesh != null) {
                    facesSetFrame.addVisual(overrideMesh);
                } else if (body != null) {
                    // previousSurfaceBodies makes the reference for a body be added only the first
                    // time the builder sees it, so repeated rebuilds do not stack references.
                    if (!sceneBuilder.previousSurfaceBodies.contains(body)) {
                        sceneBuilder.topologyBuilder.addSolidBodyReference(body, isSheetMetal);
                        ((com.fenvovio.jgl.Container) sceneBuilder.previousSurfaceBodies).add(body);
                    }
                    // Unlike the part path, the body is updated on every rebuild, with no colour
                    // map and no check against updatedSolidBodies.
                    sceneBuilder.topologyBuilder.updateSolidBody(body, null, sceneBuilder.refinementsWereSet, key, sceneBuilder.context);
                    // No consolidated frames are passed, so surface meshes stay in the edge, face
                    // and section sets.
                    sceneBuilder.topologyBuilder.attachSolidBody(body, edgesSetFrame, sectionCreatedEdgesFrame, facesSetFrame, sectionCreatedFacesFrame, null, null);
                    updateSilhouettes(key, rebuildScene);
                    self.addVertexHotSpots();
                }
            }
            /// <summary>
            /// Draws the silhouette edges of the body as the camera now sees it (when the builder
            /// shows silhouettes), in a child frame of this wrapper; the old ones are taken down.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void updateSilhouettes(com.renvonix.utils.IBusyBodyContextObject key, bool rebuildScene) {
                // The body is read from the surface again, not from the solidBody field captured
                // at construction.
                silhouetteFrame = replaceSilhouettes(this, silhouetteFrame, sceneBuilder.showSilhouettes ? surface.getSolidBody() : null);
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void updateVertices() {
                DesignSceneBuilder.SurfaceInstanceWrapper self = this;
                if (surface.getSolidBody() != null) {
                    self.addVertexHotSpots();
                }
            }
            private void addVertexHotSpots() {
                // The vertex frame's colour override is set before updateFrameSet builds frames
                // for the surface's vertices with a surface-specific specializer.
                vertexSetFrame.setColor(16777215);
                vertexSetFrame.setColorOverride(true);
                sceneBuilder.updateFrameSet(surface.getVertices(), vertexSetFrame, new DesignSceneBuilder.SurfaceInstanceWrapper.SurfaceVertexHotSpotSpecializer(this));
            }
            /// <summary>
            /// Same rule as the part wrapper: coarse display hides edges; otherwise bit 2, bit 4,
            /// SURFACE_FACE_MESH_PRIORITY or 8 shows them.
            /// </summary>
            private bool showEdges() {
                int edgesShown;
                if (sceneBuilder.coarseDisplay || (viewMode & 2) != 2 && (viewMode & 4) != 4 && viewMode != SURFACE_FACE_MESH_PRIORITY && viewMode != 8) {
                    edgesShown = 0;
                } else {
                    edgesShown = 1;
                }
                return edgesShown != 0;
            }
            /// <summary>
            /// Same rule as the part wrapper: coarse display shows faces; otherwise bit 1,
            /// SURFACE_FACE_MESH_PRIORITY or 8 shows them.
            /// </summary>
            private bool showFaces() {
                int facesShown;
                if (!sceneBuilder.coarseDisplay && (viewMode & 1) != 1 && viewMode != SURFACE_FACE_MESH_PRIORITY && viewMode != 8) {
                    facesShown = 0;
                } else {
                    facesShown = 1;
                }
                return facesShown != 0;
            }
        }
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(34)]
        private partial class TrailSegmentFrameAdapter : com.renvonix.ui.directX.FrameAdapter {
            private DesignSceneBuilder sceneBuilder;
            private ITrailSegment trailSegment;
            /// <summary>
            /// The source must be an ITrailSegment, or the cast fails. The default mesh ID is set
            /// before updateSource, so the first wire mesh is made with TRAILSEGMENT_MESH_PRIORITY.
            /// </summary>
            public TrailSegmentFrameAdapter(DesignSceneBuilder builder, com.renvonix.ui.directX.GeometryCanvas canvas, object source) : base(canvas, source, null) {
                sceneBuilder = builder;
                if (builder == null) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(builder);
                }
                trailSegment = (ITrailSegment)source;
                setDefaultMeshID(TRAILSEGMENT_MESH_PRIORITY);
                updateSource();
            }
            public override object getSource() {
                // Returns the typed segment held from construction.
                return trailSegment;
            }
            public override void updateSource() {
                // Old meshes are released first, so repeated updates replace the figure instead of
                // adding copies.
                releaseAllMeshes();
                newWireMesh(trailSegment.getFigure());
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(34)]
        [com.ms.vjsharp.cor.InnerAttribute]
        private partial class CoordinateSystemFrameAdapter : com.renvonix.ui.directX.FrameAdapter {
            private DesignSceneBuilder sceneBuilder;
            private com.renvonix.geometry.CoordinateSystemXYZ coordinateSystem;
            /// <summary>
            /// The three axes are unit directions at the local origin; size and placement come from
            /// scaleFrame and this frame's transform.
            /// </summary>
            private DisplayAxis uVector;
            private DisplayAxis vVector;
            private DisplayAxis normal;
            /// <summary>The child that carries the triad's scale; the three axis frames hang under it.</summary>
            private com.renvonix.ui.directX.FrameAdapter scaleFrame;
            private com.renvonix.ui.directX.FrameAdapter uVectorFrame;
            private com.renvonix.ui.directX.FrameAdapter vVectorFrame;
            private com.renvonix.ui.directX.FrameAdapter normalFrame;
            /// <summary>
            /// Builds this frame, carrying the coordinate system's transform, then scaleFrame under
            /// it carrying the plane-extent scale, then the three axis frames and a small origin
            /// cube under scaleFrame. The cube is 0.02 units wide before scaling, so a uniform
            /// scale of 50 makes it 1 unit wide.
            /// </summary>
            public CoordinateSystemFrameAdapter(DesignSceneBuilder builder, com.renvonix.ui.directX.GeometryCanvas canvas, com.renvonix.geometry.CoordinateSystemXYZ coordinateSystem) : base(canvas, coordinateSystem, null) {
                sceneBuilder = builder;
                if (builder == null) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(builder);
                }
                uVector = new DisplayAxis(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ, com.renvonix.geometry.VectorXYZ.UNIT_NORMAL_X);
                vVector = new DisplayAxis(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ, com.renvonix.geometry.VectorXYZ.UNIT_NORMAL_Y);
                normal = new DisplayAxis(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ, com.renvonix.geometry.VectorXYZ.UNIT_NORMAL_Z);
                this.coordinateSystem = coordinateSystem;
                scaleFrame = newChild();
                // Each axis frame is created through the canvas for its DisplayAxis and then
                // re-parented under scaleFrame, so it picks up the scale.
                uVectorFrame = canvas.newFrameForObject(uVector);
                scaleFrame.addChild(uVectorFrame);
                vVectorFrame = canvas.newFrameForObject(vVector);
                scaleFrame.addChild(vVectorFrame);
                normalFrame = canvas.newFrameForObject(normal);
                scaleFrame.addChild(normalFrame);
                com.renvonix.geometry.ExtentXYZ originExtent = new com.renvonix.geometry.ExtentXYZ(new com.renvonix.geometry.PointXYZ(-0.01, -0.01, -0.01), new com.renvonix.geometry.PointXYZ(0.01, 0.01, 0.01));
                scaleFrame.newSolidMesh(new com.renvonix.geometry.ExtentCubeXYZ(originExtent));
                // Applies both transforms once the tree exists.
                updateSource();
            }
            public override void updateSource() {
                // The plane extent and the coordinate system's transform are read again on each
                // call, so calling this after either changes resizes and moves the triad.
                scaleFrame.setTransform(com.renvonix.geometry.TransformXYZ.newScale(sceneBuilder.getPlaneExtent()));
                setTransform(coordinateSystem.getTransform());
            }
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override void onFrameRemove(bool deferComCalls) {
                // Each axis frame and then scaleFrame, which holds the origin cube, have their
                // meshes released and are removed before the base removal runs.
                uVectorFrame.releaseAllMeshes(deferComCalls);
                uVectorFrame.remove(deferComCalls);
                vVectorFrame.releaseAllMeshes(deferComCalls);
                vVectorFrame.remove(deferComCalls);
                normalFrame.releaseAllMeshes(deferComCalls);
                normalFrame.remove(deferComCalls);
                scaleFrame.releaseAllMeshes(deferComCalls);
                scaleFrame.remove(deferComCalls);
                base.onFrameRemove(deferComCalls);
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(34)]
        [com.ms.vjsharp.cor.InnerAttribute]
        private partial class DisplayAxisFrameAdapter : com.renvonix.ui.directX.FrameAdapter {
            private DesignSceneBuilder sceneBuilder;
            private DisplayAxis displayAxis;
            /// <summary>
            /// The source must be a DisplayAxis, or the cast fails. The default mesh ID is set
            /// before updateSource, so the solid mesh is made with TRIAD_MESH_PRIORITY.
            /// </summary>
            public DisplayAxisFrameAdapter(DesignSceneBuilder builder, com.renvonix.ui.directX.GeometryCanvas canvas, object source) : base(canvas, source, null) {
                sceneBuilder = builder;
                if (builder == null) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(builder);
                }
                displayAxis = (DisplayAxis)source;
                setDefaultMeshID(TRIAD_MESH_PRIORITY);
                updateSource();
            }
            public override object getSource() {
                // Returns the typed axis held from construction.
                return displayAxis;
            }
            public override void updateSource() {
                // Old meshes are released first, so each update leaves a single solid mesh of the
                // axis figure.
                releaseAllMeshes();
                newSolidMesh(displayAxis.getFigure());
            }
        }
    }
}
