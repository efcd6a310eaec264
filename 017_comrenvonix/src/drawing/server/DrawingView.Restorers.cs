/*
 * Nested helpers of DrawingView that record and reapply view state. Locator pairs a figure with an
 * operation target proxy and a visibility flag. Each Restorer subclass puts one piece of state
 * back when restore() is called. The partial-view restorer resets clipping and then hands off to
 * another restorer, so restorers can be chained.
 */
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.drawing.server {

  public abstract partial class DrawingView : SheetInhabitant, IDrawingView, IPlaneProducerXYZ {
    private partial class Locator {

      // The callers pass the enclosing view first, as the inner class's outer instance.
      public Locator(DrawingView view, FigureUV figure, com.renvonix.design.ops.OperationTargetProxy proxy, bool isVisible) : this(figure, proxy, isVisible) {
      }

      public Locator(DrawingView view, FigureUV figure, com.renvonix.design.ops.OperationTargetProxy proxy, bool isVisible, bool preExisting) : this(figure, proxy, isVisible, preExisting) {
      }

      /// <summary>
      /// Equality rests only on the proxy, so two locators with different figures or visibility
      /// flags compare equal when their proxies are equal.
      /// </summary>
      public override bool Equals(object that) {
        if (!(that is Locator))
          return false;
        return this.proxy.Equals(((Locator)that).proxy);
      }

      public virtual bool isPreExisting() {
        return preExisting;
      }
    } // End of class Locator

    /// <summary>
    /// Restorer whose restore does nothing, kept where a Restorer is required but no state needs
    /// reapplying.
    /// </summary>
    public class NoOpRestorer : Restorer {
      private DrawingView view;

      public override void restore() {
      }

      public NoOpRestorer(DrawingView a) {
        this.view = a;
        if (a == null)
                    a.GetType();
      }
    } // End of class NoOpRestorer

    public class DimensionViewRestorer : Restorer {
      private DrawingView view;
      public readonly DrawingDimensionAdapter adapter;

      /// <summary>
      /// Registers this view again as the one displaying the adapter's dimension.
      /// </summary>
      public override void restore() {
        this.adapter.setDisplayingView(this.view);
      }

      public DimensionViewRestorer(DrawingView a, DrawingDimensionAdapter b) {
        this.view = a;
        if (a == null)
                    a.GetType();
        this.adapter = b;
      }
    } // End of class DimensionViewRestorer

    public class PartialViewClipRestorer : Restorer {
      private DrawingView view;
      public readonly Restorer innerRestorer;
      public readonly Annotation annotation;

      public override void restore() {
        if (annotation is PartialViewAnnotation) {
          // Applying the inverse of viewToSheet carries the figure from sheet space into view
          // space before it becomes the clip; when copy yields null, the clip is set to null.
          FigureUV aug = ((PartialViewAnnotation)annotation).getViewDefinitionFigure().copy();
          if (aug != null) {
            aug.applyTransform(view.viewToSheet().invert());
          }

          view.setClippingFigure(aug);
        }

        // The inner restorer runs after the clip step for any annotation type, and extents are
        // invalidated last so they reflect both the new clip and the inner restorer's changes.
        innerRestorer.restore();
        view.invalidateExtents();
      }

      /// <summary>
      /// b decides whether a clip is applied at all; cv is the restorer run after that step.
      /// </summary>
      public PartialViewClipRestorer(DrawingView a, Annotation b, Restorer cv) {
        this.view = a;
        if (a == null)
                    a.GetType();
        this.annotation = b;
        this.innerRestorer = cv;
      }
    } // End of class PartialViewClipRestorer

  } // End of class DrawingView
}
