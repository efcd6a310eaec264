/*
 * Keeps a block auto-dimension session running as a selection plugin with multi-select turned on.
 * initialize activates the context's auto-dimension mediator, attaches a MediatorHelper and
 * installs a rollover filter. The helper only switches back to the default plugin once the
 * mediator is no longer active, and terminate detaches it before cancelling the mediator.
 */
namespace com.renvonix.engineering.app {
    using com.renvonix.constraint;
    using com.fenvovio.jgl;
    using com.renvonix.engineering.client;
    using com.renvonix.utils;
    
    public sealed class BlockAutoDimensionPlugin : SelectionPlugin {
        
        private BlockAutoDimensionMediator mediator;
        
        private MediatorObserver helper;
        
        private UnaryPredicate rolloverCallback;
        
        public BlockAutoDimensionPlugin() : 
                base() {
            this.rolloverCallback = new RolloverFilter(this);
        }
        
        public override bool getMultiSelect() {
            return true;
        }
        
        public override void initialize(BlockListener listener) {
            base.initialize(listener, "");
            this.setPickStartMode(false);
            this.initMediator();
            this.getContext().addSelectionFilterCallback(this.rolloverCallback);
        }
        
        public override void initHints() {
            base.initHints();
            InterestArea area = new InterestArea();
            this.getListener().addHintString(area, "");
        }
        
        public override void postInitialize() {
            this.helper.updateMediatorObserver(this.mediator, null);
        }
        
        /// <summary>
        /// The observer is removed before cancel, so no notification raised by the cancel reaches
        /// the helper and calls setDefaultPlugin during teardown.
        /// </summary>
        public override void terminate() {
            this.mediator.deleteObserver(this.helper);
            this.getContext().removeSelectionFilterCallback(this.rolloverCallback);
            this.mediator.cancel();
            this.setPickStartMode(true);
            base.terminate();
        }
        
        private void initMediator() {
            this.getContext().clearSelection();
            this.mediator = this.getContext().getBlockAutoDimensionMediator();
            this.mediator.activate();
            this.helper = new MediatorHelper(this, this.mediator);
        }
        #region Nested Types
        
        public class RolloverFilter : UnaryPredicate {

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private BlockAutoDimensionPlugin plugin;

            /// <summary>
            /// Rollover is accepted only while the mediator applies to the selection, and then only
            /// for block primitives and reference points. For example, with apply-to-selection off,
            /// every candidate returns false.
            /// </summary>
            public virtual bool execute(object candidate) {
                bool retValue;
                if (this.plugin.mediator.getApplyToSelection()) {
                    int accepted;
                    if (!(candidate is IBlockPrimitive) && !(candidate is IReferencePointUV)) {
                        accepted = 0;
                    }
                    else {
                        accepted = 1;
                    }
                    retValue = (accepted != 0);
                }
                else {
                    retValue = false;
                }
                return retValue;
            }

            public RolloverFilter(BlockAutoDimensionPlugin plugin) {
                this.plugin = plugin;
            }
        }

        public class MediatorHelper : MediatorObserver {

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private BlockAutoDimensionPlugin plugin;

            /// <summary>
            /// Only deactivation is acted on; every other notification is ignored here.
            /// </summary>
            public override void updateMediatorObserver(Mediator target, object argument) {
                if (!this.plugin.mediator.isActive()) {
                    this.plugin.getListener().setDefaultPlugin();
                }
            }

            public MediatorHelper(BlockAutoDimensionPlugin plugin, Mediator mediator) : 
                    base(mediator) {
                this.plugin = plugin;
            }
        }
        #endregion
    }
}
