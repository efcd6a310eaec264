/*
 * Turns on mate inferencing for a design viewer through the viewer's edit-mating mediator and
 * activates itself as soon as it is built.
 */
using com.renvonix.utils;
using com.renvonix.design;
using com.renvonix.design.app;
using com.renvonix.design.ui;
using com.renvonix.design.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;

namespace com.renvonix.design.app 
{
    public class QuickConstraintsListener : MateInferenceListener
    {
        
        public QuickConstraintsListener(DesignSceneViewer viewer): this(viewer, viewer.getContext().getEditMatingMediator())
        {
        }
        
        /// <summary>
        /// activate runs only after the mediator field is set.
        /// </summary>
        private QuickConstraintsListener(DesignSceneViewer viewer, EditMatingMediator mediator) : base(viewer, mediator)
        {
            this.mediator = mediator;
            activate();
        }
        public override bool isInferencingEnabled()
        {
            // Inferencing is always reported as enabled.
            bool enabled = true;

            return enabled;
        }
    }
}
