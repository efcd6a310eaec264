/*
 * Holds a polyline in XYZ as an ordered list of point holders, from which start, end, indexed
 * points, transforms and open or closed status are derived. Points added one at a time are wrapped
 * in new holders, while the sequence constructor also accepts holders as they are. Mutating
 * methods then call resetCachedData. Subclasses must supply getCentroid.
 */
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.geometry
{
	public abstract class PolyPointXYZ : PathXYZ
	{
		private Array polyPoints;

		protected PolyPointXYZ()
		{
			polyPoints = new Array();
		}

		/// <summary>
		/// Elements may be PointXYZ, which is wrapped in a new holder, or IPointHolderXYZ, which is
		/// added unchanged and so stays shared with the caller. Any other element is skipped
		/// without error.
		/// </summary>
		protected PolyPointXYZ(Sequence polyPoints)
		{
			this.polyPoints = new Array();
			ForwardIterator iterator = polyPoints.start();
			while (iterator.hasMoreElements())
			{
				object element = iterator.nextElement();
				if (element is PointXYZ)
				{
					// Unlike the UV version, these holders are created without an owner.
					IPointHolderXYZ ownedPointHolderXYZ = new OwnedPointHolderXYZ();
					ownedPointHolderXYZ.setPoint((PointXYZ)element);
					this.polyPoints.add(ownedPointHolderXYZ);
				}

				if (element is IPointHolderXYZ)
				{
					this.polyPoints.add(element);
				}
			}
		}

		public abstract override PointXYZ getCentroid();

		public virtual IPointHolderXYZ addHead(PointXYZ newPoint)
		{
			IPointHolderXYZ pointHolderXYZ = new OwnedPointHolderXYZ();
			pointHolderXYZ.setPoint(newPoint);
			polyPoints.insert(0, pointHolderXYZ);
			resetCachedData();
			return pointHolderXYZ;
		}

		public virtual IPointHolderXYZ addTail(PointXYZ newPoint)
		{
			IPointHolderXYZ pointHolderXYZ = new OwnedPointHolderXYZ();
			pointHolderXYZ.setPoint(newPoint);
			polyPoints.add(pointHolderXYZ);
			resetCachedData();
			return pointHolderXYZ;
		}

		public override void applyTransform(TransformXYZ transform)
		{
			java.util.Enumeration enumeration = polyPoints.elements();
			while (enumeration.hasMoreElements())
			{
				IPointHolderXYZ pointHolderXYZ = (IPointHolderXYZ)enumeration.nextElement();
				pointHolderXYZ.setPoint(transform.transform(pointHolderXYZ.getPoint()));
			}

			// Runs after every point has moved, so cached values are rebuilt from the transformed
			// points.
			resetCachedData();
		}

		public virtual PointXYZ[] asPoints()
		{
			PointXYZ[] pointArray = new PointXYZ[polyPoints.size()];
			for (int i = 0; i < pointArray.Length; i++)
			{
				pointArray[i] = ((IPointHolderXYZ)polyPoints.at(i)).getPoint();
			}

			return pointArray;
		}

		public virtual int countPoints()
		{
			return polyPoints.size();
		}

		/// <summary>
		/// Closed means the first and last points are equal; getOpenFigures returns the exact
		/// complement.
		/// </summary>
		public override Sequence getClosedFigures()
		{
			Sequence sequence = new Array();
			if (getStart().Equals(getEnd()))
			{
				sequence.add(this);
			}

			return sequence;
		}

		public override PointXYZ getEnd()
		{
			IPointHolderXYZ pointHolderXYZ = (IPointHolderXYZ)polyPoints.back();
			// A null back element yields a null end rather than an exception.
			return pointHolderXYZ != null ? pointHolderXYZ.getPoint() : null;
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

		public virtual PointXYZ getPoint(int index)
		{
			IPointHolderXYZ pointHolderXYZ = (IPointHolderXYZ)polyPoints.at(index);
			return pointHolderXYZ != null ? pointHolderXYZ.getPoint() : null;
		}

		public virtual Sequence getPoints()
		{
			// A fresh list of the current points, detached from the holder list.
			return new Array(asPoints());
		}

		public override PointXYZ getStart()
		{
			IPointHolderXYZ pointHolderXYZ = (IPointHolderXYZ)polyPoints.front();
			return pointHolderXYZ != null ? pointHolderXYZ.getPoint() : null;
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
	}
}
