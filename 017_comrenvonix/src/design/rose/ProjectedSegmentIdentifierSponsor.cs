/*
 * Exports a ProjectedSegmentIdentifier as the identifier of its projected edge plus a segment
 * index. It is imported in two phases: makeObject creates an empty object, then doForceAssociation
 * sets both values. The edge identifier is a nested entity, converted through getExportObject and
 * getImportObject.
 */
using java.util;
using com.ms.vjsharp.cor;
using System;
using com.renvonix.rose;
using com.renvonix.topology.server;
using com.renvonix.design.ops;
using com.renvonix.drawing.server;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose {
    public sealed class ProjectedSegmentIdentifierSponsor : ProjectedObjectIdentifierSponsor {

        public ProjectedSegmentIdentifierSponsor(com.renvonix.rose.STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(ProjectedSegmentIdentifier)), "ProjectedSegmentIdentifier")
        {
        }
        [JavaFlags(4)]
        override public void exportObject(RoseObject entity, Object source) {
            ProjectedSegmentIdentifier identifier = (ProjectedSegmentIdentifier)source;
            // The attribute name "projectedEgeIdentifier" is spelled the same way in
            // doForceAssociation, so the two must change together.
            entity.putObject(getExportObject(identifier.getProjectedEdgeIdentifier()), "projectedEgeIdentifier");
            entity.putInteger(identifier.getIndex(), "segmentIndex");
        }
        [JavaFlags(4)]
        override public Object makeObject(RoseObject source) {
            return new ProjectedSegmentIdentifier();
        }
        [JavaFlags(4)]
        override public void doForceAssociation(com.renvonix.rose.RoseObject entity, Object target)
        {
            ProjectedSegmentIdentifier identifier = (ProjectedSegmentIdentifier)target;
            // The nested entity must import as a ProjectedEdgeIdentifier for this cast to succeed.
            ProjectedEdgeIdentifier identifier1 = (ProjectedEdgeIdentifier)getImportObject(entity.getObject("projectedEgeIdentifier"));
            identifier.setProjectedEdgeIdentifier(identifier1);
            int index = entity.getInteger("segmentIndex");
            identifier.setIndex(index);
        }
    }
}
