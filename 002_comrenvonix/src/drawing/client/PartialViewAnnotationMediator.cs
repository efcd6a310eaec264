/*
 * Edits an existing partial-view annotation as a pending change. setupForModification opens a
 * changing session, detaches a copy of the annotation from its holder, and keeps the annotation's
 * view-definition figure and the view. getFigure and setFigure then exchange that figure with
 * callers, converting it through the view's viewToSheet transform and its inverse.
 * commitPendingChanges writes the figure and a centroid anchor into the copy and hands the copy to
 * the session, while cancelPendingChanges cancels the change transaction; both close the
 * per-annotation session. setupForModification must run first, because the figure accessors read
 * view.
 */
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.drawing.client
{
	public class PartialViewAnnotationMediator : EngineeringMediator
	{
		private string name;

		/// <summary>
		/// Held in the frame produced by viewToSheet. It starts as an empty composite so that
		/// canCommit can run before setup.
		/// </summary>
		private CompositeFigureUV clippingFigure;

		private IDrawingView view;

		private PartialViewAnnotation partialViewAnnotation;

		/// <summary>
		/// setupForModification sets this and removeDraftingSessionForAnnotation clears it. Commit
		/// and cancel touch the changing session only while it is true.
		/// </summary>
		private bool changingSessionStarted;

		public PartialViewAnnotationMediator(DrawingContext context) : base(context)
		{
			this.changingSessionStarted = false;
			this.name = "";
			this.clippingFigure = new CompositeFigureUV();
		}

		/// <summary>
		/// Commit is allowed only once the clipping outline forms a closed figure.
		/// </summary>
		public override bool canCommit()
		{
			bool result = this.clippingFigure.isClosed();
			
			return result;
		}

		public virtual FigureUV getFigure()
		{
			CompositeFigureUV viewFigure = null;
			// Works on a copy so the inverse transform leaves the stored figure unchanged.
			viewFigure = (CompositeFigureUV) this.clippingFigure.copy();
			viewFigure.applyTransform(this.view.viewToSheet().invert());
			FigureUV result = viewFigure;
			
			return result;
		}

		public virtual void setFigure(CompositeFigureUV clippingFigure)
		{
			CompositeFigureUV viewFigure = null;
			viewFigure = (CompositeFigureUV) clippingFigure.copy();
			viewFigure.applyTransform(this.view.viewToSheet());
			this.clippingFigure = viewFigure;
			this.noteChanges();
		}

		public virtual string getName()
		{
			string result = this.name;
			
			return result;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual void setupForModification(IAnnotationHolder partialViewAnnotationHolder, IDrawingView view)
		{
            this.getEngineeringSession().startChangingSession();
			this.partialViewAnnotation = (PartialViewAnnotation) partialViewAnnotationHolder.getAnnotation();
			// Edits a transformed copy rather than the annotation in the holder, which is removed
			// just below.
			this.partialViewAnnotation = (PartialViewAnnotation) this.partialViewAnnotation.copyTransform(null, null);
            this.getEngineeringSession().removeAnnotation(partialViewAnnotationHolder, false, true);
			this.name = "";
			this.clippingFigure = (CompositeFigureUV) this.partialViewAnnotation.getViewDefinitionFigure().copy();
			this.view = view;
			this.changingSessionStarted = true;
			this.noteChanges();
		}

		[ JavaFlags(4) ]
		public override void cancelPendingChanges()
		{
			PartialViewAnnotationMediator implementationObject = this;
			if (implementationObject.changingSessionStarted)
			{
                implementationObject.getEngineeringSession().noteStartChange();
                implementationObject.getEngineeringSession().cancelChangeTransaction();
				implementationObject.removeDraftingSessionForAnnotation();
                implementationObject.getEngineeringSession().noteStopChange();
			}
		}

		[ JavaFlags(4) ]
		public override void commitPendingChanges()
		{
			PartialViewAnnotationMediator implementationObject = this;
			implementationObject.getEngineeringSession().startObserving();
			this.partialViewAnnotation.setViewDefinitionFigure(this.clippingFigure);
			// The anchor is placed at the centroid of the new outline.
			this.partialViewAnnotation.setAnchorPoint(this.clippingFigure.getCentroid().asXYZ());
			((IDrawingSessionReplicated) implementationObject.getEngineeringSession()).addPartialViewAnnotation(this.partialViewAnnotation, this.view);
			if (implementationObject.changingSessionStarted)
			{
                implementationObject.getEngineeringSession().stopChangingSession();
			}
			implementationObject.removeDraftingSessionForAnnotation();
			implementationObject.getEngineeringSession().stopObserving();
		}

		private void removeDraftingSessionForAnnotation()
		{
			((IDrawingSessionReplicated) this.getEngineeringSession()).closeSessionForAnnotation();
			this.changingSessionStarted = false;
		}
	}
}
