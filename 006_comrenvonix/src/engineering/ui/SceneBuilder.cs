/*
 * Builds and maintains the frame tree that a GeometryCanvas draws for an engineering scene, and
 * answers screen-point picks against it. The constructor creates background, scene and feedback
 * root frames, and the setup methods hang arrow, grid, highlight, rollover and preview frames
 * beneath them; those methods must run before any method that uses these frames. activate attaches
 * the roots to the canvas and registers nested factory sponsors, which build frame adapters for
 * participant arrows, dimensions, tagged fields, text notes and consolidated meshes; deactivate
 * reverses this. Picking goes through sortPick, which wraps each pick path with its camera
 * distance and filters it by selection bits. The findBest methods then fall back from overlays to
 * text, figures, hot spots, images and finally the whole scene. Grid settings flow from the user
 * profile through GridProfileObserver into updateGridOptions and updateGridDisplay.
 */
using System;

using com.renvonix.collaboration;

using com.renvonix.client;
using com.renvonix.engineering.client;

using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.utils;

using com.renvonix.ui.directX;

using com.fenvovio.jgl;
using com.renvonix.parametrics;

using Array = com.fenvovio.jgl.Array;
using Color = com.ms.wfc.ui.Color;

namespace com.renvonix.engineering.ui {

public partial class SceneBuilder : FrameBuilder {
    /// <summary>
    /// Color values shared by every SceneBuilder because they are static. setSchemeColors and
    /// setHighlightColor overwrite them, so a change made through one builder shows up in the color
    /// getters of all the others.
    /// </summary>
    public static int HIGHLIGHT_COLOR, GRID_COLOR, ROLLOVER_COLOR, PREVIEW_COLOR;
    // The visible span is divided by this to scale the participant arrows, so they keep one on-screen size.
    public const double ARROW_SCALE_FACTOR = 50;

    /// <summary>
    /// Supplies the user profile key, layer manager, unit options, distance factory and workspace
    /// properties used throughout. The nested sponsors and the profile observer also reach it
    /// through their builder reference.
    /// </summary>
    protected EngineeringContext context;
    private Profile userProfile;
    /// <summary>
    /// Fallback rotation centre used when no rotation object is set. The constructor sets it to the
    /// origin and setDefaultRotationPoint replaces null with the origin, so neither assignment
    /// leaves it null.
    /// </summary>
    private PointXYZ defaultRotationPoint;
    /// <summary>
    /// Either null or a PointXYZ, AxisXYZ or IPointProducerXYZ, as setRotationObject asserts;
    /// getRotationPoint turns it into a centre point.
    /// </summary>
    private Object rotationObject;
    /// <summary>
    /// Point on the geometry where the last successful path-based pick landed. findBestObject and
    /// findBestPickedObject reset it to null first, so it stays null when the winner came from a
    /// text, figure, hot spot or image search.
    /// </summary>
    private PointXYZ lastPickedPoint;
    /// <summary>
    /// Places the grid plane in model space. Grid points are computed in the XY plane carried by
    /// this transform and mapped back through it.
    /// </summary>
    private TransformXYZ gridTransform;
    private GridUV grid;
    private MeshAdapter gridMesh;
    /// <summary>
    /// gridEnabled gates updateGridDisplay entirely. gridVisible and gridSnapping are read from the
    /// profile in updateGridOptions; they decide whether a grill mesh is built and whether
    /// getGridPoint snaps.
    /// </summary>
    private bool gridEnabled;
    private bool gridSnapping;
    private bool gridVisible;
    private GridProfileObserver gridObserver;
    /// <summary>
    /// Bit mask tested against pick priorities and hot spot IDs; an entry passes when the bitwise
    /// AND of the two is positive. It starts at -1, all bits set, so any positive priority passes
    /// until setSelectionFilter narrows it.
    /// </summary>
    private int selectionFilter;
    private bool restrictPick;
    private bool activated;
    private bool arrowFrameVisible;
    /// <summary>
    /// Maps an arrow owner to the single arrow frame shown for that owner. addArrow creates the map
    /// lazily, so removeArrows does nothing before the first arrow has been added.
    /// </summary>
    private HashMap arrowMap;
    /// <summary>
    /// Pick points recorded by findObjectsAtLocation, keyed by picked object and cleared at the
    /// start of each such call; getPickedPointForObject reads them back.
    /// </summary>
    private HashMap pickPointsFromFind;
    private PickSortPredicate pickSortPredicate;
    private ArrowFrameSponsor arrowSponsor;
    private ConsolidatedMeshSponsor consolidatedMeshSponsor;
    private BlockDimensionSponsor blockDimensionSponsor;
    private DimensionUVSponsor dimensionSponsorUV;
    private DimensionXYZSponsor dimensionSponsorXYZ;
    private TaggedFieldInstanceSponsor taggedFieldInstanceSponsor;
    private TextNoteSponsor textNoteSponsor;
    private FrameAdapter backgroundFrame;
    private FrameAdapter sceneFrame;
    private FrameAdapter feedbackFrame;
    private FrameAdapter arrowFrame;
    private FrameAdapter gridFrame;
    private FrameAdapter previewFrame;
    private FrameAdapter highlightInPlaceSetFrame;
    private FrameAdapter highlightForegroundSetFrame;
    private FrameAdapter rolloverInPlaceSetFrame;
    private FrameAdapter rolloverForegroundSetFrame;
    /// <summary>
    /// Frame built for a ParticipantArrow. Its transform is rebuilt on every updateSource from the
    /// arrow's orientation, the arrow's interest point and the canvas's current visible span.
    /// </summary>
    private class ArrowFrameAdapter : FrameAdapter {

        public ArrowFrameAdapter(SceneBuilder sceneBuilder, GeometryCanvas canvas, ParticipantArrow arrow)
            : base(canvas, arrow, null) {
            bool isLocalArrow = Orb.getSingleton().getLocalPeerEndPoint().Equals(arrow.getOwner());

            // Add pick points here if you implement picking on the arrows...

            newSolidMesh(arrow.getMesh());
        }

        private FrameAdapter tailFrame;

        /// <summary>
        /// When a tail frame exists, its meshes are released and the frame is removed before the
        /// base removal runs. getHotspotFrame returns this same field, which is null otherwise.
        /// </summary>
        public override void onFrameRemove(bool deferComCalls) {
            if (tailFrame != null) {
                tailFrame.releaseAllMeshes(deferComCalls);
                tailFrame.remove(deferComCalls);
            }

            base.onFrameRemove(deferComCalls);
        }

        public override void updateSource() {
            base.updateSource();

                ParticipantArrow arrow = (ParticipantArrow)getSource();
                // Example: a visible span of 200 gives a scaling of 200 / 50 = 4. The arrow mesh
                // therefore grows and shrinks by the same ratio as the span.
                double scaling = getCanvas().getVisibleSpan() / SceneBuilder.ARROW_SCALE_FACTOR;
                TransformXYZ scale = TransformXYZ.newScale(scaling);
                TransformXYZ translate = TransformXYZ.newTranslation(arrow.getInterestPoint());
                // Combines the arrow's own orientation, that uniform scale and a translation to
                // its interest point, listed in that order, into one frame transform.
                setTransform(TransformXYZ.newConcatenation(new TransformXYZ[] { arrow.getOrientation(), scale, translate }));
        }

        public FrameAdapter getHotspotFrame() {
            return tailFrame;
        }
    }

    public class ArrowTailHandle
    {
        internal ParticipantArrow arrow;

        public ArrowTailHandle(SceneBuilder b, ParticipantArrow arrow) {
            this.arrow = arrow;
        }
    }

    private class GeometryPickPathData : PickData {

        /// <summary>
        /// Wraps one pick path for sorting. The picked object comes from findPickedObject. The
        /// camera distance is Double.MaxValue when the path asks to ignore distance, so that path
        /// compares as farther than any real hit.
        /// </summary>
        public GeometryPickPathData(SceneBuilder b, GeometryPickPath pickPath, PointXYZ cameraOrigin)
            : base(b.findPickedObject(pickPath),
                pickPath.getMeshID(),
                pickPath.getPickPoint(),
                pickPath.getIgnoreDistance() ? Double.MaxValue : cameraOrigin.distance(pickPath.getPickPoint()),
                pickPath.getPickThreshold()) {
        }
        /// <summary>
        /// Two entries are equal when they picked equal objects, whatever their mesh ID or pick
        /// point, so different paths that hit the same object compare as the same value.
        /// GetHashCode follows the same object.
        /// </summary>
        public override bool Equals(Object that) {
            return (that is GeometryPickPathData ? getPickedObject().Equals(((GeometryPickPathData)that).getPickedObject()) : false);
        }
        public override int GetHashCode() {
            object o = getPickedObject();
            // String picked objects are hashed with the J# library's string hash instead of the
            // .NET one; every other object uses its own GetHashCode.
            return ((o is String) ? (com.ms.vjsharp.lang.StringImpl.hashCode((string)o)) : (o.GetHashCode()));
        }
    }
    /**
    * A class that acts as an encapsulating "frame" for the Text Note
    * allowing it to be transformed and associated with a 2D element
    */
    private class TextNoteWrapper : FrameAdapter {
        /// <summary>
        /// Frame that carries a TextNote. The note is drawn by a text overlay created once in the
        /// constructor, so updateSource has nothing to rebuild, and removing the frame tears the
        /// overlay down.
        /// </summary>
        private TextNote note;
        private TextOverlayAdapter textOverlay;

        public TextNoteWrapper(SceneBuilder b, TextNote note)
            : this(b, b.getCanvas(), note) {
        }
        private TextNoteWrapper(SceneBuilder b, GeometryCanvas canvas, TextNote note)
            : base(canvas, note, null) {
            this.note = note;

            textOverlay = canvas.newTextOverlayForObject(note);
            updateSource();
        }
        public override void updateSource() {
        }

        public override void onFrameRemove(bool deferComCalls) {
            // The overlay is removed here, before the base removal. Both fields are then cleared,
            // so the wrapper holds no reference to the note or the overlay afterwards.
            textOverlay.remove();
            textOverlay = null;
            note = null;
            base.onFrameRemove(deferComCalls);
        }
    }

    /**
     * Orders pick data by distance from the camera; picks that lie within the
     * pick threshold of each other are ordered by priority instead.
     */
    public class PickSortPredicate : BinaryPredicate {
        public PickSortPredicate(SceneBuilder b) {
        }

        /// <summary>
        /// Ordering predicate for the OrderedSet built in sortPick. When the distances differ by
        /// less than the second entry's pick threshold and the priorities differ, the result is a
        /// priority comparison; otherwise it is a distance comparison. Example: distances 10 and
        /// 10.4, threshold 0.5, priorities 2 and 4. The gap of 0.4 is under 0.5, so the result is 2
        /// &gt; 4, which is false. With equal priorities the result is 10 &gt;= 10.4, also false.
        /// </summary>
        public virtual bool execute(Object first, Object second) {
            PickData firstData = (PickData)first;
            PickData secondData = (PickData)second;
            double firstDistance = firstData.getDistanceFromCamera();
            double secondDistance = secondData.getDistanceFromCamera();
            if ((Math.Abs(firstDistance - secondDistance) < secondData.getPickThreshold())
                && (firstData.getPriority() != secondData.getPriority())) {
                return firstData.getPriority() > secondData.getPriority();
            }
            return firstDistance >= secondDistance;
        }
    }

    /**
     * Listens to the user profile for unit and grid changes.
     */
    public class GridProfileObserver : java.util.Observer {
        private SceneBuilder sceneBuilder;

        public GridProfileObserver(SceneBuilder b) {
            sceneBuilder = b;
        }

        /// <summary>
        /// Acts only once the canvas window handle exists, and only for a Profile change carrying a
        /// NameValuePair. A change under the context's user profile key refreshes units and
        /// segments. A change named Grid passes its value, which must be a Profile, to
        /// updateGridOptions. enableGrid calls this method directly with a synthesized Grid pair to
        /// force a refresh.
        /// </summary>
        public virtual void update(java.util.Observable source, Object argument) {
            if (sceneBuilder.getCanvas().getHandleCreated() && (source is Profile) && (argument is NameValuePair)) {
                NameValuePair pair = (NameValuePair)argument;
                if (pair.getName().Equals(sceneBuilder.context.getUserProfileKey())) {
                    sceneBuilder.updateUnits();
                    sceneBuilder.updateSegmentsPerCircle();
                } else if (pair.getName().Equals("Grid")) {
                    sceneBuilder.updateGridOptions((Profile)pair.getValue());
                }
            }
        }
    }

    /// <summary>
    /// Registered with the canvas in activate. newInstance wraps each ParticipantArrow source in an
    /// ArrowFrameAdapter bound to this builder's canvas.
    /// </summary>
    public class ArrowFrameSponsor : FactorySponsor {
        private SceneBuilder sceneBuilder;

        public ArrowFrameSponsor(SceneBuilder b, java.lang.Class type)
            : base(type) {
            sceneBuilder = b;
        }

        public override Object newInstance(Object source) {
            return new ArrowFrameAdapter(sceneBuilder, sceneBuilder.getCanvas(), (ParticipantArrow)source);
        }
    }

    /// <summary>
    /// Builds consolidated mesh adapters through MeshAdapter's factory method rather than through a
    /// frame subclass; the source must be a ConsolidatedMeshIdentifier.
    /// </summary>
    public class ConsolidatedMeshSponsor : FactorySponsor {
        private SceneBuilder sceneBuilder;

        public ConsolidatedMeshSponsor(SceneBuilder b, java.lang.Class type)
            : base(type) {
            sceneBuilder = b;
        }

        public override Object newInstance(Object source) {
            return MeshAdapter.newConsolidatedMeshAdapter(sceneBuilder.getCanvas(), (ConsolidatedMeshIdentifier)source);
        }
    }

    /// <summary>
    /// Sponsor for IBlockDimension sources. The adapters it builds read text scale, colors, layers
    /// and unit options back through this sponsor's SceneBuilder.
    /// </summary>
    public class BlockDimensionSponsor : FactorySponsor {
        private SceneBuilder sceneBuilder;

        public BlockDimensionSponsor(SceneBuilder b, java.lang.Class type)
            : base(type) {
            sceneBuilder = b;
        }

        public override Object newInstance(Object source) {
            return new BlockDimensionFrameAdapter(this, sceneBuilder.getCanvas(), source, null);
        }

        /// <summary>
        /// Caches the DimensionUV taken from its IBlockDimension source. getDimension fills the
        /// cache on first use, while updateSource always fetches it again, so a changed source is
        /// picked up on each update.
        /// </summary>
        public class BlockDimensionFrameAdapter : DecalDimensionFrameAdapter {
            private BlockDimensionSponsor sponsor;
            private DimensionUV dimension;

            public BlockDimensionFrameAdapter(BlockDimensionSponsor b, GeometryCanvas canvas, Object source, FrameAdapter parent)
                : base(canvas, source, parent) {
                sponsor = b;
            }

            public override double getDimensionTextScaleFactor() {
                return sponsor.sceneBuilder.getSceneTextScaleFactor();
            }

            public override DimensionUV getDimension() {
                // The field must be assigned before getParameterString runs, because that method
                // reads the measurement annotation from this field.
                if (dimension == null) {
                    IBlockDimension blockDimension = (IBlockDimension)getSource();
                    dimension = blockDimension.getDimension();
                    dimension.setParameterString(getParameterString());
                }
                return dimension;
            }

            public override int getDimensionTextColor() {
                // When the dimension has header properties, uses the color of the line style they
                // resolve through the context's layer manager; otherwise uses the scheme's
                // dimension color.
                EntityHeaderProperties properties = getDimension().getHeaderProperties();
                if (properties != null) {
                    return properties.getLineStyle(sponsor.sceneBuilder.context.getLayerManager()).getColor();
                }
                return sponsor.sceneBuilder.getDimensionColor();
            }

            public override void updateSource() {
                IBlockDimension blockDimension = (IBlockDimension)getSource();
                // Refetching before the base update keeps the field and its parameter label
                // current when base.updateSource runs.
                dimension = blockDimension.getDimension();
                dimension.setParameterString(getParameterString());
                setForDrawings(sponsor.sceneBuilder.isForDrawings());
                base.updateSource();
            }

            /// <summary>
            /// Builds the name=expression label, and returns null when unit options hide equations
            /// or the block dimension has no parameter. The expression is tried in order: the
            /// displayable equation if the parameter has one, then the user expression, then the
            /// measurement's display string. Example: a parameter named Width with no equation and
            /// a display string of 2.5 yields Width=2.5.
            /// </summary>
            private String getParameterString() {
                IBlockDimension blockDimension = (IBlockDimension)getSource();
                bool showEquations = sponsor.sceneBuilder.getContext().getUnitOptions().getShowEquations();
                IParameter parameter = showEquations ? blockDimension.getParameter() : null;
                if (parameter == null) {
                    return null;
                }

                String name = parameter.getName();
                String expression = null;
                DimensionAnnotation annotation = dimension.getMeasurementAnnotation();
                if (parameter.getEquation() != null) {
                    try {
                        expression = annotation.getPrimaryMeasurement().getDisplayableEquation(parameter);
                    } catch (Exception) {
                        // fall back to the user expression
                    } finally {
                        // The finally block runs whether the equation call returned null or threw,
                        // so both cases fall back to the user expression. A null user expression
                        // still reaches the display string below.
                        if (expression == null) {
                            expression = parameter.getUserExpression();
                        }
                    }
                }
                if (expression == null) {
                    expression = annotation.getPrimaryMeasurement().getDisplayString(annotation.getShowDimensionUnits());
                }
                return name + "=" + expression;
            }
        }
    }

    public class DimensionUVSponsor : FactorySponsor {
        private SceneBuilder sceneBuilder;

        public DimensionUVSponsor(SceneBuilder b, java.lang.Class type)
            : base(type) {
            sceneBuilder = b;
        }

        public override Object newInstance(Object source) {
            return new DimensionUVFrameAdapter(this, sceneBuilder.getCanvas(), source, null);
        }

        /// <summary>
        /// The source is itself the DimensionUV, so there is no fetching and no parameter label;
        /// only the color and text scale come from the builder.
        /// </summary>
        public class DimensionUVFrameAdapter : DecalDimensionFrameAdapter {
            private DimensionUVSponsor sponsor;

            public DimensionUVFrameAdapter(DimensionUVSponsor b, GeometryCanvas canvas, Object source, FrameAdapter parent)
                : base(canvas, source, parent) {
                sponsor = b;
            }

            public override DimensionUV getDimension() {
                return (DimensionUV)getSource();
            }

            public override int getDimensionTextColor() {
                return sponsor.sceneBuilder.getDimensionColor();
            }

            public override double getDimensionTextScaleFactor() {
                return sponsor.sceneBuilder.getSceneTextScaleFactor();
            }
        }
    }

    public class DimensionXYZSponsor : FactorySponsor {
        private SceneBuilder sceneBuilder;

        public DimensionXYZSponsor(SceneBuilder b, java.lang.Class type)
            : base(type) {
            sceneBuilder = b;
        }

        public override Object newInstance(Object source) {
            return new DimensionXYZFrameAdapter(this, sceneBuilder.getCanvas(), source, null);
        }

        /// <summary>
        /// Unlike the block adapter, keeps no cached dimension: getDimension fetches it from the
        /// IDimensionXYZ source and resets its parameter label on every call. The arrowhead scale
        /// comes from the builder.
        /// </summary>
        public class DimensionXYZFrameAdapter : DecalDimensionFrameAdapter {
            private DimensionXYZSponsor sponsor;

            public DimensionXYZFrameAdapter(DimensionXYZSponsor b, GeometryCanvas canvas, Object source, FrameAdapter parent)
                : base(canvas, source, parent) {
                sponsor = b;
            }

            public override DimensionUV getDimension() {
                IDimensionXYZ dimensionXYZ = (IDimensionXYZ)getSource();
                DimensionUV dimension = dimensionXYZ.getDimension();
                dimension.setParameterString(getParameterString());
                return dimension;
            }

            public override double getArrowHeadScale() {
                return sponsor.sceneBuilder.getDimensionArrowScale();
            }

            public override int getDimensionTextColor() {
                return sponsor.sceneBuilder.getDimensionColor();
            }

            public override double getDimensionTextScaleFactor() {
                return sponsor.sceneBuilder.getSceneTextScaleFactor();
            }

            public override void updateSource() {
                base.updateSource();
                IDimensionXYZ dimensionXYZ = (IDimensionXYZ)getSource();
                DimensionUV dimension = dimensionXYZ.getDimension();
                dimension.setParameterString(getParameterString());
                // Runs after the base update and places the frame on the dimension's plane, so the
                // planar dimension is drawn in model space.
                setTransform(((IDimensionXYZ)getSource()).getPlane().asTransform());
            }

            /// <summary>
            /// Same label rules as the block dimension version, but the dimension is read from the
            /// source each time rather than from a field.
            /// </summary>
            private String getParameterString() {
                IDimensionXYZ dimensionXYZ = (IDimensionXYZ)getSource();
                bool showEquations = sponsor.sceneBuilder.getContext().getUnitOptions().getShowEquations();
                DimensionUV dimension = dimensionXYZ.getDimension();
                IParameter parameter = showEquations ? dimensionXYZ.getParameter() : null;
                if (parameter == null) {
                    return null;
                }

                String name = parameter.getName();
                String expression = null;
                DimensionAnnotation annotation = dimension.getMeasurementAnnotation();
                if (parameter.getEquation() != null) {
                    try {
                        expression = annotation.getPrimaryMeasurement().getDisplayableEquation(parameter);
                    } catch (Exception) {
                        // fall back to the user expression
                    } finally {
                        if (expression == null) {
                            expression = parameter.getUserExpression();
                        }
                    }
                }
                if (expression == null) {
                    expression = annotation.getPrimaryMeasurement().getDisplayString(annotation.getShowDimensionUnits());
                }
                return name + "=" + expression;
            }
        }
    }

    public class TaggedFieldInstanceSponsor : FactorySponsor {
        private SceneBuilder sceneBuilder;

        public TaggedFieldInstanceSponsor(SceneBuilder b, java.lang.Class type)
            : base(type) {
            sceneBuilder = b;
        }

        public override Object newInstance(Object source) {
            return new PlainTaggedFieldInstanceAdapter(this, sceneBuilder.getCanvas(), (TaggedFieldInstance)source, null);
        }

        /// <summary>
        /// Tagged field instance adapter that returns false from useDecal; all other behaviour is
        /// inherited.
        /// </summary>
        public class PlainTaggedFieldInstanceAdapter : TaggedFieldInstanceAdapter {
            public PlainTaggedFieldInstanceAdapter(TaggedFieldInstanceSponsor b, GeometryCanvas canvas, TaggedFieldInstance instance, FrameAdapter parent)
                : base(canvas, instance, parent) {
            }

            public override bool useDecal() {
                return false;
            }
        }
    }

    public class TextNoteSponsor : FactorySponsor {
        private SceneBuilder sceneBuilder;

        public TextNoteSponsor(SceneBuilder b, java.lang.Class type)
            : base(type) {
            sceneBuilder = b;
        }

        /// <summary>
        /// Each TextNote source is wrapped in a TextNoteWrapper, which creates its text overlay
        /// immediately.
        /// </summary>
        public override Object newInstance(Object source) {
            return new TextNoteWrapper(sceneBuilder, (TextNote)source);
        }
    }

    /// <summary>
    /// Creates the three root frames and all sponsors but attaches none of them to the canvas;
    /// activate does that. The arrow, grid, highlight, preview and rollover frames stay null until
    /// the matching setup methods run. addArrow, enableGrid, setSchemeColors and updateZoom all
    /// rely on those setup methods having run.
    /// </summary>
    public SceneBuilder(GeometryCanvas canvas, EngineeringContext context)
        : base(canvas) {
        defaultRotationPoint = PointXYZ.ORIGIN_XYZ;
        gridTransform = TransformXYZ.IDENTITY_TRANSFORM;

        // make sure we have a client, then start listening for changes...
        userProfile = ClientContext.getSingleton().getUserProfile();
        // Starting grid at the UV origin, built with the values 1, 1, 20 and 20 as given;
        // updateGridOptions later resets the U and V spacing from the profile.
        grid = new GridUV(PointUV.ORIGIN_UV, 1d, 1d, 20d, 20d);
        selectionFilter = -1;
        pickPointsFromFind = new HashMap();
        pickSortPredicate = new PickSortPredicate(this);
        gridObserver = new GridProfileObserver(this);

        arrowSponsor = new ArrowFrameSponsor(this, java.lang.Class.FromType(typeof(ParticipantArrow)));
        consolidatedMeshSponsor = new ConsolidatedMeshSponsor(this, java.lang.Class.FromType(typeof(ConsolidatedMeshIdentifier)));
        blockDimensionSponsor = new BlockDimensionSponsor(this, java.lang.Class.FromType(typeof(IBlockDimension)));
        dimensionSponsorUV = new DimensionUVSponsor(this, java.lang.Class.FromType(typeof(DimensionUV)));
        dimensionSponsorXYZ = new DimensionXYZSponsor(this, java.lang.Class.FromType(typeof(IDimensionXYZ)));
        taggedFieldInstanceSponsor = new TaggedFieldInstanceSponsor(this, java.lang.Class.FromType(typeof(TaggedFieldInstance)));
        textNoteSponsor = new TextNoteSponsor(this, java.lang.Class.FromType(typeof(TextNote)));

        this.context = context;
        // From here on, profile changes reach GridProfileObserver, whose update checks
        // getHandleCreated before touching the canvas.
        userProfile.addObserver(gridObserver);

        // our background, cached and volatile frames to build our frame tree into...
        backgroundFrame = canvas.newFrameAdapter();
        sceneFrame = canvas.newFrameAdapter();
        feedbackFrame = canvas.newFrameAdapter();

        // we are doing painter's algorithm, not Z-Buffer...
        if (!isForDrawings()) {
            // isForDrawings is virtual, so a subclass override is called in the test above before
            // that subclass's constructor body has run; such an override must not depend on
            // subclass fields.
            backgroundFrame.setContentType(5);
            feedbackFrame.setContentType(5);
        }
    }


    /// <summary>
    /// Keeps at most one arrow frame per owner. Any earlier frame for the same owner is removed
    /// before a new frame is made for this arrow, added under arrowFrame and tinted.
    /// setupArrowFrame must have run first.
    /// </summary>
    public virtual void addArrow(ParticipantArrow arrow, Color color) {
        // we sponsor two special visuals. arrows and "consolidated meshes"
        // consolidated meshes are not normal in that they are not cloneable...
        // Arrow frames can just be added several times without them knowing the
        // difference...
        if (arrowMap == null) {
            arrowMap = new HashMap();
        }


        // get rid of any prior arrows...but DON'T clear the text labels...
        // so, overwrite the existing arrow, already in the model visual...
        FrameAdapter frame = (FrameAdapter)arrowMap.get(arrow.getOwner());
        if (frame != null) {
            frame.remove();
            arrowMap.remove(arrow.getOwner());
        }

        frame = getCanvas().newFrameForObject(arrow);
        arrowFrame.addChild(frame);

        frame.setColorOverride(true);
        // The new Color takes blue, green and red in that order, so the red and blue channels of
        // the given color trade places. ORing in 0xFF000000 then sets the top byte of the packed
        // value to all ones.
        frame.setColor(new Color(color.getBlue(), color.getGreen(), color.getRed()).getRGB() | unchecked((int)0xFF000000));
        arrowMap.put(arrow.getOwner(), frame);
        frame.updateSource();
    }

    public virtual bool areArrowsVisible() {
        return arrowFrameVisible;
    }

    /**
     * Builds the scene going from the top Container in the JGL container tree,
     * down into its subContainers
     */
    /*final*/ public void activate() {
        ErrorHandling.assert(!(activated));

        GeometryCanvas canvas = getCanvas();
        canvas.getBackgroundSet().addChild(backgroundFrame);
        canvas.getCachedSet().addChild(sceneFrame);
        canvas.getVolatileSet().addChild(feedbackFrame);

        canvas.registerVisualSponsor(arrowSponsor);
        canvas.registerVisualSponsor(blockDimensionSponsor);
        canvas.registerVisualSponsor(dimensionSponsorUV);
        canvas.registerVisualSponsor(dimensionSponsorXYZ);
        canvas.registerVisualSponsor(textNoteSponsor);
        canvas.registerVisualSponsor(taggedFieldInstanceSponsor);
        canvas.registerVisualSponsor(consolidatedMeshSponsor);

        onActivate();

        ErrorHandling.assert(activated);
    }

    /**
    *
    * @param taggedFieldInstances Sequence
    * @param frame FrameAdapter
    * @param transforms Sequence
    * @param updateTaggedFieldInstances boolean
    */
    public virtual void applyTaggedInstanceText(Sequence taggedFieldInstances,
        FrameAdapter frame, /*final*/ Sequence transforms, /*final*/ bool updateTaggedFieldInstances) {
        // Synchronises the frames under the given frame with the instances through updateFrameSet.
        // transforms must run parallel to taggedFieldInstances, because each instance's corrective
        // transform is looked up by that instance's index in the sequence.
        updateFrameSet(taggedFieldInstances, frame,
            new TaggedInstanceTextSpecializer(this, transforms, taggedFieldInstances, updateTaggedFieldInstances)
                );
    }
    public class TaggedInstanceTextSpecializer : FrameSpecializer {
        private Sequence transforms;
        private Sequence taggedFieldInstances;
        private bool updateTaggedFieldInstances;

        public TaggedInstanceTextSpecializer(SceneBuilder parent, Sequence transforms, Sequence taggedFieldInstances, bool updateTaggedFieldInstances) {
            this.transforms = transforms;
            this.taggedFieldInstances = taggedFieldInstances;
            this.updateTaggedFieldInstances = updateTaggedFieldInstances;
        }

        public override void initialize(FrameAdapter frame, Object @object) {
            // Example: the instance at index 2 of taggedFieldInstances gets the TransformUV at
            // index 2 of transforms. The frame must be a TaggedFieldInstanceAdapter for the cast
            // to succeed.
            frame.setDefaultMeshID(4);
            ((TaggedFieldInstanceAdapter)frame).setCorrectiveTransform((TransformUV)transforms.at(taggedFieldInstances.indexOf(@object)));
            update(frame, @object);

        }

        public override void update(FrameAdapter frame, Object @object) {
            // When updateTaggedFieldInstances is set, the adapter is reinitialized before its
            // source is updated, and this happens on every update, not only when the frame is
            // first created.
            if (updateTaggedFieldInstances)
                ((TaggedFieldInstanceAdapter)frame).initialize();
            frame.updateSource();
        }
    }
    /**
    *
    * @param taggedFieldDefinitions Sequence
    * @param frame FrameAdapter
    */
    public virtual void applyTaggedText(Sequence taggedFieldDefinitions,
        FrameAdapter frame) {
        // Same synchronisation for tagged field definitions, without corrective transforms: each
        // new frame gets default mesh ID 4 and an immediate updateSource.
        updateFrameSet(taggedFieldDefinitions, frame,
            new TaggedTextSpecializer(this));
    }
    public class TaggedTextSpecializer : FrameSpecializer {
        public TaggedTextSpecializer(SceneBuilder parent) {
        }

        public override void initialize(FrameAdapter frame, Object @object) {
            frame.setDefaultMeshID(4);
            update(frame, @object);
        }

        public override void update(FrameAdapter frame, Object @object) {
            frame.updateSource();
        }
    }

    /// <summary>
    /// Returns false here. A subclass that returns true skips the content type change on the
    /// background and feedback roots in the constructor, and block dimension adapters receive the
    /// flag through setForDrawings.
    /// </summary>
    public virtual bool isForDrawings() {
        return false;
    }

    /**
     * This gets called when the listeners space gets deactivated, disabling some
     * of its functionality. It is the inverse of activate()
     */
    /*final*/ public void deactivate() {
        ErrorHandling.assert(activated);

        onDeactivate();

        GeometryCanvas canvas = getCanvas();
        canvas.removeFrameSponsor(arrowSponsor);
        canvas.removeFrameSponsor(textNoteSponsor);
        canvas.removeFrameSponsor(blockDimensionSponsor);
        canvas.removeFrameSponsor(dimensionSponsorXYZ);
        canvas.removeFrameSponsor(dimensionSponsorUV);
        canvas.removeFrameSponsor(taggedFieldInstanceSponsor);
        canvas.getBackgroundSet().removeChild(backgroundFrame);
        canvas.getCachedSet().removeChild(sceneFrame);
        canvas.getVolatileSet().removeChild(feedbackFrame);

        ErrorHandling.assert(!(activated));
    }

    /// <summary>
    /// Resets the grid transform to identity on both the field and the grid frame, and drops the
    /// grid mesh. Because gridEnabled is set true only in enableGrid, updateGridDisplay does
    /// nothing after this until enableGrid runs again.
    /// </summary>
    public virtual void disableGrid() {
        gridEnabled = false;
        gridTransform = TransformXYZ.IDENTITY_TRANSFORM;
        gridFrame.setTransform(gridTransform);
        if (gridMesh != null) {
            gridFrame.removeVisualMesh(gridMesh);
            gridMesh = null;
        }
    }

    public virtual void enableGrid(TransformXYZ transform) {
        enableGrid(transform, 1);
    }

    /// <summary>
    /// activePlaneID selects the grid's active plane; the one-argument overload passes 1.
    /// </summary>
    public virtual void enableGrid(TransformXYZ transform, int activePlaneID) {
        gridEnabled = true;
        grid.setActivePlane(activePlaneID);
        // scale so the grid always remains physically the same len/width
        // on computer screens regardless of zoom level
        gridFrame.setTransform(TransformXYZ.newScale(1 / transform.scalingComponent()).multiply(
                transform));

        // The frame transform above divides out the scaling component, while this field keeps the
        // full transform. getUnsnappedGridPoint divides by the same component, so picked grid
        // points match the drawn grid. Example: a scaling component of 2 maps a ray hit at UV (4,
        // 6) to grid point (2, 3).
        gridTransform = (transform != null) ? transform : TransformXYZ.IDENTITY_TRANSFORM;

        // now update the grid...
        gridObserver.update(userProfile,
            new NameValuePair("Grid", userProfile.getValue("Grid")));
    }

    /// <summary>
    /// Return the best GeometryFigureObject at the specified point
    /// </summary>
    /// <param name="currentX">int</param>
    /// <param name="currentY">int</param>
    /// <returns>Object</returns>
    public virtual Object findBestFigureObject(int currentX, int currentY, int selectionFilter) {
        // Returns the source of the first figure adapter, in the order the canvas reports them,
        // whose priority shares a bit with the filter and whose source is non-null; returns null
        // when none qualifies. Example: priority 4 with filter 6 gives 4, a match; priority 1 with
        // filter 6 gives 0, so it is skipped.
        ForwardIterator i = getCanvas().findFigureAdapters(currentX, currentY).start();

        while (!i.atEnd()) {
            FigureOverlayAdapter a = (FigureOverlayAdapter)i.nextElement();
            Object theObject = a.getSource();
            if (((a.getPriority() & selectionFilter) > 0) && (theObject != null))
                return theObject;
        }

        return null;
    }
    /// <summary>
    /// Return the best GeometryImageObject at the specified point
    /// </summary>
    /// <param name="currentX">int</param>
    /// <param name="currentY">int</param>
    /// <returns>Object</returns>
    public virtual Object findBestImageObject(int currentX, int currentY, int selectionFilter) {
        // Applies the same first-match rule as findBestFigureObject to the image adapters found at
        // the point.
        ForwardIterator i = getCanvas().findImageAdapters(currentX, currentY).start();

        while (!i.atEnd()) {
            ImageOverlayAdapter a = (ImageOverlayAdapter)i.nextElement();
            Object theObject = a.getSource();
            if (((a.getPriority() & selectionFilter) > 0) && (theObject != null))
                return theObject;
        }

        return null;
    }
    /// <summary>
    /// Return the best GeometryHotspot at the specified point
    /// </summary>
    /// <param name="currentX">int</param>
    /// <param name="currentY">int</param>
    /// <returns>Object</returns>
    public virtual Object findBestHotSpotObject(int currentX, int currentY, int selectionFilter) {
        // Unlike the other finders, this ranks by value. Among hot spots whose ID shares a bit
        // with the filter and whose object is non-null, it keeps the one with the largest hot ID,
        // so the ID serves both as filter bits and as rank. Example: with filter 10, IDs 2 and 8
        // both match and 8 wins. Ties keep the first hot spot found.
        Object bestObjectSoFar = null;
        int hotSpotId = 0;

        Sequence hotSpotsFound = getCanvas().findHotSpots(currentX, currentY);
        ForwardIterator hotSpotIterator = hotSpotsFound.start();
        while (!hotSpotIterator.atEnd()) {
            HotSpot hotSpot = (HotSpot)hotSpotIterator.nextElement();
            // findHotSpotObject is virtual, so a subclass can map a hot spot to an object other
            // than its source.
            Object theObject = findHotSpotObject(hotSpot);
            int thisHotSpotId = hotSpot.getHotID();
            if (((thisHotSpotId & selectionFilter) > 0) &&
                (theObject != null) && (thisHotSpotId > hotSpotId)) {
                    hotSpotId = thisHotSpotId;
                    bestObjectSoFar = theObject;
            }
        }
        return bestObjectSoFar;
    }

    /// <summary>
    /// Overloads without a filter argument use the builder's selectionFilter; overloads without
    /// findBestView pass true.
    /// </summary>
    public virtual Object findBestObject(int currentX, int currentY) {
        return findBestObject(currentX, currentY, true, selectionFilter);
    }

    public virtual Object findBestObject(int currentX, int currentY, int targetSelectionFilter) {
        return findBestObject(currentX, currentY, true, targetSelectionFilter);
    }

    /**
     * Return the best GeometryObject at the specified point
     *
     * @param currentX int
     * @param currentY int
     * @return Object
     */
    public virtual Object findBestObject(int currentX, int currentY, bool findBestView) {
        return findBestObject(currentX, currentY, findBestView, selectionFilter);
    }

    /// <summary>
    /// Tries the sources in a fixed order and stops at the first non-null result: overlay pick
    /// paths, text, figures, hot spots, images, and only then a pick over the whole scene.
    /// lastPickedPoint ends up set only when a pick path supplied the winner.
    /// </summary>
    public virtual Object findBestObject(int currentX, int currentY, bool findBestView,
        int targetSelectionFilter) {
        lastPickedPoint = null;
        Object pickedObject = null;


        // text adapters or hotspots may pick...
        GeometryPick pick = getCanvas().pickAtLocation(getCanvas().getOverlaySet(), currentX, currentY);
        Object o = findBestPickedObject(pick, targetSelectionFilter);
        pickedObject = o;
        // Each arm assigns pickedObject inside its condition and yields it when non-null, so the
        // chain ends as soon as one finder returns an object.
        pickedObject = (o != null) ? o
            : (pickedObject = findBestTextObject(currentX, currentY, targetSelectionFilter)) != null ? pickedObject
            : (pickedObject = findBestFigureObject(currentX, currentY, targetSelectionFilter)) != null ? pickedObject
            : (pickedObject = findBestHotSpotObject(currentX, currentY, targetSelectionFilter)) != null ? pickedObject
            : (pickedObject = findBestImageObject(currentX, currentY, targetSelectionFilter)) != null ? pickedObject :
            null;

        if (pickedObject == null) {
            pick = getCanvas().pickAtLocation(currentX, currentY);
            pickedObject = findBestPickedObject(pick, targetSelectionFilter);
        }

        return pickedObject;
    }

    /// <summary>
    /// Sorts the pick paths that pass the filter and takes the first entry, in the set's iteration
    /// order, whose priority matches; that entry's pick point becomes lastPickedPoint. For a null
    /// pick, an empty set or no match, it returns null and lastPickedPoint stays null.
    /// </summary>
    public virtual Object findBestPickedObject(GeometryPick pick, int targetSelectionFilter) {
        Object pickedObject = null;
        lastPickedPoint = null;
        if (pick != null) {
            Set pickedItems = sortPick(pick, pickSortPredicate, targetSelectionFilter);
            if (!pickedItems.isEmpty()) {
                PickData whichPicked = null;

                for (ForwardIterator itr = pickedItems.start(); whichPicked == null && itr.hasMoreElements(); ) {
                    PickData pickData = (PickData)itr.nextElement();

                    if ((pickData.getPriority() & targetSelectionFilter) > 0) {
                        whichPicked = pickData;
                    }
                }
                if (whichPicked != null) {
                    pickedObject = whichPicked.getPickedObject();
                    lastPickedPoint = whichPicked.getPickPoint();
                }
            }
        }
        return pickedObject;
    }


    /// <summary>
    /// Return the best GeometryTextObject at the specified point
    /// </summary>
    /// <param name="currentX">int</param>
    /// <param name="currentY">int</param>
    /// <returns>Object</returns>
    public virtual Object findBestTextObject(int currentX, int currentY, int selectionFilter) {
        // Applies the same first-match rule as the figure search to text adapters; findBestObject
        // and findObjectsAtLocation both use it.
        ForwardIterator i = getCanvas().findTextAdapters(currentX, currentY).start();
        while (!i.atEnd()) {
            TextOverlayAdapter a = (TextOverlayAdapter)i.nextElement();
            Object theObject = a.getSource();
            if (((a.getPriority() & selectionFilter) > 0) && (theObject != null))
                return theObject;
        }

        return null;
    }

    public virtual Object findHotSpotObject(HotSpot hotSpot) {
        return hotSpot.getSource();
    }

    public virtual Sequence findPickDataAtLocation(int currentX, int currentY) {
        return findPickDataAtLocation(currentX, currentY,
            selectionFilter);
    }

    /// <summary>
    /// Appends matches in three stages: overlay pick paths, then hot spot sources, then scene pick
    /// paths. The one-argument sortPick filters with the builder's selectionFilter, so pick-path
    /// entries must match both that field and the argument. Hot spots are tested against the
    /// argument alone.
    /// </summary>
    public virtual Sequence findPickDataAtLocation(int currentX, int currentY, int selectionFilter) {
        GeometryCanvas canvas = getCanvas();
        Sequence pick = new Array();
        GeometryPick overlayGeometryPick = canvas.pickAtLocation(getCanvas().getOverlaySet(), currentX, currentY);
        Set pickSet = sortPick(overlayGeometryPick);

        for (ForwardIterator i = pickSet.start(); i.hasMoreElements(); ) {
            PickData pickData = (PickData)i.nextElement();
            Object o = pickData.getPickedObject();
            if ((pickData.getPriority() & selectionFilter) > 0
                && o != null) {
                pick.add(o);
            }
        }
        Sequence hotSpotsFound = canvas.findHotSpots(currentX, currentY);
        ForwardIterator hotSpotIterator = hotSpotsFound.start();
        while (!hotSpotIterator.atEnd()) {
            HotSpot hotSpot = (HotSpot)hotSpotIterator.nextElement();
            Object o = hotSpot.getSource();
            if ((hotSpot.getPriority() & selectionFilter) > 0) {
                pick.add(o);
            }

        }
        GeometryPick geometryPick = canvas.pickAtLocation(currentX, currentY);
        Set sortedPick = sortPick(geometryPick);
        for (ForwardIterator i = sortedPick.start(); i.hasMoreElements(); ) {
            PickData pickData = (PickData)i.nextElement();
            Object o = pickData.getPickedObject();
            if ((pickData.getPriority() & selectionFilter) > 0 && o != null) {
                pick.add(o);
            }
        }
        return pick;
    }

    /// <summary>
    /// Works like findPickDataAtLocation but always uses the builder's selectionFilter, also adds
    /// the best text and image objects, and records each pick path's point in pickPointsFromFind.
    /// Objects found by the text, image and hot spot searches get no recorded point.
    /// </summary>
    public virtual Container findObjectsAtLocation(int currentX, int currentY) {
        Container output = new Array();
        pickPointsFromFind.clear();

        GeometryCanvas canvas = getCanvas();

        Set overlayPickSet = sortPick(canvas.pickAtLocation(getCanvas().getOverlaySet(), currentX, currentY));
        for (ForwardIterator i = overlayPickSet.start(); i.hasMoreElements(); ) {
            PickData pickData = (PickData)i.nextElement();
            Object o = pickData.getPickedObject();
            if ((pickData.getPriority() & selectionFilter) > 0 && o != null) {
                output.add(o);
                pickPointsFromFind.add(o, pickData.getPickPoint());
            }
        }
        Object bestTextObject = findBestTextObject(currentX, currentY, selectionFilter);
        if (bestTextObject != null)
            output.add(bestTextObject);
        Object image = findBestImageObject(currentX, currentY, selectionFilter);
        if (image != null)
            output.add(image);
        Sequence hotSpotsFound = canvas.findHotSpots(currentX, currentY);
        ForwardIterator hotSpotIterator = hotSpotsFound.start();
        while (!hotSpotIterator.atEnd()) {
            HotSpot hotSpot = (HotSpot)hotSpotIterator.nextElement();
            Object o = hotSpot.getSource();
            if ((hotSpot.getPriority() & selectionFilter) > 0) {
                output.add(o);
            }
        }
        Set pickSet = sortPick(canvas.pickAtLocation(currentX, currentY));
        for (ForwardIterator i = pickSet.start(); i.hasMoreElements(); ) {
            PickData pickData = (PickData)i.nextElement();
            Object o = pickData.getPickedObject();
            if ((pickData.getPriority() & selectionFilter) > 0 && o != null) {
                output.add(o);
                pickPointsFromFind.add(o, pickData.getPickPoint());
            }
        }
        return output;
    }

    /**
     *
     * @param pickPath GeometryPickPath
     */
    public virtual Object findPickedObject(GeometryPickPath pickPath) {
        // The object for a pick path is the source of its last frame; a subclass can override this
        // to map frames to other objects.
        IVisualAdapter frame = pickPath.getLastFrame();
        return frame.getSource();
    }



    public virtual FrameAdapter getArrowFrame() {
        return arrowFrame;
    }

    /**
     * @return Pair((Integer)imageId, (Pair)(xActive, yActive))
     */
    public virtual Pair getSketchNodeImageIdInfo(bool useMediumNodeSize) {
        // Medium size maps to node size 3, which gives image ID 22 with active offsets (3, 3).
        // Otherwise it maps to size 1, which falls to the default case: image ID 15 with offsets
        // (4, 4).
        return ((useMediumNodeSize)
            ? getSketchNodeImageIdInfo(3)
            : getSketchNodeImageIdInfo(1));

    }

    /**
     * @param nodeSize
     * @return Pair((Integer)imageId, (Pair)(xActive, yActive))
     */
    /*protected final*/
    public virtual Pair getSketchNodeImageIdInfo(int nodeSize) {
        // Sizes without a case, including 1 and any unknown value, take the default entry.
        switch (nodeSize) {
            case 2:
                return new Pair(new java.lang.Integer(14), new Pair(new java.lang.Integer(3), new java.lang.Integer(3)));
            case 3:
                return new Pair(new java.lang.Integer(22), new Pair(new java.lang.Integer(3), new java.lang.Integer(3)));
            case 4:
                return new Pair(new java.lang.Integer(24), new Pair(new java.lang.Integer(4), new java.lang.Integer(4)));
            case 5:
                return new Pair(new java.lang.Integer(18), new Pair(new java.lang.Integer(4), new java.lang.Integer(4)));
            default:
                return new Pair(new java.lang.Integer(15), new Pair(new java.lang.Integer(4), new java.lang.Integer(4)));
        }
    }


    /**
     * @return ColorScheme
     */
    public virtual ColorScheme getColorScheme() {
        return ColorScheme.getDefaultScheme();
    }

    public virtual int getSketchNodeColor(ColorScheme sourceColorScheme) {
        return sourceColorScheme.getColor(ColorScheme.VISIBLE_COLOR_INDEX);
    }

    /**
     * @return Returns the context.
     */
    public virtual EngineeringContext getContext() {
        return context;
    }

    /**
     * @return Returns the defaultRotationPoint.
     */
    public virtual PointXYZ getDefaultRotationPoint() {
        return defaultRotationPoint;
    }

    public virtual PointXYZ getRotationPoint() {
        // The type checks run in sequence and each match overwrites the previous one, so an object
        // that is both a PointXYZ and an IPointProducerXYZ yields the producer's point. Because
        // getRotationObject falls back to the default point, an unset rotationObject resolves to
        // that point through the PointXYZ branch.
        Object rotObject = getRotationObject();
        PointXYZ newCenter = null;
        //// are we an axis - return the origin not the direction
        if (rotObject is AxisXYZ) {
            newCenter = ((AxisXYZ)rotObject).origin;
        }
        //// as a point
        if (rotObject is PointXYZ) {
            newCenter = (PointXYZ)rotObject;
        }
        //// as a point producer - other points are unique to surfaces etc.
        if (rotObject is IPointProducerXYZ) {
            newCenter = ((IPointProducerXYZ)rotObject).getPoint();
        }
        //// no adjustment warrented...
        if (newCenter == null) {
            newCenter = getDefaultRotationPoint();
        }

        return newCenter;
    }

    public virtual int getDimensionColor() {
        // Dimension color is entry 6 of the current color scheme. All three dimension adapter
        // types use it; the block adapter does so only when its dimension has no header
        // properties.
        return getColorScheme().getColor(6);
    }

    public virtual double getDimensionArrowScale() {
        return 1d;
    }


    public virtual FrameAdapter getFeedbackFrame() {
        return feedbackFrame;
    }
    public virtual FrameAdapter getGridFrame() {
        return gridFrame;
    }

    public virtual int getGridColor() {
        return GRID_COLOR;
    }

    /**
    * Determine the current grid point...i.e. using defaults...
    */
    public virtual PointUV getGridPoint(int screenX, int screenY,
        bool toggleSnapping) {
        // Snaps only when the grid is visible and the snapping preference differs from
        // toggleSnapping, so the toggle inverts the preference. Examples: snapping on without the
        // toggle snaps; snapping on with the toggle does not; snapping off with the toggle snaps.
        // A hidden grid never snaps.
        return (((gridVisible) && (gridSnapping != toggleSnapping)))
            ? getSnappedGridPoint(screenX, screenY) : getUnsnappedGridPoint(screenX, screenY);
    }

    public virtual PointXYZ getLastPickedPoint() {
        return lastPickedPoint;
    }

    public virtual FrameAdapter getHotSpotFrameForArrow(ParticipantArrow arrow) {
        // The arrow must have a frame on the canvas, and that frame must be an ArrowFrameAdapter,
        // for the cast and the call to succeed.
        ArrowFrameAdapter itemFrame = (ArrowFrameAdapter)getCanvas().findFrameForObject(arrow);
        return itemFrame.getHotspotFrame();
    }

    /**
     * Based on what section the mouse is in, figure out how to adjust the leader.
     * The value of the scale factor depends on the current zoom (which is
     * the value returned by getCanvas().getScaleFactor() and the unit conversion
     * that is used when making a leader.
     * use pixels as a factor as we want the mouse to have a fixed effect on the
     * leader's landing length.
     * @return
     */
    public virtual double getLeaderScaleFactor() {
        // Product of the canvas zoom scale and the model unit conversion factor. Example: a canvas
        // scale of 0.5 and a conversion factor of 25.4 give 12.7.
        double scaleFactor = getCanvas().getScaleFactor()
            * getContext().getUnitOptions().getCurrentDistanceFactory().getCurrentModelUnitConversionFactor();

        return scaleFactor;
    }

    public virtual PointXYZ getPickedPointForObject(Object pickedObject) {
        // Returns the point recorded for this object by the most recent findObjectsAtLocation
        // call.
        return (PointXYZ)pickPointsFromFind.get(pickedObject);
    }

    public virtual Object getRotationObject() {
        return (rotationObject != null) ? rotationObject : defaultRotationPoint;
    }

    public virtual int getSelectionFilter() {
        return selectionFilter;
    }

    public virtual double getSceneScaleFactor() {
        return 1d;
    }

    public virtual double getSceneTextScaleFactor() {
        return 1d;
    }

    public virtual PointUV getSnappedGridPoint(int screenX, int screenY) {
        // Snapping happens in grid UV space: the ray hit is computed first, then the grid picks
        // its closest point to that hit.
        return grid.findClosestGridPoint(getUnsnappedGridPoint(screenX, screenY));
    }

    public virtual PointXYZ findClosestGridPoint(PointXYZ targetPoint) {
        // Maps the model point into grid space with the inverse grid transform, snaps it there,
        // and maps the snapped point back, so snapping follows a grid that has been rotated or
        // moved.
        PointXYZ gridPoint = gridTransform.invert().transform(targetPoint);
        PointXYZ snappedPoint = grid.findClosestGridPoint(gridPoint);
        return gridTransform.transform(snappedPoint);
    }

    public virtual PointUV getUnsnappedGridPoint(int screenX, int screenY) {
        // The grid plane is the XY plane carried by gridTransform. The screen ray's hit is taken
        // in that plane's UV coordinates and divided by the transform's scaling component.
        PlaneXYZ canonicalPlane = gridTransform.transform(PlaneXYZ.PLANE_XY);
        RayXYZ pickRay = getCanvas().getSelectionRay(screenX, screenY);
        return canonicalPlane.getRayIntersectUV(pickRay).scale(1 / gridTransform.scalingComponent());
    }

    public virtual int getHighlightColor() {
        return HIGHLIGHT_COLOR;
    }

    public virtual int getPreviewColor() {
        return PREVIEW_COLOR;
    }

    public virtual FrameAdapter getPreviewFrame() {
        return previewFrame;
    }

    public virtual bool getRestrictedPick() {
        return restrictPick;
    }

    public virtual int getRolloverColor() {
        return ROLLOVER_COLOR;
    }

    public virtual Sequence getSelectionFilters() {
        return new Array();
    }

    /**
     *
     * @return FrameAdapter
     */
    public virtual FrameAdapter getBackgroundFrame() {
        return backgroundFrame;
    }

    /**
     *
     * @return FrameAdapter
     */
    public virtual FrameAdapter getSceneFrame() {
        return sceneFrame;
    }
    public virtual int getFigureSegmentCount() {
        // Reads the Segments Per Circle workspace property, falling back to 24 segments when the
        // property is not set.
        java.lang.Integer segments = (java.lang.Integer)context.getWorkspaceProperty(
            "Segments Per Circle");
        if (segments != null) {
            return segments.intValue();
        } else {
            return 24;
        }

    }

    public virtual TransformXYZ getGridTransform() {
        return gridTransform;
    }
    /**
     * Returns whether or not this SceneBuilder is activated.
     */
    public virtual bool isActive() {
        return activated;
    }

    /**
     * @param owner Peer
     */
    public virtual void removeArrows(PeerEndPoint owner) {
        // Passing null clears the map and removes every child of arrowFrame; a non-null owner
        // removes only that owner's frame, if it has one.
        if (arrowMap != null) {
            // null means remove all...
            if (owner == null) {
                arrowMap.clear();
                // Always removes child 0 and re-counts, because each removal shifts the remaining
                // children down; walking forward with a fixed count would skip frames.
                while (arrowFrame.countChildren() > 0) {
                    arrowFrame.getChild(0).remove();
                }
            } else {
                FrameAdapter frame = (FrameAdapter)
                    arrowMap.remove(owner);
                if (frame != null)
                    frame.remove();
            }
        }
    }

    /**
     *
     * @param taggedFieldInstances Sequence
     */
    public virtual void removeTaggedInstanceText(
        Sequence taggedFieldInstances
        ) {
        GeometryCanvas canvas = getCanvas();
        // Removes the canvas frame found for each object; objects that have no frame are skipped.
        for (ForwardIterator i = taggedFieldInstances.start(); !i.atEnd(); ) {
            FrameAdapter frame = canvas.findFrameForObject(i.nextElement());
            if (frame != null) {
                frame.remove();
            }
        }
    }

    /**
     * @param taggedFieldDefinitions Sequence
     */
    public virtual void removeTaggedText(Sequence taggedFieldDefinitions
        ) {
        GeometryCanvas canvas = getCanvas();
        // Same removal as removeTaggedInstanceText, applied to tagged field definitions.
        for (ForwardIterator i = taggedFieldDefinitions.start(); !i.atEnd(); ) {
            FrameAdapter frame = canvas.findFrameForObject(i.nextElement());
            if (frame != null) {
                frame.remove();
            }
        }
    }


    /** Change the grid definition for this space
     * @param gridTransform The gridTransform to set.
     */
    public virtual void setGridTransform(TransformXYZ gridTransform) {
        // Only stores the transform. Unlike enableGrid, it does not touch the grid frame or
        // redraw; the next grid point call or updateGridDisplay uses the new value.
        this.gridTransform = gridTransform;
    }
    /**
     * @param object Object
     */
    public virtual void setHidden(Object @object) {
        // Hides an object by removing its frame, then invalidates the cached set whether or not a
        // frame was found.
        FrameAdapter frame = getCanvas().findFrameForObject(@object);
        if (frame != null) {
            frame.remove();
        }
        getCanvas().getCachedSet().invalidate();
    }

    public virtual void setHighlightColor(int color) {
        // Writes the shared static color and then applies it to both highlight frames, so
        // setupHighlightFrames must have run.
        HIGHLIGHT_COLOR = color;
        highlightInPlaceSetFrame.setColorOverride(true);
        highlightInPlaceSetFrame.setColor(getHighlightColor());
        highlightForegroundSetFrame.setColorOverride(true);
        highlightForegroundSetFrame.setColor(getHighlightColor());
    }

    /**
     * @param observer FramedObserver
     */
    public virtual void setHighlightFramedObserver(FramedObserver observer) {
        // Gives the observer the two highlight frames: the foreground one, which overrides the
        // Z-buffer, as primary, and the in-place one as secondary.
        observer.setPrimarySetFrame(highlightForegroundSetFrame);
        observer.setSecondarySetFrame(highlightInPlaceSetFrame);
    }
    public virtual void setSelectionFilter(int selectionFilter) {
        this.selectionFilter = selectionFilter;
    }

    /**
     * @param restrictPick The restrictPick to set.
     */
    public virtual void setRestrictedPick(
        bool restrictPick) {
        this.restrictPick = restrictPick;
    }

    /**
     * @param observer FramedObserver
     */
    public virtual void setRolloverFramedObserver(FramedObserver observer) {
        observer.setPrimarySetFrame(rolloverForegroundSetFrame);
        observer.setSecondarySetFrame(rolloverInPlaceSetFrame);
    }
    /**
     * @param rotationObject The rotationObject to set.
     */
    public virtual void setRotationObject(Object rotationObject) {
        // Null clears the rotation object, after which getRotationObject returns the default
        // point.
        ErrorHandling.assert((rotationObject == null) || (rotationObject is PointXYZ) ||
            (rotationObject is AxisXYZ) || (rotationObject is IPointProducerXYZ));
        this.rotationObject = rotationObject;
    }

    /**
     *
     * @param value boolean
     */
    public virtual void showArrows(
        bool value) {
        // arrowFrameVisible prevents adding arrowFrame twice or removing it when it is absent. The
        // flag starts true because setupArrowFrame creates the frame already attached to
        // sceneFrame.
        if ((value) && (arrowFrameVisible == false)) {
            sceneFrame.addChild(arrowFrame);
            sceneFrame.updateVisualPlacement(arrowFrame);
            arrowFrameVisible = true;
        } else if ((!value) && (arrowFrameVisible)) {
            sceneFrame.removeChild(arrowFrame);
            arrowFrameVisible = false;
        }
    }

    public virtual bool showGrid() {
        return gridVisible;
    }

    public virtual bool snapToGrid() {
        return gridSnapping;
    }

    public virtual Set sortPick(GeometryPick pickToSort) {
        return sortPick(pickToSort, pickSortPredicate);
    }

    public virtual Set sortPick(GeometryPick pickToSort, BinaryPredicate pickSortPredicate) {
        // Each pick path becomes a GeometryPickPathData measured from the current camera position.
        // Entries with no picked object, or with no priority bit in common with selectionFilter,
        // are dropped before insertion, and a null pick yields an empty set.
        Set sortedData = new OrderedSet(pickSortPredicate);

        if (pickToSort != null) {
            PointXYZ cameraOrigin = getCanvas().getCameraPosition();
            for (int numPicks = pickToSort.countPickPaths(), i = 0; i < numPicks; i++) {
                GeometryPickPath next = pickToSort.getPickPath(i);
                GeometryPickPathData geomData = new GeometryPickPathData(this, next, cameraOrigin);
                if ((geomData.getPickedObject() != null)
                    && ((geomData.getPriority() & selectionFilter) > 0)) {
                    sortedData.add(geomData);
                }
            }
        }
        return sortedData;
    }

    public virtual Set sortPick(GeometryPick pickToSort, BinaryPredicate pickSortPredicate, int targetSelectionFilter) {
        // Same as the overload above, but filters with targetSelectionFilter instead of the
        // builder's field.
        Set sortedData = new OrderedSet(pickSortPredicate);

        if (pickToSort != null) {
            PointXYZ cameraOrigin = getCanvas().getCameraPosition();
            for (int numPicks = pickToSort.countPickPaths(), i = 0; i < numPicks; i++) {
                GeometryPickPath next = pickToSort.getPickPath(i);
                GeometryPickPathData geomData = new GeometryPickPathData(this, next, cameraOrigin);
                if ((geomData.getPickedObject() != null)
                    && ((geomData.getPriority() & targetSelectionFilter) > 0)) {
                    sortedData.add(geomData);
                }
            }
        }
        return sortedData;
    }

    /////////////////////////////////////////////////////////////////////////
    //
    // SUBCLASS IMPLEMENTATION
    //
    /////////////////////////////////////////////////////////////////////////

    /*protected*/ public virtual double getAdjustedScaleForDesign() {
        return 1;
    }

    /*protected*/ public virtual int getArrowPriority() {
        return 0;
    }

    /*protected*/ public virtual double getDisplayUnitConversionFactor() {
        // Builds a fresh distance format, lets the context configure it, and reads its display
        // unit conversion factor. The grid spacing, camera setback and physical-to-display ratio
        // all derive from this value.
        MeasurementFormat format = context.getDistanceFactory().newFormat();
        context.prepareDistanceMeasurementFormat(format);
        return format.getDisplayUnitConversionFactor();
    }

    /*protected*/ public virtual bool isDrawing() {
        return false;
    }

    /*protected*/ public virtual double getUnitConversionFactor() {

        return getDisplayUnitConversionFactor();
    }

    /*protected*/ public virtual double getPhysicalToDisplayUnitConversionFactor() {
        // With the base getUnitConversionFactor, which returns the display factor, this ratio is
        // 1; a subclass override changes it and thereby the grid spacing. Example: a display
        // factor of 0.5 and a unit factor of 0.25 give 2, which doubles every profile spacing.
        return getDisplayUnitConversionFactor() / getUnitConversionFactor();
    }

    /*protected*/ public virtual bool isListenerInGridMode() {
        return true;
    }

    /*protected*/ public virtual void setDefaultRotationPoint(PointXYZ defaultRotationPoint) {
        this.defaultRotationPoint = (defaultRotationPoint != null) ? defaultRotationPoint : PointXYZ.ORIGIN_XYZ;
    }

    /*protected*/ public virtual void setSchemeColors(ColorScheme colorScheme) {
        // Scheme entries 8, 9, 1 and 10 fill the shared statics. The frame updates below require
        // the grid, rollover, preview and highlight frames to exist.
        HIGHLIGHT_COLOR = colorScheme.getColor(8);
        GRID_COLOR = colorScheme.getColor(9);
        ROLLOVER_COLOR = colorScheme.getColor(1);
        PREVIEW_COLOR = colorScheme.getColor(10);

        setHighlightColor(HIGHLIGHT_COLOR);

        gridFrame.setColorOverride(true);
        gridFrame.setColor(getGridColor());
        rolloverInPlaceSetFrame.setColorOverride(true);
        rolloverInPlaceSetFrame.setColor(getRolloverColor());
        rolloverForegroundSetFrame.setColorOverride(true);
        rolloverForegroundSetFrame.setColor(getRolloverColor());
        previewFrame.setColorOverride(true);
        previewFrame.setColor(getPreviewColor());

        // propogate these cheates to the canvas...
        getCanvas().setSchemeColors(colorScheme);
    }

    /*protected*/ public virtual void noteCameraPositionChange() {
        //// nothing here...
    }

    /*protected*/ public virtual void onActivate() {
        activated = true;
    }

    /*protected*/ public virtual void onDeactivate() {
        activated = false;
    }

    /*protected*/ public virtual void setGridScaleFactor(double scaleFactor,
        double adjustedScaleForDesign) {

        GeometryListener eventListener = getCanvas().getListener();

        // if we are doing interactive operations, scaleFactor will not be
        // set...only a windows paint will call us with the correct units...so...
        if ((eventListener != null) && (eventListener.isDragging())) {
            return;
        }

        // Passes both factors to the grid; updateGridDisplay calls this with
        // getUnitConversionFactor and getAdjustedScaleForDesign just before it builds the mesh.
        grid.setScaleFactor(scaleFactor, adjustedScaleForDesign);
    }

    /*protected*/
    public virtual void setupArrowFrame() {
        // Like the other setup methods, asserts that its frame is still null. The arrow frame is
        // created as a child of sceneFrame and counted as visible from the start.
        ErrorHandling.assert(arrowFrame == null);
        arrowFrame = sceneFrame.newChild();
        arrowFrameVisible = true;
    }

    /*protected*/
    public virtual void setupGridFrame() {
        ErrorHandling.assert(gridFrame == null);
        // The grid frame is a child of the scene frame and gets content type 5, the same value the
        // constructor gives the background and feedback roots.
        gridFrame = sceneFrame.newChild();
        gridFrame.setContentType(5);
    }
    /*protected*/
    public virtual void setupHighlightFrames() {
        ErrorHandling.assert(highlightInPlaceSetFrame == null);
        // Highlight frames live under the feedback root and both skip picking; the foreground one
        // also overrides the Z-buffer and takes content type 5.
        highlightInPlaceSetFrame = feedbackFrame.newChild();
        highlightInPlaceSetFrame.setSkipPick(true);
        highlightForegroundSetFrame = feedbackFrame.newChild();
        highlightForegroundSetFrame.setZBufferOverride(true);
        highlightForegroundSetFrame.setSkipPick(true);
        highlightForegroundSetFrame.setContentType(5);
    }
    /*protected*/
    public virtual void setupPreviewFrames() {
        ErrorHandling.assert(previewFrame == null);
        // The preview frame overrides the Z-buffer but, unlike the highlight and rollover frames,
        // is not marked to skip picking.
        previewFrame = feedbackFrame.newChild();
        previewFrame.setZBufferOverride(true);
    }
    /*protected*/

    public virtual void setupRolloverFrames() {
        // Mirrors setupHighlightFrames for rollover feedback, with the same pick, Z-buffer and
        // content type settings.
        ErrorHandling.assert(rolloverInPlaceSetFrame == null);
        rolloverInPlaceSetFrame = feedbackFrame.newChild();
        rolloverInPlaceSetFrame.setSkipPick(true);
        rolloverForegroundSetFrame = feedbackFrame.newChild();
        rolloverForegroundSetFrame.setZBufferOverride(true);
        rolloverForegroundSetFrame.setSkipPick(true);
        rolloverForegroundSetFrame.setContentType(5);
    }
    /*protected*/ public virtual void updateZoom() {
        // for all the arrows on the arrowframe, do an updateSource on them...
        int numChildren = arrowFrame.countChildren();
        // Re-running updateSource on each child rescales it from the new visible span; arrowFrame
        // must already exist.
        for (int i = 0; i < numChildren; i++) {
            arrowFrame.getChild(i).updateSource();
        }


        // recompute the grid size for the current zoom...
        updateGridDisplay();
    }

    /*protected*/ public virtual void updateZoom(PointXYZ rotationPoint) {
        // for all the arrows on the arrowframe, do an updateSource on them...
        int numChildren = arrowFrame.countChildren();
        // Same steps as the parameterless updateZoom.
        for (int i = 0; i < numChildren; i++) {
            arrowFrame.getChild(i).updateSource();
        }

        updateGridDisplay();
    }

    /** User has decided to change something to change something and the grid
    * scale factors apply thus.
    * If we directly call updateStandardSetColors here we cause a major performance
    * regression by having to repaint the scene twice rather than just once. Thus
    * we delay utilize a userProfile observer which takes care of it.
    */
    /*protected*/ public virtual void updateStandardSetColors(Sequence sources,
        FrameAdapter setFrame) {
        // Passes true together with a specializer whose mustReInitialize returns true for every
        // object, so each frame is asked to reinitialize, which here runs updateSource.
        updateFrameSet(sources, setFrame, true, new StandardSetSpecializer(this));
    }
    public class StandardSetSpecializer : FrameSpecializer {
        public StandardSetSpecializer(SceneBuilder parent) {
        }

        public override void initialize(FrameAdapter frame, Object @object) {
            frame.updateSource();
        }

        public override bool mustReInitialize(Object @object) {
            return true;
        }
    }
    /**
     * @param textWithSeparator
     */
    public static String fromMenuText(String textWithSeparator) {
        // Returns the text between the first two tildes, or the whole string when that span is
        // empty or missing. Example: for File~Open~, i = 5 and e = 9, giving Open. With no tilde,
        // i = 0 and e = -1; with one tilde, e = -1; with ~~, e equals i. All three of these cases
        // return the input.
        int i = textWithSeparator.IndexOf('~') + 1;
        int e = textWithSeparator.IndexOf('~', i);

        return ((e - i) > 0) ? textWithSeparator.Substring(i, ((e) - (i))) : textWithSeparator;
    }

    /** This method must be thread safe as it also appears to access
    * objects that are maped to frames (grid)
    */
    public virtual void updateGridDisplay() {
        // Does nothing while the grid is disabled. Under the canvas lock, it centres the grid
        // extents on the point where the screen-centre ray meets the grid plane, sizes them to the
        // visible span, and rebuilds the grill mesh if the grid is visible. The canvas is
        // invalidated only when a mesh was removed or added.
        if (gridEnabled) {
            GeometryCanvas canvas = getCanvas();
            lock (canvas) {
                PlaneXYZ canonicalPlane = gridTransform.transform(PlaneXYZ.PLANE_XY);
                RayXYZ screenCenterRay = canvas.getSelectionRay(canvas.getWidth() / 2,
                  canvas.getHeight() / 2);

                // A dot product near zero means the centre ray runs parallel to the plane and has
                // no usable hit. The plane is then rebuilt from its origin, U vector and normal
                // and tested again; if that also fails, a plane built with the V vector is used
                // instead.
                if (Math.Abs(screenCenterRay.getVector().dotProduct(canonicalPlane.normal)) <= 1e-6) {
                    canonicalPlane = new PlaneXYZ(canonicalPlane.origin,
                      canonicalPlane.getUvector(), canonicalPlane.normal);
                }

                if (Math.Abs(screenCenterRay.getVector().dotProduct(canonicalPlane.normal)) <= 1e-6) {
                    canonicalPlane = gridTransform.transform(PlaneXYZ.PLANE_XY);
                    canonicalPlane = new PlaneXYZ(canonicalPlane.origin,
                       canonicalPlane.getVvector(), canonicalPlane.normal);
                }

                PointUV gridPoint = canonicalPlane.getRayIntersectUV(screenCenterRay);

                // The extents reach half the visible span each way from the hit. Example: a hit at
                // (10, 4) with a span of 100 gives (-40, -46) to (60, 54).
                double span = canvas.getVisibleSpan() / 2;

                ExtentUV extents = new ExtentUV(gridPoint.u - span, gridPoint.v - span,
                  gridPoint.u + span, gridPoint.v + span);
                grid.setMeshExtents(extents);

                bool wasUpdated = false;
                // The old mesh is discarded whether or not the grid is still visible, so hiding
                // the grid clears it on the next update.
                if (gridMesh != null) {
                    gridFrame.removeVisualMesh(gridMesh);
                    gridFrame.releaseAllMeshes();
                    gridMesh = null;
                    wasUpdated = true;
                }

                if (gridVisible) {
                    // The scale factor is set before the mesh is built so the new mesh uses it. A
                    // null result from newGrillMesh counts as no addition.
                    setGridScaleFactor(getUnitConversionFactor(), getAdjustedScaleForDesign());
                    gridMesh = gridFrame.newGrillMesh(grid);
                    wasUpdated = gridMesh != null;
                }

                if (wasUpdated) {
                    canvas.invalidate();
                }
            }
        }
    }

    /**
    * @param gridOptions userProfile.getValue("Grid");
    */
    private void updateGridOptions(Profile gridOptions) {
        // Drawings read DWG-prefixed keys and set only U and V spacing; models read plain keys and
        // also set W spacing. A missing snap value means off, and a missing visibility value
        // follows isListenerInGridMode. Visibility is never on when isListenerInGridMode returns
        // false. Missing spacings default to 1 before scaling by
        // getPhysicalToDisplayUnitConversionFactor; for example, a USpacing of 0.5 with a ratio of
        // 2 gives 1.0.
        if (isDrawing()) {
            // null is allowed (means there is no preferences)
            java.lang.Boolean snapToGrid = (java.lang.Boolean)gridOptions.getValue("DWG snap to grid");
            gridSnapping = ((snapToGrid != null) ? snapToGrid.booleanValue() : false);
            java.lang.Boolean visible = (java.lang.Boolean)gridOptions.getValue("DWG visible");
            gridVisible = ((visible == null) ? isListenerInGridMode() : (visible.booleanValue() && isListenerInGridMode()));

            java.lang.Double uSpacing = (java.lang.Double)gridOptions.getValue("DWG USpacing");
            double usp = ((uSpacing != null) ? uSpacing.doubleValue() : 1.0);
            grid.setUSpacing(usp * getPhysicalToDisplayUnitConversionFactor());
            java.lang.Double vSpacing = (java.lang.Double)gridOptions.getValue("DWG VSpacing");
            double vsp = ((vSpacing != null) ? vSpacing.doubleValue() : 1.0);
            grid.setVSpacing(vsp * getPhysicalToDisplayUnitConversionFactor());
        } else {
            // null is allowed (means there is no preferences)
            java.lang.Boolean snapToGrid = (java.lang.Boolean)gridOptions.getValue("snap to grid");
            // TRUE.Equals treats a null value as false, the same result as the explicit null check
            // in the drawing branch.
            gridSnapping = java.lang.Boolean.TRUE.Equals(snapToGrid);
            java.lang.Boolean visible = (java.lang.Boolean)gridOptions.getValue("visible");
            gridVisible = ((visible == null) ? isListenerInGridMode() : (visible.booleanValue() && isListenerInGridMode()));

            java.lang.Double uSpacing = (java.lang.Double)gridOptions.getValue("USpacing");
            double usp = ((uSpacing != null) ? uSpacing.doubleValue() : 1.0);
            grid.setUSpacing(usp * getPhysicalToDisplayUnitConversionFactor());

            java.lang.Double vSpacing = (java.lang.Double)gridOptions.getValue("VSpacing");
            double vsp = ((vSpacing != null) ? vSpacing.doubleValue() : 1.0);
            grid.setVSpacing(vsp * getPhysicalToDisplayUnitConversionFactor());

            java.lang.Double wSpacing = (java.lang.Double)gridOptions.getValue("WSpacing");
            double wsp = ((wSpacing != null) ? wSpacing.doubleValue() : 1.0);
            grid.setWSpacing(wsp * getPhysicalToDisplayUnitConversionFactor());
        }
        // Redraws the grid after every options change; the call does nothing while the grid is
        // disabled.
        updateGridDisplay();
    }

    private void updateSegmentsPerCircle() {
    }

    /// <summary>
    /// Sets the camera setback to 25 divided by the display unit conversion factor; for example, a
    /// factor of 0.5 gives 25 / 0.5 = 50. noteCameraPositionChange then lets subclasses react, and
    /// the base version does nothing.
    /// </summary>
    private void updateUnits() {
        // when the units change, the model does NOT move, just its appearance...
        getCanvas().setCameraSetback(25d / getDisplayUnitConversionFactor());
        noteCameraPositionChange();
    }
}
}
