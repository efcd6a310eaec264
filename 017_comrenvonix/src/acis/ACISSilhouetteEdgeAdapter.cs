/*
 * Represents a silhouette edge as an ACIS edge adapter that also carries a silhouette face, an
 * identifier index and two adjacent edges. All of these are fixed at construction, and the
 * accessors return them unchanged. Unlike the shell adapter, newInstance does no cache lookup.
 */
using com.renvonix.topology;

namespace com.renvonix.acis
{
    public class ACISSilhouetteEdgeAdapter: ACISEdgeAdapter, ISilhouetteEdge
    {
        private IFace silhouetteFace;
        /// <summary>
        /// The -1 initializer is always replaced by the constructor argument.
        /// </summary>
        private int identifierIndex = -1;
        IEdge primaryAdjacentEdge = null;
        IEdge secondaryAdjacentEdge = null;

        private ACISSilhouetteEdgeAdapter(ACISPartAdapter part, int silhouetteEdgeHandle, 
            IFace silhouetteFace, int identifierIndex, IEdge primaryAdjacentEdgeHandle, 
            IEdge secondaryAdjacentEdgeHandle)
            : base(part, silhouetteEdgeHandle)            
        {
            this.silhouetteFace = silhouetteFace;
            this.primaryAdjacentEdge = primaryAdjacentEdgeHandle;
            this.secondaryAdjacentEdge = secondaryAdjacentEdgeHandle;
            this.identifierIndex = identifierIndex;
        }

        public static /*package*/ ACISSilhouetteEdgeAdapter newInstance(ACISPartAdapter part, int silhouetteEdgeHandle, IFace silhouetteFace, int identifierIndex, IEdge 
            primaryAdjacentEdgeHandle, IEdge secondaryAdjacentEdgeHandle)
        {
            ACISSilhouetteEdgeAdapter result = null;                
            // The adapter is not registered with the part, so each call yields a new object, even
            // for the same handle.
            result = new ACISSilhouetteEdgeAdapter(part, silhouetteEdgeHandle, silhouetteFace, identifierIndex, primaryAdjacentEdgeHandle, secondaryAdjacentEdgeHandle);
            return result;
        }

        public virtual IEdge getPrimaryAdjacentEdge()
        {
            return primaryAdjacentEdge;
        }

        public virtual IEdge getSecondaryAdjacentEdge()
        {
            return secondaryAdjacentEdge;
        }

        public virtual IFace getSilhouetteFace()
        {
            return silhouetteFace;
        } 

        public virtual int getIdentifierIndex()
        {
            return identifierIndex;
        }
    }
}
