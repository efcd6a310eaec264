/*
 * Resolves a design member that sits inside nested sub-assemblies, identified by a path of
 * inclusion GUIDs that starts in the owner's assembly. Most methods walk that path step by step:
 * they look up each GUID with findInclusion in the current assembly, then move into that
 * inclusion's included design. Transform, fixed state and reference set come from the resolved
 * inclusion, or fall back to identity, false or null when there is none. getInclusionLocal caches
 * the first inclusion of the path into the base field, which later calls reuse.
 */
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.utils;

namespace com.renvonix.design.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignSubAssemblyMember;")]
	public class DesignSubAssemblyMember : Member, IDesignSubAssemblyMember
	{
		public DesignSubAssemblyMember() : base(null, new DList(), null)
		{
		}

		public DesignSubAssemblyMember(DesignInclusion inclusion) : base(inclusion, new DList(), null)
		{
		}

		public DesignSubAssemblyMember(DesignInclusion inclusion, Sequence guidPath) : base(inclusion, guidPath, null)
		{
		}

		public DesignSubAssemblyMember(DesignInclusion inclusion, Sequence guidPath, Guid guid) : base(inclusion, guidPath, guid)
		{
		}

		public DesignSubAssemblyMember(Sequence guidPath) : base(guidPath)
		{
		}

		public virtual IDesignAssembly getAssembly()
		{
			return getAssemblyLocal(null);
		}

		public virtual IDesignAssembly getAssembly(Sequence configurationNameHolder)
		{
			return getAssemblyLocal(configurationNameHolder);
		}

		public override DesignInclusion getInclusionLocal()
		{
			// An inclusion that is already set wins; otherwise the first GUID of the path is
			// looked up in the owner's assembly, and the result is cached in base.inclusion.
			if (base.inclusion != null)
			{
				return base.inclusion;
			}
			else if (getPath() != null && getPath().size() > 0)
			{
				IDesignAssembly assembly = (IDesignAssembly)this.getOwner().getOwnedDesign();
				DesignInclusion inclusion = (DesignInclusion)assembly.findInclusion((Guid)getPath().front());
				base.inclusion = inclusion;
			}
			// Reached with no inclusion when the path is null or empty, or when its first GUID is
			// not found in the owner's assembly.
			ErrorHandling.assert(base.inclusion != null, "---------member with no inclusion: " + System.Convert.ToString(!(this is System.ValueType) ? System.Convert.ToInt32(this.GetHashCode()) : System.Convert.ToInt32(this.ToString().GetHashCode())));
			return base.inclusion;
		}

		public override TransformXYZ getTransform()
		{
			// The inclusion's unit transform is concatenated with the transform carried along the
			// rest of the path.
			return getInclusion() != null ? TransformXYZ.newConcatenation(new TransformXYZ[] { inclusion.getUnitTransform(), getInclusionTransform() }) : TransformXYZ.IDENTITY_TRANSFORM;
		}

		public virtual TransformXYZ getInclusionTransform()
		{
			Sequence path = getPath();
			if (path != null && path.size() > 0)
			{
				DesignInclusion incl = getInclusionLocal();
				// The first GUID names incl itself, so only the remaining steps go on to
				// incl.getTransform.
				path.popFront();
				return incl.getTransform(path);
			}
			else
			{
				return inclusion.getTransform();
			}
		}

		public override TransformXYZ getUnitTransform()
		{
			return getInclusion() == null ? TransformXYZ.IDENTITY_TRANSFORM : getInclusion().getUnitTransform();
		}

		public virtual bool isFixed()
		{
			return (getInclusion() != null && getInclusion().isFixed());
		}

		public override IReferenceSetXYZ getReferenceSet()
		{
			return (getInclusion() == null ? null : getInclusion().getReferenceSet());
		}

		public virtual Sequence getRelatedDesignMembers()
		{
			if (getInclusion() == null)
			{
				return new Array();
			}
			else
			{
				IDesignAssembly assembly = (IDesignAssembly)this.getOwner().getOwnedDesign();
				Sequence inclusions = new SList();
				Sequence path = getPath();
				// pushFront reverses the order: for a path [A, B], inclusions ends up as [B, A],
				// innermost first.
				while (!path.isEmpty())
				{
					Guid g = (Guid)path.popFront();
					IDesignInclusion incl = assembly.findInclusion(g);
					if (incl != null)
					{
						inclusions.pushFront(incl);
						assembly = (IDesignAssembly)incl.getIncludedDesign();
					}
					else
					{
						// An unresolved GUID anywhere on the path means no related members at all.
						return new Array();
					}
				}
				if (inclusions.isEmpty())
				{
					return new Array();
				}
				IDesignInclusion topLevel = (IDesignInclusion)inclusions.popFront();
				Sequence topLevelMembers = topLevel.getMembers();
				// Members of the innermost inclusion are lifted one level outward per inclusion
				// through getMemberFromSubMember; members with no counterpart at a level come back
				// null and are dropped.
				while (!inclusions.isEmpty())
				{
					topLevel = (IDesignInclusion)inclusions.popFront();
					Sequence newTopLevelMembers = new Array();
					while (!topLevelMembers.isEmpty())
					{
						IDesignMember toAdd = topLevel.getMemberFromSubMember((IDesignMember)topLevelMembers.popFront());
						if (toAdd != null)
						{
							newTopLevelMembers.pushBack(toAdd);
						}
					}
					topLevelMembers = newTopLevelMembers;
				}
				return topLevelMembers;
			}
		}

		public virtual void setOwner(DesignWorkspace owner)
		{
			setWorkspace(owner);
		}

		private IDesignAssembly getAssemblyLocal(Sequence configurationNameHolder)
		{
			if (getInclusion() == null)
			{
				return null;
			}
			else
			{
				IDesignAssembly des = (IDesignAssembly)this.getOwner().getOwnedDesign();
				IDesignInclusion incl = null;
				Sequence path = getPath();
				while (!path.isEmpty())
				{
					Guid g = (Guid)path.popFront();
					incl = des.findInclusion(g);
					if (incl == null)
					{
						return null;
					}
					des = (IDesignAssembly)incl.getIncludedDesign();
				}
				// Only the configuration ID of the last inclusion on the path is reported; with an
				// empty path incl stays null, nothing is added and the owner's own design is
				// returned.
				if (configurationNameHolder != null && incl != null)
				{
					configurationNameHolder.add(incl.getDesignConfigurationId());
				}
				return des;
			}
		}

		public override bool getMemberConfigurationIsAvailable(java.lang.Integer owningAssemblyConfigID)
		{
			return this.getMemberConfigurationIsAvailable(owningAssemblyConfigID, false);
		}

		public override bool getMemberConfigurationIsAvailable(java.lang.Integer owningAssemblyConfigID, bool checkForSuppressed)
		{
			if (getInclusion() == null)
			{
				return false;
			}
			else
			{
				IDesignAssembly des = (IDesignAssembly)this.getOwner().getOwnedDesign();
				IDesignInclusion incl = null;
				Sequence path = getPath();
				while (!path.isEmpty())
				{
					Guid g = (Guid)path.popFront();
					incl = des.findInclusion(g);
					if (incl == null)
					{
						return false;
					}
					// The suppression check runs only when asked for, and before the configuration
					// check.
					if (checkForSuppressed && incl.isSuppressed(owningAssemblyConfigID))
					{
						return false;
					}
					if (!incl.isDesignConfigurationAvailable(owningAssemblyConfigID))
					{
						return false;
					}
					else
					{
						// Each step maps the ID into the included design's configuration, so the
						// next inclusion is checked against the configuration of the design that
						// contains it.
						owningAssemblyConfigID = incl.getDesignConfigurationId(owningAssemblyConfigID);
					}
					des = (IDesignAssembly)incl.getIncludedDesign();
				}
				return true;
			}
		}
	}
}
