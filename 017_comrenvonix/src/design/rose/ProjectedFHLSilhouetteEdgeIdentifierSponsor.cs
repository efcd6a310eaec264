/*
 * Exports a ProjectedFHLSilhouetteEdgeIdentifier as its silhouette face proxy, an identifier
 * index, and optional primary and secondary adjacent edge proxies. Import is split into two steps.
 * makeObject creates an empty identifier, and doForceAssociation resolves each reference,
 * restoring the face proxy, the index and both adjacent proxies in that order.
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
    public sealed class ProjectedFHLSilhouetteEdgeIdentifierSponsor : ProjectedObjectIdentifierSponsor {

        public ProjectedFHLSilhouetteEdgeIdentifierSponsor(com.renvonix.rose.STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(ProjectedFHLSilhouetteEdgeIdentifier)), "ProjectedFHLSilhouetteEdgeIdentifier")
        {
        }
        [JavaFlags(4)]
        override public void exportObject(com.renvonix.rose.RoseObject entity, Object source) {
            ProjectedFHLSilhouetteEdgeIdentifier identifier = (ProjectedFHLSilhouetteEdgeIdentifier)source;
            entity.putObject(getExportObject(identifier.getFaceProxy()), "silhouetteFaceProxy");
            entity.putInteger(identifier.getIdentifierIndex(), "identifierIndex");
            Object nghProxy = identifier.getPrimaryAdjacentEdgeProxy();
            // Each adjacent proxy attribute is written only if the identifier has one.
            if (nghProxy != null) {
                entity.putObject(getExportObject(nghProxy), "primaryAdjacentEdgeProxy");
            }
            nghProxy = identifier.getSecondaryAdjacentEdgeProxy();
            if (nghProxy != null) {
                entity.putObject(getExportObject(nghProxy), "secondaryAdjacentEdgeProxy");
            }
        }
        [JavaFlags(4)]
        override public Object makeObject(RoseObject source) {
            return new ProjectedFHLSilhouetteEdgeIdentifier();
        }
        [JavaFlags(4)]
        override public void doForceAssociation(RoseObject entity, Object target)
        {
            ProjectedFHLSilhouetteEdgeIdentifier identifier = (ProjectedFHLSilhouetteEdgeIdentifier)target;
            // The face proxy is stored under "silhouetteFaceProxy", so this key must stay the same
            // as the one written in exportObject.
            OperationTargetProxy proxy = (OperationTargetProxy)getImportObject(entity.getObject("silhouetteFaceProxy"));
            identifier.setFaceProxy(proxy);
            int index = entity.getInteger("identifierIndex");
            identifier.setIdentifierIndex(index);
            // The adjacent proxies are read with no presence check, even though export may leave
            // them out.
            proxy = (OperationTargetProxy)getImportObject(entity.getObject("primaryAdjacentEdgeProxy"));
            identifier.setPrimaryAdjacentEdgeProxy(proxy);
            proxy = (OperationTargetProxy)getImportObject(entity.getObject("secondaryAdjacentEdgeProxy"));
            identifier.setSecondaryAdjacentEdgeProxy(proxy);
        }
    }
}
