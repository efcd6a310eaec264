using com.fenvovio.jgl;
using com.renvonix.geometry;
using java.lang;
namespace com.renvonix.engineering.server {

	/**
	*	This class represents a trim solution for *either* a circular/elliptic arc
	*	or a spline.  Solution operating information is mined from this class.
	*
	*/
	
	public class TrimSolutionData {
		
		private BlockPrimitive source;
		private com.fenvovio.jgl.Sequence indexes = new Array();
		private com.fenvovio.jgl.Sequence intersections = new Array();
		private com.fenvovio.jgl.Sequence parameters = new Array();
		private int caseNumber;
		
		public TrimSolutionData(BlockPrimitive source, com.fenvovio.jgl.Sequence intersections, com.fenvovio.jgl.Sequence indexes,
		    com.fenvovio.jgl.Sequence parameters, int caseNumber) {
			// Shallow copies. Later changes to the caller's sequences do not reach this object,
			// but the shared elements still do.
			this.indexes = (Sequence)indexes.MemberwiseClone();
			this.parameters = (Sequence)parameters.MemberwiseClone();
			this.intersections = (Sequence)intersections.MemberwiseClone();
			this.caseNumber = caseNumber;
			this.source = source;
		}

		public virtual int getCaseNumber() {
			return this.caseNumber;
		}

		/**
		* Returns a clone of the indexes.
		*
		* @return Sequence the indexes
		*/

		public virtual Sequence getIndexes() {
			// Every getter returns a fresh shallow copy, so callers can change the sequence
			// without touching the stored one.
			return (Sequence)this.indexes.MemberwiseClone();
		}

		/**
		* Returns a clone of the intersections.
		*
		* @return Sequence the intersections
		*/

		public virtual Sequence getIntersections() {
			return (Sequence)this.intersections.MemberwiseClone();
		}

		/**
		* Returns a clone of the parameters.
		*
		* @return Sequence the parameters
		*/

		public virtual Sequence getParameters() {
			return (Sequence)this.parameters.MemberwiseClone();
		}

		/**
		*	Returns point array of the new spline to be built.
		*	The ifnormation is computed from the input
		*	PointUV array being a part of the old spline.
		*	Precondition:
		*		1 - point is not part of splinePolygon.
		*	@param splinePolygon the polygon that is to be modified.
		*	@param point the intersection point to be added.
		*	@return the new polygon, or null if the point is not a known intersection.
		*/
		
		public virtual Sequence getNewSplinePoints(Sequence splinePolygon, PointUV point) {
			// The point is inserted right after vertex index. For example, index 2 on a 5-point
			// polygon gives v0, v1, v2, point, v3, v4.
			int index = this.getIndex(splinePolygon, point);
			if (index < 0) {
				return null;
			}
			com.fenvovio.jgl.Array newPoints = new Array();
			for (int i=0; i<=index; i++) {
				newPoints.add(splinePolygon.at(i));
			}
			newPoints.add(point);		
			for (int i=index+1; i<splinePolygon.size(); i++) {
				newPoints.add(splinePolygon.at(i));
			}
			return newPoints;
		}

		/**
		*	Returns point array of the new spline to be built.
		*	The ifnormation is computed from the input
		*	PointUV array being a part of the old spline.
		*	Precondition:
		*		1 - point1 and point2 are not part of splinePolygon.
		*	@param splinePolygon the polygon that is to be modified.
		*	@param point1 the first intersection point to be added.
		*	@param point2 the second intersection point to be added.
		*	@return the new polygon.
		*/
		
		public virtual Sequence getNewSplinePoints(Sequence splinePolygon, PointUV point1, PointUV point2) {
			// This method does not check for a -1 from getIndex. An unknown point makes the index
			// negative.
			int index1 = this.getIndex(splinePolygon, point1);
			int index2 = this.getIndex(splinePolygon, point2);
			bool passThrough = false;
			// When both points fall on the same segment, the one nearer to the segment's start
			// vertex must come first. This keeps the inserted points in path order.
			if (index1 == index2) {
				PointUV vertex = (PointUV)splinePolygon.at(index1);
				double dist1 = vertex.distance(point1);
				double dist2 = vertex.distance(point2);
				if (dist2 < dist1) {
					passThrough = true;  //last point comes before first point, so reverse the cutting path.
				}
			}
			// After the swap, index1 <= index2 and point1 is inserted first. The swapped points
			// are copied as new PointUV objects.
			if (index1 > index2 || passThrough) {
				int trans = index1;
				index1 = index2;
				index2 = trans;
				PointUV pointTrans = new PointUV(point1.u, point1.v);
				point1 = new PointUV(point2.u, point2.v);
				point2 = pointTrans;
			}
			com.fenvovio.jgl.Array newPoints = new Array();
			for (int i=0; i<=index1; i++) {
				newPoints.add(splinePolygon.at(i));
			}
			newPoints.add(point1);		
			// The vertices from index1+1 up to index2 lie between the two inserted points.
			for (int i=index1+1; i<=index2; i++) {
				newPoints.add(splinePolygon.at(i));
			}
			newPoints.add(point2);
			for (int i=index2+1; i<splinePolygon.size(); i++) {
				newPoints.add(splinePolygon.at(i));
			}
			return newPoints;
		}

		/**
		*	Truncates the polygon depending on which part of the polygon
		*	is to be saved.
		*
		*	@param spline	the spline whose polygon is to be truncated.
		*	@param triplet	the triplet that holds the location of the intersection.
		*	@param firstPortion	if the first portion of the spline/polygon is to be saved:
		*							true == 	this portion is saved in a new spline/polygon
		*							false ==	this portion is not saved; 
		*								the back portion of the spline/polygon is kept.		
		*	@return	the truncated polygon.
		*/
		
		public virtual Sequence getTruncatedSplinePolygon(SplineUV spline, IntersectionTriplet triplet, bool firstPortion) {
			Sequence polygon = new Array();
			int numPoints = spline.getMeshPoints().size();
			int currentIndex = triplet.getFirstIndex();
			PointUV intersection = triplet.getIntersection();
			// param is computed but never read.
			double param = currentIndex + triplet.getFirstParameter();
			if (firstPortion) {
				// Keeps vertices 0 to currentIndex, then the intersection. For example, index 1 on
				// 4 points gives v0, v1, X.
				for (int i=0; i<=currentIndex; i++) {
					polygon.add(spline.getMeshPoints().at(i));
				}
				polygon.add(intersection);
			}
			else {
				// Keeps the intersection, then the vertices after currentIndex. For example, index
				// 1 on 4 points gives X, v2, v3.
				polygon.add(intersection);
				for (int i=currentIndex+1; i<=numPoints-1; i++) {
					polygon.add(spline.getMeshPoints().at(i));
				}
			}
			return (Sequence)polygon.MemberwiseClone();
		}

		/**
		*	Gets the source geometry; this is the
		*	time-consuming circle/ellipse/nonuniform spline that is to be trimmed.
		*	@return the geometry to be trimmed.
		*/

		public virtual BlockPrimitive getSource() {
			return this.source;
		}

		/**
		* Returns the polygon index stored for the given intersection point.
		*
		* @param polygon the polygon the index must lie within.
		* @param intersection (PointUV) the intersection point to look up.
		* @return int the index, or -1 if the point is unknown or the index is out of range.
		*/

		private int getIndex(Sequence polygon, PointUV intersection) {
			// Points within 1e-6 count as equal, and the first match wins. An index outside 0 to
			// size-1 gives -1.
			int index = -1;
			for (int i=0; i<this.intersections.size(); i++) {
				Pair pair = (Pair)this.intersections.at(i);
				PointUV point = (PointUV)pair.first;
				if (intersection.distance(point) < .000001) {
					index = ((Integer)this.indexes.at(i)).intValue();
					if (index < 0 || index > (polygon.size() - 1)) {
						return -1;
					}
					break;
				}
			}
			return index;
		}
	}
} //end namespace
