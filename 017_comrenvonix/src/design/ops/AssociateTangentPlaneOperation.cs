/*
 * Ties an associated plane to a face and a point through its own execute, which builds all figures
 * and constraints directly. It takes the owner's reference plane, adds a reference point at that
 * plane's origin and a reference axis from the origin to the chosen point into the owner plane's
 * reference set, then applies three constraints: tangent between plane and face, coincident
 * between that origin point and face, and coincident between axis and point. cleanup reverses this
 * using the firstFigureCreated and secondFigureCreated flags. The constructor fixes face at index
 * 0 and point at index 1 of the second targets.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using java.lang;
	using System;
	
	public class AssociateTangentPlaneOperation : AssociateMateOperation
	{
		public override void execute(com.renvonix.design.server.Mating mating, bool evaluate)
		{
			bool associated;
			associated = false;
			// The executed flag and mating are set before the guard below, so they hold even when
			// nothing is rebuilt.
			this.wasExecutedFlag = true;
			this.setMating(mating);
			// Figures and constraints are built only when none exist yet; a later call with
			// constraints in place skips straight to the status check.
			if (this.constraints.size() == 0)
			{
				try
				{
					this.updateOwnerGeometry();
					// Flags are reset before anything can throw, so cleanup in the catch block
					// removes only what this run created.
					firstFigureCreated = false;
					secondFigureCreated = false;
					constraintApplied = false;
					this.first.checkValidMember();
					this.getSecond().checkValidMember();
					MateOperation.MateTarget faceTarget;
					// Index 0 is the face target and index 1 the point target, the order the
					// constructor added them in.
					faceTarget = (MateOperation.MateTarget)this.getSecondTargetSet().at(0);
					MateOperation.MateTarget pointTarget;
					pointTarget = (MateOperation.MateTarget)this.getSecondTargetSet().at(1);
					com.renvonix.constraint.IReferencePlaneXYZ refPlane;
					// The first target's figure must be a reference plane, otherwise the cast
					// throws and the catch block cleans up.
					refPlane = (com.renvonix.constraint.IReferencePlaneXYZ)this.first.getReferenceFigure();
					// Set right after the owner's figure exists, so a failure from here on makes
					// cleanup clear the owner plane's reference set.
					firstFigureCreated = true;
					com.renvonix.constraint.IReferencePointXYZ point;
					point = (com.renvonix.constraint.IReferencePointXYZ)pointTarget.getReferenceFigure();
					com.renvonix.constraint.IReferenceFigureXYZ face;
					face = faceTarget.getReferenceFigure();
					com.renvonix.constraint.IReferencePointXYZ refPoint;
					// Both new figures hang off the plane origin: a point at it and an axis from
					// it to the chosen point's location.
					refPoint = this.getContext().newReferencePoint(refPlane.getOrigin());
					com.renvonix.constraint.IReferenceAxisXYZ refAxis;
					refAxis = this.getContext().newReferenceAxis(refPlane.getOrigin(), point.getPoint());
					((IDesignAssociatedPlane)this.first.getProxy().getProxiedTarget()).getReferenceSet().include(refPoint);
					((IDesignAssociatedPlane)this.first.getProxy().getProxiedTarget()).getReferenceSet().include(refAxis);
					// Set only after both figures are in the reference set, so cleanup then also
					// clears the second targets' figures.
					secondFigureCreated = true;
					// newConstraints returns tangent, coincident, coincident in that order, which
					// is what indexes 0, 1 and 2 below rely on.
					this.constraints = this.newConstraints();
					com.renvonix.constraint.server.ConstraintPairXYZ con1;
					con1 = (com.renvonix.constraint.server.ConstraintPairXYZ)this.constraints.at(0);
					com.renvonix.constraint.server.ConstraintPairXYZ con2;
					con2 = (com.renvonix.constraint.server.ConstraintPairXYZ)this.constraints.at(1);
					com.renvonix.constraint.server.ConstraintPairXYZ con3;
					con3 = (com.renvonix.constraint.server.ConstraintPairXYZ)this.constraints.at(2);
					// Each constraint takes the owner's halfspace first and the matching target's
					// halfspace second before constrain is called.
					con1.setFirstHalfspace(this.first.getHalfspace());
					con1.setSecondHalfspace(faceTarget.getHalfspace());
					con1.constrain(refPlane, face);
					con2.setFirstHalfspace(this.first.getHalfspace());
					con2.setSecondHalfspace(faceTarget.getHalfspace());
					con2.constrain(refPoint, face);
					con3.setFirstHalfspace(this.first.getHalfspace());
					con3.setSecondHalfspace(pointTarget.getHalfspace());
					// The axis through the plane origin is made coincident with the point, while
					// con1 and con2 tie the plane and its origin to the face.
					con3.constrain(refAxis, point);
					constraintApplied = true;
					// Evaluation of the assembly's constraint context runs only when the caller
					// asks for it.
					if (evaluate == true)
					{
						com.renvonix.design.server.DesignAssembly assembly;
						assembly = mating.getAssemblyLocal();
						assembly.evaluateConstraintContext();
						associated = true;
					}
				}
				catch (global::System.Exception e)
				{
					java.lang.Throwable t;
					t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					if (associated == true)
					{
						this.reset(false, true);
					}
					else
					{
						this.cleanup();
					}
					mating.setError(t.ToString());
				}
			}
			// Status is checked whenever evaluate is true, whether the build ran, was skipped or
			// failed.
			if (evaluate == true)
			{
				this.checkStatus();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void cleanup()
		{
			// removeAll clears the whole reference set of the owner plane, which covers the point
			// and axis added in execute.
			if (firstFigureCreated == true)
			{
				com.renvonix.constraint.IReferenceSetXYZ refSet;
				refSet = ((IDesignAssociatedPlane)first.getProxy().getProxiedTarget()).getReferenceSet();
				refSet.removeAll();
				firstFigureCreated = false;
			}
			if (secondFigureCreated == true)
			{
				// Every second target drops its figure, face and point alike.
				for (com.fenvovio.jgl.ForwardIterator i = this.getSecondTargetSet().start(); i.atEnd() == false; )
				{
					MateOperation.MateTarget target = (MateOperation.MateTarget)i.nextElement();
					target.removeReferenceFigure();
				}
				secondFigureCreated = false;
			}
			// Constraints are removed in every case, even when neither flag was set.
			this.removeConstraints();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			com.fenvovio.jgl.Sequence constraints;
			constraints = new com.fenvovio.jgl.Array();
			com.renvonix.design.server.DesignAssociatedPlane dap;
			dap = (com.renvonix.design.server.DesignAssociatedPlane)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.TangentPlaneProducer tpp;
			tpp = (com.renvonix.design.server.TangentPlaneProducer)dap.getGeometryProducer();
			// The order tangent, coincident, coincident must not change: execute reads these by
			// index 0, 1 and 2.
			constraints.add(this.getContext().newTangentConstraint());
			constraints.add(this.getContext().newCoincidentConstraint());
			constraints.add(this.getContext().newCoincidentConstraint());
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		/// <summary>
		/// Throws InvalidCastException unless the associated geometry is a DesignAssociatedPlane
		/// from a TangentPlaneProducer.
		/// </summary>
		public AssociateTangentPlaneOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedPlane dap;
			dap = (com.renvonix.design.server.DesignAssociatedPlane)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.TangentPlaneProducer tpp;
			tpp = (com.renvonix.design.server.TangentPlaneProducer)dap.getGeometryProducer();
			OperationTargetProxy faceProxy;
			faceProxy = tpp.getFaceProxy();
			OperationTargetProxy pointProxy;
			pointProxy = tpp.getPointProxy();
			// Face goes in at index 0 and point at index 1, matching the reads in execute.
			this.addSecondTarget(new MateOperation.MateTarget(this, this, faceProxy));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, pointProxy));
		}
	}
}
