/*
 * Base for objects projected into a drawing view, keyed by the guid of the design member they come
 * from and linked to the view that holds them.
 */
using System;
using System.Windows.Forms;

using com.ms.win32;
using java.awt;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.fenvovio.jgl;

using com.renvonix;

using com.renvonix.drawing;

// START USING STATEMENTS

// END USING STATEMENTS


namespace com.renvonix.drawing.server
{
	[JavaInterfaces("1;com/renvonix/drawing/IProjectedObject;")]
	[Serializable()]
    public abstract class ProjectedObject : IProjectedObject
    {
        private com.renvonix.utils.Guid memberGuid;
		/// <summary>
		/// Not serialized, so a deserialized object has no view until setDrawingView is called;
		/// ProjectedSegment overrides getDrawingView to read it from its edge instead.
		/// </summary>
		[JavaFlags(132)]
		[NonSerialized()]
		public DrawingView view;
        public override bool Equals(Object @object)
        {
            if (@object is com.renvonix.drawing.server.ProjectedObject) {
                com.renvonix.drawing.server.ProjectedObject projectedObject = (com.renvonix.drawing.server.ProjectedObject)@object;
                // Equal when both share the view plane and member guid; both objects must have a
                // drawing view, since the plane is read from each.
                bool result = getDrawingView().getPlane().Equals(projectedObject.getDrawingView().getPlane()) &&
                        getMemberGuid().Equals(projectedObject.getMemberGuid());
                return result;
            }
            return false;
        }
        public virtual IDrawingView getDrawingView()
        {
            return view;
        }
        public virtual com.renvonix.utils.Guid getMemberGuid()
        {
            return memberGuid;
        }
        public virtual void setDrawingView(DrawingView view)
        {
            this.view = view;
        }
        public virtual bool canSectionCut() {
            // With no view attached, section cutting is allowed by default.
            if (view != null) {
                return view.getMemberCanSectionCut(memberGuid);
            } else {
                return true;
            }
        }
        [JavaFlags(4)]
        public virtual void setMemberGuid(com.renvonix.utils.Guid memberGuid)
        {
            this.memberGuid = memberGuid;
        }
    }
}
