/*
 * Saves a detail view as the shared dependent-view data plus a link to its defining annotation. It
 * rebuilds the view by reading every view setting, constructing the DetailView around the
 * reference view, and then attaching the workspace, geometry, annotations, redlines and block
 * definition. The order of these steps matters because later steps read state that earlier ones
 * set.
 */
#region

using System;
using com.renvonix.drawing.rose;
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.engineering.server;

using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;

#endregion

namespace com.renvonix.drawing.rose
{
    /// 
    /// 
    /// <summary>
    /// DetailViewSponsor deals with saving and loading
    /// Detail View 
    /// </summary>
    public sealed class DetailViewSponsor : DependentViewSponsor
    {

        public DetailViewSponsor(STEPConverter converter)
              : base(converter, java.lang.Class.FromType(typeof(DetailView)), "DetailView")
        {

        }

		[JavaFlags(20)]
		public sealed override void exportObject(RoseObject entity, System.Object source)
		{
			 base.exportObject(entity, source);

			DetailView halfSectionView = (DetailView)source;

            // The annotation is stored as a link to its own entity and is read back with
            // getImportObject in importObject.
            entity.putObject(getExportObject(halfSectionView.getViewDefinitionAnnotation()), "detailViewAnnotation");
        }

        [JavaFlags(20)]
        public sealed override System.Object importObject(RoseObject entity)
        {
             // The projected flag read from the file is inverted before it is applied, so a stored
             // true becomes false and a stored false becomes true.
             const bool invertProjected = true;

        // create edges and vertices of the detail view
        DrawingView baseView = getImportedReferenceView(entity);

        PointUV origin = getImportedViewOrigin(entity);
        double scaleNumerator = getImportedScaleNumerator(entity);
        double scaleDenominator = getImportedScaleDenominator(entity);
        System.String viewTitle = getImportedViewTitle(entity);
        PlaneHolderXYZ planeHolder = getImportedPlaneHolder(entity);
        bool showHidden = getShowHiddenLines(entity);
        bool centerMarksAndLines = getShowCenterMarksAndLines(entity);
        bool tangentEdges = getShowTangentEdges(entity);
        bool perspective = getShowWithPerspective(entity);
        bool viewTitleBool = getShowViewTitle(entity);
        bool exploded = getShowExploded(entity);
        bool flatPattern = getShowAsFlatPattern(entity);
        bool showScale = getShowScale(entity);

        int activeConfigID = getActiveConfigurationID(entity);

		 // The annotation is imported before the view because the DetailView constructor takes it
		 // as an argument.
		 DetailViewAnnotation viewDimensionAnnotation = (DetailViewAnnotation)getImportObject(entity.getObject("detailViewAnnotation"));

        
        DetailView importView = new DetailView(baseView,
                                               getDetailingOptions(),
                                               viewDimensionAnnotation,
                                               origin,
                                               planeHolder,
                                               activeConfigID,
                                               scaleNumerator,
                                               scaleDenominator,
                                               viewTitle,
                                               showHidden,
                                               tangentEdges,
                                               perspective,
                                               viewTitleBool,
                                               exploded,
                                               flatPattern,
                                               showScale);

		// The workspace comes from the statically held imported drawing workspace, so that
		// workspace must be loaded before any detail view. It is set here, before
		// setImportedAnnotations, because that method reads component.getWorkspace() to give hole
		// annotations their unit options.
		importView.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
        importView.setName(getImportedName(entity));
        importView.setEdgeSegmentPropertyAdapters(getImportedEdgeSegmentPropertyAdapters(entity));
        importView.setInstancePropertyAdapters(getImportedInstancePropertyAdapters(entity));
        importView.setViewBreakerSet(getImportedViewBreakers(entity));
        // Projected edges and vertices are given the new view as an argument, so they can only be
        // read after the constructor has run.
        importView.setProjectedEdges(getImportedProjectedEdges(entity, importView));
        importView.setProjectedVertices(getImportedProjectedVertices(entity, importView));
        importView.setAssemblyExplodedViewAdapter(getImportedAssemblyExplodedViewAdapter(entity), false);
        importView.setVisible(getIsVisible(entity));
        importView.setIsProjected(getIsProjected(entity) ^ invertProjected);

        importView.setViewConfigurationName(getViewConfigurationName(entity));

        // Annotations and redlines are added to the finished view, and broken view annotations
        // receive this view as their owner.
        setImportedAnnotations(entity, importView);
        setImportedRedlines(entity, importView);

        // setBlockDefinition links the stored entity to the view's local block definition and
        // makes the view that block definition's owner.
        setBlockDefinition(entity, importView);

        return importView;
        }
    }
}
