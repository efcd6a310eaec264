/*
 * Hooks a block-constraints editing mode into the host by pairing a selection plugin with the
 * shared constraints mediator from its context. initialize fetches and activates the mediator,
 * then builds an inner observer on it; postInitialize runs that observer once with the current
 * primitive selection; terminate detaches the observer and cancels the mediator. The observer
 * turns mediator changes into listener calls: a fallback to the default plugin when the mediator
 * is inactive, otherwise a cleared preview and a full update.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.renvonix.engineering.app
{
    public class BlockConstraintsPlugin : SelectionPlugin
    {
        private com.renvonix.engineering.client.BlockConstraintsMediator mediator;
        
        private com.renvonix.utils.MediatorObserver helper;
        
        [JavaFlags(0)]
        public override String getDefaultCursorID()
        {
            String result;
            result = "POINT_CURSOR";
            return result;
        }
        
        [JavaFlags(4)]
        public override void initialize(BlockListener listener)
        {
            BlockConstraintsPlugin plugin = this;
            // The mediator is fetched only after the base class has received the listener and this
            // plugin's action key.
            base.initialize(listener, "ACTION_BlockConstraintsPlugin");
            plugin.initMediator();
        }
        
        [JavaFlags(4)]
        public override void postInitialize()
        {
            // Runs the observer once by hand so the listener matches the mediator's current state;
            // initialize must come first, since mediator and helper stay null until initMediator.
            // The mediator is cast to BlockDefinitionMediator to reach the context's primitive
            // selection, which the observer does not read.
            helper.updateMediatorObserver(((com.renvonix.utils.Mediator)this.mediator), ((object)((com.renvonix.engineering.client.BlockDefinitionMediator)this.mediator).getContext().getPrimitiveSelection()));
        }
        
        [JavaFlags(4)]
        public override void setCurrentInterestArea(com.renvonix.utils.InterestArea currentInterestArea)
        {
            ((com.renvonix.utils.Mediator)this.mediator).setCurrentInterestArea(currentInterestArea);
        }
        
        [JavaFlags(4)]
        public override void terminate()
        {
            ((com.renvonix.utils.Mediator)this.mediator).deleteObserver(((java.util.Observer)this.helper));
            ((com.renvonix.utils.Mediator)this.mediator).cancel();
            base.terminate();
        }
        
        private void initMediator()
        {
            this.mediator = this.getContext().getBlockConstraintsMediator();
            ((com.renvonix.utils.Mediator)this.mediator).activate();
            // Created after activation, handing the mediator to the MediatorObserver base
            // constructor.
            this.helper = new com.renvonix.engineering.app.BlockConstraintsPlugin.ConstraintsObserver(this, ((com.renvonix.utils.Mediator)this.mediator));
        }
        
        [Inner()]
        [JavaFlags(32)]
        public class ConstraintsObserver : com.renvonix.utils.MediatorObserver
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private com.renvonix.engineering.app.BlockConstraintsPlugin owner;
            
            public override void updateMediatorObserver(com.renvonix.utils.Mediator mediator, Object argument)
            {
                // The argument is ignored; only the mediator's active flag picks the branch.
                if (!mediator.isActive())
                {
                    this.owner.getListener().setDefaultPlugin();
                }
                else
                {
                    // The preview is cleared before updateAll, so the refresh does not show a
                    // stale preview.
                    this.owner.getListener().clearPreview();
                    this.owner.getListener().updateAll();
                }
            }
            
            public ConstraintsObserver(com.renvonix.engineering.app.BlockConstraintsPlugin plugin, com.renvonix.utils.Mediator mediator) : 
                    base(mediator)
            {
                this.owner = plugin;
                if (plugin == null)
                {
                    ObjectImpl.getClass(plugin);
                }
            }
            
            [JavaThrownExceptions(new System.String[] {
                        "1;java/lang/CloneNotSupportedException;"})]
            [JavaFlags(4227077)]
            public new virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
