/*
 * Inserts a detail view taken from a closed figure picked in the active drawing view. initHints
 * starts in the pick-figure mode and registers hints for picking and for placing.
 * isClickingOnRightObject accepts a pick only when it is closed or is part of a closed figure of
 * the parent view's definition. createViews names the view, collects the primitives attached to
 * the first picked primitive, and inserts and centres the view on the active sheet between
 * startChangingSession and stopChangingSession. commitDrawingViewPosition then moves the placed
 * view by the adjusted movement vector and closes the change transactions.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.repository.client;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using System.Windows.Forms;
using com.renvonix.engineering.app;
using com.renvonix.utils;
using com.renvonix.drawing.client;
using com.renvonix.drawing.server;
using com.fenvovio.jgl;
using com.renvonix.drawing.app;

namespace com.renvonix.drawing.app
{
   public sealed class DetailViewPlugin : ViewInsertionPlugin
   {
      public override void initialize(BlockListener listener)
      {
         base.initialize(listener, "ACTION_DetailViewPlugin");
      }
  
      public override Sequence createViews()
      {
         IDrawingSession session = getDrawingContext().getSession();   
         // Paired with the stopChangingSession at the end of createViews.
         session.startChangingSession();

         // The notation is the next one the session hands out for DetailView, and it also fills
         // the view name below.
         string viewNotation = session.getNextViewNotation(java.lang.Class.FromType(typeof(DetailView)));
         
         DetailingOptions options = getDrawingContext().getDetailingOptions();
         string detailViewName = options.detailViewName;
         
         // An empty name option uses the notation alone; otherwise each "{0}" in the option is
         // replaced by the notation, so "Detail {0}" with notation "A" gives "Detail A".
         if (detailViewName.Length == 0)
         {
            detailViewName = viewNotation;
         }
         else
         {
            detailViewName = options.detailViewName;
            int pos = detailViewName.IndexOf("{0}", StringComparison.Ordinal);
            while (pos != -1)
            {
               detailViewName = detailViewName.Substring(0, pos) + viewNotation + detailViewName.Substring(pos + 3);
               pos = detailViewName.IndexOf("{0}", StringComparison.Ordinal);
            }
         }

        IDrawingView parentView = getDraftingContext().getActiveView();
        IBlockPrimitive primitive = (IBlockPrimitive) getPrimitives().front();
        Sequence dependents = parentView.getBlockDefinition().getAttachedPrimitives(primitive, 0);
        IDrawingView detailView = session.insertDetailViewOnSheet(getDrawingContext().getActiveDrawingSheet(), parentView, dependents, options.useThirdAngleProjection, detailViewName, viewNotation, getViewPlacementStartPoint(), parentView.getIsProjected());
         
        // The view is centred on the same start point used for its insertion.
        session.centerDrawingViewOnPoint(detailView, getViewPlacementStartPoint());
         session.stopChangingSession();

         Sequence result = new com.fenvovio.jgl.Array();
         result.add(detailView);
         return result;
      }
  
      public override void commitDrawingViewPosition()
      {
         cleanupViewPlacementFrame();

         ISheetInhabitant view = (ISheetInhabitant) getViews().front();
         
            getDrawingContext().getSession().offsetSheetInhabitant(view, view.getMovementVector(getViewAdjustedMovementVector()).asPoint(), true);

         getDrawingContext().getSession().stopChangingSession();
      
         closeChangeTransaction();
         // The session transaction is closed only when this plugin opened it, and the flag is
         // cleared so it is not closed twice.
         if (getTransactionOpened())
         {
            getSession().closeChangeTransaction();
            setTransactionOpened(false);
         }
      }

      public override void initHints()
      {
         base.initHints();
         
         setCurrentInterestAreaAndStartMode(ViewInsertionPlugin.PICK_VIEW_DEFINITON_FIGURE);

         BlockListener listener = getListener();
         
         listener.addHintString(ViewInsertionPlugin.PICK_VIEW_DEFINITON_FIGURE, LString.getLocalizedString("DLG_DetailViewPlugin_793"));
         listener.addHintString(ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION, LString.getLocalizedString("DLG_DetailViewPlugin_794"));
         listener.updateHint(getCurrentInterestArea());
      }
  
      public override bool isClickingOnRightObject(object rolloverObject)
      {
         IDrawingView parent = getDraftingContext().getActiveView();

         // Rejects a missing active view and any roll-over object that is null or not a block
         // primitive.
         if (!(parent is IDrawingView) || rolloverObject == null || !(rolloverObject is IBlockPrimitive))
            return false;

         FigureUV figureUV = ((IBlockPrimitive) rolloverObject).getFigure();
                  
         if (figureUV.isClosed())
            return true;
               
         //Figure out if the user has selected a closed area of the parent view
         FigureUV definition = parent.getBlockDefinition().getFigure();
         // An open pick is accepted only when some closed composite of a composite parent
         // definition holds an equivalent figure. Closed figures that are not composites are
         // skipped, and for any other definition an open pick is rejected.
         if (definition is CompositeFigureUV)
         {
            Sequence closedFigures = ((CompositeFigureUV) definition).getClosedFigures();
            ForwardIterator iter = closedFigures.start();
            while (iter.hasMoreElements())
            {
               FigureUV compositeFigure = (FigureUV) iter.nextElement();
               if (compositeFigure is CompositeFigureUV && ((CompositeFigureUV) compositeFigure).containsEquivalent(figureUV, false))
                  return true;
            }
            return false;
         }
         return figureUV.isClosed();
      }

      public override bool isFirstMove()
      {
         return false;
      }

      public DetailViewPlugin() : base()
      {
      }
      
   }
}
