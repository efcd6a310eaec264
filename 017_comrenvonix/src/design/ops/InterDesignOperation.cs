/*
 * An abstract mating operation between designs that keeps an inclusion for each of its two targets
 * and the guid of a dependent slave. Starting from the first target's associated plane, it walks
 * the chain of slaves and masters upward to record an outermost-first path of master guids and a
 * dependant guid. findRemote later follows that path down through the workspace's assembly masters
 * to find the remote again. getInclusionGuidPathToSlaveDesign turns the path into inclusion guids,
 * and getDependentTransform concatenates transforms along the same chain. Subclasses supply the
 * constraints and reference figures, and cleanup removes figures before constraints.
 */
using System;
using System.Runtime.CompilerServices;
namespace com.renvonix.design.ops{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IInterDesignOperation;")]
	public abstract class InterDesignOperation : DesignMateOperation, IInterDesignOperation
	{		
		/// <summary>
		/// getType returns this value whatever type code was passed to the constructor.
		/// </summary>
		public  static int INTERDESIGNTYPE = com.renvonix.design.IRenvonixMatingsConstants.INTERDESIGN;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.fenvovio.jgl.Sequence allFigures = null;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.renvonix.utils.Guid dependantSlaveGuid = null;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.renvonix.utils.Guid dependantGuid = null;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.renvonix.design.server.DesignInclusion firstTargetInclusion = null;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.renvonix.design.server.DesignInclusion secondTargetInclusion = null;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.fenvovio.jgl.Sequence masterGuidPathToDependent = null;
		/// <summary>
		/// Implemented by subclasses; may throw ConstraintException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract com.fenvovio.jgl.Sequence newConstraints();
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract com.fenvovio.jgl.Sequence newReferenceFigures();
		/// <summary>
		/// The first target is marked as remote, and the inclusions and slave guid given here are
		/// stored for later path lookups.
		/// </summary>
		public InterDesignOperation(com.renvonix.design.server.DesignWorkspace workspace, int type, com.renvonix.design.ops.OperationTargetProxy firstTarget, com.renvonix.design.ops.OperationTargetProxy secondTarget, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis, com.renvonix.design.server.DesignInclusion firstInclusion, com.renvonix.design.server.DesignInclusion secondInclusion, com.renvonix.utils.Guid originalSlaveGuid):base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis)
		{
			this.allFigures = new com.fenvovio.jgl.Array();
			this.firstTargetInclusion = null;
			this.secondTargetInclusion = null;
			this.masterGuidPathToDependent = null;
			this.allFigures = new com.fenvovio.jgl.Array();
			this.firstTargetInclusion = firstInclusion;
			this.secondTargetInclusion = secondInclusion;
			this.dependantSlaveGuid = originalSlaveGuid;
			firstTarget.setTargetRemote(true);
		}
		/// <summary>
		/// Each side uses its local member when there is one and falls back to its stored
		/// inclusion; a side with neither is skipped. The workspace's owned design is cast to an
		/// assembly.
		/// </summary>
		public virtual void  fixTransformErrors()
		{
			com.renvonix.design.server.DesignAssembly asm = (com.renvonix.design.server.DesignAssembly) getWorkspace().getOwnedDesignLocal();
			com.renvonix.design.server.DesignMember firstMember = (com.renvonix.design.server.DesignMember) getFirstMemberLocal();
			com.renvonix.design.server.DesignMember secondMember = (com.renvonix.design.server.DesignMember) getSecondMemberLocal();
			if (firstMember != null)
			{
				asm.fixTransformErrors(firstMember);
			}
			else if (this.firstTargetInclusion != null)
			{
				asm.fixTransformErrors(this.firstTargetInclusion);
			}
			if (secondMember != null)
			{
				asm.fixTransformErrors(secondMember);
			}
			else if (this.secondTargetInclusion != null)
			{
				asm.fixTransformErrors(this.secondTargetInclusion);
			}
		}
		public virtual com.renvonix.utils.Guid getDependantGuid()
		{
			return this.dependantGuid;
		}
		public virtual com.renvonix.utils.Guid getDependantSlaveGuid()
		{
			return this.dependantSlaveGuid;
		}
		public virtual com.renvonix.design.server.DesignInclusion getFirstInclusion()
		{
			return this.firstTargetInclusion;
		}
		/// <summary>
		/// Rebuilds the master path, then descends from the mating's assembly one popped guid at a
		/// time, recording inclusion guids. Example: path [A,B], where master A's inclusion I1
		/// includes assembly X and X's master B has inclusion I2, gives [I1,I2]. Returns an empty
		/// sequence when there is no path or no local mating.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getInclusionGuidPathToSlaveDesign()
		{
			com.renvonix.design.ops.InterDesignOperation self = this;
			com.fenvovio.jgl.Sequence diskPath = new com.fenvovio.jgl.Array();
			findMasterGuidPathToDependent();
			if (this.masterGuidPathToDependent == null)
			{
				return diskPath;
			}
			// popFront below works on this clone, not on the field's own sequence object.
			com.fenvovio.jgl.Sequence path = (com.fenvovio.jgl.Sequence) this.masterGuidPathToDependent.MemberwiseClone();
			if (getMatingLocal() == null)
			{
				return diskPath;
			}
			IDesignAssembly topDesign = this.getMating().getAssembly();
			com.fenvovio.jgl.Sequence allMasters;
			com.renvonix.utils.Guid topMasterGuid;
			while (!path.isEmpty() && topDesign != null)
			{
				allMasters = topDesign.getAllMasters();
				topMasterGuid = (com.renvonix.utils.Guid) path.popFront();
				IDesignInclusion inclusion = self.getInclusionForMaster(topDesign, topMasterGuid);
				// Cleared so the loop stops unless the matched inclusion leads into another
				// assembly.
				topDesign = null;
				if (inclusion != null)
				{
					com.renvonix.utils.Guid incGuid = inclusion.getGuid();
					if (incGuid != null)
					{
						diskPath.add(incGuid);
					}
					IDesign includedDesign = inclusion.getIncludedDesign();
					if (includedDesign is IDesignAssembly)
					{
						topDesign = (IDesignAssembly) includedDesign;
					}
				}
			}
			return diskPath;
		}
		public virtual com.fenvovio.jgl.Sequence getMasterGuidPathToDependent()
		{
			return this.masterGuidPathToDependent;
		}
		public virtual com.renvonix.design.server.DesignInclusion getSecondInclusion()
		{
			return this.secondTargetInclusion;
		}
		/// <summary>
		/// Reads the first mate target as an associated plane and returns the first proxy from its
		/// geometry producer whose target is a slave with the stored slave guid. Returns null when
		/// the plane, the producer or a match is missing.
		/// </summary>
		public virtual com.renvonix.design.ops.OperationTargetProxy getStartProxyFromRemote()
		{
			com.renvonix.design.server.DesignAssociatedPlane plane = (com.renvonix.design.server.DesignAssociatedPlane) getFirstMateTarget().getProxiedTarget();
			if (plane == null)
			{
				return null;
			}
			com.renvonix.design.server.ReferenceGeometryProducer producer = (com.renvonix.design.server.ReferenceGeometryProducer) plane.getGeometryProducer();
			if (producer == null)
			{
				return null;
			}
			com.fenvovio.jgl.Sequence proxyList = producer.getAllProxies();
			com.fenvovio.jgl.ForwardIterator en = proxyList.start();
			com.renvonix.design.ops.OperationTargetProxy proxy = null;
			while (!en.atEnd())
			{
				proxy = (com.renvonix.design.ops.OperationTargetProxy) en.nextElement();
				if (proxy.getProxiedTarget() is com.renvonix.design.server.DesignSlave)
				{
					if (((com.renvonix.design.server.DesignSlave) proxy.getProxiedTarget()).getGuid().Equals( getDependantSlaveGuid()))
					{
						return proxy;
					}
				}
			}
			return null;
		}
		public override int getType()
		{
			return com.renvonix.design.ops.InterDesignOperation.INTERDESIGNTYPE;
		}
		/// <summary>
		/// The operation is reset, with the position flag passed on, before the base removal runs.
		/// </summary>
		public override com.renvonix.utils.Restorer removeFromDesign(bool resetToOldPosition)
		{
			reset(true, resetToOldPosition);
			return base.removeFromDesign();
		}
		
		/// <summary>
		/// Synchronized on the instance. For each side, a figure is removed from that side's
		/// inclusion reference set if an inclusion is stored, unfixed if the target has no local
		/// member, and otherwise removed from the member's reference set. The list is emptied
		/// afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  removeFigures()
		{
			com.renvonix.design.server.DesignMember member = null;
			com.renvonix.constraint.IReferenceFigureXYZ figure = null;
			com.fenvovio.jgl.ForwardIterator figEnum = this.allFigures.start();
			while (!figEnum.atEnd())
			{
				figure = (com.renvonix.constraint.IReferenceFigureXYZ) figEnum.nextElement();
				member = getFirstMateTarget().getMemberLocal();
				if (figure != null)
				{
					if (this.firstTargetInclusion != null)
					{
						this.firstTargetInclusion.getReferenceSet().remove(figure);
					}
					else if (member == null)
					{
						figure.unfix();
					}
					else
					{
						member.getReferenceSet().remove(figure);
					}
					figure = null;
				}
				figure = (com.renvonix.constraint.IReferenceFigureXYZ) figEnum.nextElement();
				member = getSecondMateTarget().getMemberLocal();
				if (figure != null)
				{
					if (this.secondTargetInclusion != null)
					{
						this.secondTargetInclusion.getReferenceSet().remove(figure);
					}
					else if (member == null)
					{
						figure.unfix();
					}
					else
					{
						member.getReferenceSet().remove(figure);
					}
					figure = null;
				}
			}
			this.allFigures.clear();
		}
		public virtual void setMasterGuidPathToDependent(com.fenvovio.jgl.Sequence newPath)
		{
			this.masterGuidPathToDependent = newPath;
		}
		public virtual void setDependantGuid(com.renvonix.utils.Guid newGuid)
		{
			this.dependantGuid = newGuid;
		}
		public override void  terminate()
		{
			base.terminate();
		}
		/// <summary>
		/// True when the argument equals either stored inclusion; otherwise the base class decides.
		/// </summary>
		public override bool usesInclusion(com.renvonix.design.server.DesignInclusion inclusion)
		{
			if (this.firstTargetInclusion != null)
			{
				if (this.firstTargetInclusion.Equals( inclusion))
				{
					return true;
				}
			}
			if (this.secondTargetInclusion != null)
			{
				if (this.secondTargetInclusion.Equals( inclusion))
				{
					return true;
				}
			}
			return base.usesInclusion(inclusion);
		}
		/// <summary>
		/// Climbs from the start slave through its masters, pushing each master guid to the front.
		/// Example: slave S0 → master M1 whose target slave S1 is in another version → master M2
		/// whose target S2's owner matches the workspace's current version gives [M2,M1]. The walk
		/// also stops when a master's target is not a slave. Leaves both fields untouched when
		/// there is no start proxy.
		/// </summary>
		public virtual void  findMasterGuidPathToDependent()
		{
			com.renvonix.design.ops.OperationTargetProxy proxy = getStartProxyFromRemote();
			if (proxy == null)
			{
				return ;
			}
			com.fenvovio.jgl.Sequence diskPath = new com.fenvovio.jgl.Array();
			com.renvonix.design.server.IDesignSlave slave = (com.renvonix.design.server.IDesignSlave) proxy.getProxiedTarget();
			IDesign currentDesign = slave.getOwner().getOwnedDesign();
			com.renvonix.design.server.DesignWorkspace workspace = this.getWorkspace();
			bool done = false;
			while (!done)
			{
				com.renvonix.design.server.IDesignMaster master = slave.getMaster();
				diskPath.pushFront( master.getGuid());
				object target = master.getProxy().getProxiedTarget();
				if (target is com.renvonix.design.server.IDesignSlave)
				{
					slave = (com.renvonix.design.server.IDesignSlave) target;
					if (slave.getOwner().getCurrentVersion().Equals(workspace.getCurrentVersion()))
					{
						done = true;
					}
				}
				else
				{
					done = true;
				}
			}
			// The dependant guid is resolved in the design that owns the starting slave, not in
			// the design at the top of the path.
			com.renvonix.utils.Guid dependantGuid = currentDesign.findGuidForRemote((com.renvonix.net.IRemote) getFirstTarget());
			this.setMasterGuidPathToDependent(diskPath);
			this.setDependantGuid(dependantGuid);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  cleanup()
		{
			// Figures are removed before constraints.
			removeFigures();
			removeConstraints();
		}
		/// <summary>
		/// Starting at the workspace's owned design, each guid in the path selects a master by
		/// guid, and the walk descends into that master's included design. Returns null when there
		/// is no path or when any guid has no matching master. With an empty path, the lookup runs
		/// in the workspace's own design.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.net.IRemote findRemote()
		{
			if (this.masterGuidPathToDependent != null)
			{
				com.fenvovio.jgl.Sequence diskPath = this.masterGuidPathToDependent;
				IDesign design = getWorkspace().getOwnedDesign();
				com.fenvovio.jgl.Sequence allMasters = ((IDesignAssembly) design).getAllMasters();
				com.renvonix.design.server.IDesignMaster master = null;
				IDesignInclusion inclusion = null;
				com.renvonix.utils.Guid masterGuid = null;
				com.fenvovio.jgl.ForwardIterator pathEnum = diskPath.start();
				while (!pathEnum.atEnd())
				{
					masterGuid = (com.renvonix.utils.Guid) pathEnum.nextElement();
					inclusion = null;
					com.fenvovio.jgl.ForwardIterator e = allMasters.start();
					while (!e.atEnd())
					{
						master = (com.renvonix.design.server.IDesignMaster) e.nextElement();
						if (master.getGuid().Equals( masterGuid))
						{
							inclusion = master.getInclusion();
							break;
						}
					}
					if (inclusion == null)
					{
						return null;
					}
					design = inclusion.getIncludedDesign();
					if (design is IDesignAssembly)
					{
						// The list of masters is replaced only when the included design is an
						// assembly.
						allMasters = ((IDesignAssembly) design).getAllMasters();
					}
				}
				if (design != null)
				{
					return design.findInGuidTable(this.dependantGuid);
				}
			}
			return null;
		}
		/// <summary>
		/// Follows the same walk as findMasterGuidPathToDependent. Each step concatenates the
		/// accumulated transform, the inclusion's unit transform and the master's inclusion
		/// transform, in that order. Any exception is logged, and the transform built so far is
		/// returned, which is identity if nothing was concatenated.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.geometry.TransformXYZ getDependentTransform()
		{
			com.renvonix.geometry.TransformXYZ transform = new com.renvonix.geometry.TransformXYZ();
			transform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			try
			{
				com.renvonix.design.ops.OperationTargetProxy proxy = getStartProxyFromRemote();
				com.renvonix.design.server.IDesignSlave slave = (com.renvonix.design.server.IDesignSlave) proxy.getProxiedTarget();
				com.renvonix.design.server.DesignWorkspace workspace = getWorkspace();
				bool done = false;
				while (!done)
				{
					com.renvonix.design.server.IDesignMaster master = slave.getMaster();
					transform = com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[] { transform, master.getInclusion().getUnitTransform(), master.getInclusionTransform() });
					object target = master.getProxy().getProxiedTarget();
					if (target is com.renvonix.design.server.IDesignSlave)
					{
						slave = (com.renvonix.design.server.IDesignSlave) target;
						if (slave.getOwner().getCurrentVersion().Equals(workspace.getCurrentVersion()))
						{
							done = true;
						}
					}
					else
					{
						done = true;
					}
				}
			}
			catch (System.Exception __e)
			{
				java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
				{
					
					com.renvonix.utils.ApplicationContext.logException(e);
				}
			}
			return transform;
		}
		/// <summary>
		/// Returns null for a single constraint pair; subclasses provide constraint sequences
		/// through newConstraints.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.constraint.server.ConstraintPairXYZ newConstraint()
		{
			return null;
		}
		/// <summary>
		/// Linear scan of the assembly's masters; returns the inclusion of the first master with an
		/// equal guid, or null when none matches.
		/// </summary>
		private IDesignInclusion getInclusionForMaster(IDesignAssembly assembly, com.renvonix.utils.Guid masterGuid)
		{
			IDesignInclusion inclusion = null;
			com.renvonix.design.server.IDesignMaster master = null;
			com.fenvovio.jgl.Sequence allMasters = assembly.getAllMasters();
			com.fenvovio.jgl.ForwardIterator mastersEnum = allMasters.start();
			while (!mastersEnum.atEnd())
			{
				master = (com.renvonix.design.server.IDesignMaster) mastersEnum.nextElement();
				if (master.getGuid().Equals( masterGuid))
				{
					inclusion = master.getInclusion();
					return inclusion;
				}
			}
			return null;
		}
	}
}
