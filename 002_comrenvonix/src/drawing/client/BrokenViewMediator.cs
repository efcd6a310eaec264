/*
 * Edits the parameters of a broken view annotation and hands the result to the drawing session. A
 * new broken view gets a fresh annotation on the current entity layer. An existing one goes
 * through setupForModification, which opens a changing session, takes the annotation off its owner
 * view and records its style, width, angle and both figure offsets. The setters and offset methods
 * write straight into the annotation, so cancelPendingChanges must restore those recorded values
 * before it cancels the transaction. commitPendingChanges recreates the broken view on the owner
 * view and closes the changing session only when one was opened.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.engineering;
using IAnnotationHolder = com.renvonix.engineering.IAnnotationHolder;
using com.renvonix.engineering.client;
using com.fenvovio.jgl;
namespace com.renvonix.drawing.client
{
	
	public class BrokenViewMediator:EngineeringMediator
	{
		private BrokenViewAnnotation brokenViewAnnotation;
		/// <summary>
		/// Set by setupForModification and cleared by commit or cancel. It decides whether cancel
		/// restores the recorded values and whether commit stops the changing session.
		/// </summary>
		private bool modificationMode;
		/// <summary>
		/// These values are recorded in setupForModification and written back by
		/// cancelPendingChanges. They are meaningless outside modification mode.
		/// </summary>
		private int previousStyle;
		private double previousWidth;
		private AngleUV previousAngle;
		private double previousFigure1Offset;
		private double previousFigure2Offset;
		/// <summary> BROKEN VIEW STYLES
		/// 
		/// </summary>
		public static Sequence BROKEN_VIEW_STYLE;
		/// <summary> Constructor -- this constructor is called when BrokenViewModifyCommand handler modifies the 
		/// existing broken view by the user.
		/// 
		/// </summary>
		public BrokenViewMediator(DrawingContext context, BrokenViewAnnotation brokenViewAnnotation):this(context)
		{
			// The chained constructor has already run and built a fresh annotation, so this
			// assignment replaces it with the annotation being modified.
			this.brokenViewAnnotation = brokenViewAnnotation;
		}
		/// <summary> Constructor -- this constructor is called for creating a new broken view.
		/// 
		/// </summary>
		public BrokenViewMediator(DrawingContext context):base(context)
		{
			modificationMode = false;
			// In this constructor the field is still null, so a new annotation is always created
			// from the context's annotation options on the current entity layer.
			if (brokenViewAnnotation == null)
			{
				brokenViewAnnotation = new BrokenViewAnnotation(context.getAnnotationOptions(), new EntityHeaderProperties(getEngineeringContext().getCurrentEntityLayerId(), null));
			}
		}
		
		/// <summary> Returns true if ViewDefinitionAnnotation is present on the DrawingView and BrokenViewWidth is valid.
		/// 
		/// </summary>
		/// <seealso cref="EngineeringMediator.canCommit()">
		/// </seealso>
		public override bool canCommit()
		{
			if (getBrokenViewAnnotation().getOwnerView() == null)
				return false;
			
			// A width of zero is accepted and only a negative width blocks the commit; the base
			// class then has the final say.
			return getBrokenViewWidth() >= 0 && base.canCommit()?true:false;
		}
		
		/// <returns> BrokenViewAnnotation
		/// </returns>
		public virtual BrokenViewAnnotation getBrokenViewAnnotation()
		{
			return this.brokenViewAnnotation;
		}
		
		/// <returns> BrokenViewAngle
		/// </returns>
		public virtual AngleUV getBrokenViewAngle()
		{
			return this.brokenViewAnnotation.getBrokenViewAngle();
		}
		
		/// <returns> BrokenViewStyle
		/// </returns>
		public virtual int getBrokenViewStyle()
		{
			return this.brokenViewAnnotation.getBrokenViewStyle();
		}
		/// <summary> getBrokenViewWidth
		/// 
		/// </summary>
		/// <returns> double BrokenViewWidth
		/// </returns>
		public virtual double getBrokenViewWidth()
		{
			return getBrokenViewAnnotation().getBrokenViewWidth();
		}
		
		/// <returns> BrokenViewAnnotation.getFigure1()
		/// </returns>
		public virtual FigureUV getBreakerFigure1()
		{
			return getBrokenViewAnnotation().getFigure1();
		}
		
		/// <returns> BrokenViewAnnotation.getFigure2()
		/// </returns>
		public virtual FigureUV getBreakerFigure2()
		{
			return getBrokenViewAnnotation().getFigure2();
		}
		
		/// <summary> </summary>
		/// <returns> boolean
		/// </returns>
		public virtual bool isModifying()
		{
			return modificationMode;
		}
		/// <summary> setBrokenViewAngle(AngleUV angle)
		/// 
		/// </summary>
		/// <param name="angle">AngleUV
		/// 
		/// </param>
		public virtual void  setBrokenViewAngle(AngleUV angle)
		{
			getBrokenViewAnnotation().setBrokenViewAngle(angle);
		}
		
		/// <summary> </summary>
		/// <param name="width">double
		/// 
		/// </param>
		public virtual void  setBrokenViewWidth(double width)
		{
			getBrokenViewAnnotation().setBrokenViewWidth(width);
		}
		
		/// <summary> </summary>
		/// <param name="style">int
		/// 
		/// </param>
		public virtual void  setBrokenViewStyle(int style)
		{
			getBrokenViewAnnotation().setBrokenViewStyle(style);
		}
		/// <summary> setCurrentSelectedView(IDrawingView) is the setter method for setting the selected 
		/// view for the broken view. The selected view will be the owner view for the broken view.
		/// 
		/// </summary>
		/// <param name="currentSelectedView">Current drawing view which is under consideration.
		/// This is also be called as the ownerView for the broken view.
		/// 
		/// </param>
		public virtual void  setCurrentSelectedView(IDrawingView currentSelectedView)
		{
			getBrokenViewAnnotation().setOwnerView(currentSelectedView, true);
		}
		
		/// <summary> Sets the X or Y offset for the first figure of the breaker.
		/// 
		/// </summary>
		/// <param name="currentPosition">Current position of the mouse on the broken view.
		/// 
		/// </param>
		public virtual void  setFigure1Offset(PointUV currentPosition)
		{
			// The annotation turns the mouse position into an offset along the break, and the move
			// is accepted only if figure 1 stays strictly before figure 2. For example, with
			// figure 2 at 10, a position giving 8 is applied and listeners are notified, while 10
			// or 12 is ignored without notice.
			double f1Offset = getBrokenViewAnnotation().getNewFigureOffset(currentPosition);
			if (f1Offset < brokenViewAnnotation.getFigure2Offset())
			{
				getBrokenViewAnnotation().setFigure1Offset(f1Offset, true);
				noteChanges();
			}
		}
		
		/// <summary> Sets the X or Y offset for the second figure of the breaker.
		/// 
		/// </summary>
		/// <param name="currentPosition">Current position of the mouse on the broken view.
		/// 
		/// </param>
		public virtual void  setFigure2Offset(PointUV currentPosition)
		{
			// This mirrors setFigure1Offset: figure 2 must stay strictly after figure 1. With
			// figure 1 at 4, an offset of 4 or less is dropped and listeners are not notified.
			double f2Offset = brokenViewAnnotation.getNewFigureOffset(currentPosition);
			if (brokenViewAnnotation.getFigure1Offset() < f2Offset)
			{
				getBrokenViewAnnotation().setFigure2Offset(f2Offset, true);
				noteChanges();
			}
		}
		
		/// <summary> Setup the Broken View for modification.
		/// 
		/// </summary>
		/// <param name="brokenViewAnnotation">Broken View Annotation.
		/// 
		/// 
		/// </param>
		public virtual void  setupForModification(BrokenViewAnnotation brokenViewAnnotation)
		{
			// Call this before any edits so that the values recorded below are the ones from
			// before editing.
			modificationMode = true;
			this.brokenViewAnnotation = brokenViewAnnotation;
			//Start changing session here
			((IEngineeringSessionReplicated) getEngineeringSession()).startChangingSession();
			//Delete existing broken view from the drawing view.
			var ownerView = brokenViewAnnotation.getOwnerView();
			// Removes the first holder on the owner view whose annotation equals the one being
			// modified. The changing session opened above is already running, so the removal
			// belongs to the transaction that cancelPendingChanges throws away.
			ForwardIterator fi = ownerView.getAnnotationHolders().start();
			while (fi.hasMoreElements())
			{
				IAnnotationHolder annotationHolder = (IAnnotationHolder) fi.nextElement();
				if (annotationHolder.getAnnotation().Equals(brokenViewAnnotation))
				{
                    getEngineeringSession().removeAnnotation(annotationHolder);
					break;
				}
			}
			//Save the delete annotation as a prevoius state. This will be used for Rollback the BrokenView.
			previousStyle = brokenViewAnnotation.getBrokenViewStyle();
			previousWidth = brokenViewAnnotation.getBrokenViewWidth();
			previousAngle = brokenViewAnnotation.getBrokenViewAngle();
			previousFigure1Offset = brokenViewAnnotation.getFigure1Offset();
			previousFigure2Offset = brokenViewAnnotation.getFigure2Offset();
		}
		public override void  cancelPendingChanges()
		{
			// A newly created broken view has no recorded values and no changing session, so
			// cancel does nothing for it.
			if (modificationMode)
			{
				brokenViewAnnotation.setBrokenViewStyle(previousStyle);
				brokenViewAnnotation.setBrokenViewWidth(previousWidth);
				brokenViewAnnotation.setBrokenViewAngle(previousAngle);
				brokenViewAnnotation.setFigure1Offset(previousFigure1Offset, false);
				brokenViewAnnotation.setFigure2Offset(previousFigure2Offset, false);
				// On a Cancel -- we throw away the changes transaction entirely!
				((IEngineeringSessionReplicated) getEngineeringSession()).cancelChangeTransaction();
				// Clearing the flag keeps a later commit from stopping a session that was already
				// cancelled.
				modificationMode = false;
			}
		}
		/// <summary> PROTECTED OVERRIDES
		/// 
		/// </summary>
		/// <seealso cref="EngineeringMediator.commitPendingChanges()">
		/// </seealso>
		public override void  commitPendingChanges()
		{
			// createBrokenView takes a sequence of annotations, so the single annotation is
			// wrapped in a one-element array.
			Sequence brokenViewAnnotationSeq = new com.fenvovio.jgl.Array();
			brokenViewAnnotationSeq.add(brokenViewAnnotation);
            ((DrawingContext)getEngineeringContext()).getSession().createBrokenView(getBrokenViewAnnotation().getOwnerView(), brokenViewAnnotationSeq);
			// Only a modification opened a changing session, so only then is it stopped; the flag
			// is reset either way.
			if (modificationMode)
			{
                getEngineeringSession().stopChangingSession();
			}
			modificationMode = false;
		}
	}
}
