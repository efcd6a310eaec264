/*
 * Displays an annotation on a geometry canvas through several frame adapters. A child frame of
 * filled-arrow meshes and a leader wire mesh come from refreshLeaders. The annotation's text or
 * image is rasterized into a bitmap mesh in annotationFrame by refreshAnnotation, which also fills
 * a separate highlight frame with outline rectangles. updateTransform places these frames from
 * anchor or leader points, rotation and parentScaleFactor, and needs annotationFrame created by a
 * prior refreshAnnotation; updateSource, updatePosition and updateSource(double) chain these
 * steps. onFrameRelease releases every frame and mesh this class holds.
 */
namespace com.renvonix.engineering.ui
{
   using System;
   using com.renvonix.executive.locale;
   using com.renvonix.geometry;
   using com.renvonix.ui;
   using com.renvonix.ui.directX;
   using com.renvonix.utils;
   using com.ms.wfc.core;
   using com.ms.wfc.ui;
   using com.ms.win32;
   using com.fenvovio.jgl;

   public abstract partial class DecalAnnotationFrameAdapter : AnnotationFrameAdapter
   {
      /// <summary>
      /// Used as the bitmap background color only when useLayerColor and forDrawings are both set;
      /// otherwise refreshAnnotation uses -1.
      /// </summary>
      public abstract int getAnnotationColor ();
   
      public DecalAnnotationFrameAdapter (
            GeometryCanvas canvas,
            Object         source,
            FrameAdapter   parent
         ) : base (canvas, source, parent)
      {
         this.twoDimensional       = false;
         //  It was assumed that the annotation will be on top of a pattern figure
         //   however that is not true for drawings, so use the layer color for the annotation
         this.useLayerColor        = true;
         // A factor of 1.0 leaves frame transforms unscaled until setParentScaleFactor is called.
         this.parentScaleFactor    = 1.0;
         this.defaultScale         = DEFAULT_SCALE;
         this.shiftDuringCreation  = PointXYZ.ORIGIN_XYZ;
         this.lineStyle            = new LineStyle ();
         this.overrideTextColor 		= false;
         
         this.setContentType (5);
         
         // The highlight frame comes from the canvas rather than newChild, so onFrameRelease
         // releases and removes it explicitly.
         this.highlightFrame = canvas.newFrameAdapter();
         // This child frame holds one grandchild per filled arrowhead, rebuilt by refreshLeaders.
         this.nonPatternFrame = this.newChild ();
         this.nonPatternFrame.setRequireRemedial (false);
      }
      
      /// <summary>
      /// Builds one composite of all leader figures on the XY plane; when the annotation derives a
      /// smart anchor, each leader's from-point may first be moved to it.
      /// </summary>
      public virtual CompositeFigureUV get2DLeaderFigure ()
      {
         DecalAnnotationFrameAdapter me      = this;
         CompositeFigureUV           result  = new CompositeFigureUV ();
         Annotation                  note    = this.getAnnotation ();
         ForwardIterator             outer;

         // An overridden figure is returned as is, skipping all anchor handling below.
         if (note.hasOverriddenLeaderFigure())
         {
            return note.getOverriddenLeaderFigure();
         }
         else
         {
            outer = note.getLeaders().start();

            while (! outer.atEnd())
            {
                Leader        leader;
                PointXYZ      anchorPoint;
                  
                leader = (Leader)outer.nextElement();
                anchorPoint = null;

                if (note.deriveSmartAnchorPoint ())
                {
                  // left is true when the annotation's anchor lies left of the leader tip, e.g.
                  // anchor x 10 and to-point x 25 give true.
                  bool   left = note.getAnchorPoint().getPoint().x < leader.getToPoint().getPoint().x;

                  anchorPoint = note.getSmartPoint (PlaneXYZ.PLANE_XY, left);

                  if (note.regenerateFigureAfterLeaderChange())
                  {
                     this.refreshAnnotation ();
                  }
               }

               if (anchorPoint == null)     // Anchor Point not Regenerated
               {
                  anchorPoint = leader.getFromPoint().getPoint();
               }
               else // a new anchor point was derived , refresh display
               {
                  // Moves of one millionth or less are ignored, so the from-point and mesh are
                  // replaced only on a real change.
                  if (anchorPoint.distance(leader.getFromPoint().getPoint())>0.000001)
                  {
                    leader.setFromPoint (new PointHolderXYZ (anchorPoint));
                    // The shift is anchor minus new from-point, e.g. anchor (5,5,0) and from-point
                    // (3,5,0) give (2,0,0).
                    this.shiftDuringCreation = note.getAnchorPoint().getPoint().subtract (leader.getFromPoint().getPoint());

                  //*******************************************************
                  //  setting the mesh to null, requests a regeneration
                  //  with the new shift
                  //*******************************************************
                    this.annotationMesh = null;
                  }
               }

               // The shoulder length adds the horizontal bend to each leader figure; it is 0.0
               // when no bent leader is shown.
               result.addFigure(leader.getFigure(PlaneXYZ.PLANE_XY,
                                                   this.getLeaderScaleFactor (),
                                                   me.getShoulderLength()));
            }
            
            return result;
       }
      }
      
      public virtual LineStyle getAnnotationLineStyle()
      {
          return this.lineStyle;
      }
      
      /// <summary>
      /// Requires a mesh from a completed refreshAnnotation; annotationMesh is null before that and
      /// after an early return or failure there.
      /// </summary>
      public virtual int getAnnotationMeshID ()
      {
         return this.annotationMesh.getID();
      }
      
      public virtual FrameAdapter getHighlightFrame ()
      {
         return this.highlightFrame;
      }
      
      /// <summary>
      /// Rebuilds the leader wire mesh and the filled arrowhead meshes from the annotation's
      /// current leaders.
      /// </summary>
      public virtual void refreshLeaders ()
      {
         DecalAnnotationFrameAdapter me 			 = this;
         bool									hasLeader = false;
         
         // Old visuals, the old leader mesh and all arrow frames are cleared first so repeated
         // calls do not stack meshes.
         this.removeAllVisuals ();
         
         if (this.leaderMesh != null)
         {
            this.leaderMesh.release ();
         }
         
         this.nonPatternFrame.clearRecursive (); 
         
         // for drawings, we might actually have an overridden leader figure, treat it as having a leader
         hasLeader = this.getAnnotation().hasOverriddenLeaderFigure();
            
         // With neither leaders nor an overridden figure, nothing is rebuilt and the frame stays
         // empty.
         if (! this.getAnnotation().hasLeader() && ! hasLeader)
         {
            return;
         }
         
         // Two-dimensional mode uses the smart-anchor path of get2DLeaderFigure; otherwise the
         // base class builds the figure.
         Figure        figure = (this.twoDimensional) ?
                                 this.get2DLeaderFigure () : this.getLeaderFigure (null);
         
         if (figure != null)
         {
            this.leaderMesh = this.newWireMesh (figure);
         }
         
         //  This gets caught up in an infinate loop on win9x in
         //  some strange manner.  Not sure why.  I think maybe
         //  some sort of resource issue - 23-07-2001
         if (GeometryCanvas.isWin9x)
         {
            return;
         }

         Sequence   leaders;

         // hasLeader is true here only when an overridden leader figure exists, so the overridden
         // leaders supply the arrowheads.
         if (hasLeader)
         {
            leaders = this.getAnnotation().getOverriddenLeaders();
         }
         else
         {
            leaders = this.getAnnotation().getLeaders();
         }

         if (leaders != null)
         {
           ForwardIterator  iter = leaders.start();

        while (iter.hasMoreElements())
        {
            Leader ldr = (Leader)iter.nextElement();
            
            // Only filled arrowheads get their own mesh in a new grandchild frame.
            if (ldr.getArrowHead().isFilled())
            {
                FrameAdapter nonPattern = this.nonPatternFrame.newChild();
                
                PointXYZ   fromPt = ldr.getFromPoint().getPoint();
                PointXYZ   toPt   = ldr.getToPoint().getPoint();
                
                VectorXYZ  verticalVector = null;
                
                if (this.twoDimensional)
                {
                    verticalVector = VectorXYZ.UNIT_NORMAL_Z;
                } else {
                    // The normal is the tip's position vector crossed with the leader direction,
                    // e.g. tip (10,0,0) and from-point (10,5,0) give (10,0,0)×(0,5,0) = (0,0,50).
                    VectorXYZ  horizontalVector = toPt.asVector();
                    VectorXYZ  lineVector       = fromPt.subtract(toPt).asVector();

                    // A tip at the origin would give a zero position vector, so the X axis is used
                    // instead.
                    if (toPt.Equals(PointXYZ.ORIGIN_XYZ))
                    {
                       horizontalVector = new VectorXYZ (1.0, 0.0, 0.0);
                    }

                    // A zero-length leader would give no direction, so the Z axis is used instead.
                    if (lineVector.Equals(new VectorXYZ(0.0,0.0,0.0)))
                    {
                       lineVector = new VectorXYZ(0.0,0.0,1.0);
                    }

                    verticalVector = horizontalVector.crossProduct(lineVector);
                }

                // A plane through the tip with this normal maps the arrow's UV origin onto the
                // leader tip.
                PlaneXYZ    plane = new PlaneXYZ (toPt, verticalVector);
                
                nonPattern.addTransformAfter(plane.asTransform());
                // The arrow runs from the UV origin toward the from-point in plane coordinates,
                // lengthened along u by the shoulder length.
                FigureUV figure2 = ldr.getArrowHead().getFigure(
                    PointUV.ORIGIN_UV,
                    fromPt.subtract(toPt).get2DPoint().offset(me.getShoulderLength(), 0.0),
                    this.getLeaderScaleFactor());
                // The field keeps only the last arrow built; earlier ones stay attached to their
                // grandchild frames.
                this.arrowMesh = new FilledArrowMesh(this.getCanvas(),
                    this.getSource(),
                    this.getDefaultMeshID(),
                    figure2);
                nonPattern.addVisualMesh(this.arrowMesh);
            }
        }
         }
      }
      
      //@Override
      [com.ms.vjsharp.cor.JavaFlags(4)]
      public override void onFrameRelease (bool deferComCalls)
      {
         // deferComCalls is passed to every release and remove so all of them follow the same
         // deferral mode.
         this.releaseAllMeshes (deferComCalls);
         
         if (this.leaderMesh != null)
         {
            this.leaderMesh.release (deferComCalls);
         }
         
         this.nonPatternFrame.clearRecursive (deferComCalls); 
         this.nonPatternFrame.remove (deferComCalls);
         
         this.highlightFrame.releaseAllMeshes (deferComCalls);
         this.highlightFrame.remove           (deferComCalls); 
         
         if (this.annotationFrame != null)
         {
            this.annotationFrame.releaseAllMeshes (deferComCalls);
            this.annotationFrame.remove           (deferComCalls); 
         }
         
         if (this.secondAnnotationFrame != null)
         {
            this.secondAnnotationFrame.releaseAllMeshes (deferComCalls);
            this.secondAnnotationFrame.remove           (deferComCalls); 
         }
         
         // Clearing the fields makes a later refreshAnnotation create new frames instead of using
         // removed ones.
         this.leaderMesh = null;
         this.arrowMesh = null;
         this.annotationMesh = null;
         this.annotationFrame       = null;
         this.secondAnnotationFrame = null;
         
         // The base release runs last, after this class has released its own frames.
         base.onFrameRelease (deferComCalls);
      }
      
      public virtual void setTwoDimensional (
         bool twoDimensional)
      {
         this.twoDimensional = twoDimensional;
      }
      
      public virtual void setForDrawings (
         bool forDrawings)
      {
         this.forDrawings = forDrawings;
      }
      

      public virtual void setOverrideTextColor (bool overrideTextColor)
      {
         this.overrideTextColor = overrideTextColor;
      }

      public virtual void setUseLayerColor (
         bool useLayerColor)
      {
         this.useLayerColor = useLayerColor;
      }
      
      public override void updateSource ()
      {
         // The annotation bitmap is rebuilt first, and then the leaders.
         this.refreshAnnotation ();
         this.refreshLeaders ();
      }
      
      /// <summary>
      /// Leaders are always rebuilt; the bitmap is rebuilt only when its frame or mesh is missing,
      /// which also creates annotationFrame before updateTransform uses it.
      /// </summary>
      public virtual void updatePosition ()
      {
         refreshLeaders();
         
         if (this.annotationFrame == null || this.annotationMesh == null)
         {
            this.refreshAnnotation ();
         }
         
         this.updateTransform (this.getAnnotation());
      }
      
      /// <summary>
      /// setStretchScale rebuilds the bitmap only when no mesh exists, then the frames are placed
      /// again.
      /// </summary>
      public virtual void updateSource (double stretchScale)
      {
         this.refreshLeaders ();
         this.setStretchScale (stretchScale);
         this.updateTransform (this.getAnnotation());
      }

      /// <summary>
      /// Sets the frame transforms; annotationFrame must already exist, as refreshAnnotation
      /// creates it before any other step.
      /// </summary>
      public virtual void updateTransform(
         Annotation   annotation)
      {
         if (annotation.hasChildAnnotations())
         {
            Sequence annotations = annotation.getChildAnnotations();
            // For grouped annotations the frame moves to the first child's anchor and is scaled by
            // parentScaleFactor; the highlight frame shares this transform.
            TransformXYZ frameTransform = TransformXYZ.newTranslation(
               ((Annotation)annotations.front()).
                  getAnchorPoint().getPoint()).multiply(
               TransformXYZ.newScale(this.parentScaleFactor));
            this.annotationFrame.setTransform(frameTransform);
            // The second frame is placed only when it exists and there are at least two children,
            // at the second child's anchor.
            if (this.secondAnnotationFrame != null && annotation.getChildAnnotations().size() > 1)
            {
               TransformXYZ secondFrameTransform = TransformXYZ.newTranslation(
                  ((Annotation)annotations.at(1)).
                     getAnchorPoint().getPoint()).multiply(
                  TransformXYZ.newScale(this.parentScaleFactor));
               this.secondAnnotationFrame.setTransform(secondFrameTransform);
            }
            this.highlightFrame.setTransform(frameTransform);
            return;
         }
         TransformXYZ  albFigureTransform = TransformXYZ.IDENTITY_TRANSFORM;
         
         if (annotation.hasLeader())
         {
            
            // Drawings anchor at the annotation's anchor point even with leaders; otherwise the
            // first leader's from-point is used, which get2DLeaderFigure may have moved.
            if (this.forDrawings)
            {
               albFigureTransform = TransformXYZ.newTranslation(
                  annotation.getAnchorPoint().getPoint());
            }
            else
            {            
               Leader        firstLeader = (Leader) annotation.getLeaders().front();
            
               albFigureTransform = TransformXYZ.newTranslation(
                           firstLeader.getFromPoint().getPoint());
            }
         }
         else // leaderless (aka DanglingAnnotation)
         {
            albFigureTransform = TransformXYZ.newTranslation(
               annotation.getAnchorPoint().getPoint());
         }
         
         // Only drawings are rotated here; for other annotations refreshAnnotation passes the
         // rotation to the rasterizer instead.
         if (this.forDrawings)
         {
            albFigureTransform = TransformXYZ.newRotationAboutZ(
               annotation.getRotationAngle())
                                    .multiply (albFigureTransform);
         }
         
         // The parent scale is composed last, after translation and any rotation.
         albFigureTransform = TransformXYZ.newScale(
                        this.parentScaleFactor)
                              .multiply (albFigureTransform);

         this.annotationFrame.setTransform(albFigureTransform);
         this.highlightFrame.setTransform (albFigureTransform);
      }
      
      [com.ms.vjsharp.cor.JavaFlags(4)]
      public virtual void setParentScaleFactor (
         double parentScaleFactor)
      {
         this.parentScaleFactor = parentScaleFactor;
      }
      
      [com.ms.vjsharp.cor.JavaFlags(4)]
      public virtual void setStretchScale (
         double stretchScale)
      {
         // The stretch value itself is not stored; the bitmap is rebuilt only when no mesh exists
         // yet.
         if (this.annotationMesh == null)
         {
            this.refreshAnnotation ();
         }
      }
      
      private double getOptimumDefaultScale (
            double         annotationSizeInPoints)
      {
        // An annotation of 9 points gives 18 / 9 = 2.0.
        double    desiredScale = OPTIMUM_FONT_SIZE / annotationSizeInPoints;      
      
        return desiredScale;
      }

      private double getShoulderLength ()
        {
      Annotation  annot = this.getAnnotation();
      // The bend is 1.5 times the annotation scale in MM_TO_POINT units, signed by side, e.g.
      // scale 2 gives 2 × 1.5 × 0.3528 ≈ 1.058 to the right and −1.058 to the left; without a bent
      // leader it is 0.0.
      double      length = (annot.showBentLeader()) ? 
                           (annot.getScale() * 1.5 * MM_TO_POINT *
                               ((annot.isLeaderToTheRight())?1:-1))
                           : 0.0;
      
      return length;
   }
   
      public virtual void refreshAnnotation ()
      {
      // Always also refreshes the frame transforms.
      refreshAnnotation (true);
   }
   
   // update transform is an optimization flag -
   //   it's required because children drawing annotations 
   //    for multi instance drawings do not have transforms, 
   //    but must access the transforms of their parent instance(s)
   public virtual void refreshAnnotation (
      bool updateTransform)
   {
            // Rebuilds the annotation bitmap mesh from scratch, its highlight rectangles and, for
            // grouped annotations, the second frame.
            DecalAnnotationFrameAdapter me = this;
            
      try
      {
         // The frame is created before the canvas check so updateTransform can run even when no
         // mesh can be built yet.
         if (this.annotationFrame == null)
         {
            this.annotationFrame = this.newChild ();
         }
         
         this.annotationFrame.removeAllVisuals ();
         this.highlightFrame.releaseAllMeshes  ();
            
         if (this.secondAnnotationFrame != null)
         {
            this.secondAnnotationFrame.removeAllVisuals ();
         }
         
         if (this.annotationMesh != null)
         {
            this.annotationMesh.release ();
         }
         
         this.annotationMesh = null;
         
         GeometryCanvas    canvas = getCanvas();
         
         // Returning here leaves annotationMesh null; updatePosition and setStretchScale retry
         // when it is null.
         if (! canvas.getHandleCreated() ||
            canvas.getPixelsPerInch().x == 0.0)
         {
            return;
         }
         
         ExtentUV      extent = null;
         Annotation    firstAnnotation = this.getAnnotation();
         int           childCount = 0;
         
         // For grouped annotations the bitmap is built from the first child only and shared with
         // the second frame.
         if (firstAnnotation.hasChildAnnotations())
         {
            childCount = firstAnnotation.getChildAnnotations().size();
            firstAnnotation = (Annotation)
               firstAnnotation.getChildAnnotations().front();
         }
         
         if (updateTransform)
         {
            this.updateTransform(getAnnotation());
         }
         
         String         imageID = firstAnnotation.getImageID();
         
         {
            //  an image based annotation
            
            if (imageID != null)
            {
               // A localized image is copied into a new bitmap of the same size and anchored at
               // its centre, e.g. 40×20 pixels gives offsets (20,10).
               Image      oldImage = LImage.getLocalizedImage (imageID);
               Point      oldSize = oldImage.getSize();
               Bitmap     resizedImage = new Bitmap (oldSize.x, oldSize.y);
               
               resizedImage.getGraphics().drawImage (oldImage, new Point());
               
               this.annotationMesh = 
                  new AnnotationMeshAdapter (
                        this,
                        getCanvas(),
                        getSource (),
                        resizedImage,
                        (int) (oldSize.x / 2.0),
                        (int) (oldSize.y / 2.0));
            }
            else // create the image in this manner
            {

               // defaultScale is replaced by the canvas magnification factor before rasterizing.
               this.defaultScale = GeometryCanvas.IMAGE_MAGNIFICATION_FACTOR;
               bool       showLeader = ! this.twoDimensional 
                                   &&  firstAnnotation.showBentLeader();
               bool       createTransparentBackground = true;
               Pen        pen = null;
               bool       isTransparentPen = false;

               int colorToUse;
               // The layer color is used only when useLayerColor and forDrawings are both true.
               if (this.useLayerColor && this.forDrawings)
                   colorToUse = getAnnotationColor();
               else
                   colorToUse = -1;

               Color backColor = ColorScheme.convertColorIntToWFCColor(colorToUse);
               //  See if any pattern is defined on this annotation, and harvest
               //    the pen information from it.
               pen = canvas.getPatternPen(getAnnotationLineStyle().getLinePattern(), 1.0, backColor.getRGB(), 1);
               // Without a pattern pen, a plain pen in the background color is made here; only
               // this pen is disposed after rasterizing.
               if (pen == null)
               {
                  // Transparent if none found
                  isTransparentPen = true;
                  pen = new Pen(GeometryCanvas.getColor(backColor));
               }

               {
                  double      equivalentMM = canvas.getMMPerOnePixel();
                  PointUV     lgController = canvas.getLogicalToPhysicalDisplayScaleFactor();
                  
                  // The annotation's extents are grown by one pixel's size in millimetres for
                  // rasterizing, and extent is grown once more for the image mesh and highlight
                  // outlines.
                  ExtentUV    annotationExtents = firstAnnotation.
                                       getExtentsInMillimetersWithoutLeader().
                                          expand (equivalentMM, equivalentMM) ;
                  
                  extent = annotationExtents.expand(equivalentMM, equivalentMM);

                  if (!overrideTextColor)
                  {
                     // Unless the text color is overridden, only text notes on drawings with layer
                     // color get an opaque background.
                     createTransparentBackground = !(this.useLayerColor && (this.forDrawings && (firstAnnotation is TextNote)));
                  }
                  
                  double      scale = getTextScaleFactor () / MM_TO_POINT;

                  // This static mode is set just before rasterizing so it matches this call's
                  // dimensionality.
                  AnnotationRasterizer.setIs3DMode (! this.twoDimensional);
                  PositionedBitmap    positionedImage = AnnotationRasterizer.getPositionedImage(
                        firstAnnotation,
                        annotationExtents,
                        canvas.getLogicalToPhysicalDisplayScaleFactor(),
                        pen,
                        createTransparentBackground,
                        this.defaultScale,
                        showLeader,
                        (! this.forDrawings) ? firstAnnotation.getRotationAngle() : AngleUV.ZERO,
                        backColor,
                        scale );
                        
                  if (isTransparentPen)
                  {
                     pen.dispose();
                  }
                   
                  // A missing image returns with annotationMesh null and nothing added to the
                  // frame.
                  if (positionedImage == null)
                  {
                     return;
                  }
                  
                  Image   annotationLayerBitmap = positionedImage.getImage();
                  Point   annotationOrigin = positionedImage.getPoint();
            
                  if (annotationLayerBitmap == null)
                  {
                     return;
                  }

                  if (this.forDrawings)
                  {
                     // line "Drawing" layers use standard Screen resolution
                     this.annotationMesh = 
                        new ImageMeshAdapter (getCanvas(),
                              getSource (),
                              annotationLayerBitmap,
                              extent,
                              true,
                              (float)this.defaultScale,
                              true);

                     // Drawing bitmaps are sized from extent at the default scale.
                     this.annotationFrame.setRequireRemedial (true);
                  }
                  else
                  {
                     Point   bitmapSize = annotationLayerBitmap.getSize();
                     
                     // The bitmap is resampled to physical pixels with rounding, e.g. 401 pixels
                     // at factor 1.25 gives 501.25 + 0.5, truncated to 501.
                     Point      resampledExtents =
                           new Point ((int)(bitmapSize.x * lgController.u + 0.5),
                                                       (int)(bitmapSize.y * lgController.v + 0.5));
                     PointUV attachmentPoint = firstAnnotation.getAttachmentPoint();
                     if (attachmentPoint == null)
                     {
                        attachmentPoint = PointUV.ORIGIN_UV;
                     }

                     double      unInflate = 1.0 / AnnotationRasterizer.PIXEL_TO_POINT_RATIO;
                     if (showLeader && attachmentPoint != null)
                     {
                        int      factor = (firstAnnotation.isLeaderToTheRight()) ? 1 : -1;
                        // With a bent leader shown, the attachment point moves along u by the
                        // shoulder length.
                        attachmentPoint = attachmentPoint.offset (this.getShoulderLength(), 0.0);
                     }
                     attachmentPoint = attachmentPoint.scale(scale);
                     // The origin is divided by the magnification, shifted by the attachment point
                     // (v with a minus sign), converted by unInflate and rounded.
                     Point   point = new Point (
                        (int)( (annotationOrigin.x / GeometryCanvas.IMAGE_MAGNIFICATION_FACTOR + attachmentPoint.u) * unInflate + 0.5),
                        (int)( (annotationOrigin.y / GeometryCanvas.IMAGE_MAGNIFICATION_FACTOR - attachmentPoint.v) * unInflate + 0.5 ));

                     Point   physicalPixels = new Point (
                        (int)( resampledExtents.x / AnnotationRasterizer.PIXEL_TO_POINT_RATIO
                                 / GeometryCanvas.IMAGE_MAGNIFICATION_FACTOR + 0.5 ),
                        (int)( resampledExtents.y / AnnotationRasterizer.PIXEL_TO_POINT_RATIO 
                                 / GeometryCanvas.IMAGE_MAGNIFICATION_FACTOR + 0.5 ));
                     // The final bitmap is the resampled size divided by the pixel-to-point ratio
                     // and the magnification, rounded.
                     Bitmap     resizedImage = new Bitmap (physicalPixels.x, physicalPixels.y);
                     
                     resizedImage.getGraphics().setBackColor(Color.BLACK);
                     resizedImage.getGraphics().setTextColor(Color.WHITE);
                     resizedImage.getGraphics().drawImage (annotationLayerBitmap, 0, 0,
                        physicalPixels.x, physicalPixels.y, true);
                     
                     this.annotationMesh = 
                        new AnnotationMeshAdapter (
                              this,
                              getCanvas(),
                              getSource (),
                              resizedImage,
                              (int)(point.x / AnnotationRasterizer.PIXEL_TO_POINT_RATIO),
                              (int)(point.y / AnnotationRasterizer.PIXEL_TO_POINT_RATIO ));

                     // Both bitmaps are disposed here, once the mesh has been constructed from
                     // them.
                     resizedImage.dispose();
                     annotationLayerBitmap.dispose();
                    }
                     
               }
               
            }
         }

         // Only reached with a mesh built, since every path that builds none returns or throws
         // first.
         this.annotationMesh.setID (this.getDefaultMeshID());
         this.annotationFrame.addVisualMesh(this.annotationMesh);

         if (imageID != null && this.annotationFrame != null)
         {
            int whiteColor = ColorScheme.convertWFCColorToColorInt(Color.WHITE);
            
            // Sets the top byte; if this makes every bit set (-1), a different fixed value is
            // used, so the override color is never -1.
            whiteColor = unchecked((int)0xFF000000) | whiteColor;

            if (whiteColor == -1)
            {
               whiteColor = unchecked((int)0xFEFEFEFE);
            }

            this.annotationFrame.setColorOverride(true);
            this.annotationFrame.setColor(whiteColor);
        }

         // With two or more children, the same mesh is also shown in a second frame at the second
         // child's anchor.
         if (childCount > 1)
         {
            if (this.secondAnnotationFrame == null)
            {
               this.secondAnnotationFrame = this.newChild();
            }
            if (this.forDrawings)
            {
               this.secondAnnotationFrame.setRequireRemedial(true);
            }

            this.secondAnnotationFrame.addVisualMesh(this.annotationMesh);
            this.updateTransform(getAnnotation());
            // The delta between the two children's anchors offsets a second highlight rectangle to
            // match the second frame.
            PointXYZ highlightDelta = ((Annotation)
               getAnnotation().getChildAnnotations().at(1)).getAnchorPoint().
                  getPoint().subtract(firstAnnotation.getAnchorPoint().
                     getPoint());
            if (extent != null)
            {
               this.highlightFrame.newWireMesh(new RectangleUV(
                  extent.offset(highlightDelta.x, highlightDelta.y)));
            }
         }

         if (extent != null)
         {
            // The highlight outline is a rectangle over the extent; image-based annotations leave
            // extent null and get none.
            this.highlightFrame.newWireMesh(new RectangleUV(extent));
         }
      }
      catch (System.Exception e)
      {
         // Any failure is printed and logged but not rethrown, so the frames may be left partly
         // rebuilt.
         System.Exception t = e;

         java.lang.System.@out.println ("Exception in DecalAnnotationFrameAdapter.refreshAnnotation () - " +
                    t.Message);

         ApplicationContext.logException (t);
      }
   }

      
      /// <summary>
      /// 25.4 / 72 ≈ 0.3528, the millimetres in one 1/72-inch point.
      /// </summary>
      private const double      MM_TO_POINT = 25.4 / 72.0;
      private const double      OPTIMUM_FONT_SIZE = 18;
      public const double      DEFAULT_SCALE = 2;
      /// <summary>
      /// Holds the annotation bitmap mesh; created by refreshAnnotation and placed by
      /// updateTransform.
      /// </summary>
      public FrameAdapter       annotationFrame;
      private FrameAdapter      highlightFrame;
      /// <summary>
      /// Created only when a grouped annotation has at least two children.
      /// </summary>
      private FrameAdapter      secondAnnotationFrame;
      private FrameAdapter      nonPatternFrame;
      /// <summary>
      /// Null before the first completed refreshAnnotation and after an early return there.
      /// </summary>
      private MeshAdapter       annotationMesh;
      private MeshAdapter       leaderMesh;
      private MeshAdapter       arrowMesh;
      private bool              twoDimensional;
      private bool              forDrawings;
      private bool              useLayerColor;
      private double            parentScaleFactor;
      /// <summary>
      /// Starts at DEFAULT_SCALE and is replaced by the canvas magnification factor on the
      /// rasterizing path.
      /// </summary>
      private double            defaultScale;
      /// <summary>
      /// Set by get2DLeaderFigure to anchor point minus moved from-point.
      /// </summary>
      private PointXYZ          shiftDuringCreation;
      private LineStyle         lineStyle;
      private bool              overrideTextColor;
   }
}
