/*
 * Tool that places a single node primitive at a picked point. Mouse moves build a reference point
 * from the listener, move the preview NodeUV there and show it. A selected or processed point goes
 * to submitNode, which creates the node in the session, closes the change transaction, clears the
 * preview and resets the tool to PICK_POINT for the next node.
 */
using com.renvonix.constraint;
using com.renvonix.engineering.app;
using com.renvonix.engineering;
using com.renvonix.geometry;


namespace com.renvonix.engineering.app {
	public sealed class NodePlugin : BlockPrimitivePlugin {
		
		/// <summary>
		/// Reference point of the node being previewed or submitted. It is reset to null after each
		/// submit and reassigned before each use.
		/// </summary>
		private IReferencePointUV refNode;
		
		/// <summary>
		/// Preview geometry. The constructor starts it at (0, 0) so it is never null before the
		/// first move.
		/// </summary>
		private NodeUV node;
		
		public override string getDefaultCursorID() {
			return "POINT_CURSOR";
		}
		
		public override bool reInitialize() {
			base.reInitialize();
			this.refNode = null;
			this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_POINT);
			return true;
		}
		
		/// <summary>
		/// Builds a session reference point and a new preview node from the selected point, then
		/// shows it without creating anything.
		/// </summary>
		public override void  previewSelectedPoint(PointUV selectedPoint) {
			this.refNode = this.getSession().newReferencePoint(selectedPoint);
			this.node = new NodeUV(this.refNode.getPoint());
			this.processMoveLocation(this.refNode);
		}
		
		public override void  setSelectedPoint(PointUV selectedPoint) {
			this.refNode = this.getSession().newReferencePoint(selectedPoint);
			this.node = new NodeUV(this.refNode.getPoint());
			this.submitNode();
		}
		
		public override void  initialize(BlockListener listener) {
			base.initialize(listener, "ACTION_NodePlugin");
		}
		
		public override void  initHints() {
			base.initHints();
			BlockListener listener = this.getListener();
			listener.addHintString(BlockPrimitivePlugin.PICK_POINT, com.renvonix.executive.locale.LString.getLocalizedString(
					"DLG_NodePlugin_1096"));
			this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_POINT);
		}
		
		/// <summary>
		/// Moves the preview to the position of the refNode field, which every caller assigns just
		/// before this call.
		/// </summary>
		public void  processMoveLocation(IReferencePointUV refPoint) {
			this.node.modifyNode(this.refNode.getPoint());
			this.getListener().updatePreview(this.node);
			this.getListener().updateHint(BlockPrimitivePlugin.PICK_POINT);
		}
		
		public override void  processPoint(IReferencePointUV refPoint, 
				bool isFigureAtPoint) {
			this.refNode = refPoint;
			this.node = new NodeUV(this.refNode.getPoint());
			this.submitNode();
		}
		
		/// <summary>
		/// Keeps the listener's hint in step with every interest-area change.
		/// </summary>
		public override void  setCurrentInterestArea(
				com.renvonix.utils.InterestArea currentInterestArea) {
			base.setCurrentInterestArea(currentInterestArea);
			this.getListener().updateHint(getCurrentInterestArea());
		}
		
		public override void  updateMoveLocation(int currentX, int currentY) {
			base.updateMoveLocation(currentX, currentY);
			this.refNode = this.getListener().getReferencePoint(currentX, 
					currentY);
			this.processMoveLocation(this.refNode);
		}
		
		private void  submitNode() {
            // The node is created from refNode, so refNode must be set before submitNode is
            // called.
            this.getSession().newNodePrimitive(this.refNode, true, false);
			this.closeChangeTransaction();
			this.getListener().clearPreview();
			// Resets the tool so the next click starts a new node.
			this.reInitialize();
		}
		
		public NodePlugin() : base() {
			this.node = new NodeUV(new PointUV(0, 0));
		}
	}
}
