/*
 * Edits an existing detail view annotation's clipping figure, name and leader angle inside a
 * changing session. setupForModification must run first: it opens the session, removes the
 * annotation from the drawing, copies its values and records the view, which getFigure, setFigure
 * and commit all need. Commit writes the values back, re-adds the annotation linked to its
 * dependent detail view, and closes both the annotation's drafting session and the changing
 * session. Cancel closes the drafting session and throws the transaction away.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
using Annotation = com.renvonix.engineering.Annotation;
using IAnnotationHolder = com.renvonix.engineering.IAnnotationHolder;
namespace com.renvonix.drawing.client
{
	
	/// <summary> Handles the creation and manipulation of detail view annotations</summary>
	public class DetailViewAnnotationMediator:EngineeringMediator
	{
		private System.String name;
		/// <summary>
		/// setFigure stores this after applying the view's viewToSheet transform, and getFigure
		/// undoes that transform. A figure read back is therefore in the same space it was set in.
		/// </summary>
		private CompositeFigureUV clippingFigure;
		private AngleUV leaderAngle = AngleUV.ZERO;
		private IDrawingView view;
		private DetailViewAnnotation detailViewAnnotation;
		/// <summary>
		/// True from setupForModification until commit. It gates stopChangingSession on commit and
		/// all of the work on cancel.
		/// </summary>
		private bool changingSessionStarted = false;
		
		public DetailViewAnnotationMediator(DrawingContext context):base(context)
		{
			changingSessionStarted = false;
			name = "";
			clippingFigure = new CompositeFigureUV();
			leaderAngle = AngleUV.ZERO;
		}
		
		public override bool canCommit()
		{
			// Only a closed clipping figure is accepted, so an open outline blocks the commit.
			return clippingFigure.isClosed();
		}
		
		public virtual FigureUV getFigure()
		{
			// This works on a copy, so the inverse transform never touches the stored figure.
			CompositeFigureUV uvFigure = (CompositeFigureUV) clippingFigure.copy();
			uvFigure.applyTransform(view.viewToSheet().invert());
			return uvFigure;
		}

		public virtual void setFigure(CompositeFigureUV clippingFigure)
		{
			CompositeFigureUV uvFigure = (CompositeFigureUV) clippingFigure.copy();
			uvFigure.applyTransform(view.viewToSheet());
			this.clippingFigure = uvFigure;
			noteChanges();
		}
		
		public virtual System.String getName()
		{
			return name;
		}

		public virtual AngleUV getTextAngle()
		{
			return leaderAngle;
		}

		public virtual void setName(System.String name)
		{
			this.name = name;
		}
		
		/// <summary> Set up a DetailViewAnnotation object for modification after the fact.
		/// 
		/// </summary>
		public virtual void  setupForModification(IAnnotationHolder detailViewAnnotationHolder, IDrawingView view)
		{
			// Start a changing session, and remove the target annotation.
			((IEngineeringSessionReplicated) getEngineeringSession()).startChangingSession();
			((IEngineeringSessionReplicated) getEngineeringSession()).removeAnnotation(detailViewAnnotationHolder, false, true);

			// The figure is copied, so edits to clippingFigure leave the annotation's own figure
			// intact until commit compares the two and replaces it.
			detailViewAnnotation = (DetailViewAnnotation) detailViewAnnotationHolder.getAnnotation();
			name = detailViewAnnotation.getName();
			clippingFigure = (CompositeFigureUV) detailViewAnnotation.getViewDefinitionFigure().copy();
			leaderAngle = detailViewAnnotation.getLeaderAngle();

			this.view = view;
			changingSessionStarted = true;
			noteChanges();
		}

		/// <seealso cref="EngineeringMediator.commitPendingChanges()">
		/// </seealso>
		public override void  cancelPendingChanges()
		{
			DetailViewAnnotationMediator l_this = this;
			// On a Cancel -- we roll back any changes to the annotation State.

			if (changingSessionStarted)
			{
				// Observing brackets the cancel. The annotation's drafting session is closed
				// before the change transaction is thrown away.
				l_this.getEngineeringSession().startObserving();
				
				l_this.removeDraftingSessionForAnnotation();

                l_this.getEngineeringSession().cancelChangeTransaction();
				l_this.getEngineeringSession().stopObserving();
			}
		}
		public override void  commitPendingChanges()
		{
			bool returnSpaceEater = true;
			DetailViewAnnotationMediator l_this = this;
			l_this.getEngineeringSession().startObserving();
			CompositeFigureUV oldFigure = detailViewAnnotation.getViewDefinitionFigure();
			CompositeFigureUV newFigure = clippingFigure;
			// XOR with true negates isIdentical, so the flag is true when the outline changed. A
			// moved corner gives true and an untouched figure gives false; the flag is passed on
			// to addDetailViewAnnotation.
			bool returnOtherValue = oldFigure.isIdentical(newFigure) ^ returnSpaceEater;

			detailViewAnnotation.setViewDefinitionFigure(clippingFigure);
			// The anchor follows the new outline and is placed at its centroid.
			detailViewAnnotation.setAnchorPoint(clippingFigure.getCentroid().asXYZ());
			detailViewAnnotation.setName(name);
			detailViewAnnotation.setLeaderAngle(leaderAngle);

			// Find the detail view associated with this annotation
			IDetailView detailView = null;
			// From the view's dependents, this picks the detail view whose definition annotation
			// is this very object, compared by reference. detailView stays null if none matches.
			ForwardIterator dependents = view.getDependentViews().start();
			while (dependents.hasMoreElements())
			{
				System.Object dependentView = dependents.nextElement();
				if ((dependentView is IDetailView) && (((IDetailView) dependentView).getViewDefinitionAnnotation() == detailViewAnnotation))
				{
					detailView = (IDetailView) dependentView;
					break;
				}
			}
			// update detailView with new anchorPoint

			((IDrawingSessionReplicated) l_this.getEngineeringSession()).addDetailViewAnnotation(detailViewAnnotation, detailView, returnOtherValue);

			// The drafting session is closed before the changing session stops, which is the same
			// order cancel uses.
			l_this.removeDraftingSessionForAnnotation();

			// Stop the changing session, this will hook the view back up, too.
			if (changingSessionStarted)
			{
                l_this.getEngineeringSession().stopChangingSession();
			}
			changingSessionStarted = false;
			l_this.getEngineeringSession().stopObserving();
		}
		
		/// <summary> Remove the draft session that the dim mediator owns.</summary>
		private void  removeDraftingSessionForAnnotation()
		{
			((IDrawingSessionReplicated) getEngineeringSession()).closeSessionForAnnotation();
		}
	}
}
