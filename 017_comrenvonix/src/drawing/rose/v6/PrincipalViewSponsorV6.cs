/*
 * Rebuilds a PrincipalView from a stored Rose entity on import, and export does nothing. Unlike
 * the detail and section sponsors, importObject also reads a repository version reference and an
 * assembly configuration ID, and it builds the view with no reference view. After construction the
 * view is bound to the imported workspace and given its auto-explode distance, exploded-view ID,
 * name and property adapters. It then receives annotations, redlines and block definition, with
 * view breakers set last.
 */
using System;
using com.renvonix.drawing.server;
using com.renvonix.drawing.rose.v6;
using com.renvonix.utils;
using com.renvonix.design.rose;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.repository;
using java.lang;

namespace com.renvonix.drawing.rose.v6
{
    /// <summary>
    /// Summary description for PrincipalViewSponsorV6.
    /// </summary>
    public sealed class PrincipalViewSponsorV6 : PrimaryViewSponsor
    {
        com.fenvovio.jgl.HashMap roseObjectRepositoryVersionReferenceMap;
        public PrincipalViewSponsorV6(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.PrincipalView)), "PrincipalView")
        {

        }

        public sealed override void exportObject(com.renvonix.rose.RoseObject entity, Object source)
        {

        }

        public sealed override Object importObject(com.renvonix.rose.RoseObject entity)
        {
            PointUV viewOrigin = getImportedViewOrigin(entity);
            double scaleNumerator = getImportedScaleNumerator(entity);
            double scaleDenominator = getImportedScaleDenominator(entity);
            String viewTitle = getImportedViewTitle(entity);
            PlaneHolderXYZ planeHolder = getImportedPlaneHolder(entity);
            // The repository version the view refers to; it goes straight into the constructor.
            RepositoryVersionReference versionReference = getRepositoryVersionReference(entity);
            // Read here but applied only after construction, through setAssemblyExplodedViewID.
            com.renvonix.utils.Guid assemblyConfigurationID = getAssemblyConfigurationId(entity);
            bool showHiddenLines = getShowHiddenLines(entity);
            bool showCenterMarksAndLines = getShowCenterMarksAndLines(entity);
            bool showTangentEdges = getShowTangentEdges(entity);
            bool showWithPerspective = getShowWithPerspective(entity);
            bool showViewTitle = getShowViewTitle(entity);
            bool showExploded = getShowExploded(entity);
            bool showAsFlatPattern = getShowAsFlatPattern(entity);
            // The scale is never shown on an imported principal view.
            bool showScale = false;

            int activeConfigurationID = getActiveConfigurationID(entity);
            // The first argument is null where the detail and section sponsors pass a reference
            // view. Note that this constructor takes the plane before the origin, the reverse of
            // the DetailView argument order, so keep the two lists apart when editing.
            PrincipalView preliminaryInstance = new PrincipalView(null,
                                                                  getDetailingOptions(),
                                                                  versionReference,
                                                                  activeConfigurationID,
                                                                  planeHolder, 
                                                                  viewOrigin, 
                                                                  scaleNumerator, 
                                                                  scaleDenominator, 
                                                                  viewTitle, 
                                                                  showHiddenLines, 
                                                                  showTangentEdges, 
                                                                  showWithPerspective, 
                                                                  showViewTitle, 
                                                                  showExploded, 
                                                                  showAsFlatPattern,
                                                                  showScale);
            // The workspace comes from the import state held by DrawingWorkspaceSponsor, not from
            // this entity.
            preliminaryInstance.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
            // Explode settings are applied after construction because the constructor call takes
            // neither.
            preliminaryInstance.setAutoExplodeDistance(getImportedAutoExplodeDistance(entity));
            preliminaryInstance.setAssemblyExplodedViewID(assemblyConfigurationID);
            preliminaryInstance.setName(getImportedName(entity));
            preliminaryInstance.setEdgeSegmentPropertyAdapters(getImportedEdgeSegmentPropertyAdapters(entity));

            Sequence adapters = null;
            // Property adapters are rebuilt from the entity's hidden member proxies.
            adapters = getInstancePropertyAdaptersFromImportedHiddenMemberProxies(entity);
            preliminaryInstance.setInstancePropertyAdapters(adapters);

            //add all annotations (especially and mandatorily section annotations as these have been refused by composites):
            setImportedAnnotations(entity, preliminaryInstance);
            setImportedRedlines(entity, preliminaryInstance);
            setBlockDefinition(entity, preliminaryInstance);
            // View breakers are applied after annotations here, whereas the detail sponsor sets
            // them before.
            preliminaryInstance.setViewBreakerSet(getImportedViewBreakers(entity));
            Object returnValue = preliminaryInstance;

            return returnValue;
        }
    }


}
