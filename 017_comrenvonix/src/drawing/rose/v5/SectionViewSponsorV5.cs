/*
 * Rebuilds a SectionView from a stored entity that holds a complete SectionAnnotation.
 * importObject reads placement, title, display flags, alignment and active configuration through
 * AlignedViewSponsor helpers, then constructs the view around the imported annotation and
 * refreshes its annotation plane definition line. After that it sets workspace, text points,
 * scale, root hatch, name, property adapters, view breakers and alignment, and finally attaches
 * annotations, redlines and block definition. The result is also stored in the view field, which
 * getSectionView returns.
 */
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
using com.fenvovio.jgl;
using System.Runtime.CompilerServices;

namespace com.renvonix.drawing.rose.v5 {
	public sealed class SectionViewSponsorV5 : AlignedViewSponsor {
		/// <summary>
		/// The SectionView built by the most recent importObject call; it is null before the first
		/// import.
		/// </summary>
		private com.renvonix.drawing.server.SectionView view;

		public SectionViewSponsorV5(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.SectionView)), "SectionView") {
		}

		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
		}

		public sealed override object importObject(com.renvonix.rose.RoseObject entity) {
			SectionViewSponsorV5 sponsor = this;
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
			bool importedViewAlignment = sponsor.getImportedViewAlignment(entity);
			int activeConfigurationID = getActiveConfigurationID(entity);
			// An imported object that is not a SectionAnnotation throws on this cast.
			SectionAnnotation sectionAnnotation = (SectionAnnotation)sponsor.getImportObject(entity.getObject("sectionAnnotation"));
			// getDetailingOptions is passed through unchanged here.
			this.view = new com.renvonix.drawing.server.SectionView(importedReferenceView, sponsor.getDetailingOptions(), sectionAnnotation, importedTransformXYZ, importedViewOrigin, importedViewTitle, activeConfigurationID, showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, modifiedFull);
			// This runs immediately after construction and before any setter, so it sees only the
			// constructor's inputs.
			this.view.forceAnnotationPlaneDefinitionLineUpdate();
			this.view.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
			this.view.setOriginalTextPoints(getImportedTextPoints(entity));
			this.view.setScaleNumerator(getImportedScaleNumerator(entity));
			this.view.setScaleDenominator(getImportedScaleDenominator(entity));
			// The hatch is imported and has its inheritance flags cleared by getImportedHatch
			// before being set as the root hatch.
			this.view.setRootHatch(sponsor.getImportedHatch(entity));
			this.view.setName(getImportedName(entity));
			this.view.setEdgeSegmentPropertyAdapters(getImportedEdgeSegmentPropertyAdapters(entity));
			Sequence sequence = null;
			sequence = getInstancePropertyAdaptersFromImportedHiddenMemberProxies(entity);
			this.view.setInstancePropertyAdapters(sequence);
			this.view.setViewBreakerSet(getImportedViewBreakers(entity));
			this.view.setAlignment(importedViewAlignment);
			setImportedAnnotations(entity, this.view);
			setImportedRedlines(entity, this.view);
			setBlockDefinition(entity, this.view);
			return this.view;
		}

		/// <summary>
		/// Clears all inheritance flags on the imported hatch. A null hatch fails at
		/// setAllInheritanceFlags.
		/// </summary>
		private Hatch getImportedHatch(com.renvonix.rose.RoseObject entity) {
			Hatch hatch = (Hatch)getImportObject(entity.getObject("hatch"));
			hatch.setAllInheritanceFlags(false);
			return hatch;
		}

		/// <summary>
		/// Returns the latest imported view, or null before any import.
		/// </summary>
		public com.renvonix.drawing.server.SectionView getSectionView() {
			return this.view;
		}
	}
}
