using System;

namespace com.renvonix.drawing.rose
{
    using com.renvonix.geometry;
    using com.renvonix.rose;
    using com.renvonix.drawing.server;
    using com.renvonix.design.ops;
    using com.renvonix.drawing.rose.rc1;
    using com.renvonix.utils;
    using com.renvonix.design.rose;
    using com.renvonix.repository;
    using Guid = com.renvonix.utils.Guid;

    /// <summary>*
    /// This sponsor serializes and restores proxy information for a single DCM
    /// projected edge.
    /// 
    /// <p c="NOMAIN"/>
    /// </summary>
    public class ProjectedSegmentPropertyAdapterSponsor : com.renvonix.rose.ConversionSponsor
    {
        /// <summary>
        /// Registers this sponsor for ProjectedSegmentPropertyAdapter under the entity name
        /// "ProjectedSegmentPropertyAdapter"; that name is what import matches on, so it must stay
        /// the same for files already written.
        /// </summary>
        public ProjectedSegmentPropertyAdapterSponsor(com.renvonix.rose.STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(ProjectedSegmentPropertyAdapter)), "ProjectedSegmentPropertyAdapter")
        {
        }

        public override void exportObject(RoseObject entity, Object source)
        {
            ProjectedSegmentPropertyAdapter projectedSegmentPropertyAdapter = (ProjectedSegmentPropertyAdapter)source;
            // The attribute names written here ("segmentProxy", "headerProperties") must match the
            // names read back in importObject.
            entity.putObject(getExportObject(projectedSegmentPropertyAdapter.getSegmentProxy()), "segmentProxy");
            entity.putObject(getExportObject(projectedSegmentPropertyAdapter.getHeaderProperties()), "headerProperties");
        }

        public override Object importObject(RoseObject entity)
        {
            // Import reads the same two attributes that exportObject writes, "segmentProxy" and
            // "headerProperties".
            OperationTargetProxy segmentProxy = (OperationTargetProxy)getImportObject(entity.getObject("segmentProxy"));
            //
            // It is possible that the header properties will not be saved since the part
            // may not be regenerated.  We can recover from this but do not check out.
            //
            com.renvonix.engineering.EntityHeaderProperties headerProperties = (com.renvonix.engineering.EntityHeaderProperties)getImportObject(entity.getObject("headerProperties"));
            // The adapter is built even when headerProperties is null, so a file saved without
            // header properties still loads.
            return new ProjectedSegmentPropertyAdapter(segmentProxy, headerProperties);
        }
    }

    /// <summary>*
    /// This is an abstract sponsor for all two and three dimensional primitive objects.
    /// 
    /// <p c="NOMAIN"/>
    /// </summary>
    public abstract class ProjectedObjectSponsor : com.renvonix.rose.ConversionSponsor
    {
        public ProjectedObjectSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, String entityName)
            :
            base(converter, sponsorClass, entityName)
        {
        }

        /// <summary>
        /// Import of a projected object is only expected through the concrete subclasses that
        /// override this; reaching it raises an assertion and yields null.
        /// </summary>
        public override Object importObject(RoseObject entity)
        {
            com.renvonix.utils.ErrorHandling.assert(false, "Error : Should not enter import code for ProjectedObject");
            return null;
        }
    }

    /// <summary>*
    /// This sponsor serializes and restores information about a single projected curve
    /// segment.  These segments are used by the trimming algorithms of sketch and solid
    /// in the test model.  This sponsor is also used to export and import projected arcs
    /// in the drawing production.
    /// 
    /// <p c="NOMAIN"/>
    /// </summary>
    public sealed class ProjectedSegmentSponsor : ProjectedObjectSponsor
    {

        public ProjectedSegmentSponsor(com.renvonix.rose.STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(ProjectedSegment)), "ProjectedSegment")
        {
        }

        public sealed override void exportObject(RoseObject entity, Object source)
        {
            ProjectedSegment projectedSegment = (ProjectedSegment)source;
            // The export order here does not matter to importObject, which reads each value by
            // attribute name; the names are what must match.
            entity.putObject(getExportObject(projectedSegment.getFigure()), "figure");
            entity.putObject(getExportObject(projectedSegment.getStartPoint()), "startPoint");
            entity.putObject(getExportObject(projectedSegment.getEndPoint()), "endPoint");
            // The state, visibility and identifier index are stored as plain integers and handed
            // back unchanged to the ProjectedSegment constructor.
            entity.putInteger(projectedSegment.getState(), "state");
            entity.putInteger(projectedSegment.getVisibility(), "segmentVisibility");
            entity.putInteger(projectedSegment.getIdentifierIndex(), "identifierIndex");
        }

        public sealed override Object importObject(RoseObject entity)
        {
            FigureUV figure = (FigureUV)getImportObject(entity.getObject("figure"));
            PointXYZ startPoint = (PointXYZ)getImportObject(entity.getObject("startPoint"));
            PointXYZ endPoint = (PointXYZ)getImportObject(entity.getObject("endPoint"));
            int state = entity.getInteger("state");
            int visibility = entity.getInteger("segmentVisibility");
            int identifierIndex = entity.getInteger("identifierIndex");
            // The arguments are passed in the same order as the getters used by exportObject:
            // figure, start, end, state, visibility, identifier index.
            return new ProjectedSegment(figure, startPoint, endPoint, state, visibility, identifierIndex);
        }
    }

    /// <summary>*
    /// This sponsor serializes and restores information about a single projected trail
    /// segment.  These segments are used by the trimming algorithms of sketch and solid
    /// in the test model.  This sponsor is also used to export and import projected arc
    /// based trails in the drawing production.
    /// 
    /// <p c="NOMAIN"/>
    /// </summary>
    public sealed class ProjectedTrailSegmentSponsor : ProjectedObjectSponsor
    {

        public ProjectedTrailSegmentSponsor(com.renvonix.rose.STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(ProjectedTrailSegment)), "ProjectedTrailSegment")
        {
        }

        public sealed override void exportObject(RoseObject entity, Object source)
        {
            ProjectedTrailSegment projectedTrailSegment = (ProjectedTrailSegment)source;
            // The member GUID is written in its string form; importObject parses that string back
            // with new Guid.
            entity.putString(projectedTrailSegment.getMemberGuid().ToString(), "memberGuid");
            entity.putObject(getExportObject(projectedTrailSegment.getFigure()), "figure");
        }

        public sealed override Object importObject(RoseObject entity)
        {
            // The stored string is parsed as it is, with no empty-string fallback;
            // ProjectedVertexSponsor has one, this sponsor does not.
            Guid memberGuid = new Guid(entity.getString("memberGuid"));
            FigureUV figure = (FigureUV)getImportObject(entity.getObject("figure"));
            return new ProjectedTrailSegment(memberGuid, figure);
        }
    }

    /// <summary>*
    /// This sponsor serializes and restores information about a single projected vertex.
    /// These vertices are used by the trimming algorithms of sketch and solid in the test
    /// model.  This sponsor is also used to export and import projected points in the
    /// drawing production.
    /// 
    /// <p c="NOMAIN"/>
    /// </summary>
    public sealed class ProjectedVertexSponsor : ProjectedObjectSponsor
    {

        public ProjectedVertexSponsor(com.renvonix.rose.STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(ProjectedVertex)), "ProjectedVertex")
        {
        }

        public sealed override void exportObject(RoseObject entity, Object source)
        {
            ProjectedVertex projectedVertex = (ProjectedVertex)source;
            entity.putObject(getExportObject(projectedVertex.getPoint()), "point");
            //
            // Export memberGuid
            //
            String guidString = projectedVertex.getMemberGuid() != null ? projectedVertex.getMemberGuid().ToString() : Guid.NULL_GUID.ToString();
            entity.putString(guidString, "memberGuid");
            entity.putInteger(projectedVertex.getTopologyIndex(), "topologyIndex");
            entity.putObject(getExportObject(projectedVertex.getProjectedEdge()), "projectedEdge");
            entity.putBoolean(projectedVertex.isEndPoint(), "isEndPoint");
        }

        public sealed override Object importObject(RoseObject entity)
        {
            PointUV point = (PointUV)getImportObject(entity.getObject("point"));
            //
            // Read memberGuid
            //
            String guidString = entity.getString("memberGuid");

            // Covers files where memberGuid is absent or empty; both are read as NULL_GUID,
            // matching what export writes for a null GUID.
            if (guidString == null || guidString.Length == 0)
                guidString = Guid.NULL_GUID.ToString();

            Guid memberGuid = new Guid(guidString);

            int topologyIndex = entity.getInteger("topologyIndex");
            ProjectedEdge projectedEdge = (ProjectedEdge)getImportObject(entity.getObject("projectedEdge"));
            bool isEndPoint = entity.getBoolean("isEndPoint");
            ProjectedVertex projectedVertex;
            // A non-zero topology index selects the topology-based constructor, and the edge and
            // isEndPoint are ignored; zero falls back to the projected edge and isEndPoint.
            if (topologyIndex != 0)
            {
                projectedVertex = new ProjectedVertex(memberGuid, point, topologyIndex);
            }
            else
            {
                projectedVertex = new ProjectedVertex(memberGuid, point, projectedEdge, isEndPoint);
            }
            return projectedVertex;
        }
    }
}
