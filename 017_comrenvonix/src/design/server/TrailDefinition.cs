/*
 * Keeps an ordered list of trail segments that describe the path a member moves along. The
 * segments' transforms are concatenated into one overall transform. Visibility combines the
 * trail's own flag with that of its parent holder. addMove merges parallel moves into the last
 * visible translation segment instead of growing the list.
 */
using System;
using System.Runtime.Remoting;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.net.collaboration;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
	public class TrailDefinition : ReplicatableObject, ITrailDefinition
	{
		private DesignMemberExplodedViewInfoHolder parent;
		private bool isVisible;

		/// <summary>
		/// Created lazily by addMove or addSegment, so this field, and so getSegments, stays null
		/// until the first segment arrives.
		/// </summary>
		private Array segmentList = null;

		public TrailDefinition()
		{
			this.isVisible = true;
			this.parent = null;
		}

		public TrailDefinition(DesignMemberExplodedViewInfoHolder parentConfig)
		{
			this.isVisible = true;
			this.parent = parentConfig;
		}

		/// <summary>
		/// Each segment is cloned and pointed at this copy. The copy gets no parent holder. Its
		/// local flag is set from other's effective visibility, which already includes other's
		/// parent.
		/// </summary>
		public TrailDefinition(TrailDefinition other)
		{
			if ((other != null))
			{
				for (int i = 0; i < other.getNumberOfSegments(); i++)
				{
					TrailSegment segment = (TrailSegment)(other.getSegment(i).MemberwiseClone());
					segment.setParent(this);
					this.addSegment(segment);
				}
				this.setVisible(other.getVisible());
			}
		}

		public virtual void addMove(VectorXYZ inputVector)
		{
			if ((segmentList == null))
			{
				segmentList = new Array();
			}
			TrailSegment lastSegment = ((segmentList.size() == 0)) ? null : (TrailSegment)(segmentList.back());
			// Only a visible translation segment at the end of the list can absorb the new move;
			// in every other case a new segment is appended.
			if ((lastSegment is TranslationTrailSegment) && lastSegment.isVisible())
			{
				VectorXYZ lastVector = ((TranslationTrailSegment)lastSegment).getVector();
				if (lastVector.isParallel(inputVector))
				{
					VectorXYZ newVector = lastVector.add(inputVector);
					// Opposite moves cancel. A last vector of (10,0,0) plus (-10,0,0) is a null
					// vector, so the segment is removed; plus (5,0,0) it becomes (15,0,0).
					if (newVector.isNullVector())
					{
						segmentList.remove(lastSegment);
					}
					else
					{
						((TranslationTrailSegment)lastSegment).addTranslation(inputVector);
					}
				}
				else
				{
					segmentList.add(new TranslationTrailSegment(inputVector, this));
				}
			}
			else
			{
				segmentList.add(new TranslationTrailSegment(inputVector, this));
			}
		}

		public virtual void addSegment(TrailSegment newSegment)
		{
			if ((segmentList == null))
			{
				segmentList = new Array();
			}
			if ((newSegment != null))
			{
				segmentList.add(newSegment);
			}
		}

		public override object MemberwiseClone()
		{
			return new TrailDefinition(this);
		}

		public virtual int getNumberOfSegments()
		{
			int returnable;
			if ((segmentList != null))
			{
				returnable = segmentList.size();
			}
			else
			{
				returnable = 0;
			}
			return returnable;
		}

		public virtual IDesignMemberExplodedViewInfoHolder getParent()
		{
			return this.parent;
		}

		public virtual TrailSegment getSegment(int index)
		{
			TrailSegment returnable;
			// An index at or past the end, or a trail with no list, gives null.
			if ((segmentList != null) && (index < segmentList.size()))
			{
				returnable = (TrailSegment)(segmentList.at(index));
			}
			else
			{
				returnable = null;
			}
			return returnable;
		}

		public virtual Sequence getSegments()
		{
			return segmentList;
		}

		public virtual TransformXYZ getTransform()
		{
			TransformXYZ returnable = null;
			if ((segmentList == null))
			{
				returnable = TransformXYZ.IDENTITY_TRANSFORM;
			}
			else
			{
				// Starts from identity, so an empty list also yields identity. Each segment's
				// transform is concatenated after the running result, in list order.
				returnable = TransformXYZ.IDENTITY_TRANSFORM;
				ForwardIterator iter;
				for (iter = segmentList.start(); !iter.atEnd(); )
				{
					TrailSegment segment = (TrailSegment)(iter.nextElement());
					TransformXYZ segTransform = segment.getTransform();
					TransformXYZ[] pair = new TransformXYZ[] {returnable, segTransform};
					returnable = TransformXYZ.newConcatenation(pair);
				}
			}
			return returnable;
		}

		public virtual bool getVisible()
		{
			bool returnable;
			if ((parent != null))
			{
				// The trail is hidden when either it or its parent holder is hidden.
				returnable = isVisible && parent.getVisibility();
			}
			else
			{
				returnable = isVisible;
			}
			return returnable;
		}

		public virtual bool getLocalIsVisible()
		{
			return this.isVisible;
		}

		public virtual void scale(double inputScale)
		{
			if ((segmentList == null))
			{
				return;
			}
			ForwardIterator iter;
			for (iter = segmentList.start(); !iter.atEnd(); )
			{
				TrailSegment segment = (TrailSegment)(iter.nextElement());
				segment.scale(inputScale);
			}
		}

		public virtual void setParent(DesignMemberExplodedViewInfoHolder inputParent)
		{
			parent = inputParent;
		}

		public virtual void setVisible(bool visibility)
		{
			isVisible = visibility;
		}
	}
}
