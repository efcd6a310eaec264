/*
 * Provides an interactive tool that places a single node primitive at a picked point. While the
 * pointer moves, updateMoveLocation resolves a session reference point and processMoveLocation
 * moves a preview node there, refreshing guides, preview and hint. A committed pick through
 * setSelectedPoint or processPoint rebuilds the node and calls submitNode. submitNode creates the
 * primitive, closes the change transaction, clears the preview and reinitializes, so the tool is
 * ready for the next node. The refNode and node fields carry the current pick between these calls.
 */
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.constraint;
using com.renvonix.utils;
using com.renvonix.engineering.client;
namespace com.renvonix.design.app.sketchXYZ
{
	public class NodeXYZPlugin : FigurePrimitivePlugin
	{
		public override string getDefaultCursorID()
		{
			return "POINT_CURSOR";
		}

		/// <summary>
		/// Drops the last reference point and returns to the only prompt state, PICK_POINT;
		/// submitNode calls this after each node so the tool can keep placing nodes.
		/// </summary>
		public override bool reInitialize()
		{
			base.reInitialize();
			refNode = null;
			this.setCurrentInterestArea(FigurePrimitivePlugin.PICK_POINT);
			return true;
		}

		public override void previewSelectedPoint(PointXYZ selectedPoint)
		{
			// Preview path: the raw point becomes a session reference point and is shown through
			// processMoveLocation without creating anything.
			refNode = this.getSession().newReferencePoint(selectedPoint);
			node = new NodeXYZ(refNode.getPoint());
			processMoveLocation(refNode);
		}

		public override void setSelectedPoint(PointXYZ selectedPoint)
		{
			refNode = this.getSession().newReferencePoint(selectedPoint);
			node = new NodeXYZ(refNode.getPoint());
			this.submitNode();
		}

		public override void initialize(SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_NodePlugin");
		}

		public override void initHints()
		{
			base.initHints();
			SketchXYZListener listener = this.getListener();
			listener.addHintString(FigurePrimitivePlugin.PICK_POINT, LString.getLocalizedString("DLG_NodePlugin_1096"));
			this.setCurrentInterestArea(FigurePrimitivePlugin.PICK_POINT);
		}

		public virtual void processMoveLocation(IReferencePointXYZ refPoint)
		{
			this.updateGuides(refPoint.getPoint());
			// The existing preview node is moved to the point and then handed to the listener as
			// the preview.
			node.modifyNode(refPoint.getPoint());
			this.getListener().updatePreview(node);
			this.getListener().updateHint(FigurePrimitivePlugin.PICK_POINT);
		}

		/// <summary>
		/// Unlike setSelectedPoint, the reference point arrives already resolved, so it is stored
		/// as given rather than created from a raw point.
		/// </summary>
		public override void processPoint(IReferencePointXYZ refPoint)
		{
			refNode = refPoint;
			node = new NodeXYZ(refNode.getPoint());
			this.submitNode();
		}

		public override void setCurrentInterestArea(InterestArea currentInterestArea)
		{
			base.setCurrentInterestArea(currentInterestArea);
			// Refreshing the hint here keeps the prompt text in step with every interest-area
			// change, including the one made by reInitialize.
			this.getListener().updateHint(this.getCurrentInterestArea());
		}

		public override void updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			refNode = this.getListener().getReferencePoint(currentX, currentY);
			processMoveLocation(refNode);
		}

		private void submitNode()
		{
            // Order matters: the primitive is created from refNode before the transaction is
            // closed, and reInitialize, which nulls refNode, runs last.
            this.getSession().newNodePrimitive(refNode, true, false, true);
			this.closeChangeTransaction();
			this.getListener().clearPreview();
			this.reInitialize();
		}

		public NodeXYZPlugin()
		{
			// Seeds node at the origin so processMoveLocation has a node to modify before any
			// point is picked.
			node = new NodeXYZ(new PointXYZ(0.0, 0.0, 0.0));
		}

		private IReferencePointXYZ refNode;
		private NodeXYZ node;
	}
}
