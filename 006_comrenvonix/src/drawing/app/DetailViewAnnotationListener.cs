/*
 * Keeps a detail-view annotation's figure and the drafting session in step while the annotation
 * tool is active. onActivate takes the mediator from the browser's context, wraps it in a
 * DetailViewAnnotationObserver and activates it. After that, each mediator update does one of two
 * things: once the mediator is inactive it hands control back to the default listener, and
 * otherwise it adds the mediator's figure to the session on the first update after activation and
 * redraws. Changes made in the session flow the other way: update and stopDragging gather every
 * display primitive's figure into one composite and give it to the mediator. onDeactivate removes
 * the observer, cancels the mediator and clears the session's display primitives.
 */
using com.renvonix.drawing.client;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.geometry;
using com.renvonix.drawing.app;

namespace com.renvonix.drawing.app
{
   public class DetailViewAnnotationListener : DraftingListener
   {
      private DetailViewAnnotationMediator mediator = null;
      private MediatorObserver mediatorObserver     = null;
      /// <summary>
      /// True until the first mediator update after each activation; that update adds the
      /// mediator's figure to the session as a primitive exactly once per activation.
      /// </summary>
      private bool initialize                       = false;

      public DetailViewAnnotationListener(DrawingBrowser editor, DraftingContext context)
      : base(editor, context, false)
      {
         initialize = true;
      }

      /// <summary>
      /// Plugins are matched by exact class, except that any class whose direct superclass is
      /// Constraints2DPlugin is accepted; a class two levels below Constraints2DPlugin does not
      /// match.
      /// </summary>
      public override bool isPluginAvailable(java.lang.Class pluginClass)
      {
         return (pluginClass == java.lang.Class.FromType(typeof(DefaultPlugin)) || 
            pluginClass.getSuperclass() == java.lang.Class.FromType(typeof(Constraints2DPlugin)) || 
            pluginClass == java.lang.Class.FromType(typeof(QuickDimensionPlugin)) || 
            pluginClass == java.lang.Class.FromType(typeof(OrdinateDimensionPlugin)));
      }

      public virtual void switchToViewOrSheet(IDraftingComponent viewOrSheet)
      {
         IDraftingSession session = ((DraftingContext) getContext()).getDraftingSession();
            
         if (viewOrSheet is IDrawingView)
         {
            IDrawingView dwgView = (IDrawingView) viewOrSheet;
            // Arrows are scaled by the reciprocal of the view's design-unit-adjusted scale, so a
            // view at scale 2 gets a factor of 0.5; a sheet leaves the current factor as it is.
            setArrowScaleFactor(1.0d / (double)dwgView.getDesignUnitAdjustedScale());
         }

         setSession(session, false, false);
      }

      public override void onActivate()
      {
         base.onActivate(false);

         mediator = ((DrawingBrowser) getEditor()).getContext().getDetailViewAnnotationMediator();

         mediatorObserver = new DetailViewAnnotationObserver(this, mediator);

         initialize = true;
         mediator.activate();
      }

      public override void onDeactivate()
      {
         base.onDeactivate();

         // The observer is removed before cancel, so any notification the cancel raises no longer
         // reaches updateMediatorObserver.
         mediator.deleteObserver(mediatorObserver);
         mediator.cancel();
         
         // Clears every display primitive of the session's definition, including the figure that
         // updateFigure added.
         getSession().removePrimitives(getSession().getDefinition().getDisplayPrimitives(), true, true);

         updateAll();
      }

      public override void stopDragging(int currentX, int currentY)
      {
         ((IDrawingSession) mediator.getEngineeringSession()).modifyViewDefiningFigure();

         // The mediator's figure is rebuilt from the session only after the view-defining figure
         // has been modified.
         mediator.setFigure(getAllFiguresInSession());
         
         base.stopDragging(currentX, currentY);
      }

      public override void update(object @event)
      {
         mediator.setFigure(getAllFiguresInSession());
         
         base.update(@event);
      }

      public override void updateAll()
      {
         updateAll(true, null, false, false);
      }

      /// <summary>
      /// Builds a new composite from the figure of each display primitive; every primitive is cast
      /// to IBlockPrimitive, and an empty session gives an empty composite.
      /// </summary>
      private CompositeFigureUV getAllFiguresInSession()
      {
         CompositeFigureUV allFigures = new CompositeFigureUV();
         
         com.fenvovio.jgl.ForwardIterator iter = getSession().getDefinition().getDisplayPrimitives().start();
         while (iter.hasMoreElements())
         {
            allFigures.addFigure(((IBlockPrimitive) iter.nextElement()).getFigure());
         }
         return allFigures;
      }

      private void updateFigure()
      {
         if (initialize)
         {
            initialize = false;
            CompositeFigureUV figure = (CompositeFigureUV) mediator.getFigure();
            getSession().newPrimitive(figure, true, false, true, new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));
            mediator.setFigure(figure);
         }
         
         updateAll(true, null, false, false);
         getActiveCanvas().invalidate();
      }
      
      public class DetailViewAnnotationObserver : MediatorObserver
      {
         private DetailViewAnnotationListener listener;
         public override void updateMediatorObserver(Mediator source, object argument)
         {
            if (!listener.mediator.isActive())
            {
               listener.activateDefault();
            }
            else
            {
               listener.updateFigure();
               listener.invalidateAllCanvases();
            }
         }
         public DetailViewAnnotationObserver(DetailViewAnnotationListener listener, com.renvonix.utils.Mediator mediator) : base(mediator)
         {
            this.listener = listener;
         }
      }
   }

}
