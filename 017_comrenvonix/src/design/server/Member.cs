/*
 * Abstract design member that records the inclusion it belongs to, a path held in its own list,
 * and a guid. The workspace given to the base is taken from the inclusion, and setInclusion keeps
 * the workspace in step whenever the inclusion changes. terminate drops the inclusion before the
 * base cleanup runs. Subclasses supply the transform, the reference set and the
 * configuration-availability checks.
 */
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.os;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.drawing;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.design;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
namespace com.renvonix.design.server
{
	
	[JavaInterfaces("1;com/renvonix/design/IMember;")]
	public abstract class Member:DesignComponent, IMember
	{
		/// <summary>
		/// A null inclusion gives the base a null workspace instead of dereferencing it.
		/// </summary>
		public Member(DesignInclusion inclusion, Sequence path, Guid guid):base(inclusion == null ? null : inclusion.getWorkspace())
		{
			this.path = new DList();
			this.inclusion = inclusion;
			// The caller's elements are copied into the member's own DList rather than keeping the
			// caller's sequence.
			Copying.copy(path, this.path);
			// A null guid argument means a fresh guid is generated here.
			this.guid = guid == null?OSAdapter.getSingleton().createNewGuid():guid;
		}
		
		public Member(Sequence path):base(null)
		{
			this.path = new DList();
			Copying.copy(path, this.path);
			guid = OSAdapter.getSingleton().createNewGuid();
		}
		public virtual IDesignInclusion getInclusion()
		{
			return getInclusionLocal();
		}
		public virtual Guid getGuid()
		{
			return guid;
		}
		public virtual Sequence getPath()
		{
			return (Sequence) path.MemberwiseClone();
		}
		public virtual TransformXYZ getUnitTransform()
		{
			return getInclusion() == null?TransformXYZ.IDENTITY_TRANSFORM:inclusion.getUnitTransform();
		}
		public virtual DesignInclusion getInclusionLocal()
		{
			return inclusion;
		}
		public virtual void  setInclusion(DesignInclusion inclusion)
		{
			this.inclusion = inclusion;
			// The workspace follows the inclusion, so clearing the inclusion also clears the
			// workspace.
			this.setWorkspace(getInclusion() == null?null:inclusion.getWorkspace());
		}
		public virtual void  setPath(Sequence path)
		{
			// Clearing first makes the new path replace the old one rather than extend it.
			this.path.clear();
			Copying.copy(path, this.path);
		}
		public override void  terminate()
		{
			inclusion = null;
			base.terminate();
		}
		public abstract TransformXYZ getTransform();
		public abstract IReferenceSetXYZ getReferenceSet();
		public abstract bool getMemberConfigurationIsAvailable(java.lang.Integer owningAssemblyConfigID);
		public abstract bool getMemberConfigurationIsAvailable(java.lang.Integer owningAssemblyConfigID, bool checkForSuppress);
		
		[JavaFlags(4)]
		public Sequence path;
		[JavaFlags(4)]
		public DesignInclusion inclusion;
		[JavaFlags(4)]
		public Guid guid = null;
	}
}
