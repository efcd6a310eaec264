/*
 * Runs the linear pattern command through a mediator taken from the context and activated when the
 * plugin is initialized. The nested observer reacts to mediator updates. While the mediator is
 * active, the observer sets pick-start mode, previews the pattern figures when the block is valid
 * and shows the hint for the mediator's current step. Once the mediator is inactive, the observer
 * returns the listener to its default plugin. Termination detaches the observer before cancelling
 * the mediator.
 */
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.engineering.app {
    public sealed class LinearPatternPlugin : SelectionPlugin {
        private PlaneXYZ sketchPlane;
        private LinearPatternMediator mediator;
        private MediatorObserver helper;
        /// <summary>
        /// Holds the owning plugin so each update can read its mediator and drive its listener.
        /// </summary>
        public class PatternObserver : MediatorObserver {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private LinearPatternPlugin plugin;

            public override void updateMediatorObserver(Mediator target, object argument) {
                if (plugin.mediator.isActive()) {
                    // Pick-start mode stays on only while no primitives are chosen and the first
                    // direction is not yet valid.
                    plugin.setPickStartMode(plugin.mediator.getPrimitives().isEmpty() && !plugin.mediator.isFirstDirValid());
                    if (plugin.mediator.isBlockValid()) {
                        FigureUV figureUV = plugin.mediator.getPatternFigures();
                        plugin.getListener().updatePreview(figureUV);
                    } else {
                        plugin.getListener().clearPreview();
                    }
                    plugin.getListener().updateHint(plugin.mediator.getCurrentInterestArea());
                } else {
                    // An inactive mediator ends the command by switching to the default plugin.
                    plugin.getListener().setDefaultPlugin();
                }
            }
            public PatternObserver(LinearPatternPlugin owner, Mediator observed) : base(observed) {
                this.plugin = owner;
            }
        }
        


        public LinearPatternPlugin() {
        }

        /// <summary>
        /// Several primitives can be selected to form the pattern.
        /// </summary>
        public sealed override bool getMultiSelect() {
            return true;
        }

        public sealed override string getDefaultCursorID() {
            return "LINEARPATTERN_CURSOR";
        }

        public sealed override void initialize(BlockListener listener) {
            base.initialize(listener, "ACTION_LinearPatternPlugin");
            // terminate and updateMoveLocation use the mediator, so it is set up during
            // initialization.
            this.initMediator();
            sketchPlane = this.getContext().getDisplayPlane();
        }

        /// <summary>
        /// Registers a hint for each mediator step and shows the primitive-selection hint first.
        /// </summary>
        public sealed override void initHints() {
            BlockListener listener = getListener();
            listener.addHintString(
                  LinearPatternMediator.SET_PRIMITIVE_LIST,
                  LString.getLocalizedString("DLG_CircularPatternPlugin_993")
               );
            listener.addHintString(
                  LinearPatternMediator.SET_FIRST_PATTERN_NO,
                  LString.getLocalizedString("DLG_LinearPatternPlugin_1079")
               );
            listener.addHintString(
                  LinearPatternMediator.SET_FIRST_DIRECTION,
                  LString.getLocalizedString("DLG_LinearPatternPlugin_1080")
               );
            listener.addHintString(
                  LinearPatternMediator.SET_FIRST_DIR_SPACE,
                  LString.getLocalizedString("DLG_LinearPatternPlugin_1081")
               );
            listener.addHintString(
                  LinearPatternMediator.SET_SECOND_PATTERN_NO,
                  LString.getLocalizedString("DLG_LinearPatternPlugin_1082")
               );
            listener.addHintString(
                  LinearPatternMediator.SET_SECOND_DIRECTION,
                  LString.getLocalizedString("DLG_LinearPatternPlugin_1083")
               );
            listener.addHintString(
                  LinearPatternMediator.SET_SECOND_DIR_SPACE,
                  LString.getLocalizedString("DLG_LinearPatternPlugin_1084")
               );
            listener.updateHint(LinearPatternMediator.SET_PRIMITIVE_LIST);
        }

        public sealed override void terminate() {
            
            // The observer is detached before cancel, so updates sent while cancelling no longer
            // reach it.
            mediator.deleteObserver(helper);
            mediator.cancel();
            base.terminate();
        }

        public sealed override string updateCursorHint(PointUV location) {
            // No cursor hint is shown for this command.
            return null;
        }

        public sealed override void updateMoveLocation(int currentX, int currentY) {
            base.updateMoveLocation(currentX, currentY);
            // The hint follows the mediator's current step rather than an interest area of the
            // plugin itself.
            getListener().updateHint(mediator.getCurrentInterestArea());
        }

        private void initMediator() {
            mediator = getContext().getLinearPatternMediator();
            // The mediator is activated and then wrapped by the observer; helper is kept so
            // terminate can detach it.
            mediator.activate();
            helper = new PatternObserver(this, mediator);
        }
    }
}
