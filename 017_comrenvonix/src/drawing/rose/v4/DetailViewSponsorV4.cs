/*
 * Rebuilds a DetailView from a stored entity. importObject reads the reference view, origin, scale
 * ratio, title, plane holder, display flags and active configuration through helpers inherited
 * from DependentViewSponsor. It then builds a new DetailViewAnnotation around a copy of the
 * imported bounded figure, with a fixed 45-degree angle. After the view is constructed, that same
 * figure becomes its circle, and workspace, text points, name, annotations, redlines and block
 * definition are applied in that order before the view is returned.
 */
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;

namespace com.renvonix.drawing.rose.v4 {
	public sealed class DetailViewSponsorV4 : DependentViewSponsor {
		public DetailViewSponsorV4(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.DetailView)), "DetailView") {
		}

		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
		}

		public sealed override object importObject(com.renvonix.rose.RoseObject entity) {
			AnnotationOptions annotationOptions = getAnnotationOptions();
			com.renvonix.drawing.server.DrawingView importedReferenceView = getImportedReferenceView(entity);
			PointUV importedViewOrigin = getImportedViewOrigin(entity);
			double importedScaleNumerator = getImportedScaleNumerator(entity);
			double importedScaleDenominator = getImportedScaleDenominator(entity);
			string importedViewTitle = getImportedViewTitle(entity);
			PlaneHolderXYZ importedPlaneHolder = getImportedPlaneHolder(entity);
			bool showHiddenLines = getShowHiddenLines(entity);
			bool showCenterMarksAndLines = getShowCenterMarksAndLines(entity);
			bool showTangentEdges = getShowTangentEdges(entity);
			bool showWithPerspective = getShowWithPerspective(entity);
			bool showViewTitle = getShowViewTitle(entity);
			bool showExploded = getShowExploded(entity);
			bool showAsFlatPattern = getShowAsFlatPattern(entity);
			bool modifiedFull = false;
			int activeConfigurationID = getActiveConfigurationID(entity);
			// The FigureUV returned for the boundedFigure reference is copied before use. An
			// object of another type throws on the cast, and a null result fails at copy().
			FigureUV figureUV = ((FigureUV)getImportObject(entity.getObject("boundedFigure"))).copy();
			// The annotation does not use the entity's own header or angle. Header properties
			// always start from 0 and null, and the angle is always 45 degrees.
			DetailViewAnnotation annotation = new DetailViewAnnotation(annotationOptions, getDetailingOptions(), new EntityHeaderProperties(0, null), figureUV, AngleUV.fromDegrees(45.0), "test");
			// The scale ratio goes into the constructor, so no scale setters follow. modifiedFull
			// is always false here.
			com.renvonix.drawing.server.DetailView detailView = new com.renvonix.drawing.server.DetailView(importedReferenceView, getDetailingOptions(), annotation, importedViewOrigin, importedPlaneHolder, activeConfigurationID, importedScaleNumerator, importedScaleDenominator, importedViewTitle, showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, modifiedFull);
			// The same FigureUV instance the annotation holds is passed to setPre50circle, so the
			// annotation and the view share one object.
			detailView.setPre50circle(figureUV);
			detailView.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
			detailView.setOriginalTextPoints(getImportedTextPoints(entity));
			detailView.setName(getImportedName(entity));
			setImportedAnnotations(entity, detailView);
			setImportedRedlines(entity, detailView);
			setBlockDefinition(entity, detailView);
			return detailView;
		}
	}
}
