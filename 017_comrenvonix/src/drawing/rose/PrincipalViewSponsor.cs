/*
 * Converts a PrincipalView to and from a "PrincipalView" Rose entity. Export adds the source
 * version reference, auto-explode distance, front-view flag and view transform to what the primary
 * view base writes. Import gathers the view options with the inherited readers and constructs the
 * view. It then attaches the workspace and restores adapters, clipping, breakers, projected
 * geometry, exploded data, flags, annotations, redlines and the block definition.
 */
using System;
using System.Collections;
using com.renvonix.drawing.server;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.ms.vjsharp.cor;
using java.lang;
using IComparer = java.util.Comparator;


namespace com.renvonix.drawing.rose
{
	
	public sealed class PrincipalViewSponsor:PrimaryViewSponsor
	{
		private com.fenvovio.jgl.HashMap roseObjectRepositoryVersionReferenceMap;
		public PrincipalViewSponsor(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.drawing.server.PrincipalView)), "PrincipalView")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			
			base.exportObject(entity, source);
			PrincipalView pv = (PrincipalView) source;
			entity.putObject(getExportObject(pv.getSourceVersion()), "repoVersionReference");
			entity.putDouble(pv.getAutoExplodeDistance(), "autoExplodeDistance");
			entity.putBoolean(pv.getIsFrontView(), "isFrontView");
			entity.putObject(getExportObject(pv.getViewTransform()), "viewTransform");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			// XOR with true inverts the stored projection flag, so a stored false makes the view
			// projected.
			bool noProjection = true;
			
			com.renvonix.geometry.PointUV origin = getImportedViewOrigin(entity);
			double scaleNumerator = getImportedScaleNumerator(entity);
			double scaleDenominator = getImportedScaleDenominator(entity);
			String viewTitle = getImportedViewTitle(entity);
			com.renvonix.geometry.PlaneHolderXYZ planeHolder = getImportedPlaneHolder(entity);
			
			com.renvonix.repository.RepositoryVersionReference rpr = getRepositoryVersionReference(entity);
			
			// This isVisible holds the hidden-lines option and is passed to the constructor; the
			// view's own visibility is set later from getIsVisible.
			bool isVisible = getShowHiddenLines(entity);
			bool isCenterlineVisible = getShowCenterMarksAndLines(entity);
			bool tangentEdges = getShowTangentEdges(entity);
			bool showWithPerspective = getShowWithPerspective(entity);
			bool viewTitleOn = getShowViewTitle(entity);
			bool showExploded = getShowExploded(entity);
			// Not passed to the constructor; it is used later together with the exploded-view
			// adapter.
			bool explodedAuxDataVisible = getShowExplodedViewAuxData(entity);
			bool showFlat = getShowAsFlatPattern(entity);
			bool showViewScale = getShowScale(entity);
			
			int configId = getActiveConfigurationID(entity);

			String viewConfigName = getViewConfigurationName(entity);
			
			// Constructed with a null first argument, and the workspace is supplied right
			// afterwards.
			com.renvonix.drawing.server.PrincipalView view = new com.renvonix.drawing.server.PrincipalView(null,getDetailingOptions(), rpr, configId, 
			                                                                                      planeHolder, origin, scaleNumerator, 
			                                                                                      scaleDenominator, viewTitle, isVisible,
			                                                                                      tangentEdges, showWithPerspective, viewTitleOn,
			                                                                                      showExploded, showFlat, showViewScale);

			// Uses the workspace already held by DrawingWorkspaceSponsor rather than one read from
			// this entity.
			view.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
			
			view.setAutoExplodeDistance(getImportedAutoExplodeDistance(entity));
			
			view.setDesignModelUnits(getImportedDesignModelUnits(entity));
			
			view.setName(getImportedName(entity));
			view.setEdgeSegmentPropertyAdapters(getImportedEdgeSegmentPropertyAdapters(entity));
			view.setInstancePropertyAdapters(getImportedInstancePropertyAdapters(entity));
			
			com.renvonix.geometry.FigureUV figure = getImportedClippingFigure(entity);
			// The clipping figure is set only when one is stored, otherwise the constructor's
			// state is kept.
			if (figure != null)
			{
				view.setClippingFigureForPersistence(figure);
			}
			view.setViewBreakerSet(getImportedViewBreakers(entity));
			// Projected edges and vertices are imported with the new view as context, so the view
			// has to exist before this step.
			view.setProjectedEdges(getImportedProjectedEdges(entity, view));
			view.setProjectedVertices(getImportedProjectedVertices(entity, view));
			view.setAssemblyExplodedViewAdapter(getImportedAssemblyExplodedViewAdapter(entity), explodedAuxDataVisible);
			view.setVisible(getIsVisible(entity));
			view.setIsProjected(getIsProjected(entity) ^ noProjection);
			view.setViewConfigurationName(getViewConfigurationName(entity));
			view.setIsFrontView(getIsFrontView(entity));
			view.setViewTransform(getViewTransform(entity));
			// Annotations, redlines and the block definition are attached last, after the geometry
			// and flags are in place.
			setImportedAnnotations(entity, view);
			setImportedRedlines(entity, view);
			setBlockDefinition(entity, view);
			
			return view;
		}
	}
}
