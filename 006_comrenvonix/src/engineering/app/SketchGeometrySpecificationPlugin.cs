/*
 * Base interaction plugin for the geometry specification tools: on initialize it activates the
 * subclass's mediator and attaches an observer to it. Whenever the observer is updated, the plugin
 * returns the listener to its default plugin if the mediator has gone inactive, or switches
 * pick-start mode and redraws. Termination detaches the observer and then cancels the mediator.
 */
using com.renvonix.engineering.client;
using com.renvonix.utils;
using com.fenvovio.jgl;

using com.renvonix.executive.locale ;

namespace com.renvonix.engineering.app
{
    /// <summary>
    /// Base plugin for the sketch geometry specification dialogs.
    /// </summary>
    public abstract class SketchGeometrySpecificationPlugin : SelectionPlugin
    {
        private SketchGeometrySpecificationMediator mediator;
        private MediatorObserver helper;
        /// <summary>
        /// A static key shared by all instances, naming the hint slot used for the selection
        /// prompt.
        /// </summary>
        private static readonly InterestArea SELECT_ITEMS = new InterestArea();

        public override void initialize(BlockListener listener)
        {
            base.initialize(listener);
            initMediator();
        }

        public abstract SketchGeometrySpecificationMediator getGeometryMediator();


        public override void initHints()
        {
            base.initHints();
            getListener().addHintString(SELECT_ITEMS, LString.getLocalizedString("DLG_SketchGeometrySpecificationPage_4"));
            getListener().updateHint(SELECT_ITEMS);
        }


        public override void postInitialize()
        {
            // Runs the observer once by hand so pick mode and display match the mediator's state
            // before any change event.
            helper.updateMediatorObserver(mediator, null);
        }


        public override void terminate()
        {
            // The observer is detached before cancel, so it stops receiving updates from this
            // mediator.
            mediator.deleteObserver(helper);
            mediator.cancel();
            base.terminate();
        }


        public override void updateMoveLocation(int currentX, int currentY)
        {
            base.updateMoveLocation(currentX, currentY);
            this.getListener().updateHint(SELECT_ITEMS);
        }

        private void  initMediator()
        {
            mediator = getGeometryMediator();
            mediator.activate();
            helper = new SketchGeometrySpecificationPluginMediatorObserver(this, mediator);
        }

        public class SketchGeometrySpecificationPluginMediatorObserver : MediatorObserver
        {
            private SketchGeometrySpecificationPlugin enclosingInstance;

            public SketchGeometrySpecificationPluginMediatorObserver(SketchGeometrySpecificationPlugin ntc, Mediator dummy) : base(dummy)
            {
                this.enclosingInstance = ntc;
            }

            public override void updateMediatorObserver(Mediator target, object argument)
            {
                if (!enclosingInstance.mediator.isActive())
                {
                    enclosingInstance.getListener().setDefaultPlugin();
                    return;
                }

                // Pick-start mode is on only while nothing is selected yet.
                enclosingInstance.setPickStartMode(enclosingInstance.mediator.getSelectedItems().isEmpty());
                enclosingInstance.getListener().updateAll();
            }
        }
    }
}
