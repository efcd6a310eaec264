/*
 * Base class for operations that associate a derived geometry with its sources. It holds the owner
 * geometry, whose proxy becomes the first mate target. Subclasses add second targets, build their
 * reference figures and supply a constraint list in matching order. execute drives a fixed
 * sequence: refresh the owner, validate the targets, make the first figure and then the second-set
 * figures, build the constraints, and pair them position by position. A failure is recorded on the
 * mating instead of being thrown. getTargetProxies hides the owner from the inherited proxy list.
 */
using System.Runtime;
using com.ms.vjsharp.cor;
using com.renvonix.design;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.server;
using com.renvonix.parametrics;
using com.fenvovio.jgl;

namespace com.renvonix.design.ops
{
	/// <summary>
	/// This operation constrains two geometry object to be identical (i.e. overlapping
	/// each other).
	/// <para>
	/// Differs from "mating" in that in "associating" part geometry to assembly geometry,
	/// both the part geometry and assembly geometry are moving (together) to be
	/// constrained to one another.
	/// </para>
	/// </summary>
    [JavaInterfaces("1;com/renvonix/design/IAssociateMateOperation;")]
	public abstract class AssociateMateOperation
        : MateOperation, IAssociateMateOperation
	{
		/// <summary>
		/// The owner geometry being positioned; getAssociatedGeometry returns it, and subclasses
		/// cast it to the specific associated plane, axis or point type.
		/// </summary>
		[JavaFlags(4)]
		public IDesignAssociatedGeometry ownerGeometry;

		public AssociateMateOperation(OperationTargetProxy ownerProxy, DesignWorkspace workSpace)
            : base(workSpace)
		{
			ownerGeometry = (IDesignAssociatedGeometry)ownerProxy.getProxiedTarget();
			first = new MateOperation.MateTarget(this, this, ownerProxy);
		}

		/// <summary>
		/// This constructor leaves first unassigned, so a subclass using it must set first itself,
		/// as AssociateOffsetPlaneOperation does.
		/// </summary>
		public AssociateMateOperation(IDesignAssociatedGeometry ownerGeometry, DesignWorkspace workspace)
            : base(workspace)
		{
			this.ownerGeometry = ownerGeometry;
		}

		/// <summary>
		/// The returned list must line up with getSecondSetReferenceFigures by position, because
		/// execute applies the i-th constraint to the i-th figure.
		/// </summary>
		[JavaFlags(1028)]
		public abstract Sequence newConstraints();

		public override void execute(Mating mating, bool evaluate)
		{
			hasExecuteErrors = false;
			bool evalFlag = false;
			wasExecutedFlag = true;
			setMating(mating);
			// Constraints are built only once; a later execute with constraints already present
			// skips construction and, when evaluate is true, only checks status.
			if (constraints.size() == 0)
			{
				try
				{
					updateOwnerGeometry();
					// The flags and applied state are cleared before any work, so cleanup after a
					// failure only touches figures this run actually created.
					firstFigureCreated = false;
					secondFigureCreated = false;
					constraintApplied = false;
					first.checkValidMember();
					getSecond().checkValidMember();
					IReferenceFigureXYZ refFig1 = getFirstReferenceFigure();
					// This is set as soon as the first figure exists, so a failure while building
					// the second set still leads to its removal.
					firstFigureCreated = true;
					Sequence targetFigures = getSecondSetReferenceFigures();
					Sequence targets = getSecondTargetSet();
					secondFigureCreated = true;
					constraints = newConstraints();
					ForwardIterator constraintIter = constraints.start();
					ForwardIterator figIter = targetFigures.start();
					ForwardIterator secTargetIter = targets.start();
					// The loop stops at the shortest of the three sequences. For example, with two
					// targets, one figure and one constraint it runs once, and the face target is
					// left unpaired.
					while (!constraintIter.atEnd() && !figIter.atEnd() && !secTargetIter.atEnd())
					{
						ConstraintPairXYZ mateConstraint = (ConstraintPairXYZ)constraintIter.nextElement();
						MateOperation.MateTarget targ = (MateOperation.MateTarget)secTargetIter.nextElement();
						IReferenceFigureXYZ refFig2 = (IReferenceFigureXYZ)figIter.nextElement();
						// Half-spaces are copied from the targets onto each constraint before
						// constrain is called, so values set in a subclass constructor take effect
						// here.
						mateConstraint.setFirstHalfspace(first.getHalfspace());
						mateConstraint.setSecondHalfspace(targ.getHalfspace());
						mateConstraint.constrain(refFig1, refFig2);
					}
					constraintApplied = true;
					if (evaluate)
					{
						DesignAssembly designAssembly = mating.getAssemblyLocal();
						designAssembly.evaluateConstraintContext();
						evalFlag = true;
					}
				}
				catch (System.Exception ee)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ee);
					hasExecuteErrors = true;
					// The error path chooses reset when the assembly had already been evaluated,
					// and cleanup otherwise.
					if (evalFlag)
					{
						reset(false, true);
					}
					else
					{
						cleanup();
					}
					// The failure text goes to the mating and execute returns normally, so callers
					// must inspect the mating or hasExecuteErrors to detect errors.
					mating.setError(t.ToString());
				}
			}
			// The status check runs whenever evaluate is true, including after a failure or when
			// constraints already existed.
			if (evaluate)
			{
				checkStatus();
			}
		}

        public virtual IDesignAssociatedGeometry getAssociatedGeometry()
		{
			return ownerGeometry;
		}

        /// <summary>
        /// Matching proxies are first collected and then removed in a second pass, so the list is
        /// never changed while it is being iterated. The owner is matched by reference.
        /// </summary>
        public override Sequence getTargetProxies()
		{
			Sequence targets = base.getTargetProxies();
			Sequence removeOwners = new Array();
			ForwardIterator iter = targets.start();
			while (!iter.atEnd())
			{
				OperationTargetProxy target = (OperationTargetProxy)iter.nextElement();
				if (target.getProxiedTarget() == getAssociatedGeometry())
				{
					removeOwners.add(target);
				}
			}
			ForwardIterator iter2 = removeOwners.start();
			while (!iter2.atEnd())
			{
				OperationTargetProxy target = (OperationTargetProxy)iter2.nextElement();
				targets.remove(target);
			}
			return targets;
		}

		/// <summary>
		/// Associate operations build their constraints through newConstraints instead, so this
		/// single-constraint hook returns null.
		/// </summary>
		[JavaFlags(4)]
		public override ConstraintPairXYZ newConstraint()
		{
			return null;
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		public virtual Sequence getSecondSetReferenceFigures()
		{
			Sequence targets = getSecondTargetSet();
			Sequence refFigures = new Array();
			ForwardIterator iter = targets.start();
			while (!iter.atEnd())
			{
				MateOperation.MateTarget target = (MateOperation.MateTarget)iter.nextElement();
				refFigures.add(target.getReferenceFigure());
			}
			return refFigures;
		}

		[JavaFlags(4)]
		public virtual void updateOwnerGeometry()
		{
			if (ownerGeometry is DesignPlane)
			{
				((DesignPlane)ownerGeometry).updatePlane();
			}
			else
			{
				if (ownerGeometry is DesignAxis)
				{
					((DesignAxis)ownerGeometry).updateAxis();
				}
				else
				{
					if (ownerGeometry is DesignPoint)
					{
						((DesignPoint)ownerGeometry).updatePoint();
					}
				}
			}
		}
	}
}
