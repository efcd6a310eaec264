/*
 * Rebuilds a PrincipalView from a stored entity. The constructor receives null as its first
 * argument and a RepositoryVersionReference read from the entity, along with plane holder, origin,
 * scale ratio, title and display flags. It then sets workspace, text points, auto explode
 * distance, the exploded view ID taken from the assembly configuration GUID, name, and edge and
 * instance property adapters. Annotations, redlines and block definition follow, and view breakers
 * are set as the final step.
 */
using System;
using com.renvonix.drawing.server;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.rose;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.rose.v5 {
	public sealed class PrincipalViewSponsorV5 : PrimaryViewSponsor {
		private HashMap roseObjectRepositoryVersionReferenceMap;

		public PrincipalViewSponsorV5(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.PrincipalView)), "PrincipalView") {
		}

		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
		}

		public sealed override object importObject(com.renvonix.rose.RoseObject entity) {
			PointUV importedViewOrigin = getImportedViewOrigin(entity);
			double importedScaleNumerator = getImportedScaleNumerator(entity);
			double importedScaleDenominator = getImportedScaleDenominator(entity);
			string importedViewTitle = getImportedViewTitle(entity);
			PlaneHolderXYZ importedPlaneHolder = getImportedPlaneHolder(entity);
			RepositoryVersionReference repositoryVersionReference = getRepositoryVersionReference(entity);
			// This GUID does not go to the constructor; it is passed to setAssemblyExplodedViewID.
			com.renvonix.utils.Guid assemblyConfigurationId = getAssemblyConfigurationId(entity);
			bool showHiddenLines = getShowHiddenLines(entity);
			bool showCenterMarksAndLines = getShowCenterMarksAndLines(entity);
			bool showTangentEdges = getShowTangentEdges(entity);
			bool showWithPerspective = getShowWithPerspective(entity);
			bool showViewTitle = getShowViewTitle(entity);
			bool showExploded = getShowExploded(entity);
			bool showAsFlatPattern = getShowAsFlatPattern(entity);
			bool modifiedFull = false;
			int activeConfigurationID = getActiveConfigurationID(entity);
			// null fills the first argument; the repository reference and scale ratio are supplied
			// here, with modifiedFull false.
			com.renvonix.drawing.server.PrincipalView principalView = new com.renvonix.drawing.server.PrincipalView(null, getDetailingOptions(), repositoryVersionReference, activeConfigurationID, importedPlaneHolder, importedViewOrigin, importedScaleNumerator, importedScaleDenominator, importedViewTitle, showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, modifiedFull);
			principalView.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
			principalView.setOriginalTextPoints(getImportedTextPoints(entity));
			principalView.setAutoExplodeDistance(getImportedAutoExplodeDistance(entity));
			principalView.setAssemblyExplodedViewID(assemblyConfigurationId);
			principalView.setName(getImportedName(entity));
			principalView.setEdgeSegmentPropertyAdapters(getImportedEdgeSegmentPropertyAdapters(entity));
			Sequence sequence = null;
			// Instance property adapters are derived from the entity's hidden member proxies.
			sequence = getInstancePropertyAdaptersFromImportedHiddenMemberProxies(entity);
			principalView.setInstancePropertyAdapters(sequence);
			setImportedAnnotations(entity, principalView);
			setImportedRedlines(entity, principalView);
			setBlockDefinition(entity, principalView);
			// setViewBreakerSet runs only after annotations, redlines and block definition have
			// been applied.
			principalView.setViewBreakerSet(getImportedViewBreakers(entity));
			return principalView;
		}
	}
}
