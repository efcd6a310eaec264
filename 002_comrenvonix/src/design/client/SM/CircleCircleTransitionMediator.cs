/*
 * Edits a lofted sheet-metal transition between two elliptical profiles. Each profile has a major
 * and a minor diameter parameter, and the two share one seam width parameter. onActivate must run
 * first: it either adopts the parameters of the current transition's two profile producers or
 * creates fresh parameters from the default values and builds both profile producers from them.
 * The setters route every change through the loft mediator, then re-link minor to major where
 * linking is on, and then decide again whether the seam width is attached to the profiles.
 * newTransition hands the profiles and seam width to the operation factory, or returns the
 * transition already being edited.
 */
namespace com.renvonix.design.client.SM {
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
#region Imports

using com.renvonix.design.SM;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;
using java.lang;
#endregion

public class CircleCircleTransitionMediator : TransitionMediator {
    /// <summary>
    /// Boxed defaults, read only when onActivate creates fresh parameters for a new transition;
    /// editing an existing transition ignores them.
    /// </summary>
    private object profile1MajorDiameterValue;
    private object profile2MajorDiameterValue;
    private object profile1MinorDiameterValue;
    private object profile2MinorDiameterValue;
    private object seamWidthValue;
    /// <summary>
    /// These stay null until onActivate runs. After that they are either the diameter and seam
    /// width parameters of the existing profile producers, so edits go straight into them, or new
    /// parameters made through the loft mediator. Every getter, setter and isPointedCone relies on
    /// them being set.
    /// </summary>
    private IDoubleParameter profile1MajorDiameter;
    private IDoubleParameter profile1MinorDiameter;
    private IDoubleParameter profile2MajorDiameter;
    private IDoubleParameter profile2MinorDiameter;
    private IDoubleParameter seamWidth;

    public CircleCircleTransitionMediator(DesignContext context) : base(context) {
        this.profile1MajorDiameterValue = new java.lang.Double(12.7D);
        this.profile2MajorDiameterValue = new java.lang.Double(7.62D);
        this.profile1MinorDiameterValue = new java.lang.Double(12.7D);
        this.profile2MinorDiameterValue = new java.lang.Double(7.62D);
        this.seamWidthValue = new java.lang.Double(0.1D);
    }

    /// <summary>
    /// Commits only when all four diameters exist and are valid, checked in the order profile 1
    /// major, profile 1 minor, profile 2 major, profile 2 minor, before the base check; the seam
    /// width is not checked here.
    /// </summary>
    public override bool canCommit() {
        bool result;
        if (this.profile1MajorDiameter == null || !((IParameter)this.profile1MajorDiameter).isValid()) {
            result = false;
        } else if (this.profile1MinorDiameter == null || !((IParameter)this.profile1MinorDiameter).isValid()) {
            result = false;
        } else if (this.profile2MajorDiameter == null || !((IParameter)this.profile2MajorDiameter).isValid()) {
            result = false;
        } else if (this.profile2MinorDiameter == null || !((IParameter)this.profile2MinorDiameter).isValid()) {
            result = false;
        } else {
            result = base.canCommit();
        }

        return result;
    }

    public virtual IDoubleParameter getProfile1MajorDiameter() {
        IDoubleParameter result;
        result = this.profile1MajorDiameter;
        return result;
    }

    public virtual IDoubleParameter getProfile2MajorDiameter() {
        IDoubleParameter result;
        result = this.profile2MajorDiameter;
        return result;
    }

    public virtual IDoubleParameter getProfile1MinorDiameter() {
        IDoubleParameter result;
        result = this.profile1MinorDiameter;
        return result;
    }

    public virtual IDoubleParameter getProfile2MinorDiameter() {
        IDoubleParameter result;
        result = this.profile2MinorDiameter;
        return result;
    }

    public virtual IDoubleParameter getSeamWidth() {
        IDoubleParameter result;
        result = this.seamWidth;
        return result;
    }

    /// <summary>
    /// Builds a new lofted transition only when none is being edited; otherwise the current one is
    /// returned unchanged, so repeated calls while editing never create a second transition.
    /// </summary>
    public override ILoftedTransition newTransition() {
        DesignContext designContext;
        ILoftedTransition result;
        designContext = this.getLoftMediator().getContext();
        if (this.getCurrentTransition() == null) {
            result = designContext.getSheetMetalOperationFactory().newLoftedTransition(this.getProfile1(), this.getProfile2(), this.seamWidth, ILoftedFlangeOperation.TRANSITION_CIRCLE_CIRCLE);
        } else {
            result = this.getCurrentTransition();
        }

        return result;
    }

    /// <summary>
    /// With linking on, changing a major diameter also changes the minor one, so the pointed-cone
    /// test must run after updateDimensionsLinkInProfile1 has copied the value.
    /// </summary>
    public virtual void setProfile1MajorDiameter(object value) {
        this.getLoftMediator().modifyTransitionParameter(this.profile1MajorDiameter, value);
        this.updateDimensionsLinkInProfile1();
        this.updateProfileSeamWidth();
    }

    public virtual void setProfile2MajorDiameter(object value) {
        this.getLoftMediator().modifyTransitionParameter(this.profile2MajorDiameter, value);
        this.updateDimensionsLinkInProfile2();
        this.updateProfileSeamWidth();
    }

    /// <summary>
    /// A minor diameter is never copied back to the major one; only the seam width attachment is
    /// refreshed.
    /// </summary>
    public virtual void setProfile1MinorDiameter(object value) {
        this.getLoftMediator().modifyTransitionParameter(this.profile1MinorDiameter, value);
        this.updateProfileSeamWidth();
    }

    public virtual void setProfile2MinorDiameter(object value) {
        this.getLoftMediator().modifyTransitionParameter(this.profile2MinorDiameter, value);
        this.updateProfileSeamWidth();
    }

    /// <summary>
    /// With linking on, the minor diameter takes the major diameter's current value, keeping the
    /// profile circular; changes are noted either way so the loft mediator registers the edit.
    /// </summary>
    public override void updateDimensionsLinkInProfile1() {
        if (this.getLinkDimensionsInProfile1()) {
            object value;
            value = ((IParameter)this.profile1MajorDiameter).getValue();
            this.getLoftMediator().modifyTransitionParameter(this.profile1MinorDiameter, value);
        }

        this.getLoftMediator().noteChanges();
    }

    public override void updateDimensionsLinkInProfile2() {
        if (this.getLinkDimensionsInProfile2()) {
            object value;
            value = ((IParameter)this.profile2MajorDiameter).getValue();
            this.getLoftMediator().modifyTransitionParameter(this.profile2MinorDiameter, value);
        }

        this.getLoftMediator().noteChanges();
    }

    public virtual void setSeamWidth(object value) {
        this.getLoftMediator().modifyTransitionParameter(this.seamWidth, value);
    }

    /// <summary>
    /// base.onActivate runs first so that getCurrentTransition, getProfile1 and getProfile2 reflect
    /// the transition being edited.
    /// </summary>
    public override void onActivate() {
        base.onActivate();
        DesignContext context;
        context = this.getLoftMediator().getContext();
        ILoftedTransition activatingTransition;
        activatingTransition = this.getCurrentTransition();
        // The existing profiles are cast to IEllipseProfileProducer, and the seam width is taken
        // from profile 1 only.
        if (activatingTransition != null) {
            this.profile1MajorDiameter = ((IEllipseProfileProducer)this.getProfile1()).getDiameter1();
            this.profile1MinorDiameter = ((IEllipseProfileProducer)this.getProfile1()).getDiameter2();
            this.profile2MajorDiameter = ((IEllipseProfileProducer)this.getProfile2()).getDiameter1();
            this.profile2MinorDiameter = ((IEllipseProfileProducer)this.getProfile2()).getDiameter2();
            this.seamWidth = ((IEllipseProfileProducer)this.getProfile1()).getSeamWidth();
            // Linking is switched on only when the two stored diameters are exactly equal: 12.7
            // and 12.7 links, while 12.7 and 12.69 does not.
            if (((IParameter)this.profile1MajorDiameter).getDoubleValue() == ((IParameter)this.profile1MinorDiameter).getDoubleValue()) {
                this.setLinkDimensionsInProfile1(true);
            } else {
                this.setLinkDimensionsInProfile1(false);
            }

            if (((IParameter)this.profile2MajorDiameter).getDoubleValue() == ((IParameter)this.profile2MinorDiameter).getDoubleValue()) {
                this.setLinkDimensionsInProfile2(true);
            } else {
                this.setLinkDimensionsInProfile2(false);
            }
        } else {
            // A new transition starts from 12.7/12.7 for profile 1 and 7.62/7.62 for profile 2, so
            // both profiles start circular and both links start on.
            this.profile1MajorDiameter = (IDoubleParameter)this.getLoftMediator().newParameter(1, this.profile1MajorDiameterValue);
            this.profile1MinorDiameter = (IDoubleParameter)this.getLoftMediator().newParameter(1, this.profile1MinorDiameterValue);
            this.profile2MajorDiameter = (IDoubleParameter)this.getLoftMediator().newParameter(1, this.profile2MajorDiameterValue);
            this.profile2MinorDiameter = (IDoubleParameter)this.getLoftMediator().newParameter(1, this.profile2MinorDiameterValue);
            this.seamWidth = (IDoubleParameter)this.getLoftMediator().newParameter(1, this.seamWidthValue);
            // A new transition is no pointed cone, so both profiles are built without the seam width.
            IEllipseProfileProducer profile1;
            // Profile 1 gets no offsets and no angle; only profile 2 takes the mediator's normal
            // offset, the two centre offsets and the angle.
            profile1 = context.getSheetMetalOperationFactory().newEllipseProfileProducer(this.getBasePlane()
                                       .getTarget(), this.getBasePlane().getMember(), null, null, null, null, this.profile1MajorDiameter, this.profile1MinorDiameter, null);
            IEllipseProfileProducer profile2;
            profile2 = context.getSheetMetalOperationFactory().newEllipseProfileProducer(this.getBasePlane()
                                       .getTarget(), this.getBasePlane().getMember(), this.getNormalOffset(), this.getCenterOffsetU(), this.getCenterOffsetV(), this.getAngle(), this.profile2MajorDiameter, this.profile2MinorDiameter, null);
            this.setProfile1((ILoftable)profile1);
            this.setProfile2((ILoftable)profile2);
            this.setLinkDimensionsInProfile1(true);
            this.setLinkDimensionsInProfile2(true);
        }
    }

    /// <summary>
    /// The transition counts as a pointed cone when any one of the four diameters is exactly zero.
    /// For example, profile 2 major at 0 gives true even if profile 2 minor is 7.62.
    /// </summary>
    public virtual bool isPointedCone() {
        bool result;
        result = ((IParameter)this.profile1MajorDiameter).getDoubleValue() == 0 || ((IParameter)this.profile2MajorDiameter)
                .getDoubleValue() == 0 || ((IParameter)this.profile1MinorDiameter).getDoubleValue() == 0 || ((IParameter)this.profile2MinorDiameter)
                .getDoubleValue() == 0;
        return result;
    }

    /// <summary>
    /// Attaches the shared seam width parameter to both profiles only for a pointed cone and
    /// otherwise sets it to null on them, so a transition that stops being a cone loses its seam
    /// width; a missing profile is skipped.
    /// </summary>
    public virtual void updateProfileSeamWidth() {
        IDoubleParameter profileSeamWidth;
        profileSeamWidth = null;
        if (this.isPointedCone()) {
            profileSeamWidth = this.seamWidth;
        }

        ILoftable profile1;
        profile1 = this.getProfile1();
        if (profile1 != null) {
            ((IEllipseProfileProducer)profile1).setSeamWidth(profileSeamWidth);
        }

        ILoftable profile2;
        profile2 = this.getProfile2();
        if (profile2 != null) {
            ((IEllipseProfileProducer)profile2).setSeamWidth(profileSeamWidth);
        }
    }

    public override void updateCurrentTransition() {
    }
}
}
