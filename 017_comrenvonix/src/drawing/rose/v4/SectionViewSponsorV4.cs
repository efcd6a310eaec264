/*
 * Rebuilds a SectionView from a stored entity whose section is a single line. importObject reads
 * placement, title, display flags and active configuration through AlignedViewSponsor helpers. It
 * wraps the imported LineUV in a CompositeFigureUV for a new SectionAnnotation, after forcing the
 * detailing options' section style and font size. The new view is kept in the view field, which
 * getSectionView returns, so that field always reflects the latest import on this instance. Scale,
 * root hatch, name, annotations, redlines and block definition are applied after construction.
 */
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;

namespace com.renvonix.drawing.rose.v4 {
	public sealed class SectionViewSponsorV4 : AlignedViewSponsor {
		/// <summary>
		/// The SectionView built by the most recent importObject call; it stays null until the
		/// first import.
		/// </summary>
		private com.renvonix.drawing.server.SectionView view;

		public SectionViewSponsorV4(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.SectionView)), "SectionView") {
		}

		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
		}

		public sealed override object importObject(com.renvonix.rose.RoseObject entity) {
			SectionViewSponsorV4 sponsor = this;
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
			int activeConfigurationID = getActiveConfigurationID(entity);
			// A section figure that does not import as a LineUV throws on this cast.
			LineUV lineUV = (LineUV)sponsor.getImportObject(entity.getObject("sectionFigure"));
			CompositeFigureUV compositeFigureUV = new CompositeFigureUV();
			compositeFigureUV.addFigure(lineUV);
			DetailingOptions detailingOptions = getDetailingOptions();
			// The options object returned by getDetailingOptions is changed directly. Style
			// becomes 2, and the section font size is multiplied by
			// ViewDefinitionProducer.TEXT_SIZE_FACTOR and then narrowed to float; for example,
			// size 10 with a factor of 1.5 becomes 15.
			detailingOptions.sectionViewStyle = 2;
			detailingOptions.sectionViewFont.setSize((float)(detailingOptions.sectionViewFont.getSize() * ViewDefinitionProducer.TEXT_SIZE_FACTOR));
			SectionAnnotation sectionAnnotation = new SectionAnnotation(sponsor.getAnnotationOptions(), detailingOptions, new EntityHeaderProperties(0, null), compositeFigureUV, lineUV, "old Section");
			this.view = new com.renvonix.drawing.server.SectionView(importedReferenceView, detailingOptions, sectionAnnotation, importedTransformXYZ, importedViewOrigin, importedViewTitle, activeConfigurationID, showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, modifiedFull);
			// This runs right after construction, before setVersion4SectionLine stores the same
			// LineUV that the annotation's composite figure holds.
			this.view.forceAnnotationPlaneDefinitionLineUpdate();
			this.view.setVersion4SectionLine(lineUV);
			this.view.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
			this.view.setOriginalTextPoints(getImportedTextPoints(entity));
			this.view.setScaleNumerator(getImportedScaleNumerator(entity));
			this.view.setScaleDenominator(getImportedScaleDenominator(entity));
			this.view.setRootHatch(sponsor.getImportedHatch(entity));
			this.view.setName(getImportedName(entity));
			setImportedAnnotations(entity, this.view);
			setImportedRedlines(entity, this.view);
			base.setBlockDefinition(entity, this.view);
			return this.view;
		}

		/// <summary>
		/// Clears all inheritance flags on the imported hatch before it becomes the root hatch. A
		/// null hatch fails at setAllInheritanceFlags.
		/// </summary>
		private Hatch getImportedHatch(RoseObject entity) {
			Hatch hatch = (Hatch)getImportObject(entity.getObject("hatch"));
			hatch.setAllInheritanceFlags(false);
			return hatch;
		}

		/// <summary>
		/// Returns the view from the latest importObject call, or null if there has been none.
		/// </summary>
		public com.renvonix.drawing.server.SectionView getSectionView() {
			return this.view;
		}
	}
}
