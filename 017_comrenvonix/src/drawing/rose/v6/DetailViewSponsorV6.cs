/*
 * Rebuilds a detail view from a stored Rose entity on import, and export does nothing.
 * importObject gathers the view's origin, scale, title, plane, display flags and active
 * configuration through getters inherited from DependentViewSponsor. It resolves the detail view
 * annotation as another imported object and passes everything to the DetailView constructor. The
 * new view is then tied to the workspace held by DrawingWorkspaceSponsor for the current import.
 * It is named and given its edge-segment and instance property adapters and view breakers, and
 * only at the end receives annotations, redlines and its block definition.
 */
using System;
using java.lang;
using com.renvonix.drawing.server;
using com.renvonix.drawing.rose.v6;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.engineering;

namespace com.renvonix.drawing.rose.v6
{
    /// <summary>
    /// Summary description for DetailViewSponsorV6.
    /// </summary>
    public sealed class DetailViewSponsorV6 : DependentViewSponsor 
    {
        
        /// <summary>
        /// Registers this sponsor for the DetailView class under the entity name "DetailView".
        /// </summary>
        public DetailViewSponsorV6(com.renvonix.rose.STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.DetailView)), "DetailView")
        {
        }

		/// <summary>
		/// Nothing is written back; this sponsor only supports reading.
		/// </summary>
		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, Object source)
		{
		}

		public sealed override Object importObject(com.renvonix.rose.RoseObject entity)
		{
			// The view this detail is taken from; it has to be resolved first because the
			// DetailView constructor takes it as its first argument.
			com.renvonix.drawing.server.DrawingView referenceView = getImportedReferenceView(entity);

			PointUV viewOrigin = getImportedViewOrigin(entity);
			double scaleNumerator = getImportedScaleNumerator(entity);
			double scaleDenominator = getImportedScaleDenominator(entity);
			String alternateViewTitle = getImportedViewTitle(entity);
			PlaneHolderXYZ planeHolder = getImportedPlaneHolder(entity);
            bool showHiddenLines = getShowHiddenLines(entity);
            bool showCenterMarksAndLines = getShowCenterMarksAndLines(entity);
            bool showTangentEdges = getShowTangentEdges(entity);
            bool showWithPerspective = getShowWithPerspective(entity);
            bool showViewTitle = getShowViewTitle(entity);
            bool showExploded = getShowExploded(entity);
            bool showAsFlatPattern = getShowAsFlatPattern(entity);
            // Imported detail views are always built with the scale hidden, whatever the entity
            // holds.
            bool showScale = false;

			int activeConfigID = getActiveConfigurationID(entity);
            // The annotation is stored as a reference under "detailViewAnnotation" and resolved
            // through getImportObject; a non-null result of any other type makes the cast throw.
            DetailViewAnnotation annotation = (DetailViewAnnotation)getImportObject(entity.getObject("detailViewAnnotation"));
			DetailView preliminaryInstance = new DetailView(referenceView, 
                                                            getDetailingOptions(),
                                                            annotation, 
                                                            viewOrigin, 
                                                            planeHolder, 
                                                            activeConfigID, 
                                                            scaleNumerator, 
                                                            scaleDenominator, 
                                                            alternateViewTitle, 
                                                            showHiddenLines, 
                                                            showTangentEdges, 
                                                            showWithPerspective, 
                                                            showViewTitle, 
                                                            showExploded, 
                                                            showAsFlatPattern,
                                                            showScale);
			// The workspace comes from import state held statically by DrawingWorkspaceSponsor,
			// not from this entity.
			preliminaryInstance.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
            preliminaryInstance.setName(getImportedName(entity));
			preliminaryInstance.setEdgeSegmentPropertyAdapters(getImportedEdgeSegmentPropertyAdapters(entity));

			Sequence adapters = null;
			// Instance property adapters are derived from the entity's hidden member proxies
			// rather than read as a plain list.
			adapters = getInstancePropertyAdaptersFromImportedHiddenMemberProxies(entity);
			
			preliminaryInstance.setInstancePropertyAdapters(adapters);
			preliminaryInstance.setViewBreakerSet(getImportedViewBreakers(entity));

			//add all annotations (especially and mandatorily section annotations as these have been refused by composites):
			setImportedAnnotations(entity, preliminaryInstance);
            // Redlines and the block definition are attached after annotations, once every other
            // property of the view has been set.
            setImportedRedlines(entity, preliminaryInstance);
			setBlockDefinition(entity, preliminaryInstance);
			Object returnValue = preliminaryInstance;
			
			return returnValue;
		}
    }
}
