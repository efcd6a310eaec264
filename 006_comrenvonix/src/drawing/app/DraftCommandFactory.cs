/*
 * Builds the menu commands for the drawing-view operations of a drawing browser. The auxiliary,
 * partial, detail and section view commands hand their plugin class to SketchPluginCommand and
 * clear the selection before starting it. The broken-view, explode, reverse-section and standard
 * 3-view commands do their work directly in execute. Availability depends on whether advanced
 * drawings are enabled, on whether the active sheet holds a drawing view as found by
 * sheetContainsDrawingView, and on the current selection. Every command keeps the browser it was
 * made for and works through that browser's context.
 */
using com.renvonix.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.app;
using com.renvonix.drawing.client;
using com.renvonix.utils;
using com.renvonix.repository;
using com.renvonix.repository.client;
using com.fenvovio.jgl;
using com.renvonix.drawing.app;

namespace com.renvonix.drawing.app
{
   public class DraftCommandFactory
   {
      public static MenuCommand newAuxiliaryView (DrawingBrowser editorIn)
      {
         // The browser is passed twice: as the EngineeringBrowser the base command needs and as
         // the DrawingBrowser the command keeps.
         return new AuxiliaryViewCommand(editorIn, java.lang.Class.FromType(typeof(AuxiliaryViewPlugin)), editorIn);
      }

      public static MenuCommand newBrokenView (DrawingBrowser editorIn)
      {
         return new BrokenViewCommand(editorIn);
      }

      public static MenuCommand newPartialView (DrawingBrowser editorIn)
      {
         return new PartialViewCommand(editorIn, java.lang.Class.FromType(typeof(PartialViewPlugin)), editorIn);
      }

      public static MenuCommand newDetailView (DrawingBrowser editorIn)
      {
         return new DetailViewCommand(editorIn, java.lang.Class.FromType(typeof(DetailViewPlugin)), editorIn);
      }

      public static MenuCommand newExplodeBlock (DrawingBrowser browser)
      {
         return new ExplodeBlockCommand(browser);
      }

      public static MenuCommand newReverseSectionView (DrawingBrowser editorIn)
      {
         return new ReverseSectionViewCommand(editorIn);
      }

      public static MenuCommand newSectionView (DrawingBrowser editorIn)
      {
         return new SectionViewCommand(editorIn, java.lang.Class.FromType(typeof(SectionViewPlugin)), editorIn);
      }

      public static MenuCommand newStandard3View (DrawingBrowser browser)
      {
         // Passes no design version, so the command is built with a null designVersion.
         return newStandard3View(browser, null);
      }

      /**
       * Returns a command to start the "Standard 3-View" plug-in.  If the designVersion
       * parameter is not null, then the plug-in will use the block definition in the specified
       * repository version as the Part View for the inserted Standard 3-View.  The design
       * version does not have to be associated with the current session.
       */
      public static MenuCommand newStandard3View (DrawingBrowser browser, RepositoryVersionReference designVersion)
      {
         return new Standard3ViewCommand(browser, designVersion);
      }

      /// <summary>
      /// A null sheet gives false; otherwise the sheet's inhabitants are scanned, and the first
      /// IDrawingView ends the search with true.
      /// </summary>
      private static bool sheetContainsDrawingView (IDrawingSheet sheet)
      {
         if (sheet != null)
         {
            java.util.Enumeration eInhabitants = sheet.getInhabitants().elements();
            while (eInhabitants.hasMoreElements())
            {
               if (eInhabitants.nextElement() is IDrawingView)
                  return true;
            }
         }
         return false;
      }
            
      public class AuxiliaryViewCommand : SketchPluginCommand
      {
         public readonly DrawingBrowser browser;

         public override void execute (object argument)
         {
            browser.getContext().clearSelection();
            base.execute(argument);     
         }

         public override bool isAvailable ()
         {
            // Unlike the partial, detail and section commands, this one does not depend on
            // advanced drawings being enabled; it needs only a drawing view on the active sheet.
            return sheetContainsDrawingView(browser.getActiveSheetViewer().getActiveSheet());
         }

         public AuxiliaryViewCommand (EngineeringBrowser editor, java.lang.Class pluginClass, DrawingBrowser browser) : base(editor, pluginClass)
         {
            this.browser = browser;
         }
      }

      public class BrokenViewCommand : MenuCommand
      {
         public readonly DrawingBrowser browser;

         /// <summary>
         /// Builds a new broken-view annotation on the current entity layer and attaches it to the
         /// first selected element. It then readies the mediator to modify the annotation and
         /// activates the broken-view listener before showing the page. The cast to IDrawingView
         /// relies on isAvailable having found a drawing view first.
         /// </summary>
         public override void execute ()
         {
            DrawingContext context = browser.getContext();
            BrokenViewMediator mediator = context.getBrokenViewMediator();
            IDrawingView existing = (IDrawingView) context.getCurrentFirstSelectedElement();
            BrokenViewAnnotation annotation = new BrokenViewAnnotation(context.getAnnotationOptions(), new EntityHeaderProperties(context.getCurrentEntityLayerId(), null));
            annotation.setOwnerView(existing, true);
            mediator.setupForModification(annotation);
            browser.activateBrokenViewListener(mediator);
            BrokenViewPage.show(browser);
         }

         public override Alerter getAlerter ()
         {
            return browser.getActiveSheetViewer().getAlerter();
         }

         /// <summary>
         /// The command needs advanced drawings and a first selected element that is a visible
         /// drawing view which can be broken.
         /// </summary>
         public override bool isAvailable ()
         {
            if (!browser.getContext().isAdvancedDrawingsEnabled())
               return false;

            object selectedEl = browser.getContext().getCurrentFirstSelectedElement();
            if (selectedEl is IDrawingView)
            {
               IDrawingView view = (IDrawingView) selectedEl;
               return view.getVisible() && view.canBreakView();
            }
            return false;
         }

         public BrokenViewCommand (DrawingBrowser browser)
         {
            this.browser = browser;
         }
      }

      public class PartialViewCommand : SketchPluginCommand
      {
         public readonly DrawingBrowser browser;

         public override void execute (object argument)
         {
            browser.getContext().clearSelection();
            base.execute(argument);
         }

         public override bool isAvailable ()
         {
            // Needs advanced drawings and a drawing view on the active sheet; the detail and
            // section commands use the same test.
            if (!browser.getContext().isAdvancedDrawingsEnabled() || !sheetContainsDrawingView(browser.getActiveSheetViewer().getActiveSheet()))
               return false;

            return true;
         }

         public PartialViewCommand (EngineeringBrowser editor, java.lang.Class pluginClass, DrawingBrowser browser) : base(editor, pluginClass)
         {
            this.browser = browser;
         }
      }

      public class DetailViewCommand : SketchPluginCommand
      {
         public readonly DrawingBrowser browser;

         public override void execute (object argument)
         {
            browser.getContext().clearSelection();
            base.execute(argument);
         }

         public override bool isAvailable ()
         {
            if (!browser.getContext().isAdvancedDrawingsEnabled() || !sheetContainsDrawingView(browser.getActiveSheetViewer().getActiveSheet()))
               return false;

            return true;
         }

         public DetailViewCommand (EngineeringBrowser editor, java.lang.Class pluginClass, DrawingBrowser browser) : base(editor, pluginClass)
         {
            this.browser = browser;
         }
      }

      public class ExplodeBlockCommand : MenuCommand
      {
         public readonly DrawingBrowser browser;

         /// <summary>
         /// Stops at the first explodable item; an empty selection gives false.
         /// </summary>
         private bool hasExplodableInstances (Sequence selectedItems)
         {
            ForwardIterator sel = selectedItems.start();
            while (sel.hasMoreElements())
            {
               if (isExplodableBlock(sel.nextElement()))
                  return true;
            }
            return false;
         }

         private bool isExplodableBlock (object candidate)
         {
            // A null candidate fails the type test and so counts as not explodable.
            return candidate is IBlockInstance && ((IBlockInstance) candidate).isExplodable();
         }

         public override bool isAvailable ()
         {
            DrawingContext context = browser.getContext();
            // Only elements on unlocked layers are considered, which is the same set that execute
            // walks.
            Sequence selectedItems = context.getUnlockedLayerSelectedElements();
            return hasExplodableInstances(selectedItems);
         }

         /// <summary>
         /// Each explodable block instance among the selected items is exploded in the drafting
         /// session of the component that holds it; the selection, which held them, is cleared.
         /// </summary>
         public override void execute ()
         {
            DrawingContext context = browser.getContext();
            com.renvonix.drawing.ui.DrawingSceneBuilder sceneBuilder = (com.renvonix.drawing.ui.DrawingSceneBuilder) browser.getActiveSheetViewer().getSceneBuilder();
            // The selected elements are fetched before clearSelection runs, which would otherwise
            // leave none to explode.
            ForwardIterator sel = context.getUnlockedLayerSelectedElements().start();
            context.clearSelection();
            while (sel.hasMoreElements())
            {
               object candidate = sel.nextElement();
               if (isExplodableBlock(candidate))
               {
                  IDraftingSession session = context.getSession().getDraftingSessionForComponent(sceneBuilder.getDraftingComponent(candidate));
                        session.explodeBlock((IBlockInstance) candidate);
               }
            }
         }

         public ExplodeBlockCommand (DrawingBrowser browser)
         {
            this.browser = browser;
         }
      }

      public class ReverseSectionViewCommand : MenuCommand
      {
         public readonly DrawingBrowser browser;

         public override void execute ()
         {
            com.ms.wfc.ui.Cursor prevCursor = browser.getCursor();
            // The wait cursor is shown during the reversal, and the previous cursor is put back
            // afterwards.
            browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);

            object selectedEl = browser.getContext().getCurrentFirstSelectedElement();
            // A holder of a section annotation is tried before a section view; a selection that is
            // neither is left unchanged, though the cursor still switches.
            if (selectedEl is IAnnotationHolder && ((IAnnotationHolder) selectedEl).getAnnotation() is SectionAnnotation)
            {
               browser.getContext().getSession().reverseSectionView((IAnnotationHolder) selectedEl);
            }
            else if (selectedEl is ISectionView)
            {
               browser.getContext().getSession().reverseSectionView((ISectionView) selectedEl);
            }

            browser.setCursor(prevCursor);     
         }

         /// <summary>
         /// Required only when advanced drawings are enabled and the first selected element is a
         /// section view or an annotation holder whose annotation is a SectionAnnotation.
         /// </summary>
         public override bool isRequired ()
         {
            if (!browser.getContext().isAdvancedDrawingsEnabled())
               return false;

            object selectedEl = browser.getContext().getCurrentFirstSelectedElement();
            if (selectedEl is ISectionView)
               return true;

            if (selectedEl is IAnnotationHolder && ((IAnnotationHolder) selectedEl).getAnnotation() is SectionAnnotation)
               return true;

            return false;
         }

         /// <summary>
         /// Popup menus hide the command through isRequired; toolbars and keys go by isAvailable,
         /// so both take the same test.
         /// </summary>
         public override bool isAvailable ()
         {
            return isRequired();
         }

         public ReverseSectionViewCommand (DrawingBrowser browser)
         {
            this.browser = browser;
         }
      }

      public class SectionViewCommand : SketchPluginCommand
      {
         public readonly DrawingBrowser browser;

         public override void execute (object argument)
         {
            browser.getContext().clearSelection();
            base.execute(argument);            
         }

         public override bool isAvailable ()
         {
            if (!browser.getContext().isAdvancedDrawingsEnabled() || !sheetContainsDrawingView(browser.getActiveSheetViewer().getActiveSheet()))
               return false;

            return true;
         }

         public SectionViewCommand (EngineeringBrowser editor, java.lang.Class pluginClass, DrawingBrowser browser) : base(editor, pluginClass)
         {
            this.browser = browser;
         }
      }

      public class Standard3ViewCommand : MenuCommand
      {
         public readonly DrawingBrowser browser;

         public readonly RepositoryVersionReference designVersion;

         public override void execute ()
         {
            browser.getContext().clearSelection();
            // The active sheet viewer returns to its default listener before the modal creation
            // page opens, with the selection already cleared.
            browser.getActiveSheetViewer().activateDefaultListener();
            StandardViewCreationPage page = new StandardViewCreationPage(browser, designVersion);
            page.showPageModal();
         }

         public Standard3ViewCommand (DrawingBrowser browser, RepositoryVersionReference designVersion)
         {
            this.browser = browser;
            // May be null, as it is when the command comes from the one-argument newStandard3View.
            this.designVersion = designVersion;
         }
      }
   }

}
