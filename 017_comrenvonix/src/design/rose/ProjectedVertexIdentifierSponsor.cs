/*
 * Converts a projected-vertex identifier to and from a STEP entity. Export writes the proxy, the
 * projected-edge identifier, an optional cached projected vertex and the end-point flag as named
 * attributes, and hands each nested object to getExportObject. Import happens in two steps:
 * makeObject creates an empty identifier, and doForceAssociation later fills it from the same
 * attribute names. The names written in exportObject and read in doForceAssociation must therefore
 * stay identical.
 */
namespace com.renvonix.design.rose
{
	using System;
	public sealed class ProjectedVertexIdentifierSponsor : com.renvonix.design.rose.ProjectedObjectIdentifierSponsor
	{
		public ProjectedVertexIdentifierSponsor(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.topology.server.ProjectedVertexIdentifier)), "ProjectedVertexIdentifier")
		{
		}
		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.topology.server.ProjectedVertexIdentifier identifier = (com.renvonix.topology.server.ProjectedVertexIdentifier) source;
			entity.putObject(getExportObject(identifier.getProxy()), "proxy");
			entity.putObject(getExportObject(identifier.getProjectedEdgeIdentifier()), "projectedEgeIdentifier");
			// Only the first element of the cached target is kept, and only when it is a
			// ProjectedVertex. A null or empty sequence, or a first element of another type,
			// leaves vertex null.
			com.fenvovio.jgl.Sequence targetList = identifier.getCachedTarget(null);
			com.renvonix.drawing.server.ProjectedVertex vertex = targetList == null || targetList.isEmpty() ? null : (targetList.at(0) is com.renvonix.drawing.server.ProjectedVertex ? ((com.renvonix.drawing.server.ProjectedVertex) targetList.at(0)) : null);
			if (vertex != null)
			{
				// This attribute is written only when a vertex was found, so an entity may lack
				// cachedProjectedVertex.
				entity.putObject(getExportObject(vertex), "cachedProjectedVertex");
			}
			entity.putBoolean(identifier.isEndPoint(), "projectedVertexEndPoint");
		}
		public override System.Object makeObject(com.renvonix.rose.RoseObject source)
		{
			return new com.renvonix.topology.server.ProjectedVertexIdentifier();
		}
		public override void doForceAssociation(com.renvonix.rose.RoseObject entity, System.Object target)
		{
			com.renvonix.topology.server.ProjectedVertexIdentifier identifier = (com.renvonix.topology.server.ProjectedVertexIdentifier) target;
			com.renvonix.design.ops.OperationTargetProxy proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("proxy"));
			com.renvonix.topology.server.ProjectedEdgeIdentifier projectedEdgeIdentifier = (com.renvonix.topology.server.ProjectedEdgeIdentifier) getImportObject(entity.getObject("projectedEgeIdentifier"));
			bool isEndPoint = entity.getBoolean("projectedVertexEndPoint");
			com.renvonix.drawing.server.ProjectedVertex cachedProjectedVertex = (com.renvonix.drawing.server.ProjectedVertex) getImportObject(entity.getObject("cachedProjectedVertex"));

			identifier.setProxy(proxy);
			identifier.setProjectedEdgeIdentifier(projectedEdgeIdentifier);
			identifier.setIsEndPoint(isEndPoint);
			identifier.setCachedProjectedVertex(cachedProjectedVertex);
		}
	}
}
