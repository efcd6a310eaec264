/*
 * Edits an existing section-view annotation as a pending change. setupForModification opens a
 * changing session, removes the annotation from its holder, and copies its section lines and name.
 * It also finds which of those lines is the cutting-plane line. Callers read and replace the lines
 * through getFigure and setFigure, which convert through the view's viewToSheet transform.
 * commitPendingChanges writes the lines, plane line, anchor and name back, finds the dependent
 * section view built from this annotation, and re-adds the annotation through the session;
 * cancelPendingChanges cancels the change transaction instead.
 */
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.client
{
	public class SectionViewAnnotationMediator : EngineeringMediator
	{
		private string name;

		private CompositeFigureUV sectionLines;

		/// <summary>
		/// Position of the plane-definition line inside sectionLines. Commit reads the line at this
		/// index to rebuild the plane line.
		/// </summary>
		private int planeDefinitionLineIndex;

		private IDrawingView view;

		private SectionAnnotation sectionViewAnnotation;

		private bool changingSessionStarted;

		public SectionViewAnnotationMediator(DrawingContext context) : base(context)
		{
			this.changingSessionStarted = false;
			this.name = "";
		}

		public virtual CompositeFigureUV getFigure()
		{
			FigureUV viewFigure = null;
			viewFigure = this.sectionLines.copy();
			viewFigure.applyTransform(this.view.viewToSheet().invert());
			CompositeFigureUV result = (CompositeFigureUV) viewFigure;
			
			return result;
		}

		public virtual void setFigure(CompositeFigureUV newFigure)
		{
			FigureUV viewFigure = null;
			viewFigure = newFigure.copy();
			viewFigure.applyTransform(this.view.viewToSheet());
			this.sectionLines = (CompositeFigureUV) viewFigure;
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

		public virtual void setupForModification(IAnnotationHolder sectionViewAnnotationHolder, IDrawingView view)
		{
			IDrawingSession session = (IDrawingSession) this.getEngineeringSession();
            session.startChangingSession();
            session.removeAnnotation(sectionViewAnnotationHolder, false, true);
			this.sectionViewAnnotation = (SectionAnnotation) sectionViewAnnotationHolder.getAnnotation();
			this.name = ((ViewDefinitionProducer) this.sectionViewAnnotation).getName();
			this.sectionLines = (CompositeFigureUV) ((ViewDefinitionProducer) this.sectionViewAnnotation).getViewDefinitionFigure().copy();
			// The plane line is moved by viewToSheet so it can be compared with the section lines;
			// commit later converts it back with the inverse. The view parameter is used because
			// this.view is assigned only after this search.
			LineUV planeDefinitionLine = (LineUV) this.sectionViewAnnotation.getPlaneDefinitionLine().copy();
			planeDefinitionLine.applyTransform(view.viewToSheet());
			// If no section line is equivalent, index 0 is kept. Example: for lines A, B, C where
			// only B matches, the index becomes 1.
			this.planeDefinitionLineIndex = 0;
			if (planeDefinitionLine != null)
			{
				int tempIndex = 0;
				ForwardIterator list = this.sectionLines.getFigures().start();
				while (list.hasMoreElements())
				{
					if (planeDefinitionLine.isEquivalent((FigureUV) list.nextElement()))
					{
						this.planeDefinitionLineIndex = tempIndex;
						break;
					}
					tempIndex = tempIndex + 1;
				}
			}
			this.view = view;
			this.changingSessionStarted = true;
		}

		[ JavaFlags(4) ]
		public override void cancelPendingChanges()
		{
			SectionViewAnnotationMediator implementationObject = this;
			if (implementationObject.changingSessionStarted)
			{
				implementationObject.getEngineeringSession().startObserving();
				implementationObject.removeDraftingSessionForAnnotation();
                implementationObject.getEngineeringSession().cancelChangeTransaction();
				implementationObject.getEngineeringSession().stopObserving();
			}
		}

		[ JavaFlags(4) ]
		public override void commitPendingChanges()
		{
			bool biggerSize = true;
			SectionViewAnnotationMediator implementationObject = this;
			implementationObject.getEngineeringSession().startObserving();
			CompositeFigureUV currentSectionLines = ((ViewDefinitionProducer) this.sectionViewAnnotation).getViewDefinitionFigure();
			// XOR with true negates the test, so initialBigger is true exactly when the stored
			// figure is not identical to the edited lines.
			bool initialBigger = currentSectionLines.isIdentical(this.sectionLines) ^ biggerSize;
			((ViewDefinitionProducer) this.sectionViewAnnotation).setViewDefinitionFigure(this.sectionLines);
			LineUV newPlaneDefinitionLine = (LineUV) this.sectionLines.getFigures().at(this.planeDefinitionLineIndex);
			newPlaneDefinitionLine = (LineUV) newPlaneDefinitionLine.copy();
			newPlaneDefinitionLine.applyTransform(this.view.viewToSheet().invert());
			this.sectionViewAnnotation.setPlaneDefinitionLine(newPlaneDefinitionLine);
			// The anchor goes at the start point of the section lines.
			this.sectionViewAnnotation.setAnchorPoint(this.sectionLines.getStart().asXYZ());
			((ViewDefinitionProducer) this.sectionViewAnnotation).setName(this.name);
			ISectionView parentView = null;
			// Scans the view's dependent views for the section view whose definition annotation is
			// this same annotation object, and stops at the first match.
			ForwardIterator vl = this.view.getDependentViews().start();
			while (vl.hasMoreElements())
			{
				object ob = vl.nextElement();
				if (ob is ISectionView && ((ISectionView)ob).getViewDefinitionAnnotation() == this.sectionViewAnnotation)
				{
					parentView = (ISectionView) ob;
					break;
				}
			}
			IDrawingSession session = (IDrawingSession) this.getEngineeringSession();
            session.addSectionViewAnnotation(this.sectionViewAnnotation, parentView, initialBigger, parentView.getIsProjected());
			this.removeDraftingSessionForAnnotation();
			if (implementationObject.changingSessionStarted)
			{
                implementationObject.getEngineeringSession().stopChangingSession();
			}
			// removeDraftingSessionForAnnotation in this class does not clear the flag, so commit
			// clears it here.
			this.changingSessionStarted = false;
			implementationObject.getEngineeringSession().stopObserving();
		}

		private void removeDraftingSessionForAnnotation()
		{
			((IDrawingSessionReplicated) this.getEngineeringSession()).closeSessionForAnnotation();
		}
	}
}
