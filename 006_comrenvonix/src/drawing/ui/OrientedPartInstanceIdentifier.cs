/*
 * Identifies a part instance as seen in one drawing view, taking its configuration from the view.
 * Both constructors pass the view's active configuration id to the base, and getConfigId reads the
 * id from the view again on every call. Equality requires the base to match and the same view
 * object. GetHashCode returns 1 for every instance, so equal identifiers always hash alike. The
 * view-dependent methods forward to the view, supplying the member or its solid body.
 */
using System;
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using Guid = com.renvonix.utils.Guid;
namespace com.renvonix.drawing.ui {
	
	public class OrientedPartInstanceIdentifier:DrawingPartInstanceIdentifier {
		private IDrawingView drawingView;
		
		public OrientedPartInstanceIdentifier(IDesignMember designMember, IDrawingView drawingView)
			: base(designMember, drawingView.getActiveConfigurationID()) {
			this.drawingView = drawingView;
		}
		
		public OrientedPartInstanceIdentifier(IDesignPart designPart, IDrawingView drawingView)
			: base(designPart, drawingView.getActiveConfigurationID()) {
			this.drawingView = drawingView;
		}
		
		public override void debugDump(String prefix) {
			// A null prefix prints as empty, and nested output is indented three more spaces.
			prefix = prefix != null ? prefix : "";
			Console.WriteLine((new java.lang.StringBuffer()).append(prefix).append(ApplicationContext.getShortClassNameAndHash(this)).ToString());
			prefix = (new java.lang.StringBuffer()).append(prefix).append("   ").ToString();
			Console.WriteLine((new java.lang.StringBuffer()).append(prefix).append("drawingView     = ").append(ApplicationContext.getShortClassNameAndHash(drawingView)).ToString());
			base.debugDump(prefix);
		}
		
		public override java.lang.Integer getConfigId() {
			return new java.lang.Integer(drawingView.getActiveConfigurationID());
		}
		
		public override bool Equals(Object other) {
			bool lvarRet;
			if (!(other is OrientedPartInstanceIdentifier)) {
				lvarRet = false;
			}
			else if (!base.Equals(other)) {
				lvarRet = false;
			}
			else {
				lvarRet = (((OrientedPartInstanceIdentifier) other).drawingView == drawingView);
			}
			return lvarRet;
		}
		
		public override IDrawingView getDrawingView() {
			return drawingView;
		}
		
		[JavaFlags(0x0)] 
		public virtual PlaneXYZ getViewPlane() {
			return drawingView.getPlane();
		}
		
		[JavaFlags(0x0)] 
		public virtual Sequence getSilhouetteEdges() {
			// Without a member, the view is queried with the null GUID.
			Guid memberGuid = Guid.NULL_GUID;
			if (getMember() != null) {
				memberGuid = getMember().getGuid();
			}
			return drawingView.getProjectedFHLSilhouetteEdges(memberGuid);
		}
		
		[JavaFlags(0x0)] 
		public virtual Sequence getCandidateSilhouetteFaces() {
			ISolidBody solidBody = getSolidBody();
			Sequence faceSubset = null;
			// Null is returned when there is no solid body.
			if (solidBody != null) {
				faceSubset = solidBody.getFacesByGeometry(30, getViewVector());
			}
			return faceSubset;
		}
		
		[JavaFlags(0x0)] 
		public virtual VectorXYZ getViewVector() {
			return drawingView.getViewVector(getMember());
		}
		
		[JavaFlags(0x0)] 
		public virtual bool showTangentEdges() {
			return drawingView.showTangentEdges();
		}
		
		public override int GetHashCode() {
			return 1;
		}
	}
}
