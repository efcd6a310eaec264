/*
 * Holds a polyline in UV as an ordered list of point holders, each owned by this figure. Points
 * come in two ways: as PointUV values wrapped in new holders (addHead, addTail, addPoints), or as
 * ready-made holders that are re-owned (the Sequence constructor and setPointHolders). Each method
 * that changes the list's length or order then calls resetCachedData. Start, end, centroid and
 * open or closed status are read from the list on every call rather than stored.
 */
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.geometry
{
	public abstract class PolyPointUV : SimpleFigureUV
	{
		/// <summary>
		/// The front element is the start and the back element is the end; every element is cast to
		/// OwnedPointHolderUV when read.
		/// </summary>
		private Array polyPoints;

		protected PolyPointUV()
		{
			polyPoints = new Array();
		}

		/// <summary>
		/// Unlike addPoints(Sequence), this expects holders rather than points, and passes them
		/// through adoptPointHolders.
		/// </summary>
		public PolyPointUV(Sequence points)
		{
			polyPoints = new Array();
			adoptPointHolders(points);
		}

		protected PolyPointUV(PointUV[] points)
		{
			polyPoints = new Array();
			addPoints(points);
		}

		public virtual OwnedPointHolderUV addHead(PointUV newPoint)
		{
			OwnedPointHolderUV ownedPointHolder = new OwnedPointHolderUV(this);
			ownedPointHolder.setPoint(newPoint);
			// Inserting at index 0 shifts all existing points back by one, so index-based reads
			// change after this call.
			polyPoints.insert(0, ownedPointHolder);
			resetCachedData();
			return ownedPointHolder;
		}

		public virtual Sequence addPoints(PointUV[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				OwnedPointHolderUV ownedPointHolder = new OwnedPointHolderUV(this);
				ownedPointHolder.setPoint(points[i]);
				polyPoints.add(ownedPointHolder);
			}

			resetCachedData();
			// Returns the internal list itself, so changes made through the result bypass
			// resetCachedData.
			return polyPoints;
		}

		/// <summary>
		/// Every element must be a PointUV; the cast fails on anything else.
		/// </summary>
		public virtual Sequence addPoints(Sequence newPoints)
		{
			ForwardIterator iterator = newPoints.start();
			while (!iterator.atEnd())
			{
				PointUV pointUV = (PointUV)iterator.nextElement();
				OwnedPointHolderUV ownedPointHolder = new OwnedPointHolderUV(this);
				ownedPointHolder.setPoint(pointUV);
				polyPoints.add(ownedPointHolder);
			}

			resetCachedData();
			return polyPoints;
		}

		public virtual OwnedPointHolderUV addTail(PointUV newPoint)
		{
			OwnedPointHolderUV ownedPointHolder = new OwnedPointHolderUV(this);
			ownedPointHolder.setPoint(newPoint);
			polyPoints.add(ownedPointHolder);
			resetCachedData();
			return ownedPointHolder;
		}

		public override void applyTransform(TransformUV transform)
		{
			com.fenvovio.jgl.ForwardIterator forwardIterator = polyPoints.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.geometry.OwnedPointHolderUV ownedPointHolder = (com.renvonix.geometry.OwnedPointHolderUV)forwardIterator.nextElement();
				ownedPointHolder.setPoint(transform.transform(ownedPointHolder.getPoint()));
			}
		}

		public virtual PointUV[] asPoints()
		{
			PointUV[] pointUV = new PointUV[polyPoints.size()];
			for (int i = 0; i < pointUV.Length; i++)
			{
				OwnedPointHolderUV ownedPointHolder = (OwnedPointHolderUV)polyPoints.at(i);
				pointUV[i] = ownedPointHolder.getPoint();
			}

			return pointUV;
		}

		public virtual int countPoints()
		{
			return polyPoints.size();
		}

		/// <summary>
		/// Plain mean of the stored vertices: (0,0), (4,0), (4,2) gives (8/3, 2/3). A closed figure
		/// counts its repeated start point twice. With no points, both sums are divided by zero,
		/// giving NaN coordinates.
		/// </summary>
		public override PointUV getCentroid()
		{
			double sumU = 0;
			double sumV = 0;
			Sequence points = getPointHolders();
			for (int i = 0; i < points.size(); i++)
			{
				sumU += ((OwnedPointHolderUV)points.at(i)).getPoint().u;
				sumV += ((OwnedPointHolderUV)points.at(i)).getPoint().v;
			}

			double u = sumU / points.size();
			double v = sumV / points.size();
			return new PointUV(u, v);
		}

		public override Sequence getClosedFigures()
		{
			Sequence sequence = new Array();
			// A figure counts as closed when its first and last points are equal; it then appears
			// here and not in getOpenFigures.
			if (getStart().Equals(getEnd()))
			{
				sequence.add(this);
			}

			return sequence;
		}

		public override PointUV getEnd()
		{
			OwnedPointHolderUV ownedPointHolder = (OwnedPointHolderUV)polyPoints.back();
			return ownedPointHolder.getPoint();
		}

		public override IPointHolderUV getEndHolder()
		{
			return (OwnedPointHolderUV)polyPoints.back();
		}

		public override Sequence getOpenFigures()
		{
			Sequence sequence = new Array();
			if (!getStart().Equals(getEnd()))
			{
				sequence.add(this);
			}

			return sequence;
		}

		public virtual PointUV getPoint(int index)
		{
			OwnedPointHolderUV ownedPointHolder = (OwnedPointHolderUV)polyPoints.at(index);
			return ownedPointHolder.getPoint();
		}

		public override Sequence getPointHolders()
		{
			return polyPoints;
		}

		/// <summary>
		/// Unlike getPointHolders, this builds a new list of points, so changing the returned list
		/// leaves this figure's list untouched.
		/// </summary>
		public override Sequence getReferencePoints()
		{
			return new Array(asPoints());
		}

		public override PointUV getStart()
		{
			OwnedPointHolderUV ownedPointHolder = (OwnedPointHolderUV)polyPoints.front();
			return ownedPointHolder.getPoint();
		}

		public override IPointHolderUV getStartHolder()
		{
			return (OwnedPointHolderUV)polyPoints.front();
		}

		/// <summary>
		/// Only an empty figure is degenerate; a single point or several coincident points still
		/// count as valid.
		/// </summary>
		public override bool isDegenerate()
		{
			return 0 == polyPoints.size();
		}

		public virtual void removeTail()
		{
			polyPoints.popBack();
			resetCachedData();
		}

		public override void reverse()
		{
			Reversing.reverse(polyPoints);
			resetCachedData();
		}

		/// <summary>
		/// Clearing first is what satisfies adoptPointHolders' requirement that the list be empty.
		/// </summary>
		public virtual void setPointHolders(Sequence pointHolders)
		{
			polyPoints.clear();
			adoptPointHolders(pointHolders);
			resetCachedData();
		}

		/// <summary>
		/// Fills the empty point list with the holders, each of which must be an
		/// OwnedPointHolderUV, and re-owns them by this figure.
		/// </summary>
		private void adoptPointHolders(Sequence pointHolders)
		{
			Copying.copy(pointHolders, polyPoints);
			ForwardIterator iterator = polyPoints.start();
			while (!iterator.atEnd())
			{
				((OwnedPointHolderUV)iterator.nextElement()).setOwner(this);
			}
		}
	}
}
