/*
 * Exports a ProjectedFHLEdgeIdentifier as its "proxy" reference alone. Import creates an empty
 * identifier in makeObject and then sets the resolved proxy in doForceAssociation. Unlike the
 * projected edge identifier, no index or adjacent edges are stored.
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
    public sealed class ProjectedFHLEdgeIdentifierSponsor : ProjectedObjectIdentifierSponsor {

        public ProjectedFHLEdgeIdentifierSponsor(com.renvonix.rose.STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(ProjectedFHLEdgeIdentifier)), "ProjectedFHLEdgeIdentifier")
        {
        }
        [JavaFlags(4)]
        override public void exportObject(com.renvonix.rose.RoseObject entity, Object source) {
            ProjectedFHLEdgeIdentifier identifier = (ProjectedFHLEdgeIdentifier)source;
            entity.putObject(getExportObject(identifier.getProxy()), "proxy");
        }
        [JavaFlags(4)]
        override public Object makeObject(RoseObject source) {
            return new ProjectedFHLEdgeIdentifier();
        }
        [JavaFlags(4)]
        override public void doForceAssociation(RoseObject entity, Object target)
        {
            ProjectedFHLEdgeIdentifier identifier = (ProjectedFHLEdgeIdentifier)target;
            // The cast assumes the "proxy" entity imports as an OperationTargetProxy; any other
            // type throws an InvalidCastException.
            OperationTargetProxy proxy = (OperationTargetProxy)getImportObject(entity.getObject("proxy"));
            identifier.setProxy(proxy);
        }
    }
}
