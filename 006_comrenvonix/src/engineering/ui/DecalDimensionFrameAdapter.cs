/*
 * Frame adapter for a dimension that draws its leader as a wire mesh on itself, its filled
 * arrowheads as meshes in a child arrowhead frame, and its measurement text in a child annotation
 * frame created on demand. updateLeaders throws away and rebuilds the leader and arrowheads from
 * the dimension's figures, using the current arrowhead scale and clipper set. updatePosition and
 * updateSource both call updateLeaders first and then update the annotation frame and place it at
 * the dimension's text point. setArrowScaleFactor drops cached meshes only when the scale really
 * changes, and onFrameRelease tears down the children before the frame itself.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.ui.directX;

namespace com.renvonix.engineering.ui
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public abstract partial class DecalDimensionFrameAdapter : com.renvonix.engineering.ui.DimensionFrameAdapter
	{
		private double arrowScaleFactor;
		private com.fenvovio.jgl.Sequence clipperSet;
		private FrameAdapter arrowheadFrame;
		private MeshAdapter leaderMesh;
		/// <summary>
		/// One slot per arrowhead figure; slots stay null for null figures.
		/// </summary>
		private MeshAdapter[] arrowMeshes;
		/// <summary>
		/// forDrawings is passed to the annotation frame when it exists; isForPreview swaps the
		/// annotation frame for a plain rectangle.
		/// </summary>
		private bool forDrawings, isForPreview;
		/// <summary>
		/// Stays null until the first updateLeaders run outside preview mode.
		/// </summary>
		private DecalAnnotationFrameAdapter dimensionAnnotationFrame;

		public DecalDimensionFrameAdapter(GeometryCanvas canvas, System.Object source, FrameAdapter parent) : base(canvas, source, parent)
		{
			// A new frame starts with unit arrowhead scale and an empty clipper set.
			this.arrowScaleFactor = 1.0;
			this.clipperSet = new com.fenvovio.jgl.Array();
			this.setContentType(5);
			this.arrowheadFrame = this.newChild();
		}
		
		public virtual com.fenvovio.jgl.Sequence getClipperSet()
		{
			return this.clipperSet;
		}
		
		public override double getArrowHeadScale()
		{
			return this.arrowScaleFactor;
		}
		
		public virtual DecalAnnotationFrameAdapter getDimensionAnnotationFrame()
		{
			return dimensionAnnotationFrame;
		}
		
		/// <summary>
		/// Colour used by the annotation frame for the measurement text; subclasses can override
		/// it.
		/// </summary>
		public virtual int getDimensionTextColor()
		{
			return - 1;
		}
		
		public override void  onFrameRelease(bool deferComCalls)
		{
			// Children are released first, then the arrowhead frame's meshes and the frame itself,
			// then this frame's meshes, and the base release runs last.
			if (this.dimensionAnnotationFrame != null)
				this.dimensionAnnotationFrame.release(deferComCalls);
			this.arrowheadFrame.releaseAllMeshes(deferComCalls);
			this.arrowheadFrame.remove(deferComCalls);
			this.releaseAllMeshes(deferComCalls);
			base.onFrameRelease(deferComCalls);
		}
		
		public virtual void  setArrowScaleFactor(double scaleFactor)
		{
			// Changes of 0.001 or less keep the current meshes. Example: moving from 1.0 to 1.0005
			// keeps them, and moving to 1.5 removes them so that the next updateLeaders rebuilds
			// them.
			if (this.leaderMesh != null && System.Math.Abs(this.arrowScaleFactor - scaleFactor) > 0.001)
			{
				// remove the leader
				this.removeVisualMesh(this.leaderMesh);
				this.leaderMesh.release();
				this.leaderMesh = null;
			}
			// remove the arrows
			if (this.arrowMeshes != null && System.Math.Abs(this.arrowScaleFactor - scaleFactor) > 0.001)
			{
				for (int i = 0; i < this.arrowMeshes.Length; i++)
				{
					if (this.arrowMeshes[i] == null)
						continue;
					this.arrowheadFrame.removeVisualMesh(this.arrowMeshes[i]);
					this.arrowMeshes[i].release();
					this.arrowMeshes[i] = null;
				}
			}
			// The new scale is stored and passed to the annotation frame even when the change is
			// below the threshold.
			this.arrowScaleFactor = scaleFactor;
			if (this.dimensionAnnotationFrame != null)
				this.dimensionAnnotationFrame.setParentScaleFactor(scaleFactor);
		}
		
		public virtual void  setForDrawings(bool forDrawings)
		{
			// Also kept for an annotation frame created later by prepareDimensionAnnotation.
			this.forDrawings = forDrawings;
			if (this.dimensionAnnotationFrame != null)
				this.dimensionAnnotationFrame.setForDrawings(forDrawings);
		}
		
		public virtual void  setClipperSet(com.fenvovio.jgl.Sequence clipperSet)
		{
			// Takes effect at the next updateLeaders, which passes the clipper set to the figure
			// and arrowhead queries.
			this.clipperSet = clipperSet;
		}
		
		public virtual void  setPreview(bool isForPreview)
		{
			this.isForPreview = isForPreview;
		}
		
		public virtual void  setStretchScale(double stretchScale)
		{
			if (this.dimensionAnnotationFrame != null)
				this.dimensionAnnotationFrame.setStretchScale(stretchScale);
		}
		
		public virtual void  updateLeaders()
		{
			// Clears this frame's meshes and the arrowhead frame's meshes before any early return,
			// so a canvas without a handle leaves the frame empty.
			this.releaseAllMeshes();
			this.leaderMesh = null;
			arrowheadFrame.releaseAllMeshes();
			arrowheadFrame.setRequireRemedial(false);
			if (!this.getCanvas().getHandleCreated())
				return ;
			// Update the meshes
			DimensionUV dim = this.getDimension();
			FigureUV leader = this.getDimension().getFigure(this.getArrowHeadScale(), this.getClipperSet());
			// An empty or null leader figure yields no leader mesh.
			if (leader != null && leader.isFigureEmpty() == false)
				this.leaderMesh = this.newWireMesh(leader);
			// The annotation frame is made once, on the first non-preview call.
			if (this.dimensionAnnotationFrame == null && this.isForPreview == false)
			{
				this.prepareDimensionAnnotation();
			}
			FigureUV[] arrowFigures;
			int i;
			if (this.isForPreview && leader != null && leader.isFigureEmpty() == false)
			{
				// In preview mode the annotation is shown only as its extents rectangle moved to
				// the text point.
				ExtentUV annoExtents = this.getDimension().getAnnotationExtents();
				this.newWireMesh(new RectangleUV(annoExtents.offset(this.getDimension().getTextPoint())));
			}
			// On Win9x no arrowhead meshes are built.
			if (GeometryCanvas.isWin9x)
				return ;
			// Arrowheads
			arrowFigures = dim.getFilledArrowHeadFigures(this.getArrowHeadScale(), this.getClipperSet());
			if (arrowFigures == null || arrowFigures.Length == 0)
				return ;
			this.arrowMeshes = new MeshAdapter[arrowFigures.Length];
			for (i = 0; i < arrowFigures.Length; i++)
			{
				if (arrowFigures[i] != null)
				{
					// Each arrow mesh uses the frame's default mesh ID as its priority.
					this.arrowMeshes[i] = new FilledArrowMesh(getCanvas(), this.getSource(), this.getDefaultMeshID(), arrowFigures[i]);
					this.arrowheadFrame.addVisual(this.arrowMeshes[i]);
				}
			}
		}
		
		public virtual void  updatePosition()
		{
			// Captured before updateLeaders, which may create the annotation frame; only a frame
			// made in this call gets a full source update.
			bool updateAnnotation = this.dimensionAnnotationFrame == null;
			this.updateLeaders();
			if (this.dimensionAnnotationFrame != null)
			{
				// An existing annotation frame is only moved to the text point.
				this.dimensionAnnotationFrame.setTransform(this.getTextTransform());
				if (updateAnnotation)
				{
					this.dimensionAnnotationFrame.setDefaultMeshID(this.getDefaultMeshID());
					this.dimensionAnnotationFrame.setParentScaleFactor(this.getArrowHeadScale());
					this.dimensionAnnotationFrame.updateSource();
				}
			}
		}
		
		public override void  updateSource()
		{
			this.updateSource(1);
		}
		
		public virtual void  updateSource(double stretchScale)
		{
			this.updateLeaders();
			if (this.dimensionAnnotationFrame != null)
			{
				this.dimensionAnnotationFrame.setDefaultMeshID(this.getDefaultMeshID());
				this.dimensionAnnotationFrame.setParentScaleFactor(this.getArrowHeadScale());
				// A stretch scale of exactly 1 uses the annotation frame's plain updateSource.
				if (stretchScale == 1)
					this.dimensionAnnotationFrame.updateSource();
				else
					this.dimensionAnnotationFrame.updateSource(stretchScale);
				// The transform is applied after the annotation content has been rebuilt.
				this.dimensionAnnotationFrame.setTransform(this.getTextTransform());
			}
		}

		
		private TransformXYZ getTextTransform()
		{	
			// Translation to the dimension's text point, used to place the annotation frame.
			return TransformXYZ.newTranslation(this.getDimension().getTextPoint().asXYZ());
		}
		
		private void  prepareDimensionAnnotation()
		{
			// Built with a null parent and then attached with addChild; it shares this frame's
			// source, mesh ID and text transform.
			this.dimensionAnnotationFrame = new AnonymousDecalDimensionFrameAdapter(this, this.getCanvas(), this.getSource(), null);
			this.addChild(this.dimensionAnnotationFrame);
			this.dimensionAnnotationFrame.setDefaultMeshID(this.getDefaultMeshID());
			this.dimensionAnnotationFrame.setTransform(this.getTextTransform());
			dimensionAnnotationFrame.setForDrawings(forDrawings);
		}
		
		/// <summary>
		/// Annotation frame that gets its annotation, colour and text scale from the owning
		/// dimension frame.
		/// </summary>
		public class AnonymousDecalDimensionFrameAdapter : DecalAnnotationFrameAdapter
		{
			private DecalDimensionFrameAdapter outerDec;

			public override Annotation getAnnotation()
			{
				// The annotation shown is the dimension's measurement annotation.
				return this.outerDec.getDimension().getMeasurementAnnotation();
			}
			
			public override int getAnnotationColor()
			{
				return this.outerDec.getDimensionTextColor();
			}
			
			public override double getTextScaleFactor()
			{
				return this.outerDec.getDimensionTextScaleFactor();
			}

			public AnonymousDecalDimensionFrameAdapter(DecalDimensionFrameAdapter outerDec, GeometryCanvas canvas, Object source, FrameAdapter parent) : base(canvas, source, parent)
			{
				this.outerDec = outerDec;
			}
		}
		
	}
}
