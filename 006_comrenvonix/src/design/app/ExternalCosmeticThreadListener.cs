/*
 * Runs an interactive mode for creating cosmetic threads in a design scene viewer and draws a
 * wireframe preview of each pending thread. The public constructor takes the mediator from the
 * viewer's context and activates the mode at once. Activation saves the selection filter, then
 * switches to edge-mesh priority with multi-selection; deactivation restores the filter and clears
 * the selection. initPreview must run before updatePreview, because previewFrame starts out null.
 */
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.renvonix.design.client;
using com.renvonix.client;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using Microsoft.Win32;
using System.Windows.Forms;
using java.lang.reflect;
using com.fenvovio.jgl;


namespace com.renvonix.design.app
{
public sealed class ExternalCosmeticThreadListener : PreviewTopologyListener
{
    private ExternalCosmeticThreadMediator mediator;
    private FrameAdapter previewFrame = null;
    /// <summary>
    /// Holds the filter that was in force before activation, so onDeactivate can put it back.
    /// </summary>
    private int lastSelectionFilter;
    public ExternalCosmeticThreadListener(DesignSceneViewer viewer)
	: this(viewer, viewer.getContext().getExternalCosmeticThreadMediator())
    {
    }
    private ExternalCosmeticThreadListener(DesignSceneViewer viewer, ExternalCosmeticThreadMediator mediator)
    :base(viewer,mediator,"Create Cosmetic Thread")
    {
	this.mediator = mediator;
	activate();
    }
    public override void onActivate() {
	lastSelectionFilter = viewer.getSelectionFilter();
		base.onActivate();
		getActiveCanvas().enableRemedialRendering(true);
		viewer.setSelectionFilter(com.renvonix.design.ui.DesignSceneBuilder.EDGE_MESH_PRIORITY);
		setMultiSelecting(true);
    }
    public override void onDeactivate() {
       base.onDeactivate();
	viewer.setSelectionFilter(lastSelectionFilter);
	getActiveCanvas().enableRemedialRendering(false);
	getContext().clearSelection();
    }

    public override void erasePreview(FrameAdapter previewBaseFrame) {
	// The null check lets erasing run before initPreview has created the child frame.
	if (previewFrame!=null) previewFrame.clearRecursive();
    }

    public override void initPreview(FrameAdapter previewBaseFrame) {
	previewFrame = previewBaseFrame.newChild();
	previewFrame.addTransformBefore(getDesign().getTransform());
    }

    public override void updatePreview(FrameAdapter previewBaseFrame) {
	int lineCount = 4;
	erasePreview(previewBaseFrame);
	previewFrame.setZBufferOverride(true);
	previewFrame.setPenWidth(2);
	// The preview is also drawn when some target edges are incompatible, not only when a commit is
	// allowed.
	if (mediator.canCommit() || mediator.getIncompatibleTargetEdges().size() > 0) {
	    double minorDiameter = mediator.getMinorDiameter().getDouble().doubleValue();
	    double threadLength = mediator.getThreadLength().getDouble().doubleValue();
	    Sequence startRays = mediator.getStartRays();
	    ForwardIterator rayIterator = startRays.start();
	    while (rayIterator.hasMoreElements()) {
		RayXYZ ray = (RayXYZ)rayIterator.get();
		VectorXYZ dir = ray.getVector();
		PointXYZ org = ray.start;
		// Normalizing makes the later scale calls measure true distances: a thread length of 10
		// places the end circle 10 units along the ray.
		dir = dir.normalize();
		PlaneXYZ plane = new PlaneXYZ(ray.start,dir);
		CircleXYZ startCircle = new CircleXYZ(plane,minorDiameter/2);
		FrameAdapter frame = previewFrame.newChild();
		frame.newWireMesh(startCircle,true);
		VectorXYZ dirScaled = dir.scale(threadLength);
		PointXYZ orgend = new PointXYZ(org.add(dirScaled.asPoint()));
		PlaneXYZ planend = new PlaneXYZ(orgend,dir);
		CircleXYZ endCircle = new CircleXYZ(planend,minorDiameter/2);			
		frame = previewFrame.newChild();
		frame.newWireMesh(endCircle,true);
		VectorXYZ majorOffset = new VectorXYZ(0,0,0);
		if (mediator.getCreateChamfer()) {
		    double majorDiameter = mediator.getMajorDiameter();
		    // For a major diameter of 12 and a minor of 10, the range is 1. The major circle then
		    // sits 1 unit along the axis with a radius 1 larger than the start circle, which gives
		    // a 45-degree chamfer.
		    double range = (majorDiameter-minorDiameter)/2;
		    majorOffset= dir.scale(range);
		    PointXYZ majorOrg = new PointXYZ(org.add(majorOffset.asPoint()));
		    PlaneXYZ majorPlane = new PlaneXYZ(majorOrg,dir);
		    CircleXYZ majorCircle = new CircleXYZ(majorPlane,majorDiameter/2);
		    frame = previewFrame.newChild();
		    frame.newWireMesh(majorCircle,true);
		    for (int l=0;l<lineCount;l++) {
			// With lineCount 4 the positions are 0, 0.25, 0.5 and 0.75, so the four lines are
			// evenly spaced.
			double parametricPos = l*(1.0/lineCount);
			org = startCircle.getParametricPoint(parametricPos);
			orgend = majorCircle.getParametricPoint(parametricPos);
			LineXYZ line = new LineXYZ(org,orgend);
			frame.newWireMesh(line,true);
		    }
		}
		// These lines go into the frame created last: the end-circle frame, or the major-circle
		// frame when a chamfer is drawn.
		for (int l=0;l<lineCount;l++) {
		    double parametricPos = l*(1.0/lineCount);
		    org = startCircle.getParametricPoint(parametricPos);
		    orgend = endCircle.getParametricPoint(parametricPos);
		    LineXYZ line = new LineXYZ(org,orgend);
		    frame.newWireMesh(line,true);
		}
		// Advancing only at the end of the body means the loop would never leave the first ray if
		// this call were skipped.
		rayIterator.nextElement();
	    }
	}
    }
}
}
