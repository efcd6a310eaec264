/*
 * Exports a ProjectedEdgeIdentifier as its proxy, its edge index, optional primary and secondary
 * adjacent edge proxies and an optional cached projected edge. Import goes through makeObject,
 * which creates an empty identifier, and then doForceAssociation, which resolves each stored
 * reference and sets it back on the identifier.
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
    public sealed class ProjectedEdgeIdentifierSponsor : ProjectedObjectIdentifierSponsor {

        public ProjectedEdgeIdentifierSponsor(com.renvonix.rose.STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(ProjectedEdgeIdentifier)), "ProjectedEdgeIdentifier")
        {
        }
        [JavaFlags(4)]
        override public void exportObject(com.renvonix.rose.RoseObject entity, Object source) {
            ProjectedEdgeIdentifier identifier = (ProjectedEdgeIdentifier)source;
            entity.putObject(getExportObject(identifier.getProxy()), "proxy");
            entity.putInteger(identifier.getIndex(), "edgeIndex");
            Object nghProxy = identifier.getPrimaryAdjacentEdgeProxy();
            // Each adjacent proxy is written only when it is present, so the entity may lack
            // either attribute.
            if (nghProxy != null) {
                entity.putObject(getExportObject(nghProxy), "primaryAdjacentEdgeProxy");
            }
            nghProxy = identifier.getSecondaryAdjacentEdgeProxy();
            if (nghProxy != null) {
                entity.putObject(getExportObject(nghProxy), "secondaryAdjacentEdgeProxy");
            }
            Sequence cachedTarget = identifier.getCachedTarget(null);
            Object cachedProjectedEdge = null;
            // Only the first cached target is considered, and only if it is a ProjectedEdge; the
            // as cast gives null for any other type, and then nothing is written.
            if (cachedTarget != null && !cachedTarget.isEmpty()) {
                cachedProjectedEdge = cachedTarget.at(0) as ProjectedEdge;
            }
            if (cachedProjectedEdge != null) {
                entity.putObject(getExportObject(cachedProjectedEdge), "cachedProjectedEdge");
            }
        }
        [JavaFlags(4)]
        override public Object makeObject(RoseObject source) {
            return new ProjectedEdgeIdentifier();
        }
        [JavaFlags(4)]
        override public void doForceAssociation(RoseObject entity, Object target)
        {
            ProjectedEdgeIdentifier identifier = (ProjectedEdgeIdentifier)target;
            OperationTargetProxy proxy = (OperationTargetProxy)getImportObject(entity.getObject("proxy"));
            identifier.setProxy(proxy);
            int index = entity.getInteger("edgeIndex");
            identifier.setIndex(index);
            // The adjacent proxies are resolved and set with no presence check, unlike the cached
            // edge below.
            proxy = (OperationTargetProxy)getImportObject(entity.getObject("primaryAdjacentEdgeProxy"));
            identifier.setPrimaryAdjacentEdgeProxy(proxy);
            proxy = (OperationTargetProxy)getImportObject(entity.getObject("secondaryAdjacentEdgeProxy"));
            identifier.setSecondaryAdjacentEdgeProxy(proxy);
            RoseObject cachedProjectedEdge = entity.getObject("cachedProjectedEdge");
            // The cached edge is restored only when the entity carries one, which matches the
            // conditional write in exportObject.
            if (cachedProjectedEdge != null) {
                ProjectedEdge projectedEdge = (ProjectedEdge)getImportObject(cachedProjectedEdge);
                identifier.setCachedProjectedEdge(projectedEdge);
            }
        }
    }
}
