/*
 * Keeps, for each lofted transition type, a preview consort, the pair of profile types it joins
 * and a mediator bound to the design context, in three hash maps keyed by the same transition type
 * Integer. The constructor fills all three maps through registerTransitions, so lookups work as
 * soon as the object exists. Three transitions are registered: circle to circle, rectangle to
 * rectangle and rectangle to circle. The mediator map is handed to the context only when the
 * context has none yet, so the first map built for a context supplies the mediators the context
 * shares.
 */
using System.Security;

using com.renvonix.design.client;
using com.fenvovio.jgl;

namespace com.renvonix.design.app.SM
{
    public partial class LoftedTransitionMap
    {
        private DesignContext context;
        /// <summary>
        /// Transition type to a LoftedTransitionPreviewConsort instance; its keys are also the list
        /// that getAllTransitionTypes returns.
        /// </summary>
        private HashMap transitionTypePreviewConsortMap;
        /// <summary>
        /// Transition type to a two-element Integer array holding the from and to profile types, in
        /// that order.
        /// </summary>
        private HashMap transitionTypeInfoMap;
        /// <summary>
        /// Transition type to a mediator built with this context; this map may be installed as the
        /// context's own mediator map.
        /// </summary>
        private HashMap transitionTypeMediatorMap;

        public LoftedTransitionMap(DesignContext context)
        {
            this.context = context;
            // The maps are created inside registerTransitions, so until this call returns every
            // map field is null.
            this.registerTransitions();
        }

        public virtual java.util.Enumeration getAllTransitionTypes()
        {
            // Returns null rather than throwing when the maps have not been built.
            return (this.transitionTypePreviewConsortMap == null) ? null : this.transitionTypePreviewConsortMap.keys();
        }

        /// <summary>The preview consort of the transition type (registered by registerTransitions).</summary>
        public virtual LoftedTransitionPreviewConsort getConsortForTransition(java.lang.Integer transitionType)
        {
            // A type that was never registered gives a null consort.
            return (LoftedTransitionPreviewConsort)this.transitionTypePreviewConsortMap.get(transitionType);
        }

        /// <summary>
        /// Registers a transition type: a new preview consort of the consort class, the profile types
        /// it joins (from, to), and a new mediator of the mediator class for this context.
        /// </summary>
        private void registerTransition(java.lang.Integer transitionType, java.lang.Integer fromProfileType, java.lang.Integer toProfileType, java.lang.Class consortClass, java.lang.Class mediatorClass)
        {
            // newInstance needs a public no-argument constructor, which the abstract base
            // provides; each registration creates a new consort instance, and putting the same
            // type again replaces the earlier entry.
            this.transitionTypePreviewConsortMap.put(transitionType, consortClass.newInstance());
            this.transitionTypeInfoMap.put(transitionType, new java.lang.Integer[] { fromProfileType, toProfileType });
            // The mediator class must have a constructor that accepts the DesignContext, because
            // Activator picks the constructor from the argument passed here.
            this.transitionTypeMediatorMap.put(transitionType, System.Activator.CreateInstance(java.lang.Class.ToType(mediatorClass), this.context));
        }

        private void registerTransitions()
        {
            // New maps are created on each call, so any earlier registrations are dropped.
            this.transitionTypePreviewConsortMap = new HashMap();
            this.transitionTypeInfoMap = new HashMap();
            this.transitionTypeMediatorMap = new HashMap();

            // Circle to Circle
            this.registerTransition(com.renvonix.design.SM.ILoftedFlangeOperation.TRANSITION_CIRCLE_CIRCLE, com.renvonix.design.SM.ILoftedFlangeOperation.PROFILE_TYPE_CIRCLE, com.renvonix.design.SM.ILoftedFlangeOperation.PROFILE_TYPE_CIRCLE,
                java.lang.Class.FromType(typeof(CircleCirclePreviewConsort)), java.lang.Class.FromType(typeof(com.renvonix.design.client.SM.CircleCircleTransitionMediator)));
            // Rectangle to Rectangle
            this.registerTransition(com.renvonix.design.SM.ILoftedFlangeOperation.TRANSITION_RECTANGLE_RECTANGLE, com.renvonix.design.SM.ILoftedFlangeOperation.PROFILE_TYPE_RECTANGLE, com.renvonix.design.SM.ILoftedFlangeOperation.PROFILE_TYPE_RECTANGLE,
                java.lang.Class.FromType(typeof(RectangleRectanglePreviewConsort)), java.lang.Class.FromType(typeof(com.renvonix.design.client.SM.RectangleRectangleTransitionMediator)));
            // Rectangle to Circle
            this.registerTransition(com.renvonix.design.SM.ILoftedFlangeOperation.TRANSITION_RECTANGLE_CIRCLE, com.renvonix.design.SM.ILoftedFlangeOperation.PROFILE_TYPE_RECTANGLE, com.renvonix.design.SM.ILoftedFlangeOperation.PROFILE_TYPE_CIRCLE,
                java.lang.Class.FromType(typeof(RectangleCirclePreviewConsort)), java.lang.Class.FromType(typeof(com.renvonix.design.client.SM.RectangleCircleTransitionMediator)));

            // If the context already has a mediator map, it keeps that map; the mediators just
            // built for this object are then not the ones the context hands out.
            if (this.context.getTransitionMediatorMap() == null)
            {
                this.context.setTransitionMediatorMap(this.transitionTypeMediatorMap);
            }
        }

    }
}
