/*
 * Rebuilds a DetailView from a stored entity and takes its DetailViewAnnotation from the
 * detailViewAnnotation reference. importObject collects the reference view, origin, scale ratio,
 * title, plane holder, display flags and active configuration through DependentViewSponsor
 * helpers, then constructs the view with modifiedFull false. It then sets workspace, text points,
 * name, edge segment adapters, instance adapters built from hidden member proxies, and view
 * breakers. Annotations, redlines and block definition are applied last.
 */
using com.renvonix.drawing.server;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.rose;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.rose.v5 {
	public sealed class DetailViewSponsorV5 : DependentViewSponsor {
		public DetailViewSponsorV5(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.DetailView)), "DetailView") {
		}

		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
		}

		public sealed override object importObject(com.renvonix.rose.RoseObject entity) {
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
			// An imported object of a type other than DetailViewAnnotation throws
			// InvalidCastException on this cast.
			DetailViewAnnotation importedAnnotation = (DetailViewAnnotation)getImportObject(entity.getObject("detailViewAnnotation"));
			// The scale ratio goes into the constructor here, so no scale setters follow.
			com.renvonix.drawing.server.DetailView detailView = new com.renvonix.drawing.server.DetailView(importedReferenceView, getDetailingOptions(), importedAnnotation, importedViewOrigin, importedPlaneHolder, activeConfigurationID, importedScaleNumerator, importedScaleDenominator, importedViewTitle, showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, modifiedFull);
			detailView.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
			detailView.setOriginalTextPoints(getImportedTextPoints(entity));
			detailView.setName(getImportedName(entity));
			detailView.setEdgeSegmentPropertyAdapters(getImportedEdgeSegmentPropertyAdapters(entity));
			Sequence sequence = null;
			// Instance property adapters come from the entity's hidden member proxies, not from a
			// direct attribute.
			sequence = getInstancePropertyAdaptersFromImportedHiddenMemberProxies(entity);
			detailView.setInstancePropertyAdapters(sequence);
			detailView.setViewBreakerSet(getImportedViewBreakers(entity));
			setImportedAnnotations(entity, detailView);
			setImportedRedlines(entity, detailView);
			setBlockDefinition(entity, detailView);
			return detailView;
		}
	}
}
