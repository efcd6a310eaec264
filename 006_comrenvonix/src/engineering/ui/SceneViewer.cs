/*
 * Abstract base for viewers that draw a scene on one or more geometry canvases. Subclasses supply
 * the view point, the canvases and a scene builder per canvas. This class adds an undo/redo
 * history of view changes and one selection filter shared by every canvas. A view change is
 * bracketed by startChangingView and stopChangingView, which record a before/after pair that
 * previousView and nextView step through. Filter changes and repaints reach each canvas through
 * the listener context's processAllCanvases, using the inner function classes below.
 */
namespace com.renvonix.engineering.ui
{
    using lang = com.ms.vjsharp.lang;
    
    
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/ui/ISceneProvider;")]
    abstract public partial class SceneViewer : ContextViewer, ISceneProvider
    {
        /// <summary>Selection filter of features alone (the FEATURE bit of the mesh priorities).</summary>
        public const int FILTER_FEATURE = 8;


        public abstract com.renvonix.collaboration.ViewPoint getViewPoint();
        
        public abstract void invalidate();
        
        /// <summary>The scene builder of the viewer's main canvas.</summary>
        public abstract SceneBuilder getSceneBuilder();
        
        public abstract SceneBuilder getSceneBuilderForCanvas(com.renvonix.ui.directX.GeometryCanvas canvas);
        
        public abstract com.renvonix.ui.directX.GeometryCanvas getActiveCanvas();
        
        public abstract com.renvonix.utils.AdapterSelector getAdapterSelector();
        
        public abstract RolloverHelper getRolloverHelper();
        
        public abstract void setViewPoint(com.renvonix.collaboration.ViewPoint @event, bool force);
        
        /// <summary>
        /// The overload with animate adds a choice of whether the move to the new view point is
        /// animated.
        /// </summary>
        public abstract void setViewPoint(com.renvonix.collaboration.ViewPoint @event, bool force, bool animate);
        
        /// <summary>
        /// Abstract overload taking a detail-reduction flag; the parameterless startChangingView
        /// below only snapshots the view point.
        /// </summary>
        public abstract void startChangingView(bool allowDetailReduction);
        
        /// <summary>
        /// View point captured by startChangingView; it is the "before" half of the pair that
        /// stopChangingView records.
        /// </summary>
        private com.renvonix.collaboration.ViewPoint beforeChangingView;
        
        /// <summary>
        /// Holds the view-change history that drives previous/next view, and also serves as the
        /// alerter returned by getChangeAlerter.
        /// </summary>
        private com.renvonix.utils.ViewChangeContext viewStack;
        
        /// <summary>
        /// Starts at -1 until setSelectionFilter is called; executeCanvas pushes this value to each
        /// canvas's scene builder.
        /// </summary>
        private int selectionFilter;
        
        public SceneViewer(com.ms.wfc.ui.Control control) : 
                base(control)
        {
            this.beforeChangingView = null;
            // The history is sized from the general options' number of views, read once here;
            // changing that option later does not resize it.
            this.viewStack = new com.renvonix.utils.ViewChangeContext(new com.renvonix.design.app.GeneralOptionsMediator().getNumberOfViews());
            this.selectionFilter = -1;
        }
        
        public virtual bool canPreviousView()
        {
            return this.viewStack.canUndo();
        }
        
        public virtual bool canNextView()
        {
            return this.viewStack.canRedo();
        }
        
        /// <summary>Goes back to the view before the last recorded view change.</summary>
        public virtual void previousView()
        {
            this.viewStack.undo();
        }
        
        /// <summary>Goes forward again to the view that previousView left.</summary>
        public virtual void nextView()
        {
            this.viewStack.redo();
        }
        
        /// <summary>Records a change of view on the view history, so it can be stepped back.</summary>
        public virtual void recordViewChange(com.renvonix.collaboration.ViewPoint before, com.renvonix.collaboration.ViewPoint after)
        {
            // Each entry keeps this viewer plus both view points, so undo and redo can restore
            // either one on this viewer.
            this.viewStack.recordChange(new ViewChangeItem(this, before, after));
        }
        
        public virtual com.renvonix.utils.Alerter getChangeAlerter()
        {
            return this.viewStack;
        }
        
        public virtual int getSelectionFilter()
        {
            return this.selectionFilter;
        }
        
        /// <summary>
        /// Unlike getSelectionFilter, this reads the filters from the main canvas's scene builder
        /// rather than from the stored field.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getSelectionFilters()
        {
            return this.getSceneBuilder().getSelectionFilters();
        }
        
        public virtual void setSelectionFilter(int filter)
        {
            // This must be stored before the canvases are walked, because SelectionFilterFunction
            // reads the field back from the viewer.
            this.selectionFilter = filter;
            this.getListenerContext().processAllCanvases(new SelectionFilterFunction(this));
            // Listeners hear of the change only after every canvas has the new filter.
            this.getAlerter().noteChanges();
        }
        
        public virtual void startChangingView()
        {
            this.beforeChangingView = this.getViewPoint();
        }
        
        public virtual void stopChangingView()
        {
            // If startChangingView was never called, nothing is recorded, so the history gets no
            // entry with a null "before".
            if ((object)this.beforeChangingView != null)
            {
                this.recordViewChange(this.beforeChangingView, this.getViewPoint());
            }
        }
        
        public virtual void update()
        {
            // Repaints every canvas, not only the active one.
            this.getListenerContext().processAllCanvases(new RepaintFunction(this));
        }
        
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class SelectionFilterFunction : com.renvonix.ui.directX.GeometryCanvasFunction
        {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private SceneViewer viewer;
            
            public override void executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
            {
                // Each canvas gets the filter through its own scene builder, so views with several
                // canvases stay consistent.
                this.viewer.getSceneBuilderForCanvas(canvas).setSelectionFilter(this.viewer.selectionFilter);
            }
            
            public SelectionFilterFunction(SceneViewer viewer)
            {
                this.viewer = viewer;
                if (viewer == null)
                {
                    lang.ObjectImpl.getClass(viewer);
                }
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class RepaintFunction : com.renvonix.ui.directX.GeometryCanvasFunction
        {
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private SceneViewer viewer;
            
            public override void executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
            {
                // The canvas is invalidated before update is called, so update has a pending
                // repaint to process.
                canvas.invalidate();
                canvas.update();
            }
            
            public RepaintFunction(SceneViewer viewer)
            {
                this.viewer = viewer;
                if (viewer == null)
                {
                    lang.ObjectImpl.getClass(viewer);
                }
            }
        }
    }
}
