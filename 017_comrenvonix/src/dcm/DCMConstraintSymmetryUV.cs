/*
 * A 2D symmetry constraint over three figures, backed by a single constraint pair. Status,
 * dimension, help data and reference figures are delegated to that pair. Constraining registers
 * this object with the pair's owner, and removing it unregisters the object before the pair is
 * dismantled. Only the three-figure forms of constrain and check are served; the two-figure
 * constrain reports an invalid invocation to the owner.
 */
using System;

namespace com.renvonix.dcm
{
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.net;
	using com.ms.vjsharp.cor;

	[JavaInterfaces("2;com/renvonix/constraint/IConstraintSymmetryUV;com/renvonix/dcm/IDCM2Constants;")]
	public class DCMConstraintSymmetryUV : com.renvonix.constraint.server.ConstraintSymmetryUV, com.renvonix.constraint.IConstraintSymmetryUV, IDCM2Constants
	{
		private DCMConstraintPairUV pair;

		public DCMConstraintSymmetryUV(DimensionSystemAdapterUV context)
		{
			// The pair starts with a value of 0.0, because a symmetry carries no dimension value.
			pair = new DCMConstraintPairUV(context,9,0.0);
		}

		public override com.fenvovio.jgl.Sequence getReferenceFigures()
		{
			return pair.getReferenceFigures();
		}

		public override int getStatus()
		{
			return pair.getStatus();
		}

		public override int getType()
		{
			return 9;
		}

		public override bool isApplied()
		{
			return pair.isApplied();
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureUV figureA, com.renvonix.constraint.IReferenceFigureUV figureB, com.renvonix.constraint.IReferenceFigureUV figureC)
		{
			int matched;
			// Each figure is tested on its own against the pair, so this is true when all three
			// take part, in any order.
			if(!matches(figureA) || !matches(figureB) || !matches(figureC))
			{
				matched = 0;
			} else {
				matched = 1;
			}
			return matched != 0;
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureUV figureA, com.renvonix.constraint.IReferenceFigureUV figureB)
		{
			return pair.matches(figureA,figureB);
		}

		public virtual void setHelpData(com.fenvovio.jgl.Sequence helpData)
		{
			pair.setHelpData(helpData);
		}

		public override int check(com.renvonix.constraint.IReferenceFigureUV figureA, com.renvonix.constraint.IReferenceFigureUV figureB)
		{
			java.lang.System.@out.println("check for pattern constraint is not implemented yet.");
			return -1;
		}

		public override System.Object getHelpData(com.renvonix.constraint.IReferenceFigureUV figure)
		{
			return pair.getHelpData(figure);
		}

		public override int check(com.renvonix.constraint.IReferenceFigureUV figureA, com.renvonix.constraint.IReferenceFigureUV figureB, com.renvonix.constraint.IReferenceFigureUV figureC)
		{
			// Narrows each remote figure to its server-side object to reach the application
			// geometry it holds.
			com.renvonix.constraint.server.ReferenceFigureUV referenceA = (com.renvonix.constraint.server.ReferenceFigureUV)Orb.getSingleton().narrow(figureA);
			com.renvonix.constraint.server.ReferenceFigureUV referenceB = (com.renvonix.constraint.server.ReferenceFigureUV)Orb.getSingleton().narrow(figureB);
			com.renvonix.constraint.server.ReferenceFigureUV referenceC = (com.renvonix.constraint.server.ReferenceFigureUV)Orb.getSingleton().narrow(figureC);
			ApplicationGeometryUV geometryA = ((IApplicationGeometryHolderUV)referenceA).getGeometry();
			ApplicationGeometryUV geometryB = ((IApplicationGeometryHolderUV)referenceB).getGeometry();
			ApplicationGeometryUV geometryC = ((IApplicationGeometryHolderUV)referenceC).getGeometry();
			// Each geometry gets an extra reference for the duration of the owner's check, and
			// that reference is released once the status has been obtained.
			geometryA.addReference();
			geometryB.addReference();
			geometryC.addReference();
			int status = pair.getOwner().checkConstraint(pair.getDimension(),geometryA,geometryB,geometryC, null);
			geometryA.removeReference();
			geometryB.removeReference();
			geometryC.removeReference();
			return status;
		}

		public virtual void constrain(com.renvonix.constraint.server.ReferenceFigureUV figureA, com.renvonix.constraint.server.ReferenceFigureUV figureB)
		{
			// A symmetry needs three figures, so the two-figure form is rejected through the
			// owner.
			pair.getOwner().invalidInvocation();
		}

		public override void constrain(com.renvonix.constraint.server.ReferenceFigureUV figureA, com.renvonix.constraint.server.ReferenceFigureUV figureB, com.renvonix.constraint.server.ReferenceFigureUV figureC)
		{
			// Applies the constraint to the three figures before registering this object with the
			// owner.
			pair.primitiveConstrain(figureA,figureB,figureC);
			pair.getOwner().rememberConstraint(this);
		}

		public override void constrain(com.fenvovio.jgl.Sequence refFigures)
		{
			{
				// Asserts exactly three figures, then casts each one to a server-side figure.
				com.renvonix.utils.ErrorHandling.assert(refFigures.size() == 3);
				constrain((com.renvonix.constraint.server.ReferenceFigureUV)refFigures.at(0),(com.renvonix.constraint.server.ReferenceFigureUV)refFigures.at(1),(com.renvonix.constraint.server.ReferenceFigureUV)refFigures.at(2));
			}
		}

		public override com.renvonix.constraint.server.ConstraintUV copy(com.renvonix.constraint.server.ConstraintContextUV target)
		{
			return target.newSymmetryConstraint();
		}

		public override com.renvonix.constraint.server.ConstraintContextUV getConstraintContext()
		{
			return pair.getConstraintContext();
		}

		public override ApplicationDimensionUV getDimension()
		{
			return pair.getDimension();
		}

		public virtual com.fenvovio.jgl.Sequence getHelpData()
		{
			return pair.getHelpData();
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureUV figure)
		{
			return pair.matches(figure);
		}

		public virtual void preApplyReferenceFigures(com.fenvovio.jgl.Sequence referenceFigures)
		{
			pair.preApplyReferenceFigures(referenceFigures);
		}

		public override void remove()
		{
			pair.getOwner().forgetConstraint(this);
			pair.primitiveRemove();
		}

		[JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence internalReApply(com.renvonix.constraint.server.ConstraintContextUV context)
		{
			// Reapplying the single pair is all the state this constraint has.
			return pair.internalReApply(context);
		}
	}
}
