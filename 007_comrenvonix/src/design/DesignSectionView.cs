/*
 * Describes a named section view: an offset plane producer, a reversed flag, optional member lists
 * and an active flag. getPlane asks the producer for the current plane, flips it when reversed,
 * and caches it in lastPlane. That cached plane is used when no producer is set, by getPlane,
 * Equals and GetHashCode alike. Equality needs the same name, the same plane and equivalent member
 * lists.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	[Serializable()]
	public class DesignSectionView : com.renvonix.utils.INameHolder, com.renvonix.utils.IRemoteNameProducer
	{
		private Sequence memberList;
		private Sequence hiddenMembers;
		private IOffsetPlaneProducer plane;
		private com.renvonix.geometry.PlaneXYZ lastPlane;
		private bool isReversed;
		private System.String name;
		private bool active;
		
		public DesignSectionView(IOffsetPlaneProducer plane, bool isReversed, System.String name)
            : this(null, plane, isReversed, name)
		{
		}
		
		public DesignSectionView(Sequence memberList, IOffsetPlaneProducer plane, bool isReversed, System.String name)
		{
			hiddenMembers = null;
			lastPlane = null;
			// Defaults are set first and then replaced by the arguments below.
			this.isReversed = false;
			this.name = null;
			active = false;
			this.memberList = memberList;
			this.plane = plane;
			this.isReversed = isReversed;
			this.name = name;
		}
		
		public virtual System.String getName()
		{
			return name;
		}
		
		public virtual void setName(System.String name)
		{
			this.name = name;
		}

		public override bool Equals(System.Object that)
		{
			if (!(that is DesignSectionView))
			{
				return false;
			}
			DesignSectionView other = (DesignSectionView) that;
			// The static String.Equals treats two null names as equal and a single null as
			// unequal.
			if (!System.String.Equals(name, other.getName()))
			{
				return false;
			}
			bool samePlane = false;
			Sequence otherMembers = other.getMemberList();
			// With a producer, the planes match only if the producers are equal and the reversed
			// flags agree. Without one, the cached lastPlane fields are compared directly, without
			// calling getPlane.
			if (plane != null)
			{
				samePlane = plane.Equals(other.plane) && isReversed == other.isReversed;
			}
			else if (lastPlane != null)
			{
				samePlane = lastPlane.Equals(other.lastPlane);
			}
			// When neither a producer nor a cached plane is set, samePlane stays false, so such a
			// view is never equal to anything.
			if (!samePlane)
			{
				return false;
			}
			// Null lists count as equal to each other, and so do two empty lists. A null list and
			// an empty list do not match.
			if (memberList == null && otherMembers == null)
			{
				return true;
			}
			if (memberList == null || otherMembers == null)
			{
				return false;
			}
			if (memberList.size() == 0 && otherMembers.size() == 0)
			{
				return true;
			}
			return memberList.Equals(otherMembers);
		}
		
		public virtual Sequence getMemberList()
		{
			// Returns a shallow MemberwiseClone of the list, or null when there is no list.
			return memberList != null ? (Sequence) memberList.MemberwiseClone() : null;
		}
		
		public virtual com.renvonix.geometry.PlaneXYZ getPlane()
		{
			com.renvonix.geometry.PlaneXYZ currentPlane = null;
			if (plane != null)
			{
				// A null result from the producer leaves the cached plane untouched. In that case
				// the call returns whatever was cached before, which may be null.
				currentPlane = (com.renvonix.geometry.PlaneXYZ)plane.calculateValidGeometry();
			}
			if (currentPlane != null)
			{
				if (isReversed)
				{
					// When reversed, the origin is kept and the normal is negated. Only the result
					// is cached, so lastPlane holds the plane already flipped.
					currentPlane = new com.renvonix.geometry.PlaneXYZ(currentPlane.origin, currentPlane.normal.negate());
				}
				lastPlane = currentPlane;
			}
			return lastPlane;
		}
		
		public override int GetHashCode()
		{
			int hash;
			// This follows the same producer-then-cached-plane order as Equals, and falls back to
			// 0 when neither exists.
			if (plane != null)
			{
				hash = plane.GetHashCode();
			}
			else if (lastPlane != null)
			{
				hash = lastPlane.GetHashCode();
			}
			else
			{
				hash = 0;
			}
			return hash;
		}
		
		public virtual IOffsetPlaneProducer getPlaneProducer()
		{
			return plane;
		}
		
		public virtual com.renvonix.geometry.PlaneXYZ getLastPlane()
		{
			return lastPlane;
		}
		
		public virtual bool getReversed()
		{
			return isReversed;
		}
		
		public virtual void setLastPlane(com.renvonix.geometry.PlaneXYZ lastPlane)
		{
			this.lastPlane = lastPlane;
		}
		
		public virtual void setHiddenMembers(Sequence members)
		{
			hiddenMembers = members;
		}
		
		public virtual Sequence getHiddenMembers()
		{
			// The stored sequence is returned directly, with no copy made, unlike getMemberList.
			return hiddenMembers;
		}
		
		public virtual bool isActive()
		{
			return active;
		}
		
		public virtual void setActive(bool active)
		{
			this.active = active;
		}
		
		public virtual void setPlaneProducer(IOffsetPlaneProducer plane)
		{
			this.plane = plane;
		}
		
		public virtual void setReversed(bool reversed)
		{
			isReversed = reversed;
		}
		
		public virtual void setMembers(Sequence memberList)
		{
			this.memberList = memberList;
		}
	}
}
