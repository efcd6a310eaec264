/*
 * Rebuilds a SectionView from a stored Rose entity on import and keeps the latest result for
 * getSectionView, while export does nothing. importObject reads transform, reference view, origin,
 * title, display flags, alignment and active configuration, and resolves the section annotation as
 * another imported object before constructing the view. The constructor takes no scale, so
 * numerator and denominator are applied afterwards. Workspace, root hatch, name, property
 * adapters, view breakers and alignment are set next, and only then annotations, redlines and
 * block definition. The hatch is imported with its inheritance flags cleared.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.drawing.server;
using com.renvonix.drawing.rose.v6;
using com.renvonix.design.rose;
using java.lang;
using com.renvonix.engineering;
using com.fenvovio.jgl;
using com.renvonix.rose;

namespace com.renvonix.drawing.rose.v6
{
    public sealed class SectionViewSponsorV6 : AlignedViewSponsor
    {
        /// <summary>
        /// Set by each importObject call and read by getSectionView, so one sponsor instance holds
        /// only the most recent import.
        /// </summary>
        private SectionView view;
        
        public SectionViewSponsorV6(com.renvonix.rose.STEPConverter converter) :
            base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.SectionView)), "SectionView")
        {
        }

        public sealed override void exportObject(RoseObject entity, Object source)
        {
        }

        public sealed override Object importObject(RoseObject entity)
        {
            SectionViewSponsorV6 that = this;
            TransformXYZ transform = that.getImportedTransformXYZ(entity);
            DrawingView referenceView = that.getImportedReferenceView(entity);
            PointUV viewOrigin = that.getImportedViewOrigin(entity);
            String alternateViewTitle = that.getImportedViewTitle(entity);
            PlaneHolderXYZ planeHolder = that.getImportedPlaneHolder(entity);
            bool showHiddenLines = that.getShowHiddenLines(entity);
            bool showCenterMarksAndLines = that.getShowCenterMarksAndLines(entity);
            bool showTangentEdges = that.getShowTangentEdges(entity);
            bool showWithPerspective = that.getShowWithPerspective(entity);
            bool showViewTitle = that.getShowViewTitle(entity);
            bool showExploded = that.getShowExploded(entity);
            bool showAsFlatPattern = that.getShowAsFlatPattern(entity);
            bool showScale = false;
            // Alignment is read now but applied only after construction, through setAlignment.
            bool alignment = that.getImportedViewAlignment(entity);
            int activeConfigID = that.getActiveConfigurationID(entity);
            // Resolved from the "sectionAnnotation" reference; a non-null result of any other type
            // makes the cast throw.
            SectionAnnotation annotation = (SectionAnnotation)that.getImportObject(entity.getObject("sectionAnnotation"));

            view  = new SectionView(referenceView,
                                                    that.getDetailingOptions(),
                                                    annotation,
                                                    transform,
                                                    viewOrigin,
                                                    alternateViewTitle,
                                                    activeConfigID,
                                                    showHiddenLines,
                                                    showTangentEdges,
                                                    showWithPerspective,
                                                    showViewTitle,
                                                    showExploded,
                                                    showAsFlatPattern,
                                                    showScale);
            view.forceAnnotationPlaneDefinitionLineUpdate();
            view.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
            // The stored scale is set here because the SectionView constructor call takes no scale
            // arguments.
            view.setScaleNumerator(that.getImportedScaleNumerator(entity));
            view.setScaleDenominator(that.getImportedScaleDenominator(entity));
            view.setRootHatch(that.getImportedHatch(entity));
            view.setName(that.getImportedName(entity));
            view.setEdgeSegmentPropertyAdapters(that.getImportedEdgeSegmentPropertyAdapters(entity));

            Sequence adapters = null;
            adapters = that.getInstancePropertyAdaptersFromImportedHiddenMemberProxies(entity);
            view.setInstancePropertyAdapters(adapters);
            view.setViewBreakerSet(that.getImportedViewBreakers(entity));      
            view.setAlignment(alignment);
             //add all annotations (especially and mandatorily section annotations as these have been refused by composites):
            setImportedAnnotations(entity, view);       
            setImportedRedlines(entity, view);
            that.setBlockDefinition(entity, view);
            Object returnValue = view;
            
            return returnValue;
        }

        private Hatch getImportedHatch(RoseObject entity)
        {
            // The entity must carry a hatch reference that imports to a Hatch; a null result would
            // make the next line throw.
            Hatch hatch = (Hatch)getImportObject(entity.getObject("hatch"));
            hatch.setAllInheritanceFlags(false); //!!! otherwise all hatching properties of master view hatch (principle/child view) ARE ON!!
            return hatch;
        }
        
        /// <summary>
        /// Returns null until importObject has run on this instance.
        /// </summary>
        public SectionView getSectionView()
        {
            return view;
        }
    }
}
