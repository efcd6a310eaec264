/*
 * Wraps one DirectX frame handle, made through the canvas context, as a node of a scene graph.
 * Each frame has at most one parent, an ordered list of child frames, a set of visual frames it
 * shows without owning them, and a set of meshes. A connection count, pushed down through children
 * and visual frames by connect and disconnect whenever it moves between zero and one, tracks
 * whether a frame is reachable from a connected frame. Colour, line pattern and pen width
 * overrides live in a bit mask and are carried down by the recursive remedial render, which
 * composes transforms on the way. Picking walks the same graph, screening subtrees with a cached
 * screen-space bounding box before asking meshes for hits in frame-local coordinates, and removal
 * unlinks everything before releasing the handle, at once or queued on the canvas.
 */
using System;
using java.util;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.wfc.ui;

namespace com.renvonix.ui.directX
{
    public partial class FrameAdapter : IVisualAdapter, IColored
    {
        /// <summary>
        /// Override flags kept in overrideMask; each is a distinct power of two so several can be
        /// ORed together and tested with isOverrideSet.
        /// </summary>
        public const int OVERRIDE_NONE = 0;
        public const int OVERRIDE_COLOR = 1;
        public const int OVERRIDE_LINEPATTERN = 2;
        public const int OVERRIDE_PENWIDTH = 4;
        public const int OVERRIDE_PENWIDTHMM = 8;
        /// <summary>
        /// The three drawing-style bits together (2 | 4 | 8 = 14), leaving the colour bit out;
        /// isOverrideSet with this value is true only when all three are set.
        /// </summary>
        public const int OVERRIDE_RENDER = OVERRIDE_LINEPATTERN | OVERRIDE_PENWIDTH | OVERRIDE_PENWIDTHMM;
        /// <summary>
        /// Shared by all frames: the public pick stores the viewport extents here before walking
        /// the graph, and hitBoundingBox compares each frame's cached extents against it to decide
        /// whether its cached screen rectangle is stale.
        /// </summary>
        private static ExtentUV currentViewExtents = null;
        /// <summary>
        /// Tracks whether DirectX override rendering is off for this frame; connectMeshes and
        /// disconnectMeshes assert the opposite state, so callers flip it only after checking it.
        /// </summary>
        private bool meshesConnected = true; // used for frame override rendering
        private Object source; // source object of this visual (Part for example).
        private GeometryCanvas canvas; // canvas the frame is shown on (null once removed)
        private TransformXYZ transform; // placement in the parent (null => identity)

        /// <summary>
        /// Every DirectX call on this frame's handle goes through this context interface, taken
        /// from the canvas at construction.
        /// </summary>
        private DXUTILSLib.IDXContext dxContext;
        private FrameAdapter parent; // null if no parent
        /// <summary>
        /// Ordered children; each child's parent field points back here, and a connected parent
        /// gives each child one connection.
        /// </summary>
        private com.fenvovio.jgl.Sequence childFrames; // list of child frames (created lazily); null if no child frames
        /// <summary>
        /// Frames shown by this one without being its children; each of them lists this frame in
        /// its viewers set, so the two sets must be changed together.
        /// </summary>
        private com.fenvovio.jgl.HashSet visualFrames; // set of references to visual frames (created lazily); null if no visual frames
        private com.fenvovio.jgl.HashSet visualMeshes; // set of references to visual meshes (created lazily); null if no visual meshes
        /// <summary>
        /// The reverse links of visualFrames; onFrameRemove walks it to take this frame out of
        /// every viewer's visual frames.
        /// </summary>
        private com.fenvovio.jgl.HashSet viewers; // set of viewing frames (a frame that has this frame in its visualFrames set)
        internal com.renvonix.geometry.ILinePattern pattern = null; // description of dashes and gaps (LinePattern null => continuous)
        private double lineStyleScale = 1.0;
        private HatchPattern hatchPattern = null; // description of a hatch pattern (null => no hatch)
        private int penWidth = 1; // "pixel" width of the pen (used to connect LinePattern dashes).
        private double penWidthMM = 1.0; // penWidthMM is simply the DISPLAY setting for penWidth, in mm
        /// <summary>
        /// Raised by connect and lowered by disconnect: one for a connected parent, one for each
        /// connected viewer, and one for the root or for the connect done by remedialRender on an
        /// unconnected frame.
        /// </summary>
        private int connections; // # of connections ( >0 if included in at least one viewer's visual frames).
        private int color; // set initially from the DirectX frame's color
        private int ID; // set initially from the DirectX frame's AppData field
        private int handle; // DirectX frame handle
        private int defaultMeshID; // holder for default meshID if object determines proper initial value
        /// <summary>
        /// Bits from the OVERRIDE constants; while a bit is clear, the matching getter returns a
        /// default (null pattern, pen width 1, 0.0 mm) instead of the stored value.
        /// </summary>
        private int overrideMask; // contains the frame's current set of bit-settable overrides
        private bool zBufferOverride; // frame to be rendered with zBuffer test off?
        /// <summary>
        /// Set on this frame and every ancestor by invalidate; only validate clears it, and only on
        /// the frame it is called on.
        /// </summary>
        private bool invalid = false; // used for canvas refresh if a frame property changes
        private bool visible = true; // true = visible (will be painted), false = invisible
        private bool initialized = false; // initialized = true -> DX and canvas fields are set
        private bool skipPick = false; // when true, frame not checked for picks - used for "selected in assembly" frames
        /// <summary>
        /// While false, pick passes the incoming transform through unchanged and ignores this
        /// frame's own transform; setTransform and setRotation set it.
        /// </summary>
        private bool transformChanged = false; // indicate if we need to look at the transform when doing picks
        private bool requireRemedial = false; // true = always remedial - used for visual output
        /// <summary>
        /// Recorded by pick on a bounding-box hit; internalRemedialRender compares the newly
        /// composed transform against it to tell meshes whether their placement changed.
        /// </summary>
        private TransformXYZ lastVisualTransform = null; // tracks last visual transform for pick optimization

        /// <summary>
        /// These four statics carry progress state across the whole recursive remedialRender;
        /// remedialRender resets all of them after each pass, so only one pass with progress
        /// reporting can run at a time.
        /// </summary>
        private static int counter; // used to determine a discrete update to the status bar   
        private static int discreteStep; // steps which count at discrete points
        private static bool discreteStepChanged; // used in conjunction with discreteStep    
        private static int totalVisualMeshes; // number of total visuals meshes to update
        /// <summary>
        /// Local-space box; setBoundingBox also hands it to DirectX, and hitBoundingBox projects
        /// its corners to screen space.
        /// </summary>
        private ExtentXYZ boundingBox = null; // if not null, xyz1,2 forms a bounding box for the frame.
        private ExtentXYZ lastBoundingBox; // keeps track of the last bounding box values
        private ExtentUV lastViewExtents; // keeps track of the last view extents info for pick optimization
        /// <summary>
        /// These four hold the screen rectangle of the projected box, already widened by 4 pixels
        /// on each side, reused while box and view extents are unchanged.
        /// </summary>
        private int screenMinX; // keeps track of the last bounding box screen pt for pick optimization
        private int screenMinY; // keeps track of the last bounding box screen pt for pick optimization
        private int screenMaxX; // keeps track of the last bounding box screen pt for pick optimization
        private int screenMaxY; // keeps track of the last bounding box screen pt for pick optimization

        /// <summary>
        /// Set by the public pick to the camera position as a vector, reversed and scaled by 1.5.
        /// </summary>
        private static PointXYZ cameraWhileInPick = null;

        /// <summary>
        /// Equality rule for the lazily created hash sets; it calls Equals, which for frames
        /// compares DirectX handles.
        /// </summary>
        private static readonly com.fenvovio.jgl.BinaryPredicate xEqualTo = new EqualityPredicate();
        public FrameAdapter(GeometryCanvas canvas)
            : this(canvas, null, null)
        {
            
        }
        
        /// <summary>
        /// Creates a DirectX frame under the parent's handle (0 when there is no parent) and reads
        /// its ID and colour. If DirectX returns handle 0, the frame is not attached to the parent
        /// and initialized stays false, so onFrameRemove later does nothing.
        /// </summary>
        public FrameAdapter(GeometryCanvas canvas, Object source, FrameAdapter parent)
        {
            this.canvas = canvas;
            this.source = source;
            dxContext = canvas.getContext().getInterface();
            handle = canvas.getContext().createFrame(parent != null ? parent.getFrame() : 0);
            if (handle != 0) {
                ID = dxContext.getAppData(handle);
                color = dxContext.getFrameColor(handle);
                if (parent != null)
                    parent.internalAddChild(this);
                initialized = true;
            }
        }
        
        /// <summary>
        /// Leaves canvas, context and handle unset, so initialized stays false and none of the
        /// DirectX calls may be made on this instance.
        /// </summary>
        public FrameAdapter()
        {
        }
        
        public static FrameAdapter createNullFrame()
        {
            return new NullFrame();
        }

        /// <summary>
        /// The root is connected here once, which is what lets connect cascade to frames added
        /// under it later.
        /// </summary>
        public static FrameAdapter createRootFrame(GeometryCanvas canvas)
        {
            FrameAdapter rootFrame = new RootFrame(canvas);
            rootFrame.connect();
            return rootFrame;
        }

        public virtual Object getSource()
        {
            return source;
        }

        public virtual String getText()
        {
            // Keeps only the text after the last '.', so a dotted class name loses its prefix;
            // with no dot, lastIndexOf gives -1 and the whole string is kept.
            String fullname = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            String indexname = com.ms.vjsharp.lang.StringImpl.substring(fullname, com.ms.vjsharp.lang.StringImpl.lastIndexOf(fullname, ".") + 1);	// toss the package part off if it exists.
            return "Frame (" + indexname + ")<" + ID + ">:" + (source != null ? source.ToString() : "null") + " pattern override=" + (isLinePatternOverrideOn() ? "true" : "false") + (getLinePattern() != null ? getLinePattern().ToString() : "null");
        }

        public virtual void  updateSource()
        {
        }

        /// <summary>
        /// Dispatches by runtime type; a visual that is neither a frame nor a mesh adapter is
        /// ignored.
        /// </summary>
        public virtual void addVisual(IVisualAdapter visual)
        {
            if (visual is FrameAdapter)
                addVisualFrame((FrameAdapter) visual);
            if (visual is MeshAdapter)
                addVisualMesh((MeshAdapter) visual);
        }

        /// <summary>
        /// Adds the mesh without the default-ID rule and without invalidating; consolidateMeshes
        /// relies on this to register meshes DirectX has already placed.
        /// </summary>
        private void addVisualMeshAdapterOnly(MeshAdapter mesh)
        {
            if (visualMeshes == null)
                visualMeshes = new com.fenvovio.jgl.HashSet(xEqualTo, false, 3, 0.75f);
            visualMeshes.add(mesh);
        }

        /// <summary>
        /// Clears every override bit at once; it neither invalidates nor changes the DirectX
        /// override render state that setLinePattern manages.
        /// </summary>
        public virtual void clearOverrides()
        {
            overrideMask = 0;
        }

        public virtual void callRemoveOnAllChildren()
        {
            callRemoveOnAllChildren(false);
        }
        
        /// <summary>
        /// Direct children only: each child the predicate accepts (all when null) has its meshes
        /// released and is removed.
        /// </summary>
        public virtual void callRemoveAndReleaseMeshesOnAllChildren(com.fenvovio.jgl.UnaryPredicate childFramePredicate)
        {
            internalCallRemoveAndReleaseMeshesOnAllChildren(childFramePredicate, false);
        }
        
        /// <summary>
        /// Like the non-recursive form, but children the predicate rejects are searched in turn.
        /// </summary>
        public virtual void callRemoveAndReleaseMeshesOnAllChildrenRecursive(com.fenvovio.jgl.UnaryPredicate childFramePredicate)
        {
            internalCallRemoveAndReleaseMeshesOnAllChildren(childFramePredicate, true);
        }
        
        public void  clearRecursive()
        {
            clearRecursive(false, null);
        }
        
        public void  clearRecursive(bool deferComCalls)
        {
            clearRecursive(deferComCalls, null);
        }
        
        /// <summary>
        /// All three counts return 0 while the matching collection has not been created.
        /// </summary>
        public virtual int countChildren()
        {
            return childFrames != null ? childFrames.size() : 0;
        }
        
        public virtual int countVisualFrames()
        {
            return visualFrames != null ? visualFrames.size() : 0;
        }
        
        public virtual int countVisualMeshes()
        {
            return visualMeshes!=null? visualMeshes.size() : 0;
        }

        public virtual void dump()
        {
            java.lang.System.@out.println("Scene Graph Dump:");
            internalDump("");
        }

        /// <summary>
        /// Frames compare equal by DirectX handle, so two frames whose handles were released (both
        /// 0) are equal; GetHashCode returns the handle to stay consistent.
        /// </summary>
        public override bool Equals(Object other)
        {
            return (other is FrameAdapter) && handle == ((FrameAdapter) other).handle;
        }

        /// <summary>
        /// Requires at least one child, since childFrames is null until the first child is added.
        /// </summary>
        public virtual FrameAdapter getChild(int index)
        {
            return (FrameAdapter) childFrames.at(index);
        }
        
        /// <summary>
        /// Reads the colour from DirectX each time rather than from the cached color field.
        /// </summary>
        public virtual int getColor()
        {
            return dxContext.getFrameColor(handle);
        }
        
        public virtual int getDefaultMeshID()
        {
            return defaultMeshID;
        }
        
        public virtual int getFrame()
        {
            return handle;
        }
        
        public virtual HatchPattern getHatchPattern()
        {
            return hatchPattern;
        }

        /// <summary>
        /// Reads AppData from DirectX live; the ID field keeps the value read at construction and
        /// is what getText and debugGraph print.
        /// </summary>
        public virtual int getID()
        {
            return dxContext.getAppData(handle);
        }

        public virtual com.renvonix.geometry.ILinePattern getLinePattern()
        {
            return isLinePatternOverrideOn() ? pattern : null;
        }
        
        public virtual int getPenWidth()
        {
            return isPenWidthOverrideOn() ? penWidth : 1;
        }
        
        public virtual double getPenWidthMM()
        {
            return isPenWidthMMOverrideOn() ? penWidthMM : 0.0;
        }
        
        public virtual FrameAdapter getParent()
        {
            return this.parent;
        }

        public virtual com.fenvovio.jgl.Set getVisualMeshes()
        {
            return (visualMeshes != null) ? (com.fenvovio.jgl.Set)visualMeshes.MemberwiseClone() : null;
        }

        public virtual bool getVisible()
        {
            return visible;
        }

        public virtual com.fenvovio.jgl.HashSet getVisualFrames()
        {
            return visualFrames;
        }
        
        public virtual bool getZBufferOverride()
        {
            return zBufferOverride;
        }

        public override int GetHashCode()
        {
            return handle;
        }

        /// <summary>
        /// True only when colour, line scale, a non-null pattern and pen width all match; pattern
        /// override must be on, and the millimetre widths may differ by less than 0.01, so 0.35
        /// against 0.355 matches.
        /// </summary>
        public virtual bool hasLineStyle(com.renvonix.geometry.LineStyle lineStyle)
        {
            bool has = false;
            if (lineStyle == null)
                has = false;
            else
                has = (getColor() == lineStyle.getColor()) && (lineStyleScale == lineStyle.getLineScale()) && (getLinePattern() != null) && getLinePattern().Equals(lineStyle.getILinePattern()) && java.lang.Math.abs(getPenWidthMM() - lineStyle.getWeight()) < 0.01;
            return has;
        }

        /// <summary>
        /// Marks this frame and, through the recursion, every ancestor up to the root, so a refresh
        /// check at the top sees any change below.
        /// </summary>
        public virtual void invalidate()
        {
            invalid = true;
            if (parent != null)
                parent.invalidate();
        }

        public virtual bool isColorOverrideOn()
        {
            return ((overrideMask & OVERRIDE_COLOR) == OVERRIDE_COLOR) ? true : false;
        }
        
        public virtual bool isInvalid()
        {
            return invalid;
        }

        public virtual bool isLinePatternOverrideOn()
        {
            return isOverrideSet(OVERRIDE_LINEPATTERN);
        }

        public virtual bool isNull()
        {
            return false;
        }

        public virtual bool isPenWidthOverrideOn()
        {
            return isOverrideSet(OVERRIDE_PENWIDTH);
        }

        public virtual bool isPenWidthMMOverrideOn()
        {
            return isOverrideSet(OVERRIDE_PENWIDTHMM);
        }
        
        /// <summary>
        /// The constructor attaches the child through internalAddChild; the canvas then places it
        /// relative to this frame.
        /// </summary>
        public virtual FrameAdapter newChild()
        {
            FrameAdapter result = new FrameAdapter(canvas, null, this);
            canvas.updateVisualPlacement(result, this);
            invalidate();
            return result;
        }

        /// <summary>
        /// Anchors at the bitmap centre by integer division: a 64 by 32 bitmap gets anchor (32,
        /// 16), and an odd width of 5 gives 2.
        /// </summary>
        public virtual MeshAdapter newDecalMesh(Bitmap bitmap)
        {
            Point size = bitmap.getSize();
            return newDecalMesh(bitmap, size.x / 2, size.y / 2);
        }
        
        /// <summary>
        /// The canvas builds the mesh for this frame's source; when it returns null, nothing is
        /// added and the null is passed back.
        /// </summary>
        public virtual MeshAdapter newDecalMesh(Bitmap bitmap, int anchorX, int anchorY)
        {
            MeshAdapter mesh = canvas.newDecalMeshAdapter(getSource(), bitmap, anchorX, anchorY);
            if (mesh != null) {
                addVisualMesh(mesh);
                invalidate();
            }
            return mesh;
        }
        
        public virtual MeshAdapter newDecalMesh(Bitmap bitmap, ExtentUV extents)
        {
            MeshAdapter mesh = canvas.newDecalMeshAdapter(getSource(), bitmap, extents);
            if (mesh != null) {
                addVisualMesh(mesh);
                invalidate();
            }
            return mesh;
        }
        
        public virtual MeshAdapter newPreloadedBillboardMesh(int imageID, int anchorX, int anchorY)
        {
            MeshAdapter mesh = canvas.newPreloadedBillboardMeshAdapter(getSource(), imageID, anchorX, anchorY);
            if (mesh != null)
            {
                addVisualMesh(mesh);
                invalidate();
            }
            return mesh;
        }
        
        public virtual MeshAdapter newDotMesh(com.renvonix.utils.IMeshProducer producer)
        {
            MeshAdapter mesh = canvas.newDotMeshAdapter(getSource(), producer);
            if (mesh != null) {
                addVisualMesh(mesh);
                invalidate();
            }
            return mesh;
        }
        
        public virtual MeshAdapter newGrillMesh(GridUV grid)
        {
            MeshAdapter mesh = canvas.newGrillMeshAdapter(getSource(), grid);
            if (mesh != null)
            {
                addVisualMesh(mesh);
                invalidate();
            }
            return mesh;
        }
        
        public virtual MeshAdapter newSolidMesh(com.renvonix.utils.IMeshProducer producer)
        {
            MeshAdapter mesh = canvas.newSolidMeshAdapter(getSource(), producer);
            if (mesh != null) {
                addVisualMesh(mesh);
                invalidate();
            }
            return mesh;
        }
        
        public virtual MeshAdapter newWireMesh(com.renvonix.utils.IMeshProducer producer)
        {
            return newWireMesh(producer, false);
        }
        /// <summary>
        /// The flag is set on the mesh after it has been added, and before invalidate runs.
        /// </summary>
        public virtual MeshAdapter newWireMesh(com.renvonix.utils.IMeshProducer producer, bool possiblyRemedial)
        {
            MeshAdapter mesh = canvas.newWireMeshAdapter(getSource(), producer);
            if (mesh != null) {
                addVisualMesh(mesh);
                mesh.setPossiblyRemedial(possiblyRemedial);
                invalidate();
            }
            return mesh;
        }
        
        /// <summary>
        /// Uses the same canvas factory as newWireMesh; the only difference is that
        /// possiblyRemedial is left untouched.
        /// </summary>
        public virtual MeshAdapter newHatchMesh(com.renvonix.utils.IMeshProducer producer)
        {
            MeshAdapter mesh = canvas.newWireMeshAdapter(getSource(), producer);
            if (mesh != null)
            {
                addVisualMesh(mesh);
                invalidate();
            }
            return mesh;
        }
        
        public virtual Point planeToScreen(PointUV point)
        {
            return canvas.worldToScreen(planeToWorld(point));
        }

        /// <summary>
        /// The planar point is lifted to 3D with asXYZ and then carried through this frame's
        /// transform and each ancestor's.
        /// </summary>
        public virtual PointXYZ planeToWorld(PointUV planarPoint)
        {
            FrameAdapter _this = this;
            return _this.getWorldTransform().transform(planarPoint.asXYZ());
        }
        
        public void  release()
        {
            onFrameRelease(false);
        }
        
        public void  release(bool deferComCalls)
        {
            onFrameRelease(deferComCalls);
        }
        
        /// <summary>
        /// Gives up the DirectX frame handle: at once, or queued on the canvas when COM calls are
        /// deferred.
        /// </summary>
        public virtual void onFrameRelease(bool deferComCalls)
        {
            // Zeroing the handle makes a second release do nothing; the deferred path hands the
            // handle to the canvas to release later instead of calling DirectX now.
            if (handle != 0)
            {
                if (deferComCalls)
                    canvas.releaseDirectXHandle(handle);
                else
                    dxContext.releaseHandle(handle);
                handle = 0;
            }
        }
        
        /// <summary>
        /// Returns one entry per mesh hit, each a sequence of the frames from this one down, then
        /// the mesh, a pair of world hit point and ignore-Z flag, and the front tolerance.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence pick(int viewport, int x, int y)
        {
            FrameAdapter _this = this;
            com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
            RayXYZ ray = canvas.getSelectionRay(x, y);

            double frontCheck, backCheck;
            PointUV p = canvas.getFrontPoint(x, y);
            // The tolerance is the front-plane distance between the pick pixel and the pixel 4
            // rows below, so a 4-pixel slop is expressed in plane units; the back tolerance uses
            // the same value.
            frontCheck = p.distance(canvas.getFrontPoint(x, y + 4));
            backCheck = frontCheck;

            // Both statics must be set before the walk starts because the recursive pick and
            // hitBoundingBox read them.
            currentViewExtents = canvas.getViewportExtents();
            cameraWhileInPick = canvas.getCameraPosition().asVector().reverse().scale(1.5).asPoint();

            // The walk starts from the identity transform with z testing honoured and an empty
            // path, which each level pushes onto and pops.
            _this.pick(result, new com.fenvovio.jgl.Array(), viewport, TransformXYZ.IDENTITY_TRANSFORM, false, x, y, ray, frontCheck, backCheck);

            return result;
        }

        public virtual void remedialRender()
        {
            remedialRender(false, true, true);
        }
        
        public virtual void remedialRender(bool forceUpdate, bool remedialEnabled, bool renderOffscreenLines)
        {
            remedialRender(forceUpdate, remedialEnabled, renderOffscreenLines, null);
        
        }
        /// <summary>
        /// Starts the recursive render with this frame's colour, pen width 1, millimetre width,
        /// pattern and scale; an unconnected frame is connected first, and the mesh total is only
        /// counted when progress is reported, since only the progress steps use it.
        /// </summary>
        public virtual void remedialRender(bool forceUpdate, bool remedialEnabled, bool renderOffscreenLines, IBusyBodyContextObject busyBodyContextObj)
        {
            FrameAdapter _this = this;
            if (connections == 0) _this.connect();
            if (busyBodyContextObj != null)
                countTotalVisualMeshes(remedialEnabled, requireRemedial, getLinePattern());
            _this.internalRemedialRender(TransformXYZ.IDENTITY_TRANSFORM, color, 1, penWidthMM, getLinePattern(), lineStyleScale, forceUpdate, remedialEnabled, renderOffscreenLines, busyBodyContextObj);
            // Clears the shared progress state so the next pass starts from zero.
            counter = 0;
            discreteStep = 0;
            totalVisualMeshes = 0;
            discreteStepChanged = false;
        }
        
        public void  remove()
        {
            onFrameRemove(false);
        }
        
        public void  remove(bool deferComCalls)
        {
            onFrameRemove(deferComCalls);
        }

        /// <summary>
        /// Teardown order matters: children are detached, visuals released, then this frame leaves
        /// its parent and every viewer, and its canvas mapping is dropped. The handle is released
        /// while canvas is still set, because the deferred path queues it on the canvas; canvas is
        /// cleared only afterwards.
        /// </summary>
        public virtual void onFrameRemove(bool deferComCalls)
        {
            if (initialized)
            {
                removeAllChildren(deferComCalls);
                childFrames = null;
                removeAllVisuals(deferComCalls);
                visualFrames = null;
                if (parent != null)
                    parent.removeChild(this);
                parent = null;
                if (viewers != null)
                {
                    com.fenvovio.jgl.ForwardIterator iter = viewers.start();
                    while (!iter.atEnd())
                        ((FrameAdapter)iter.nextElement()).removeVisualFrame(this);
                }
                viewers = null;
                if (canvas != null)
                    canvas.removeVisualMapping(this);
                release(deferComCalls);
                canvas = null;
                initialized = false;
            }
        }

        public void  removeAllChildren()
        {
            removeAllChildren(false);
        }
        
        /// <summary>
        /// Takes every child frame off this frame. The children stay, as the visual frames that
        /// removeAllVisuals lets go of, to be attached again (a pooled substitute frame, a frame
        /// that FrameBuilder finds for its object); callRemoveOnAllChildren removes them.
        /// </summary>
        public void  removeAllChildren(bool deferComCalls)
        {
            if (childFrames == null)
                return;
            object[] children = childSnapshot();
            for (int i = 0; i < children.Length; i++)
                removeChild((FrameAdapter)children[i], deferComCalls);
        }
        
        /// <summary>The child frames as they stand, so children can be removed while walking them.</summary>
        private object[] childSnapshot()
        {
            object[] children = new object[childFrames.size()];
            for (int i = 0; i < children.Length; i++)
                children[i] = childFrames.at(i);
            return children;
        }
        
        /// <summary>
        /// Each child runs its own full removal, which also takes it out of childFrames through its
        /// parent link, hence the snapshot.
        /// </summary>
        public virtual void callRemoveOnAllChildren(bool deferComCalls)
        {
            if (childFrames == null)
                return;
            object[] children = childSnapshot();
            for (int i = 0; i < children.Length; i++)
                ((FrameAdapter)children[i]).remove(deferComCalls);
        }
        
        /// <summary>
        /// Releases the meshes of, and removes, each child the predicate accepts (all when it is
        /// null); when recursive, the children it rejects are searched the same way.
        /// </summary>
        private void internalCallRemoveAndReleaseMeshesOnAllChildren(com.fenvovio.jgl.UnaryPredicate childFramePredicate, bool recursive)
        {
            if (childFrames == null)
                return;
            object[] children = childSnapshot();
            for (int i = 0; i < children.Length; i++)
            {
                FrameAdapter child = (FrameAdapter)children[i];
                // A null predicate accepts every child.
                if (childFramePredicate == null || childFramePredicate.execute(child))
                {
                    child.releaseAllMeshes();
                    child.remove();
                }
                else if (recursive)
                    child.internalCallRemoveAndReleaseMeshesOnAllChildren(childFramePredicate, true);
            }
        }
        
        /// <summary>
        /// Empties the subtree below this frame, which stays: its visuals go, and each child the
        /// predicate accepts (all when it is null) is removed while the others are cleared in turn.
        /// </summary>
        public void  clearRecursive(bool deferComCalls, com.fenvovio.jgl.UnaryPredicate childFramePredicate)
        {
            // This frame's own meshes and visual frames go first, before any child is touched.
            removeAllVisuals(deferComCalls);
            if (childFrames == null)
                return;
            object[] children = childSnapshot();
            for (int i = 0; i < children.Length; i++)
            {
                FrameAdapter child = (FrameAdapter)children[i];
                if (childFramePredicate == null || childFramePredicate.execute(child))
                    child.remove(deferComCalls);
                else
                    child.clearRecursive(deferComCalls, childFramePredicate);
            }
        }
        
        /// <summary>
        /// Releases every visual mesh of this frame and drops it from the canvas's mapping.
        /// </summary>
        public void  releaseAllMeshes(bool deferComCalls)
        {
            if (visualMeshes == null)
                return;
            com.fenvovio.jgl.ForwardIterator iter = visualMeshes.start();
            while (!iter.atEnd())
            {
                MeshAdapter mesh = (MeshAdapter)iter.nextElement();
                if (canvas != null)
                    canvas.removeVisualMapping(mesh);
                mesh.release(deferComCalls);
            }
            visualMeshes = null;
            invalidate();
        }
        
        public void  removeAllVisuals(bool deferComCalls)
        {
            removeAllVisualsAndReturnFrames(deferComCalls);
        }
        
        /// <summary>
        /// Releases the visual meshes and lets go of the visual frames, which are returned so a
        /// caller can show them elsewhere; null when there were none.
        /// </summary>
        public com.fenvovio.jgl.HashSet removeAllVisualsAndReturnFrames(bool deferComCalls)
        {
            releaseAllMeshes(deferComCalls);
            com.fenvovio.jgl.HashSet frames = visualFrames;
            visualFrames = null;
            if (frames != null)
            {
                com.fenvovio.jgl.ForwardIterator iter = frames.start();
                while (!iter.atEnd())
                    ((FrameAdapter)iter.nextElement()).removeViewer(this);
                invalidate();
            }
            return frames;
        }
        
        /// <summary>
        /// Does nothing unless the child is in the list; setParent(null) then disconnects the child
        /// if this frame was connected.
        /// </summary>
        public void  removeChild(FrameAdapter child, bool deferComCalls)
        {
            if (childFrames == null || !childFrames.contains(child))
                return;
            childFrames.remove(child);
            child.setParent(null);
            invalidate();
        }
        
        /// <summary>
        /// Unlinks both directions: the frame leaves visualFrames and this frame leaves its
        /// viewers, which may lower its connection count.
        /// </summary>
        public void  removeVisualFrame(FrameAdapter visual, bool deferComCalls)
        {
            if (visualFrames == null || visualFrames.count(visual) == 0)
                return;
            visualFrames.remove(visual);
            visual.removeViewer(this);
            invalidate();
        }
        
        /// <summary>
        /// Unlike removeVisualFrame, the mesh is also released after its canvas mapping is dropped.
        /// </summary>
        public void  removeVisualMesh(MeshAdapter visual, bool deferComCalls)
        {
            if (visualMeshes == null || visualMeshes.count(visual) == 0)
                return;
            visualMeshes.remove(visual);
            if (canvas != null)
                canvas.removeVisualMapping(visual);
            visual.release(deferComCalls);
            invalidate();
        }
        
        public void  releaseAllMeshes() 
        {
            releaseAllMeshes(false);
        }
        
        public void  removeAllVisuals()
        {
            removeAllVisuals(false);
        }
        
        public com.fenvovio.jgl.HashSet removeAllVisualsAndReturnFrames()
        {
            return removeAllVisualsAndReturnFrames(false);
        }
        
        public void  removeChild(FrameAdapter child)
        {
            removeChild(child, false);
        }
        
        public void  removeVisualFrame(FrameAdapter visual)
        {
            removeVisualFrame(visual, false);
        }
        
        public void  removeVisualMesh(MeshAdapter visual)
        {
            removeVisualMesh(visual, false);
        }
        
        /// <summary>The colour (ARGB) the hidden edges of this frame are drawn in, when hidden lines are drawn.</summary>
        private int hiddenEdgeColor;

        public virtual void setHiddenEdgeColor(int argb)
        {
            hiddenEdgeColor = argb;
            invalidate();
        }

        public virtual int getHiddenEdgeColor()
        {
            return hiddenEdgeColor;
        }

        /// <summary>
        /// Skipped when there is no handle or the colour is unchanged; the assignment inside the
        /// call updates the cached field and DirectX together.
        /// </summary>
        public virtual void setColor(int color)
        {
            if (handle != 0 && this.color != color)
            {
                dxContext.setFrameColor(handle, this.color = color);
                invalidate();
            }
        }
        
        public virtual void setColorOverride(bool enable)
        {
            FrameAdapter _this = this;
            _this.setOverride(OVERRIDE_COLOR, enable);
            invalidate();
        }
        
        /// <summary>
        /// The frame's own colour is used instead of its meshes' colours, through the colour
        /// override.
        /// </summary>
        public virtual void setIgnoreMeshColors(bool ignore)
        {
            setColorOverride(ignore);
        }
        
        public virtual void setDefaultMeshID(int defaultMeshID)
        {
            this.defaultMeshID = defaultMeshID;
        }
        
        /// <summary>
        /// A dashed pattern turns on the pattern bit and DirectX override rendering; null or a
        /// continuous pattern turns both off. The meshesConnected checks keep connectMeshes and
        /// disconnectMeshes from tripping their asserts on a repeated call.
        /// </summary>
        public virtual void setLinePattern(com.renvonix.geometry.ILinePattern pattern)
        {
            FrameAdapter _this = this;
            if (pattern != null && !pattern.getIsContinuous())
            {
                _this.setOverride(OVERRIDE_LINEPATTERN, true);
                if (meshesConnected) _this.disconnectMeshes();
            }
            else
            {
                _this.setOverride(OVERRIDE_LINEPATTERN, false);
                if (!meshesConnected) _this.connectMeshes();
            }
            this.pattern = pattern;
            invalidate();
        }
        
        /// <summary>
        /// Colour and the colour override are always applied; z-buffer override, scale, pattern and
        /// millimetre width only when the pattern is dashed or the weight exceeds 0.000001. For
        /// example, a continuous style of weight 0 changes only the colour.
        /// </summary>
        public virtual void setLineStyle(com.renvonix.geometry.LineStyle lineStyle)
        {
            FrameAdapter _this = this;
            if (lineStyle != null)
            {
                _this.setColorOverride(true);                                                   
                _this.setColor(lineStyle.getColor());
                com.renvonix.geometry.ILinePattern iLine = lineStyle.getILinePattern();
                double width = lineStyle.getWeight();
                if ((iLine != null && !iLine.getIsContinuous()) || width > 0.000001)
                {
                    _this.setZBufferOverride(true);
                    lineStyleScale = lineStyle.getLineScale();
                    _this.setLinePattern(iLine);
                    _this.setPenWidthMM(width);
                }
            }
            else
            {
                _this.setOverride(OVERRIDE_LINEPATTERN, true);
                _this.setPenWidth(1);
            }
        }
        
        public virtual void setHatchPattern(HatchPattern hatchPattern)
        {
            FrameAdapter _this = this;
            if (pattern != null)
            {
                this.hatchPattern = hatchPattern;
                if (meshesConnected)
                    _this.disconnectMeshes();
                invalidate();
            }
        }

        /// <summary>
        /// DirectX receives the upper corner before the lower one; passing null clears the local
        /// box, which makes hitBoundingBox accept every pick, but sends nothing to DirectX.
        /// </summary>
        public virtual void setBoundingBox(com.renvonix.geometry.ExtentXYZ boundingBox)
        {
            this.boundingBox = boundingBox;
            if (boundingBox != null)
                dxContext.setFrameBoundingBox(handle,
                    (float)boundingBox.upper.x, (float)boundingBox.upper.y, (float)boundingBox.upper.z,
                    (float)boundingBox.lower.x, (float)boundingBox.lower.y, (float)boundingBox.lower.z);
            invalidate();
        }

        /// <summary>
        /// Pixel and millimetre widths exclude each other: setting one clears the other's bit. The
        /// pixel width also goes straight to DirectX.
        /// </summary>
        public virtual void setPenWidth(int penWidth)
        {
            FrameAdapter _this = this;
            _this.setOverride(OVERRIDE_PENWIDTH, true);
            _this.setOverride(OVERRIDE_PENWIDTHMM, false);
            this.penWidth = penWidth;
            dxContext.frameSetLineWidth(handle, penWidth);
            invalidate();
        }
        
        /// <summary>
        /// DirectX gets -1 as its line width; the millimetre value is only turned into pixels by
        /// internalRemedialRender while printing.
        /// </summary>
        public virtual void setPenWidthMM(double penWidthMM)
        {
            FrameAdapter _this = this;
            _this.setOverride(OVERRIDE_PENWIDTHMM, true);
            _this.setOverride(OVERRIDE_PENWIDTH, false);
            dxContext.frameSetLineWidth(handle, -1);
            this.penWidthMM = penWidthMM;
            invalidate();
        }
        
        public virtual void setOverrideMask(int overrideMask)
        {
            this.overrideMask = overrideMask;
            invalidate();
        }
        
        public virtual void setReflectivity(int reflectivity)
        {
            dxContext.frameSetReflectivity(handle, reflectivity);
            invalidate();
        }
        
        public virtual void setRequireRemedial(bool requireRemedial)
        {
            this.requireRemedial = requireRemedial;
        }
        
        public virtual void setRotation(FrameAdapter refFrame, VectorXYZ refAxis, double theta)
        {
            setRotation(refAxis, theta);
        }

        /// <summary>
        /// Adds an axis rotation to the DirectX frame and sets transformChanged so pick takes the
        /// frame's transform into account.
        /// </summary>
        public virtual void setRotation(VectorXYZ refAxis, double theta)
        {
            dxContext.addFrameRotation(handle, (int)DXUTILSLib.RotationDXTypeConstants.RotationAxisDX, refAxis.x, refAxis.y, refAxis.z, theta);
            invalidate();
            transformChanged = true;
        }
        
        public virtual void setSkipPick(bool skipPick)
        {
            this.skipPick = skipPick;
        }
        
        public virtual void setTexture(Bitmap bitmap)
        {
            dxContext.setTexture(handle, bitmap != null ? bitmap.getHandle() : 0);
            invalidate();
        }
        
        /// <summary>
        /// DirectX is called only when visibility actually changes, and no invalidate follows.
        /// </summary>
        public virtual void setVisible(bool visible)
        {
            if (this.visible != visible)
                dxContext.setVisible(handle, this.visible = visible);
        }
        
        /// <summary>
        /// True selects AlwaysZBufferDX and false NoZBufferDX; pick also reads this flag, and once
        /// it is set on a frame, ignore-Z holds for that frame's whole subtree.
        /// </summary>
        public virtual void setZBufferOverride(bool enable)
        {
            if (enable != getZBufferOverride())
            {
                zBufferOverride = enable;
                dxContext.setFrameZBufferMode(handle, !enable ? DXUTILSLib.ZBufferDXTypeConstants.NoZBufferDX : DXUTILSLib.ZBufferDXTypeConstants.AlwaysZBufferDX);
                invalidate();
            }
        }

        public virtual void setContentType(int contentType)
        {
            dxContext.setFrameContentType(handle, contentType);
            invalidate();
        }

        public override String ToString()
        {
            return getText();
        }
        

        public virtual void updateSource(bool invisible)
        {
        }

        public virtual void updateVisualPlacement(FrameAdapter visual)
        {
            canvas.updateVisualPlacement(visual, this);
        }

        /// <summary>
        /// Clears only this frame; ancestors invalidated through it stay invalid until validated
        /// themselves.
        /// </summary>
        public virtual void validate()
        {
            invalid = false;
        }

        public virtual GeometryCanvas getCanvas()
        {
            return canvas;
        }

        public virtual void onConnect()
        {
        }

        public virtual void onDisconnect()
        {
            onDisconnect(false);
        }
        
        public virtual void onDisconnect(bool deferComCalls)
        {
        }
        
        /// <summary>
        /// A viewer that is already connected gives this frame one more connection, which
        /// removeViewer takes back.
        /// </summary>
        private void addViewer(FrameAdapter viewer)
        {
            FrameAdapter _this = this;
            if (viewers == null)
                viewers = new com.fenvovio.jgl.HashSet(xEqualTo, false, 3, 0.75f);
            viewers.add(viewer);
            if (viewer.connections > 0)
                _this.connect();
        }
        
        /// <summary>
        /// Only the move from zero to one does work: onConnect runs first, then each child and
        /// visual frame gains one connection. A child of a connected root that is also shown by one
        /// connected viewer ends at 2 and needs both links cut to reach 0.
        /// </summary>
        private void connect()
        {
            if (connections++ == 0)
            {
                onConnect();
                if (childFrames != null)
                {
                    com.fenvovio.jgl.ForwardIterator iter = childFrames.start();
                    while (!iter.atEnd())
                        ((FrameAdapter)iter.nextElement()).connect();
                }
                if (visualFrames != null)
                {
                    com.fenvovio.jgl.ForwardIterator iter = visualFrames.start();
                    while (!iter.atEnd())
                        ((FrameAdapter)iter.nextElement()).connect();
                }
            }
        }

        /// <summary>
        /// DirectX merges this frame's meshes into the destination frame and fills meshIDs; each ID
        /// then gets its visual from the canvas and is added to the destination without the
        /// default-ID rule or invalidation.
        /// </summary>
        public virtual void consolidateMeshes(FrameAdapter destinationFrame)
        {
            System.Array meshIDs = new int[0];
            dxContext.consolidateFrameMeshes(handle, destinationFrame.handle, getCanvas().getViewportHandle(), 1000, ref meshIDs);
            foreach(int meshID in meshIDs)
            {
                IVisualAdapter visual = canvas.forceVisualForObject(new ConsolidatedMeshIdentifier(meshID));
                destinationFrame.addVisualMeshAdapterOnly((MeshAdapter) visual);
            }
        }

        /// <summary>
        /// Turns DirectX override rendering off again; it must only follow disconnectMeshes.
        /// </summary>
        private void connectMeshes()
        {
            ErrorHandling.assert(meshesConnected != true);
            meshesConnected = true;
            dxContext.frameSetOverrideRender(handle, false);
        }

        /// <summary>
        /// Mirrors connect in reverse: when the count drops to zero, children and visual frames
        /// lose their connection before onDisconnect runs on this frame.
        /// </summary>
        private void disconnect()
        {
            if (--connections == 0)
            {
                if (childFrames != null)
                {
                    com.fenvovio.jgl.ForwardIterator iter = childFrames.start();
                    while (!iter.atEnd())
                        ((FrameAdapter)iter.nextElement()).disconnect();
                }
                if (visualFrames != null)
                {
                    com.fenvovio.jgl.ForwardIterator iter = visualFrames.start();
                    while (!iter.atEnd())
                        ((FrameAdapter)iter.nextElement()).disconnect();
                }
                onDisconnect();
            }
        }

        /// <summary>
        /// Turns DirectX override rendering on so the frame's dashed pattern is drawn; it must only
        /// be called while the meshes are connected.
        /// </summary>
        private void disconnectMeshes()
        {
            ErrorHandling.assert(meshesConnected == true);
            meshesConnected = false;
            dxContext.frameSetOverrideRender(handle, true);
        }

        /// <summary>
        /// A frame with no usable box, or no transform, counts as hit everywhere. Otherwise the box
        /// corners are projected, their screen minimum and maximum taken, and the rectangle widened
        /// by 4 pixels; a point must fall strictly inside. If corners span x from 100 to 140, the
        /// stored bounds are 96 and 144, so x from 97 to 143 hits.
        /// </summary>
        private bool hitBoundingBox(int pickX, int pickY, TransformXYZ visualTransform, bool recompute)
        {
            // Check to see if we have a bounding box first, if we do then we want to put the "do not check for picks" stuff here

            // In this function we consider two things:
            //  -  whether or not the bounding box is being viewed from a different point or zoom level than previously (recompute = true means we always check, false means only if needed)
            //  -  the fact that this function causes recompute 8 times, so only do it once and cache the results

            if (boundingBox == null || boundingBox.isEmpty() || visualTransform == null)
                return true;

            // The box is compared by reference, so replacing it with an equal new object still
            // refreshes the cache; pick always passes true, so it recomputes on every call.
            if (recompute || boundingBox != lastBoundingBox || lastViewExtents == null || ! lastViewExtents.Equals(currentViewExtents))
            {
                lastBoundingBox = boundingBox;
                lastViewExtents = currentViewExtents;

                PointXYZ[] corners = boundingBox.getCorners();
                Point p = canvas.worldToScreen(visualTransform.transform(corners[0]));
                screenMinX = p.x;
                screenMaxX = p.x;
                screenMinY = p.y;
                screenMaxY = p.y;
                for (int i = 1; i < corners.Length; i++)
                {
                    p = canvas.worldToScreen(visualTransform.transform(corners[i]));
                    if (screenMinX > p.x)
                        screenMinX = p.x;
                    if (screenMaxX < p.x)
                        screenMaxX = p.x;
                    if (screenMinY > p.y)
                        screenMinY = p.y;
                    if (screenMaxY < p.y)
                        screenMaxY = p.y;
                }
                screenMinX -= 4;
                screenMaxX += 4;
                screenMinY -= 4;
                screenMaxY += 4;
            }

            return pickX > screenMinX && pickX < screenMaxX && pickY > screenMinY && pickY < screenMaxY;
        }

        // Must be modified when backing changes (see code in remove and addVisual*)
        private void internalAddChild(FrameAdapter child)
        {
            // The list is created holding the first child; later children are appended.
            if (childFrames == null)
                childFrames = new com.fenvovio.jgl.SList(1, child);
            else
                childFrames.add(child);
            // setParent connects the child when this frame is already connected.
            child.setParent(this);
            invalidate();
        }

        public virtual void addChild(FrameAdapter child)
        {
            internalAddChild(child);
        }

        /// <summary>
        /// addViewer records the reverse link and may connect the visual frame.
        /// </summary>
        public virtual void addVisualFrame(FrameAdapter visual)
        {
            if (visualFrames == null)
                visualFrames = new com.fenvovio.jgl.HashSet(xEqualTo, false, 3, 0.75f);
            visualFrames.add(visual);
            visual.addViewer(this);
            invalidate();
        }

        // A mesh without an ID of its own takes the frame's default one (its pick priority).
        public virtual void addVisualMesh(MeshAdapter mesh)
        {
            if (mesh.getID() == 0)
                mesh.setID(defaultMeshID);
            addVisualMeshAdapterOnly(mesh);
            invalidate();
        }

        // The frame's placement in its parent; picks apply it once transformChanged is set.
        public virtual TransformXYZ getTransform()
        {
            return transform != null ? transform : TransformXYZ.IDENTITY_TRANSFORM;
        }

        public virtual void setTransform(TransformXYZ transform)
        {
            this.transform = transform;
            transformChanged = true;
            invalidate();
        }

        // The given transform is applied to points before the frame's current one.
        public virtual void addTransformBefore(TransformXYZ before)
        {
            setTransform(before.multiply(getTransform()));
        }

        // The given transform is applied to points after the frame's current one.
        public virtual void addTransformAfter(TransformXYZ after)
        {
            setTransform(getTransform().multiply(after));
        }

        // The frame's own transform followed by those of its parents up to the root.
        public virtual TransformXYZ getWorldTransform()
        {
            TransformXYZ world = getTransform();
            for (FrameAdapter p = parent; p != null; p = p.parent)
                world = world.multiply(p.getTransform());
            return world;
        }

        /// <summary>
        /// parentLevel is raised on entry, so a levelLimit of 1 prints only this frame. Bits in
        /// contentBits pick what is shown: 1 handle, 4 identity hash, 256 ID, 1024 source, 16
        /// meshes listed, 4096 mesh count only, 32 visual frames, 64 children.
        /// </summary>
        public virtual void debugGraph(String prefix, int contentBits, int levelLimit, int parentLevel)
        {
            parentLevel += 1;
            if (parentLevel > levelLimit)
                return;
            if (prefix == null)
                prefix = "|";
            java.lang.System.@out.print(prefix + "-" + ApplicationContext.getShortClassName(this));
            if ((contentBits & 4) == 4)
                java.lang.System.@out.print(" IDHASH=" + java.lang.System.identityHashCode(this));
            if ((contentBits & 1) == 1)
                java.lang.System.@out.print(" HNDL=" + handle);
            if ((contentBits & 256) == 256)
                java.lang.System.@out.print(" ID=" + ID);
            java.lang.System.@out.println("");
            String newPrefix = prefix + " |";
            if ((contentBits & 1024) == 1024)
                java.lang.System.@out.println(newPrefix + "-source=" + ApplicationContext.getShortClassNameAndHash(source));
            if (((contentBits & 16) == 16) ||
                ((contentBits & 4096) == 4096))
            {
                int total = countVisualMeshes();
                java.lang.System.@out.println(newPrefix + "-visualMeshes:" + total);
                String newPrefix2 = newPrefix + " |";
                if (total > 0 && (contentBits & 16) == 16)
                {
                    java.util.Enumeration iter = visualMeshes.elements();
                    while (iter.hasMoreElements())
                    {
                        MeshAdapter mesh = (MeshAdapter) iter.nextElement();
                        mesh.debugGraph(newPrefix2, contentBits, levelLimit, parentLevel);
                    }
                }
            }
            if ((contentBits & 32) == 32)
            {
                int total = countVisualFrames();
                java.lang.System.@out.println(newPrefix + "-visualFrames:" + total);
                String newPrefix2 = newPrefix + " |";
                if (total > 0)
                {
                    java.util.Enumeration iter = visualFrames.elements();
                    while (iter.hasMoreElements())
                    {
                        FrameAdapter frame = (FrameAdapter) iter.nextElement();
                        frame.debugGraph(newPrefix2, contentBits, levelLimit, parentLevel);
                    }
                }
            }
            if ((contentBits & 64) == 64)
            {
                int total = countChildren();
                java.lang.System.@out.println(newPrefix + "-childFrames:" + total);
                String newPrefix2 = newPrefix + " |";
                if (total > 0)
                {
                    java.util.Enumeration iter = childFrames.elements();
                    while (iter.hasMoreElements())
                    {
                        FrameAdapter frame = (FrameAdapter) iter.nextElement();
                        frame.debugGraph(newPrefix2, contentBits, levelLimit, parentLevel);
                    }
                }
            }
        }

        /// <summary>
        /// Prints this frame's text immediately followed by the child count, then the visual frame
        /// and mesh counts, and recurses with a deeper "| " prefix; meshes are printed as leaves.
        /// </summary>
        public virtual void internalDump(String prefix)
        {
            java.lang.System.@out.println(prefix + this + (childFrames != null ? childFrames.size() : 0) + " " + (visualFrames != null ? visualFrames.size() : 0) + " " + (visualMeshes != null ? visualMeshes.size() : 0));
            prefix = prefix + "| ";
            if (childFrames != null)
            {
                com.fenvovio.jgl.ForwardIterator iter = childFrames.start();
                while (!iter.atEnd())
                    ((FrameAdapter)iter.nextElement()).internalDump(prefix);
            }
            if (visualFrames != null)
            {
                com.fenvovio.jgl.ForwardIterator iter = visualFrames.start();
                while (!iter.atEnd())
                    ((FrameAdapter)iter.nextElement()).internalDump(prefix);
            }
            if (visualMeshes != null)
            {
                com.fenvovio.jgl.ForwardIterator iter = visualMeshes.start();
                while (!iter.atEnd())
                    java.lang.System.@out.println(prefix + iter.nextElement());
            }
        }

        /// <summary>
        /// A frame with skipPick set prunes its whole subtree. currentPath is shared across the
        /// recursion, pushed on entry and popped on exit, so each hit stores a copy of it. Meshes
        /// are asked in frame-local terms: the ray goes through the inverse transform, the
        /// tolerances are scaled by its scaling part, and screen coordinates are made relative to
        /// the frame origin's screen point.
        /// </summary>
        private void pick(com.fenvovio.jgl.Sequence pickPaths, com.fenvovio.jgl.Sequence currentPath, int viewport, TransformXYZ transform, bool ignoreZ, int x, int y, RayXYZ ray, double frontCheck, double backCheck)
        {
            FrameAdapter _this = this;
            if (skipPick)                      
                return;

            currentPath.pushBack(this);

            bool empty = !(visualMeshes != null && visualMeshes.size() > 0);            
            ignoreZ |= getZBufferOverride();


            // combines transform we received (from top level transforms) with transform from this level
            TransformXYZ newTransform =
                (!transformChanged) ? transform : getTransform().multiply(transform);
                
            // The bounding-box test gates meshes, visual frames and children alike, so a miss
            // skips the entire subtree below this frame.
            if (_this.hitBoundingBox(x, y, newTransform, true))
            {
                lastVisualTransform = newTransform;
                if (!empty)
                {
                    // When the composed transform has no inverse, a warning is logged and the
                    // inverse of the incoming transform is used instead.
                    TransformXYZ inverse = newTransform.invert();
                    if (inverse == null)
                    {
                        ApplicationContext.log("WARNING: Invalid transform (|T| = 0) encountered.");
                        inverse = transform.invert();
                    }
                    double factor = inverse.scalingComponent();

                    double front = factor * frontCheck;
                    double back = factor * backCheck;                    
                    
                    RayXYZ newRay = ray.transform(inverse);
                    PointXYZ origin = newTransform.transform(PointXYZ.ORIGIN_XYZ);
                    Point p = canvas.worldToScreen(origin);                     
                    // For example, a pick at (300, 200) with the frame origin drawn at (250, 180)
                    // reaches the meshes as (50, 20).
                    int newX = x - p.x;
                    int newY = y - p.y;

                    com.fenvovio.jgl.ForwardIterator iter = visualMeshes.start();
                    while (!iter.atEnd())
                    {
                         
                        MeshAdapter mesh = (MeshAdapter)iter.nextElement();
                        PointXYZ point = mesh.pick(handle, viewport, newX, newY, newRay, front, back);
                        if (point != null)
                        {
                            // Each hit gets its own copy of the path, so later pushes and pops on
                            // currentPath do not change stored results.
                            com.fenvovio.jgl.Sequence copy = (com.fenvovio.jgl.Sequence)currentPath.MemberwiseClone();
                            copy.pushBack(mesh);
                            // The mesh returns a local point; it is carried back to world space
                            // before being stored.
                            point = newTransform.transform(point);
                            copy.pushBack(new com.fenvovio.jgl.Pair(point, new java.lang.Boolean(ignoreZ)));
                            copy.pushBack(new java.lang.Double(frontCheck));
                            pickPaths.add(copy);
                        }
                    }
                }
                // Visual frames and children receive the composed transform and the accumulated
                // ignore-Z flag, but the original screen point, ray and tolerances.
                if (visualFrames != null)
                {
                    com.fenvovio.jgl.ForwardIterator iter = visualFrames.start();
                    while (!iter.atEnd())
                        ((FrameAdapter)iter.nextElement()).pick(pickPaths, currentPath, viewport, newTransform, ignoreZ, x, y, ray, frontCheck, backCheck);
                }
                if (childFrames != null)
                {
                    com.fenvovio.jgl.ForwardIterator iter = childFrames.start();
                    while (!iter.atEnd())
                        ((FrameAdapter)iter.nextElement()).pick(pickPaths, currentPath, viewport, newTransform, ignoreZ, x, y, ray, frontCheck, backCheck);
                }
            }
            currentPath.popBack();
        }
        
        /// <summary>
        /// Walks the same graph as the render, adding a frame's mesh count when remedial drawing is
        /// enabled and the frame is marked remedial, has a pattern (its own or inherited) or
        /// consolidation is on; this fixes the total used for progress steps.
        /// </summary>
        public virtual void countTotalVisualMeshes(bool remedialEnabled, bool requireRemedial, com.renvonix.geometry.ILinePattern remedialPattern)
        {
            if (isLinePatternOverrideOn())
                remedialPattern = getLinePattern();
            if (visualMeshes != null && visualMeshes.size() > 0)
            {
                if (remedialEnabled)
                {
                    if (requireRemedial || remedialPattern != null || MeshAdapter.enableConsolidatedMeshes)
                        totalVisualMeshes += visualMeshes.size();
                }
            }
            if (visualFrames != null)
            {
                com.fenvovio.jgl.ForwardIterator iter = visualFrames.start();
                while (!iter.atEnd())
                {
                    ((FrameAdapter)iter.nextElement()).countTotalVisualMeshes(remedialEnabled, requireRemedial, remedialPattern);
                }
                    
            }
            if (childFrames != null)
            {
                com.fenvovio.jgl.ForwardIterator iter = childFrames.start();
                while (!iter.atEnd())
                    ((FrameAdapter)iter.nextElement()).countTotalVisualMeshes(remedialEnabled, requireRemedial, remedialPattern);
            }
        }
        // Must be modified when backing changes (see code in connectMeshes and disconnectMeshes)
        private void internalRemedialRender(TransformXYZ transform, int color, int penWidth, double penWidthMM, com.renvonix.geometry.ILinePattern remedialPattern, double remedialLineStyleScale, bool forceUpdate, bool remedialEnabled,  bool renderOffscreenLines, IBusyBodyContextObject busyBodyContextObj)
        {
            // An override on this frame replaces the inherited value for this frame and everything
            // beneath it.
            if (isColorOverrideOn())
                color = this.color;
            if (isLinePatternOverrideOn())
            {
                remedialPattern = getLinePattern();
                remedialLineStyleScale = lineStyleScale;
            }
            // While printing, the millimetre width is scaled by the print scale and kept at least
            // one pixel: 0.3 mm at scale 10 gives 3, and 0.02 mm gives 0.2, which is raised to 1.
            if (isPenWidthMMOverrideOn() && canvas.isPrinting())
            {
                penWidthMM = getPenWidthMM();
                double printScale = getCanvas().getPrintScale();

                // the printed pen width is never less than one pixel
                penWidth = java.lang.Math.max(com.ms.vjsharp.util.Utilities.doubleToInt(penWidthMM * printScale), 1);
            }
            // Checked after the millimetre case, so if both bits are set, the pixel width wins.
            if (isPenWidthOverrideOn())
                penWidth = getPenWidth();
            // Unlike pick, the frame's own transform is always composed here.
            TransformXYZ newTransform = getTransform().multiply(transform);
            bool transformIsDifferent;
            
            // A colour of 0 skips this frame's meshes but still descends into visual frames and
            // children.
            if (visualMeshes != null && color != 0 && visualMeshes.size() > 0)
            {
                if (requireRemedial || remedialPattern != null || MeshAdapter.enableConsolidatedMeshes)
                {
                    // Compared with the transform pick last recorded, so meshes can tell whether
                    // their screen placement moved.
                    bool b = newTransform.equalsFloatPrecision(lastVisualTransform);
                    transformIsDifferent = !b;



                    com.fenvovio.jgl.ForwardIterator iter = visualMeshes.start();
                    while (!iter.atEnd())
                    {
                        java.lang.Integer percComplete;
                        // The progress text is refreshed on the next mesh after a step change, not
                        // on the mesh that caused it.
                        if (busyBodyContextObj != null && discreteStepChanged)
                        {
                            percComplete = new java.lang.Integer(BusyBodyManager.getPercentConsumed(busyBodyContextObj));
                            BusyBodyManager.setProgressText(busyBodyContextObj, com.renvonix.executive.locale.LString.getLocalizedString("REDRAWING_VIEWS_PROGRESS", percComplete.ToString()));
                            discreteStepChanged = false;
                        }
                        MeshAdapter mesh = (MeshAdapter)iter.nextElement();
                        
                        // Second test here: ImageMeshAdapter could be !iffy, so always render it
                        if (remedialEnabled || mesh is ImageMeshAdapter)
                        mesh.remedialRender(newTransform, color, remedialPattern, remedialLineStyleScale, penWidth, forceUpdate, transformIsDifferent, renderOffscreenLines, busyBodyContextObj);
                        if (busyBodyContextObj != null)
                        {
                            counter++;
                            // Steps fall every tenth of the total, by integer division: with 95
                            // meshes the step size is 9, so steps trigger at counts 1, 10, 19 and
                            // so on; with fewer than 10 meshes the size is 0 and every mesh
                            // triggers one.
                            if (counter > (discreteStep * (totalVisualMeshes / 10)))
                            {
                                discreteStep += 1;
                                discreteStepChanged = true;
                                BusyBodyManager.consume(busyBodyContextObj);
                            }
                        }
                    }
                }
            }
            if (visualFrames != null)
            {
                com.fenvovio.jgl.ForwardIterator iter = visualFrames.start();
                while (!iter.atEnd())
                {
                    FrameAdapter frame = (FrameAdapter)iter.nextElement();
                    frame.internalRemedialRender(newTransform, color, penWidth, penWidthMM, remedialPattern, remedialLineStyleScale, forceUpdate, remedialEnabled, renderOffscreenLines, busyBodyContextObj);
                }
                
            }
            if (childFrames != null)
            {
                com.fenvovio.jgl.ForwardIterator iter = childFrames.start();
                while (!iter.atEnd())
                {
                    FrameAdapter frame = (FrameAdapter)iter.nextElement();
                    frame.internalRemedialRender(newTransform, color, penWidth, penWidthMM, remedialPattern, remedialLineStyleScale, forceUpdate, remedialEnabled, renderOffscreenLines, busyBodyContextObj);
                }
            }
        }
        
        /// <summary>
        /// All bits of the argument must be set, so OVERRIDE_RENDER tests true only when pattern,
        /// pixel width and millimetre width are all on.
        /// </summary>
        private bool isOverrideSet(int overrideBit)
        {
            return ((overrideMask & overrideBit) == overrideBit) ? true : false;
        }

        /// <summary>
        /// Requires viewers to exist; it takes back the connection addViewer gave when that viewer
        /// is connected.
        /// </summary>
        private void removeViewer(FrameAdapter viewer)
        {
            FrameAdapter _this = this;
            viewers.remove(viewer);
            if (viewer.connections > 0)
                _this.disconnect();
        }

        /// <summary>
        /// Exactly one of the old and new parent must be null: attaching needs a detached frame and
        /// detaching an attached one. The connection from the old parent is dropped before the
        /// switch and one from the new parent added after.
        /// </summary>
        private void setParent(FrameAdapter parent)
        {
            FrameAdapter _this = this;
            ErrorHandling.assert((this.parent == null) ^ (parent == null));
            if (this.parent != null && this.parent.connections > 0)
                _this.disconnect();
            this.parent = parent;
            if (this.parent != null && this.parent.connections > 0)
                _this.connect();
        }
        
        /// <summary>
        /// Clearing uses XOR only when the bits are all set, so it never turns a bit on; a
        /// multi-bit argument is only cleared when every bit in it is set.
        /// </summary>
        private void setOverride(int overrideBit, bool on)
        {
            if (on)
                overrideMask |= overrideBit;
            else if ((overrideMask & overrideBit) == overrideBit)
                overrideMask ^= overrideBit;
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            // base.MemberwiseClone gives a shallow copy, so the clone shares this frame's
            // collections, handle and context.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class EqualityPredicate : com.fenvovio.jgl.BinaryPredicate
        {
            /// <summary>
            /// Calls Equals on the first argument, which therefore must not be null.
            /// </summary>
            public virtual bool execute(Object first, Object second)
            {
                return first.Equals(second);
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class RootFrame : FrameAdapter
        {
            /// <summary>
            /// Attaches the child directly through the constructor, without the canvas placement
            /// update and invalidate that the base newChild performs.
            /// </summary>
            public override FrameAdapter newChild()
            {
                return new FrameAdapter(getCanvas(), null, this);
            }
            public RootFrame(GeometryCanvas canvas) : base(canvas)
            {
            }
        }
    }
}
