/*
 * Adapts a kernel vertex handle to the Vertex interface. Adapters are cached per part: newInstance
 * looks the handle up with findVertex and creates and registers one only when none exists, so
 * equality and hashing rest on the handle alone. Position and direction queries go straight to the
 * part's kernel object through ref out-parameters, and the position is cached after the first
 * read. Most other topology queries are forwarded to ACISEntityAdapter with the part and handle. A
 * vertex reached through a surface body remembers that body, which changes its state ID, faces,
 * edges and belongsToSurface.
 */
namespace com.renvonix.acis
{
    using com.renvonix.geometry;
    using com.renvonix.topology;
    using com.renvonix.topology.server;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using java.lang;
    
    [JavaInterfaces("1;com/renvonix/acis/IACISEntityAdapter;")]
    sealed public class ACISVertexAdapter : Vertex, IACISEntityAdapter
    {
        /// <summary>
        /// Set only by the surface-body overload of newInstance; it stays null for vertices looked
        /// up only through the other overloads.
        /// </summary>
        private ACISPartAdapter part;
        private ACISSurfaceBodyAdapter surfaceBody;
        private int vertex;
        /// <summary>
        /// Cached position; null until getPoint or getLatestPoint reads it, unless a position was
        /// given at creation.
        /// </summary>
        private PointXYZ vertexPosition;
        
        private ACISVertexAdapter(ACISPartAdapter part, int vertex)
        {
            this.part = part;
            this.vertex = vertex;
        }
        
        private ACISVertexAdapter(ACISPartAdapter part, int vertex, PointXYZ vertexPosition)
            : this(part, vertex)
        {
            this.vertexPosition = vertexPosition;
        }

        [JavaFlags(8)]
        public static ACISVertexAdapter newInstance(ACISPartAdapter part, int vertex)
        {
            // The part must not be null here, since findVertex is called on it directly.
            ACISVertexAdapter acisVertexAdapter = part.findVertex(vertex);
            // A zero handle with no cached adapter yields null. An existing adapter is returned as
            // is, so a position passed to the other overload is ignored when the vertex is already
            // known.
            if (acisVertexAdapter == null && vertex != 0)
            {
                part.addVertex(acisVertexAdapter = new ACISVertexAdapter(part, vertex));
            }
            return acisVertexAdapter;
        }
        
        [JavaFlags(8)]
        public static ACISVertexAdapter newInstance(ACISPartAdapter part, int vertex, PointXYZ vertexPosition)
        {
            ACISVertexAdapter acisVertexAdapter = part.findVertex(vertex);
            if (acisVertexAdapter == null && vertex != 0)
            {
                part.addVertex(acisVertexAdapter = new ACISVertexAdapter(part, vertex, vertexPosition));
            }
            return acisVertexAdapter;
        }
        
        [JavaFlags(8)]
        public static ACISVertexAdapter newInstance(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int vertex)
        {
            // Uses the cached or new adapter and then attaches the body, overwriting any body set
            // before, even with null.
            ACISVertexAdapter acisVertexAdapter = ACISVertexAdapter.newInstance(part, vertex);
            if (acisVertexAdapter != null)
            {
                acisVertexAdapter.surfaceBody = surfaceBody;
            }
            return acisVertexAdapter;
        }
        
        public override bool Equals(object @object)
        {
            // Matches only objects implementing IACISEntityAdapter whose hash code, as reported by
            // ObjectImpl.hashCode, equals this handle. Example: an entity adapter reported as 42
            // equals this vertex when vertex is 42.
            int matches = ((@object is IACISEntityAdapter) && vertex == ((!(@object is string)) ? ObjectImpl.hashCode(@object) : StringImpl.hashCode((string) @object))) ? 1 : 0;
            return matches != 0;
        }

        public override int GetHashCode()
        {
            // Returns the raw handle, which keeps hashing consistent with Equals.
            return vertex;
        }
        
        public override int getStateID()
        {
            // Starts at -1 so the part lookup runs when there is no surface body or its state ID
            // is negative. Example: the body reports 5, so 5 is returned; the body reports -1, so
            // the part's value for this handle is used.
            int i = -1;
            if (surfaceBody != null)
            {
                i = surfaceBody.getStateID();
            }
            if (i < 0)
            {
                i = ACISEntityAdapter.getStateIDForEntity(part, vertex);
            }
            return i;
        }

        public override double getDistance(TransformXYZ transform1, ITopologyObject entity2, TransformXYZ transform2, PointXYZ[] pos1, PointXYZ[] pos2)
        {
            return ACISEntityAdapter.getDistanceForEntity(this, transform1, entity2, transform2, pos1, pos2);
        }
        
        public override bool isSectioned()
        {
            return false;
        }
        
        public override int getTimeStamp()
        {
            // Vertices keep no time stamp: this always returns -1 and resetTimeStamp does nothing.
            return -1;
        }
        
        public override void resetTimeStamp()
        {
        }

        public override string getFullAutograph()
        {
            return ACISEntityAdapter.getFullAutographForEntity(part, vertex);
        }
        
        public override int getPersistentID()
        {
            return 0;
        }
        
        [JavaThrownExceptions("1;com/renvonix/topology/IntegrityException;")]
        public override void checkIntegrity()
        {
        }
        
        public override int getSubStateID()
        {
            return ACISEntityAdapter.getSubStateIDForEntity(part, vertex);
        }
        
        public override string rememberAutograph()
        {
            // A null body is passed on to rememberAutographForEntity.
            return this.rememberAutograph(null);
        }
        
        public override string rememberAutograph(ISolidBody rememberInBody)
        {
            return ACISEntityAdapter.rememberAutographForEntity(part, vertex, rememberInBody);
        }
        
        public override void setIsSectioned(bool isSectioned)
        {
        }
        
        public override string getAutograph()
        {
            return ACISEntityAdapter.getAutographForEntity(part, vertex);
        }
        
        public override string getPersistantAttributes()
        {
            return ACISEntityAdapter.getPersistantAttributesForEntity(part, vertex);
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void setPersistantAttributes(string persistantAttribute)
        {
            ACISEntityAdapter.setPersistantAttributesForEntity(part, vertex, persistantAttribute);
        }
        
        public override void check(int checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription)
        {
        }

        public override bool belongsToSurface()
        {
            bool belongs;
            // True only once a surface body has been attached through the surface-body overload of
            // newInstance.
            if (surfaceBody != null)
                belongs = true;
            else
                belongs = false;
            return belongs;
        }
        
        public override ISolidBody getOwningBody()
        {
            return this.getBody();
        }
        
        public override PointXYZ getPoint()
        {
            double[] x;
            double[] y;
            double[] z;
            int length;
            PointXYZ pointXYZ;
            PointXYZ result;
            // Reads the kernel only on the first call; later calls return the cached point even if
            // the geometry has moved. getLatestPoint always re-reads the position and refreshes
            // the cache.
            if (vertexPosition == null)
            {
                // One-element arrays give the ref parameters of vertexGetGeometryPos somewhere to
                // write the coordinates.
                length = 1;
                x = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
                length = 1;
                y = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
                length = 1;
                z = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
                this.getPart().getPart().vertexGetGeometryPos(vertex, ref x[0], ref y[0], ref z[0]);
                vertexPosition = pointXYZ = new PointXYZ(x[0], y[0], z[0]);
                result = pointXYZ;
            }
            else
            {
                result = vertexPosition;
            }
            return result;
        }
        
        public override PointXYZ getLatestPoint()
        {
            double[] x;
            double[] y;
            double[] z;
            int length = 1;
            x = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            length = 1;
            y = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            length = 1;
            z = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            this.getPart().getPart().vertexGetGeometryPos(vertex, ref x[0], ref y[0], ref z[0]);
            PointXYZ pointXYZ;
            // Refreshes the cache, so later getPoint calls return this position.
            vertexPosition = pointXYZ = new PointXYZ(x[0], y[0], z[0]);
            return pointXYZ;
        }

        public override VectorXYZ[] getAdjactiveDirections()
        {
            VectorXYZ[] vectorXYZArray;
            int length = 3;
            // The result always holds exactly three vectors, filled from the nine coordinates the
            // kernel call writes in first, second, third order.
            vectorXYZArray = (length >= 0) ? new VectorXYZ[length] : throw new NegativeArraySizeException();
            length = 1;
            double[] firstX = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            length = 1;
            double[] firstY = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            length = 1;
            double[] firstZ = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            length = 1;
            double[] secondX = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            length = 1;
            double[] secondY = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            length = 1;
            double[] secondZ = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            length = 1;
            double[] thirdX = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            length = 1;
            double[] thirdY = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            length = 1;
            double[] thirdZ = (length >= 0) ? new double[length] : throw new NegativeArraySizeException();
            this.getPart().getPart().vertexGetAdjactiveDirections(vertex, ref firstX[0], ref firstY[0], ref firstZ[0], ref secondX[0], ref secondY[0], ref secondZ[0], ref thirdX[0], ref thirdY[0], ref thirdZ[0]);
            vectorXYZArray[0] = new VectorXYZ(firstX[0], firstY[0], firstZ[0]);
            vectorXYZArray[1] = new VectorXYZ(secondX[0], secondY[0], secondZ[0]);
            vectorXYZArray[2] = new VectorXYZ(thirdX[0], thirdY[0], thirdZ[0]);
            return vectorXYZArray;
        }
        
        public override Sequence getFaces()
        {
            // surfaceBody may be null; it is passed through together with the vertex handle.
            return ACISEntityAdapter.getFacesForEntity(part, surfaceBody, vertex);
        }
        
        public override Sequence getFacesForStateIDs(Sequence stateIDs)
        {
            return ACISEntityAdapter.getFacesForEntityStateIDs(part, surfaceBody, stateIDs, vertex);
        }

        public override Sequence getEdges()
        {
            // Same arguments as getFaces, but through getPart(), which returns the same part
            // field.
            return ACISEntityAdapter.getEdgesForEntity(this.getPart(), surfaceBody, vertex);
        }
        
        public ACISPartAdapter getPart()
        {
            return this.part;
        }
        
        public override ExtentXYZ getExtents()
        {
            return ACISEntityAdapter.getExtentsForEntity(part, vertex);
        }

        public ACISBodyAdapter getBody()
        {
            // Looked up from the part on each call rather than stored; getOwningBody returns the
            // same result.
            return ACISEntityAdapter.getBodyForEntity(part, vertex);
        }
    }
}
