/*
 * Lets the user draw redline markup by dragging on the scene, with a pluggable IRedlinePlugin
 * shaping the figure and a RedlineMediator holding the redline state. A drag start asks the plugin
 * for a new figure. Each drag move asks it to update that figure and moves the text anchor beside
 * the pointer. A drag stop records the creator, orientation and zoom on the mediator and commits
 * unless a note text is still required. PreviewMediatorObserver reacts to every mediator change by
 * rebuilding the figure and text overlays, or, once the mediator is inactive, by erasing them and
 * returning to the default listener.
 */
using System;
using com.renvonix.client;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.win32;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using WinPoint = com.ms.wfc.ui.Point;

namespace com.renvonix.engineering.app
{
  public partial class RedlineListener : SceneListener
  {
      private PreviewOverlayAdapter figureOverlay;

    /// <summary>
    /// HIMETRIC units (0.01 mm) per pixel. The default equals 2540 / 96, and
    /// RedlineTextOverlay.render replaces it from the metafile device each time it draws RTF text.
    /// </summary>
    private double PIXELS_TO_HIMETRIC = 26.458333333333332;

    public const int TEXT_OFFSET = 16;

    private readonly float ZOOM_FACTOR = 2f;

    private RedlineMediator mediator;

    private MediatorObserver helper;

    private PointUV startPoint;

    private IRedlinePlugin activePlugin;

    private TextOverlayAdapter textOverlay;

    private ISceneProvider sceneProvider;

    public RedlineListener(ISceneProvider sceneProvider, RedlineMediator mediator)
      : base(sceneProvider, "ACTION_RedlineListener")
    {
      RedlineListener _this = this;
      this.sceneProvider = sceneProvider;
      _this.initMediator(mediator);
      _this.activate();
    }

    public virtual IRedlinePlugin getPlugin()
    {
      return activePlugin;
    }

    /// <summary>
    /// The plugin is replaced only when there is no current plugin, when the new one is null, or
    /// when it is not an instance of the current plugin's type. A plugin of the same class leaves
    /// the existing one, and its figure, in place. On a switch the preview is erased and the
    /// mediator is told whether the new plugin needs text.
    /// </summary>
    public virtual void setPlugin(IRedlinePlugin plugin)
    {
      RedlineListener _this = this;
      if (activePlugin == null || plugin == null || !activePlugin.GetType().IsInstanceOfType(plugin))
      {
        _this.erasePreview();
        activePlugin = plugin;
        mediator.setRequiresText(plugin != null && plugin.getRequiresText());
                sceneProvider.getListenerContext().alerter.noteChanges();
      }
    }

    [JavaFlags(4)]
    public override void cancel()
    {
      RedlineListener _this = this;
      _this.erasePreview();
      mediator.cancel();
    }

    [JavaFlags(4)]
    public override void onActivate()
    {
      RedlineListener _this = this;
      base.onActivate();
      _this.getActiveCanvas().enableRemedialRendering(true);
      _this.initPreview();
    }

    [JavaFlags(4)]
    public override void onDeactivate()
    {
      cancel();
      getActiveCanvas().enableRemedialRendering(false);
      base.onDeactivate();
    }

    /// <summary>
    /// Resets the mediator's zoom scale to 1 for the new figure; stopDragging later stores the
    /// canvas scale factor.
    /// </summary>
    [JavaFlags(4)]
    public override void startDragging(int currentX, int currentY)
    {
      RedlineListener _this = this;
      base.startDragging(currentX, currentY);
      if (activePlugin != null)
      {
        mediator.setZoomScale(1);
        FigureUV figure = activePlugin.newFigure(_this.getCurrentPointUV(currentX, currentY));
        mediator.setFigure(figure);
      }
    }

    /// <summary>
    /// The figure is updated only when a plugin is set, but the text anchor moves on every drag
    /// step. It sits TEXT_OFFSET units to the right of the pointer, or to the left when the pointer
    /// is left of where the drag began, with a different format code for each side. With drag start
    /// x 100 and current x 80 the drag counts as leftward, so the anchor u is current.u - 16.
    /// </summary>
    [JavaFlags(4)]
    public override void updateDragLocation(int currentX, int currentY)
    {
      RedlineListener _this = this;
      base.updateDragLocation(currentX, currentY);
      PointUV current = _this.getCurrentPointUV(currentX, currentY);
      if (activePlugin != null)
      {
        FigureUV figure = activePlugin.updateFigure(current);
        mediator.setFigure(figure);
      }
      bool draggedLeft = _this.getDragStartLocation().x - currentX > 0;
      mediator.setTextAnchorPoint(new PointUV(current.u + (!draggedLeft ? TEXT_OFFSET : -16), current.v), !draggedLeft ? 32 : 33);
    }

    /// <summary>
    /// Without a required note the redline is committed at once; with one, it stays open in the
    /// mediator.
    /// </summary>
    [JavaFlags(4)]
    public override void stopDragging(int currentX, int currentY)
    {
      base.stopDragging(currentX, currentY);
      mediator.setCreator(ClientContext.getSingleton().getUserContext().getUser().getUserName());
      GeometryCanvas canvas = getActiveCanvas();
      mediator.setOrientation(canvas.getSceneTransform());
      mediator.setZoomScale(canvas.getScaleFactor());
      if (!mediator.getRequiresText())
      {
        mediator.commit();
      }
    }

    private void erasePreview()
    {
      if (figureOverlay != null)
      {
        figureOverlay.remove();
        figureOverlay = null;
      }
      if (textOverlay != null)
      {
        textOverlay.remove();
        textOverlay = null;
      }
      invalidateAllCanvases();
    }

    /// <summary>
    /// Returns the pointer position in pixels relative to the screen position of the scene origin,
    /// with v flipped because screen y grows downward. An origin on screen at (200,150) and a
    /// pointer at (250,100) give (50,50).
    /// </summary>
    private PointUV getCurrentPointUV(int currentX, int currentY)
    {
      WinPoint zeroPoint = getScreenPoint(PointXYZ.ORIGIN_XYZ);
      return new PointUV(currentX - zeroPoint.x, zeroPoint.y - currentY);
    }

    private void initMediator(RedlineMediator mediator)
    {
      this.mediator = mediator;
      helper = new PreviewMediatorObserver(this, mediator, mediator);
      mediator.activate();
    }

    private void initPreview()
    {
    }

    /// <summary>
    /// Old overlays are always discarded first, so a null redline leaves no preview. A figure
    /// overlay is made only when the mediator holds a figure, and a text overlay only for the first
    /// text object.
    /// </summary>
    private void updatePreview()
    {
      if (figureOverlay != null)
      {
        figureOverlay.remove();
        figureOverlay = null;
      }
      if (textOverlay != null)
      {
        textOverlay.remove();
        textOverlay = null;
      }
      GeometryCanvas canvas = getActiveCanvas();
      Redline redline = mediator.getRedline();
      if (redline == null)
      {
        return;
      }
      FigureUV figureUV = mediator.getFigure();
      if (figureUV != null)
      {
        figureOverlay = new PreviewOverlayAdapter(this, canvas, redline);
        figureOverlay.setColor(mediator.getColor());
        figureOverlay.setPenWidth(mediator.getPenWidth());
      }
      Sequence textObjects = mediator.getRedline().getTextObjects();
      if (textObjects.size() > 0)
      {
        Text currentText = (Text) textObjects.front();
        textOverlay = new RedlineTextOverlay(this, canvas, redline, currentText);
      }
    }

    [Inner]
    [JavaFlags(32)]
    public class PreviewMediatorObserver : MediatorObserver
    {
      [JavaFlags(32770)]
      private RedlineListener redlineListener;
      [JavaFlags(16)]
      public readonly RedlineMediator redlineMediator;

      /// <summary>
      /// Called on each mediator change. An inactive mediator ends the session: the preview is
      /// erased and the default listener is activated. Otherwise the overlays are rebuilt and all
      /// canvases are redrawn. The hint is updated in both cases.
      /// </summary>
      public override void updateMediatorObserver(Mediator source, object argument)
      {
        if (!redlineMediator.isActive())
        {
          redlineListener.erasePreview();
          redlineListener.activateDefault();
        }
        else
        {
          redlineListener.updatePreview();
          redlineListener.invalidateAllCanvases();
        }
        redlineListener.updateHint(redlineMediator.getCurrentInterestArea());
      }

      /// <summary>
      /// The same mediator arrives both as the observed source and as the typed RedlineMediator.
      /// </summary>
      public PreviewMediatorObserver(RedlineListener redlineListener, Mediator source, RedlineMediator redlineMediator)
        : base(source)
      {
        this.redlineListener = redlineListener;
        this.redlineMediator = redlineMediator;
      }
    }

    [Inner]
    [JavaFlags(32)]
    public class RedlineTextOverlay : TextOverlayAdapter
    {
      [JavaFlags(32770)]
      private RedlineListener redlineListener;
      [JavaFlags(16)]
      public readonly Text textObject;

      public override int getColor()
      {
        return redlineListener.mediator.getColor();
      }

      public override int getFormat()
      {
        return textObject.getBundle().getFormat();
      }

      public override Font getFont()
      {
        return getCanvas().getFont(textObject.getBundle().getFont());
      }

      /// <summary>
      /// Scales the text's anchor by the zoom scale and negates v for screen y, lets the redline
      /// turn it into an offset, then adds that offset to the screen point of the redline's anchor.
      /// </summary>
      public override WinPoint getPosition()
      {
        PointUV note = textObject.getAnchorPoint();
        note = new PointUV(note.u * getZoomScale(), -note.v * getZoomScale());
        Redline r = (Redline) getSource();
        PointUV relNotePt = r.getTextPosition(note);
        WinPoint zeroPoint = redlineListener.getScreenPoint(r.getAnchorPoint().getPoint());
        return new WinPoint(zeroPoint.x + Utilities.doubleToInt(relNotePt.u), zeroPoint.y + Utilities.doubleToInt(relNotePt.v));
      }

      public override string getText()
      {
        return textObject.getString();
      }

      /// <summary>
      /// RTF strings are drawn in two passes. A first metafile only measures the rendered size. A
      /// second metafile is then sized to that measure in HIMETRIC, plus a margin of four pixels
      /// (millimetres per pixel times 100), drawn in the overlay colour and blitted. Other text
      /// uses the base rendering.
      /// </summary>
      public override void render()
      {
        WinPoint pos = getPosition();
        if (textObject.getString().StartsWith("{\\rtf1"))
        {
          Metafile mf = new Metafile();
          // 2540 is the number of HIMETRIC units in an inch, so this yields HIMETRIC units per
          // device pixel for the size conversion below.
          redlineListener.PIXELS_TO_HIMETRIC = 2540d / Gdi32.GetDeviceCaps(mf.getGraphics().getHandle(), 88);
          mf.getGraphics().setCoordinateSystem(2);
          RtfToMetafile renderer = new RtfToMetafile();
          renderer.rtfToGraphics(textObject.getString(), mf.getGraphics(), redlineListener.ZOOM_FACTOR, new WinPoint());
          WinPoint size = renderer.getSize(mf, true);
          mf.dispose();
          mf = null;
          mf = new Metafile(new Rectangle(0, 0, Utilities.doubleToInt(size.x * redlineListener.PIXELS_TO_HIMETRIC + 4 * getCanvas().getMMPerOnePixel() * 100), Utilities.doubleToInt(size.y * redlineListener.PIXELS_TO_HIMETRIC + 4 * getCanvas().getMMPerOnePixel() * 100)));
          mf.getGraphics().setCoordinateSystem(2);
          renderer = new RtfToMetafile();
          renderer.rtfToGraphics(textObject.getString(), mf.getGraphics(), redlineListener.ZOOM_FACTOR, GeometryCanvas.getColor(getColor()));
          size = renderer.getSize(mf, true);
          // Format 0 puts the left edge at the anchor, and any other value puts the right edge
          // there. Both centre the image on the anchor's y, rounding half up: a height of 20 at y
          // 100 gives a top of 90.
          if (textObject.getBundle().getHorizontalFormat() == 0)
          {
            getCanvas().bltImage(mf, new Rectangle(pos.x, Utilities.doubleToInt(pos.y - size.y / 2 + 0.5), size.x, size.y));
          }
          else
          {
            getCanvas().bltImage(mf, new Rectangle(pos.x - size.x, Utilities.doubleToInt(pos.y - size.y / 2 + 0.5), size.x, size.y));
          }
          mf.getHandle();
          mf.dispose();
        }
        else
        {
          base.render();
        }
      }

      public RedlineTextOverlay(RedlineListener redlineListener, GeometryCanvas canvas, object source, Text textObject)
        : base(canvas, source)
      {
        this.redlineListener = redlineListener;
        this.textObject = textObject;
      }
    }
  }
}
