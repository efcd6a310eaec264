/*
 * Rebuilds an AuxiliaryView from a stored entity. importObject gathers transform, reference view,
 * origin, title, plane holder, display flags, alignment and active configuration through
 * AlignedViewSponsor helpers, and builds the view with modifiedFull false. It then sets workspace,
 * scale ratio, name, edge segment adapters, instance adapters built from hidden member proxies,
 * view breakers and alignment; no original text points are set on this view. Annotations, redlines
 * and block definition come last.
 */
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.rose;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.rose.v6 {
	public sealed class AuxiliaryViewSponsorV6 : AlignedViewSponsor {
		public AuxiliaryViewSponsorV6(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.AuxiliaryView)), "AuxiliaryView") {
		}

		public sealed override void exportObject(RoseObject entity, object source) {
		}

		public sealed override object importObject(RoseObject entity) {
			TransformXYZ importedTransformXYZ = getImportedTransformXYZ(entity);
			com.renvonix.drawing.server.DrawingView importedReferenceView = getImportedReferenceView(entity);
			PointUV importedViewOrigin = getImportedViewOrigin(entity);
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
			bool importedViewAlignment = getImportedViewAlignment(entity);
			int activeConfigurationID = getActiveConfigurationID(entity);
			// The scale is not a constructor argument; the numerator and denominator are applied
			// by setters right after the workspace.
			com.renvonix.drawing.server.AuxiliaryView auxiliaryView = new com.renvonix.drawing.server.AuxiliaryView(importedReferenceView, getDetailingOptions(), importedTransformXYZ, importedViewOrigin, importedPlaneHolder, activeConfigurationID, importedViewTitle, showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, modifiedFull);
			auxiliaryView.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
			auxiliaryView.setScaleNumerator(getImportedScaleNumerator(entity));
			auxiliaryView.setScaleDenominator(getImportedScaleDenominator(entity));
			auxiliaryView.setName(getImportedName(entity));
			auxiliaryView.setEdgeSegmentPropertyAdapters(getImportedEdgeSegmentPropertyAdapters(entity));
			Sequence sequence = null;
			// Instance property adapters are derived from the entity's hidden member proxies.
			sequence = getInstancePropertyAdaptersFromImportedHiddenMemberProxies(entity);
			auxiliaryView.setInstancePropertyAdapters(sequence);
			auxiliaryView.setViewBreakerSet(getImportedViewBreakers(entity));
			auxiliaryView.setAlignment(importedViewAlignment);
			// Annotations, redlines and block definition are attached once workspace, name and
			// alignment are already in place.
			setImportedAnnotations(entity, auxiliaryView);
			setImportedRedlines(entity, auxiliaryView);
			setBlockDefinition(entity, auxiliaryView);
			return auxiliaryView;
		}
	}
}
