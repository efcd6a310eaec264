/*
 * Lets the user edit a section-view annotation's figure on a drawing canvas, keeping the session's
 * display primitives and a shared SectionViewAnnotationMediator in step. Activation takes the
 * mediator from the editor's context, builds a SectionViewObserver for it and activates it. Each
 * mediator notice either falls back to the default listener when the mediator is inactive, or
 * seeds and redraws the session. Edits flow back the other way: after an update or a drag, the
 * figures of all display primitives are gathered into one composite and handed to the mediator.
 * Deactivation unhooks the observer, cancels the mediator and clears the session's display
 * primitives.
 */
namespace com.renvonix.drawing.app
{
    using com.fenvovio.jgl.predicates;

    using com.ms.win32;
    using System.ComponentModel;


    using java.lang;

    using java.util;

    using com.ms.wfc.app;

    using com.ms.com;

    using com.ms.vjsharp.cor;

    using com.ms.vjsharp.lang;



    using com.renvonix.utils;


    using com.fenvovio.jgl;

    using com.renvonix.geometry;


    using com.renvonix.executive.locale;




    using com.renvonix.executive;





    using com.renvonix.messaging;





    using com.renvonix.drawing;



    using com.renvonix.engineering;


    using com.renvonix.engineering.client;

    using com.renvonix.drawing.client;



    using com.renvonix.engineering.app;

    
    public class SectionViewAnnotationListener : DraftingListener {
        
        /// <summary>
        /// Shared mediator, fetched in onActivate; members that use it assume activation has
        /// happened.
        /// </summary>
        private com.renvonix.drawing.client.SectionViewAnnotationMediator mediator;
        
        /// <summary>
        /// Observer created in onActivate and removed from the mediator in onDeactivate.
        /// </summary>
        private com.renvonix.utils.MediatorObserver mediatorObserver;
        
        /// <summary>
        /// True until the first updateFigure has built primitives from the mediator's figure, so
        /// that seeding happens once per listener instance.
        /// </summary>
        private bool initialize;
        
        public SectionViewAnnotationListener(DrawingBrowser editor, com.renvonix.drawing.client.DraftingContext context) : 
                base(editor, context, false) {
            initialize = true;
        }
        
        public override bool isPluginAvailable(java.lang.Class pluginClass) {
            // Result is true for DefaultPlugin, QuickDimensionPlugin, OrdinateDimensionPlugin and
            // any class whose direct superclass is Constraints2DPlugin; deeper subclasses of
            // Constraints2DPlugin are not matched.
            int _tmp;
            if (((pluginClass != java.lang.Class.FromType(typeof(com.renvonix.engineering.app.DefaultPlugin))) 
                        && (pluginClass.getSuperclass()
                            != java.lang.Class.FromType(typeof(com.renvonix.engineering.app.Constraints2DPlugin)))) 
                        && ((pluginClass != java.lang.Class.FromType(typeof(com.renvonix.engineering.app.QuickDimensionPlugin))) 
                            && (pluginClass != java.lang.Class.FromType(typeof(com.renvonix.engineering.app.OrdinateDimensionPlugin))))) {
                _tmp = 0;
            }
            else {
                _tmp = 1;
            }
            return (_tmp != 0);
        }
        
        public virtual void switchToViewOrSheet(IDraftingComponent viewOrSheet) {
            IDraftingSession session = ((com.renvonix.drawing.client.DraftingContext)(this.getContext())).getDraftingSession();
            if ((viewOrSheet is IDrawingView)) {
                com.renvonix.drawing.IDrawingView view = ((com.renvonix.drawing.IDrawingView)(viewOrSheet));
                // Arrow size is scaled by the inverse of the view's design-unit-adjusted scale;
                // sheets leave the factor unchanged.
                this.setArrowScaleFactor((1 
                                / view.getDesignUnitAdjustedScale()));
            }
            this.setSession(session, false, false);
        }
        
        public override void update(object @event) {
            SectionViewAnnotationListener self = this;
            // The mediator gets the current figures before the base update runs.
            mediator.setFigure(self.getAllFiguresInSession());
            base.update(@event);
        }
        
        /**
         * Convenience method for updateAll(true, null, false, false)
         */
        public override void updateAll() {
            updateAll(true, null, false, false);
        }
        
        [JavaFlags(4)]
        public override void onActivate() {
            base.onActivate(false);
            // Mediator must be assigned before the observer is built and before activate, because
            // the observer reads listener.mediator on each notice.
            mediator = ((DrawingBrowser)(getEditor())).getContext().getSectionViewAnnotationMediator();
            mediatorObserver = new com.renvonix.drawing.app.SectionViewAnnotationListener.SectionViewObserver(this, mediator);
            mediator.activate();
        }
        
        [JavaFlags(4)]
        public override void onDeactivate() {
            base.onDeactivate();
            // Unhooks the observer before cancelling, so the cancel does not call back into this
            // listener.
            mediator.deleteObserver(mediatorObserver);
            mediator.cancel();
            // Clears every display primitive from the session, then redraws.
            getSession().removePrimitives(getSession().getDefinition().getDisplayPrimitives(), true, true);
            updateAll();
        }
        
        [JavaFlags(4)]
        public override void stopDragging(int currentX, int currentY) {
            SectionViewAnnotationListener self = this;
            ((IDrawingSession)(mediator.getEngineeringSession())).modifyViewDefiningFigure();
            mediator.setFigure(self.getAllFiguresInSession());
            base.stopDragging(currentX, currentY);
        }
        
        /// <summary>
        /// Collects the figure of each display primitive into a new composite; with no primitives
        /// the composite is empty.
        /// </summary>
        private com.renvonix.geometry.CompositeFigureUV getAllFiguresInSession() {
            com.renvonix.geometry.CompositeFigureUV _retValue;
            com.renvonix.geometry.CompositeFigureUV toReturn = new com.renvonix.geometry.CompositeFigureUV();
            ForwardIterator it = getSession().getDefinition().getDisplayPrimitives().start();
            while (it.hasMoreElements()) {
                IBlockPrimitive prim = ((IBlockPrimitive)(it.nextElement()));
                toReturn.addFigure(prim.getFigure());
            }
            _retValue = toReturn;
            return _retValue;
        }
        
        private void updateFigure() {
            if (initialize) {
                com.renvonix.geometry.CompositeFigureUV figureSameInSession = mediator.getFigure();
                Sequence startedPrims = new com.fenvovio.jgl.Array();
                ForwardIterator figIt = figureSameInSession.getFigures().start();
                while (figIt.hasMoreElements()) {
                    // Each figure becomes a primitive on the current entity layer; null results
                    // are skipped, so only created primitives take part in end-joining.
                    com.renvonix.engineering.IBlockPrimitive newPrim = this.getSession().newPrimitive(((com.renvonix.geometry.FigureUV)(figIt.nextElement())), true, false, new com.renvonix.engineering.EntityHeaderProperties(this.getContext().getCurrentEntityLayerId(), null));
                    if ((newPrim != null)) {
                        startedPrims.add(newPrim);
                    }
                }
                this.getSession().connectDisjointEnds(startedPrims);
                // Hands the same composite back to the mediator after the primitives are joined.
                mediator.setFigure(figureSameInSession);
                initialize = false;
            }
            // Runs on every notice, seeded or not, so the canvas always reflects the latest state.
            updateAll(true, null, false, false);
            this.getActiveCanvas().invalidate();
        }
        
        [JavaFlags(32)]
        [InnerAttribute()]
        public class SectionViewObserver : MediatorObserver {
            
            [JavaFlags(32770)]
            [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private com.renvonix.drawing.app.SectionViewAnnotationListener listener;
            
            public override void updateMediatorObserver(com.renvonix.utils.Mediator source, object argument) {
                // An inactive mediator means the annotation session is over, so control returns to
                // the default listener without touching figures.
                if ((!(listener.mediator.isActive()))) {
                    listener.activateDefault();
                    return ;
                }
                listener.updateFigure();
                listener.invalidateAllCanvases();
            }
            
            public SectionViewObserver(SectionViewAnnotationListener b, com.renvonix.utils.Mediator dummy0) : 
                    base(dummy0) {
                listener = b;
                if ((b == null)) {
                    ObjectImpl.getClass(b);
                }
            }
        }
    }
}
