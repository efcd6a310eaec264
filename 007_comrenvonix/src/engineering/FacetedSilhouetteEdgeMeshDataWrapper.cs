/*
 * Holds one silhouette face's mesh handle, open flag and two extent points, and scores how well a
 * topology edge matches them. compareTo returns a Pair of a java.lang.Boolean and a
 * java.lang.Double. The Boolean is true only when the edge's closedness agrees with isOpen. The
 * Double is a residue that sums distances between the edge's points or extent corners and the
 * stored pair, so a smaller value means a closer match. debugDump prints the fields to standard
 * output.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.engineering {

	public class FacetedSilhouetteEdgeMeshDataWrapper {
		public com.renvonix.topology.IFace silhouetteFace = null;
		public int meshHandle = -1;
		public bool isOpen = false;

		/// <summary>
		/// For an open wrapper these are compared with the edge's end points in either order;
		/// otherwise with the edge's extent lower and upper corners, in that order.
		/// </summary>
		public com.renvonix.geometry.PointXYZ firstExtentPoint = null;
		public com.renvonix.geometry.PointXYZ secondExtentPoint = null;

		public FacetedSilhouetteEdgeMeshDataWrapper ( 
			com.renvonix.topology.IFace targetSilhouetteFace,
			int targetMeshHandle, bool targetIsOpen, 
			double startExtentX, double startExtentY, double startExtentZ, 
			double endExtentX, double endExtentY, double endExtentZ ) {
			this.silhouetteFace = targetSilhouetteFace;
			this.meshHandle = targetMeshHandle;
			this.isOpen = targetIsOpen;

			this.firstExtentPoint = new com.renvonix.geometry.PointXYZ ( startExtentX, startExtentY, startExtentZ );
			this.secondExtentPoint = new com.renvonix.geometry.PointXYZ ( endExtentX, endExtentY, endExtentZ );
		}

		// return pair of compareResult boolean, and residue mismatch amount
		public virtual Pair compareTo ( com.renvonix.topology.IEdge targetEdge, bool calculateOpenMismatch ) {
			bool isSens = true;

			bool isClosedEdge = targetEdge.isClosed();
			bool resultPairCompareResult;
			double resultPairResidue;
			// isSens is always true, so this tests isClosedEdge == !isOpen: an open wrapper
			// matches an open edge and a closed wrapper matches a closed edge.
			if ( isClosedEdge == ( isOpen ^ isSens ) ) {
				if ( isOpen ) {
					com.renvonix.geometry.PointXYZ startPoint = targetEdge.getStartPoint();
					com.renvonix.geometry.PointXYZ endPoint = targetEdge.getEndPoint();

					// Pairs the edge's start with whichever stored point is nearer and its end
					// with the other, so edge direction does not matter. Example: first (0,0,0),
					// second (10,0,0), start (9,0,0), end (1,0,0) give a11 9 and a12 1, so the
					// else branch sums 1 + 1 = 2.
					double a11 = startPoint.subtract ( firstExtentPoint ).getLength ();
					double a12 = startPoint.subtract ( secondExtentPoint ).getLength ();

					if ( a11 < a12 ) {
						double a22 = endPoint.subtract ( secondExtentPoint ).getLength ();
						resultPairResidue = a11 + a22;
					} else {
						double a21 = endPoint.subtract ( firstExtentPoint ).getLength ();
						resultPairResidue = a12 + a21;
					}
				} else {
					// The edge's lower corner is compared with firstExtentPoint and its upper
					// corner with secondExtentPoint, without reordering.
					com.renvonix.geometry.ExtentXYZ edgeExtents = targetEdge.getExtents();
					double lower = edgeExtents.lower.subtract ( firstExtentPoint ).getLength ();
					double upper = edgeExtents.upper.subtract ( secondExtentPoint ).getLength ();

					resultPairResidue = lower + upper;
				}

				resultPairCompareResult = true;
			} else if ( !calculateOpenMismatch ) {
				resultPairCompareResult = false;
				resultPairResidue = 0.0;
			} else if ( isClosedEdge ) {
				// A closed edge against an open wrapper: the stored points are wrapped in an
				// ExtentXYZ, and corners are compared lower to lower and upper to upper.
				com.renvonix.geometry.ExtentXYZ thisExtent = new com.renvonix.geometry.ExtentXYZ ( this.firstExtentPoint, this.secondExtentPoint );
				com.renvonix.geometry.ExtentXYZ edgeExtents = targetEdge.getExtents();

				double lower = thisExtent.lower.subtract ( edgeExtents.lower ).getLength ();
				double upper = thisExtent.upper.subtract ( edgeExtents.upper ).getLength ();

				resultPairCompareResult = false;
				resultPairResidue = lower + upper;
			} else {
				// An open edge against a closed wrapper uses the same measure as the matching
				// closed case, but the flag stays false.
				com.renvonix.geometry.ExtentXYZ edgeExtents = targetEdge.getExtents();
				double lower = edgeExtents.lower.subtract ( firstExtentPoint ).getLength ();
				double upper = edgeExtents.upper.subtract ( secondExtentPoint ).getLength ();

				resultPairCompareResult = false;
				resultPairResidue = lower + upper;
			}

			return new Pair (new java.lang.Boolean(resultPairCompareResult), new java.lang.Double(resultPairResidue));
		}

		public virtual void debugDump ( string prefix ) {
			// A null prefix is treated as empty, and field lines are indented three more spaces.
			if ( prefix == null ) {
				prefix = "";
			}
			java.lang.System.@out.println ( prefix + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash (this) );
			prefix += "   ";
			java.lang.System.@out.println ( prefix + "silhouetteFace    = " + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash ( (object)this.silhouetteFace ) );
			java.lang.System.@out.println ( prefix + "meshHandle        = " + this.meshHandle );
			java.lang.System.@out.println ( prefix + "isOpen            = " + ( this.isOpen ? "true" : "false" ) );
			java.lang.System.@out.println ( prefix + "firstExtentPoint  = " + this.firstExtentPoint.toString ( 10, 3 ) );
			java.lang.System.@out.println ( prefix + "secondExtentPoint = " + this.secondExtentPoint.toString ( 10, 3 ) );
		}
	}
}
