/*
 * Builds an exploded layout of an assembly. Its solved mates are rebuilt in a separate constraint
 * context, mated figures are re-constrained at a fixed distance, and that context is solved.
 * autoExplode runs the steps in the order they need. setupInclusionProxies gives every inclusion a
 * proxy with its own reference set. findPairConstraints gathers figure pairs that the assembly
 * context already constrains. setDesignExplosionConstraintContext copies those figures into the
 * proxies' sets and re-creates the constraints, and evaluate solves. Afterwards getMemberTransform
 * combines a member's local transform, its inclusion's unit transform and the proxy's transform.
 */
using System;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;

using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.parametrics.server;
using com.renvonix.constraint.server;
using com.renvonix.net;
using com.renvonix.os;
using com.renvonix.security;
using com.renvonix.parametrics;
using com.renvonix.executive;
using com.renvonix.utils;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.drawing;
using com.renvonix.design.server;
using com.fenvovio.jgl;
using System.ComponentModel;


namespace com.renvonix.design.server
{
	[Serializable]
	[JavaInterfaces("1;com/renvonix/design/IDesignExplosion;")]
	public class DesignExplosion : IDesignExplosion
	{
		/// <summary>
		/// Keys are DesignInclusion objects and values their InclusionProxy. It is filled by
		/// setupInclusionProxies and read by getMemberTransform,
		/// setDesignExplosionConstraintContext and PairConstraints.getTransform. Like the other
		/// NonSerialized fields, it is not carried through serialization.
		/// </summary>
		[JavaFlags(130)]
		[NonSerialized()]
		private HashMap inclusionProxies;
		/// <summary>
		/// The assembly's own context, used here only through findConstraints to learn which
		/// constraints already join two figures.
		/// </summary>
		[JavaFlags(130)]
		[NonSerialized()]
		private ConstraintContextXYZ assemblyContext;
		/// <summary>
		/// A fresh context holding the copied figures and re-created constraints; only this context
		/// is solved by evaluate.
		/// </summary>
		[JavaFlags(130)]
		[NonSerialized()]
		private ConstraintContextXYZ context;
		/// <summary>
		/// Stays null until the first pair is recorded, and findPairConstraints reports that null
		/// state as false.
		/// </summary>
		[JavaFlags(130)]
		[NonSerialized()]
		private Sequence pairconstraints;
		/// <summary>
		/// The separation given to every re-created distance mate between candidate figures.
		/// </summary>
		[JavaFlags(130)]
		[NonSerialized()]
		private double distance;
		[JavaFlags(130)]
		[NonSerialized()]
		private DesignAssembly assembly;
		/// <summary>
		/// Constraint type codes (DISTANCE to TANGENT) and figure kind codes (POINT, AXIS, PLANE)
		/// are separate numberings, so equal values such as 0 mean different things. getCandidates
		/// tests the type values 0, 4 and 6 as literals.
		/// </summary>
		public const int A_DCM3_DISTANCE = 0;
		public const int A_DCM3_ANGLE = 1;
		public const int A_DCM3_CONCENTRIC = 2;
		public const int A_DCM3_PARALLEL = 4;
		public const int A_DCM3_PERPENDICULAR = 5;
		public const int A_DCM3_COINCIDENT = 6;
		public const int A_DCM3_TANGENT = 7;
		public const int A_DCM3_POINT = 0;
		public const int A_DCM3_AXIS = 1;
		public const int A_DCM3_PLANE = 3;
		public const int A_DCM3_HALF_SPACE_POSITIVE = 1;
		public const int A_DCM3_HALF_SPACE_NEGATIVE = 2;
		/// <summary>
		/// The assembly's context is read once here. Nothing else happens until autoExplode is
		/// called.
		/// </summary>
		[JavaFlags(0)]
		public DesignExplosion(DesignAssembly assembly, double distance)
		{
			inclusionProxies = new HashMap();
			assemblyContext = assembly.getConstraintContext();
			context = ConstraintContextFactory.getSingleton().newInstanceXYZ();
			this.distance = distance;
			this.assembly = assembly;
		}

		/// <summary>
		/// Returns false, with nothing built or solved, when no mating yields a recorded pair.
		/// Because pairconstraints is never cleared, a repeated call appends to the pairs already
		/// found.
		/// </summary>
		public virtual bool autoExplode()
		{
			DesignExplosion designExplosion = this;
			designExplosion.setupInclusionProxies();
			bool foundPairConstraints = designExplosion.findPairConstraints();
			if (foundPairConstraints)
			{
				designExplosion.setDesignExplosionConstraintContext();
				designExplosion.evaluate();
			}
			return foundPairConstraints;
		}

		/// <summary>
		/// A member whose local inclusion has no proxy gets the identity transform. Otherwise the
		/// concatenation runs in the order local, inclusion unit, proxy transform. The proxy
		/// transform starts as the inclusion's transform and changes only through applyTransform.
		/// </summary>
		public virtual TransformXYZ getMemberTransform(IDesignMember member)
		{
			DesignMember designMember = (DesignMember)Orb.getSingleton().narrow(member);
			DesignExplosion.InclusionProxy inclusionProxy = (DesignExplosion.InclusionProxy)inclusionProxies.get(designMember.getInclusionLocal());
			TransformXYZ memberTransform;
			if (null == inclusionProxy)
			{
				memberTransform = TransformXYZ.IDENTITY_TRANSFORM;
			}
			else
			{
				TransformXYZ[] transforms = {designMember.getLocalTransform(), inclusionProxy.inclusion.getUnitTransform(), inclusionProxy.getTransform()};
				memberTransform = TransformXYZ.newConcatenation(transforms);
			}
			return memberTransform;
		}

		public virtual void stepExecutedExplosion(Sequence parts, Sequence subAssemblies, Sequence axes, double distance)
		{
		}

		/// <summary>
		/// Passes null to evaluateAll on the explosion context alone. The proxies are registered as
		/// dependent transforms of their reference sets, which is how applyTransform can be
		/// reached.
		/// </summary>
		private void evaluate()
		{
			context.evaluateAll(null);
		}

		/// <summary>
		/// A mating is skipped unless both members are DesignMembers with constrained reference
		/// sets. Every from-figure is tried against every to-figure, so 2 and 3 figures give 6
		/// checks. A pair is recorded only if the mate's constraint references both figures and the
		/// assembly context returns a non-null sequence for them.
		/// </summary>
		private bool findPairConstraints()
		{
			Sequence constraints = assembly.getMatings();
			ForwardIterator mi = constraints.start();
			while (!mi.atEnd())
			{
				Mating mating = (Mating)mi.get();
				com.renvonix.design.ops.MateOperation mateOperation = (com.renvonix.design.ops.MateOperation)mating.getOperation();
				ConstraintXYZ constraint = mateOperation.getConstraint();
				Sequence constraintContext = constraint.getReferenceFigures();
				Sequence fromFigures = null;
				IReferenceSetXYZ fromReference = null;
				Member memberFrom = mateOperation.getFirstMemberLocal();
				// A member that is not a DesignMember leaves its figures null, which skips the
				// whole mating.
				DesignMember fromMember = (!(memberFrom is DesignMember)) ? null : ((DesignMember)memberFrom);
				if (null != fromMember)
				{
					fromReference = fromMember.getReferenceSet();
					if (fromReference.isConstrained())
					{
						fromFigures = fromReference.getIncludedFigures();
					}
				}
				Sequence toFigures = null;
				IReferenceSetXYZ toReference = null;
				Member memberTo = mateOperation.getSecondMemberLocal();
				DesignMember toMember = (!(memberTo is DesignMember)) ? null : ((DesignMember)memberTo);
				if (null != toMember)
				{
					toReference = toMember.getReferenceSet();
					if (toReference.isConstrained())
					{
						toFigures = toReference.getIncludedFigures();
					}
				}
				if (null != fromFigures && null != toFigures)
				{
					int fromDOFNumber = fromFigures.size();
					int toDOFNumber = toFigures.size();
					for (int i = 0; i < fromDOFNumber; i++)
					{
						IReferenceFigureXYZ fromDOF = (IReferenceFigureXYZ)fromFigures.at(i);
						for (int j = 0; j < toDOFNumber; j++)
						{
							IReferenceFigureXYZ toDOF = (IReferenceFigureXYZ)toFigures.at(j);
							if (constraintContext.contains(fromDOF) && constraintContext.contains(toDOF))
							{
								// Candidate constraint found.
								Sequence assemblyConstraints = assemblyContext.findConstraints(fromDOF, toDOF);
								// A null result means the assembly holds no constraint between
								// these two figures. A non-null sequence may hold several, which
								// PairConstraints later splits by type.
								if (null != assemblyConstraints)
								{
									if (null == pairconstraints)
									{
										pairconstraints = new com.fenvovio.jgl.Array();
									}
									// The first member's data fills slot 0 of the record and the
									// second member's data fills slot 1.
									pairconstraints.add(new DesignExplosion.PairConstraints(this, fromMember, fromReference, fromDOF, toMember, toReference, toDOF, assemblyConstraints));
								}
							}
						}
					}
					// else, constraints have not been solved yet.
				}
				mi.advance();
			}
			bool returnValue;
			if (null == pairconstraints)
			{
				returnValue = false;
			}
			else
			{
				returnValue = true;
			}
			return returnValue;
		}

		/// <summary>
		/// Must run only after findPairConstraints returned true. With pairconstraints null, size()
		/// would throw, and an empty list trips the debug assert.
		/// </summary>
		private void setDesignExplosionConstraintContext()
		{
			int hasPairConstraints = (0 == pairconstraints.size() ? 0 : 1);
			ErrorHandling.assert(0 != hasPairConstraints, "Debug: no constraints found in the assembly!");
			ForwardIterator constraintIterator = pairconstraints.start();
			while (!constraintIterator.atEnd())
			{
				com.renvonix.design.server.DesignExplosion.PairConstraints pc = (DesignExplosion.PairConstraints)constraintIterator.get();
				Sequence candidates = pc.getCandidates();
				Sequence nonCandidates = pc.getNonCandidates();
				// Slot 0 is the mating's first member and slot 1 the second. setTo, proxyTo and
				// fromFigures all come from slot 0, whatever their names suggest.
				IReferenceSetXYZ setTo = pc.getReferenceSet(0);
				IReferenceSetXYZ setFrom = pc.getReferenceSet(1);
				// The proxy is looked up by getInclusion(). An inclusion with no proxy leaves this
				// null, and the referenceSet access below then throws.
				com.renvonix.design.server.DesignExplosion.InclusionProxy proxyTo = (DesignExplosion.InclusionProxy)inclusionProxies.get(pc.getDesignMember(0).getInclusion());
				com.renvonix.design.server.DesignExplosion.InclusionProxy proxyFrom = (DesignExplosion.InclusionProxy)inclusionProxies.get(pc.getDesignMember(1).getInclusion());
				IReferenceSetXYZ toSet = proxyTo.referenceSet;
				IReferenceSetXYZ fromSet = proxyFrom.referenceSet;
				toSet.addDependentTransform(pc.getTransform(0));
				fromSet.addDependentTransform(pc.getTransform(1));
				if (null != candidates)
				{
					int numberOfCandidates = candidates.size();
					// One distance mate is created per pair record and reused. Each matching
					// figure pair resets its half-spaces, orientation and alignment, then calls
					// constrain on that same object.
					ConstraintPairXYZ mate = context.newDistanceConstraint(distance, false, false);
					for (int i = 0; i < numberOfCandidates; i++)
					{
						ConstraintPairXYZ candidatePair = (ConstraintPairXYZ)candidates.at(i);
						// Each candidate copies every included figure of both sets again. With c
						// candidates, m slot-0 figures and n slot-1 figures, that makes c*m copies
						// on one side and c*m*n on the other; for example, 1, 2 and 3 give 2 and
						// 6.
						Sequence fromFigures = setTo.getIncludedFigures();
						Sequence toFigures = setFrom.getIncludedFigures();
						int numberOfFromFigures = fromFigures.size();
						int numberOfToFigures = toFigures.size();
						for (int j = 0; j < numberOfFromFigures; j++)
						{
							IReferenceFigureXYZ fromFigure = (IReferenceFigureXYZ)fromFigures.at(j);
							IReferenceFigureXYZ newFigure = context.copyReferenceFigure(fromFigure);
							if (fromFigure.isFixed())
								newFigure.fix();

							toSet.include(newFigure);

							for (int k = 0; k < numberOfToFigures; k++)
							{
								IReferenceFigureXYZ toFigure = (IReferenceFigureXYZ)toFigures.at(k);
								IReferenceFigureXYZ newTarget = context.copyReferenceFigure(toFigure);
								if (toFigure.isFixed())
									newTarget.fix();

								fromSet.include(newTarget);
								bool mated = false;

								// matches is tested against the original figures, while the
								// constraint is applied to their fresh copies in the explosion
								// context.
								if (candidatePair.matches(fromFigure, toFigure))
								{
									mate.setFirstHalfspace(candidatePair.getFirstHalfspace());
									mate.setSecondHalfspace(candidatePair.getSecondHalfspace());
									mate.setOrientation(candidatePair.getOrientation());

									// An unspecified alignment is copied as unspecified; otherwise
									// the candidate's aligned flag is applied.
									if (candidatePair.isUnspecified())
									{
										mate.setUnspecified();
									}
									else
									{
										mate.setAlignment(candidatePair.isAligned());
									}

									// The mate was made with the explosion distance, so each
									// matched pair is held at that separation instead of its
									// original value.
									mate.constrain(newFigure, newTarget);
									mated = true;
								}
							}
						}
					}
				}

				if (null != nonCandidates)
				{
					int numberOfNonCandidates = nonCandidates.size();
					for (int i = 0; i < numberOfNonCandidates; i++)
					{
						ConstraintPairXYZ nonCandidatePair = (ConstraintPairXYZ)nonCandidates.at(i);
						// Each non-candidate is copied into the explosion context once, with
						// factor 1.0. The copy is then re-applied to every matching copied figure
						// pair with the original half-spaces, so these relations carry over
						// unchanged rather than being replaced by the explosion distance.
						ConstraintPairXYZ reconstrainPair = (ConstraintPairXYZ)context.copyConstraint(nonCandidatePair, 1.0 /* factor */);
						Sequence fromFigures = setTo.getIncludedFigures();
						Sequence toFigures = setFrom.getIncludedFigures();
						int numberOfFromFigures = fromFigures.size();
						int numberOfToFigures = toFigures.size();
						for (int j = 0; j < numberOfFromFigures; j++)
						{
							IReferenceFigureXYZ fromFigure = (IReferenceFigureXYZ)fromFigures.at(j);
							IReferenceFigureXYZ newFigure = context.copyReferenceFigure(fromFigure);
							if (fromFigure.isFixed())
								newFigure.fix();

							toSet.include(newFigure);

							for (int k = 0; k < numberOfToFigures; k++)
							{
								IReferenceFigureXYZ toFigure = (IReferenceFigureXYZ)toFigures.at(k);
								IReferenceFigureXYZ newTarget = context.copyReferenceFigure(toFigure);
								if (toFigure.isFixed())
									newTarget.fix();

								fromSet.include(newTarget);
								bool mated = false;
								if (nonCandidatePair.matches(fromFigure, toFigure))
								{
									reconstrainPair.constrain(newFigure, newTarget);
									reconstrainPair.setFirstHalfspace(nonCandidatePair.getFirstHalfspace());
									reconstrainPair.setSecondHalfspace(nonCandidatePair.getSecondHalfspace());
									mated = true;
								}
							}
						}
					}
				}
				constraintIterator.advance();
			}
		}

		/// <summary>
		/// Creates one proxy per inclusion returned by getAllInclusions, keyed by the inclusion
		/// object.
		/// </summary>
		private void setupInclusionProxies()
		{
			ForwardIterator ii = assembly.getAllInclusions().start();
			while (!ii.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion)ii.nextElement();
				inclusionProxies.add(inclusion, new DesignExplosion.InclusionProxy(this, inclusion));
			}
		}

		/// <summary>
		/// Scales by 1000, converts with Utilities.doubleToInt and divides back, keeping three
		/// decimals. If doubleToInt truncates, 1.23456 becomes 1234.56, then 1234, then 1.234.
		/// </summary>
		[JavaFlags(0)]
		public virtual string showDouble(double value)
		{
			return java.lang.Double.toString(Utilities.doubleToInt(value * 1000.0) / 1000.0);
		}

		/// <summary>
		/// Represents one inclusion inside the explosion context. It owns a new reference set there
		/// and holds the transform that getMemberTransform later reads.
		/// </summary>
		[JavaInterfaces("1;com/renvonix/geometry/ITransformHolderXYZ;")]
		[InnerAttribute]
		[JavaFlags(34)]
		private class InclusionProxy : ITransformHolderXYZ
		{
			public readonly DesignInclusion inclusion;
			public readonly IReferenceSetXYZ referenceSet;
			private TransformXYZ transform;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private DesignExplosion outerExplosion;
			[JavaFlags(0)]
			public InclusionProxy(DesignExplosion a, DesignInclusion inclusion)
			{
				outerExplosion = a;
				if (a == null)
					ObjectImpl.getClass(a);

				this.inclusion = inclusion;
				// The reference set is created in the outer instance's context, which its
				// constructor has already set up.
				referenceSet = a.context.newReferenceSet();
				referenceSet.addDependentTransform(this);
				// Starts from the inclusion's current transform, so a proxy the solver never
				// touches reports its assembled placement.
				transform = inclusion.getTransform();
			}

			/// <summary>
			/// Each incoming transform is multiplied onto the current one, so the result depends on
			/// the order of calls.
			/// </summary>
			public virtual void applyTransform(TransformXYZ transform)
			{
				this.transform = this.transform.multiply(transform);
			}

			public virtual TransformXYZ getTransform()
			{
				return transform;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Records one matched figure pair from findPairConstraints. Slot 0 holds the mating's
		/// first member, reference set and figure, and slot 1 the second, along with the assembly
		/// constraints found between the two figures.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(34)]
		private class PairConstraints
		{
			private DesignMember designMemberA;
			private DesignMember designMemberB;
			private IReferenceFigureXYZ referenceFigureA;
			private IReferenceFigureXYZ referenceFigureB;
			private IReferenceSetXYZ referenceSetA;
			private IReferenceSetXYZ referenceSetB;
			private Sequence constraints;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private DesignExplosion outerExplosion;
			[JavaFlags(0)]
			public PairConstraints(DesignExplosion a, DesignMember dMemberA, IReferenceSetXYZ refSetA, IReferenceFigureXYZ refA, DesignMember dMemberB, IReferenceSetXYZ refSetB, IReferenceFigureXYZ refB, Sequence constraints)
			{
				outerExplosion = a;
				if (a == null)
					ObjectImpl.getClass(a);

				designMemberA = dMemberA;
				designMemberB = dMemberB;
				referenceFigureA = refA;
				referenceFigureB = refB;
				referenceSetA = refSetA;
				referenceSetB = refSetB;
				this.constraints = constraints;
			}

			/// <summary>
			/// Collects constraints of type 0, 4 or 6 in their original order, returning null
			/// rather than an empty sequence when none qualify. getNonCandidates returns exactly
			/// the rest, so each constraint lands in one of the two lists.
			/// </summary>
			[JavaFlags(0)]
			public virtual Sequence getCandidates()
			{
				Sequence returnValue = null;
				ForwardIterator iter = constraints.start();
				while (!iter.atEnd())
				{
					ConstraintXYZ constraint = (ConstraintXYZ)iter.get();
					int type = constraint.getType();
					switch (type)
					{
						case 0: // DCM_DISTANCE
						case 4: // DCM_PARALLEL
						case 6: // DCM_COINCIDENT
						{
							if (null == returnValue)
							{
								returnValue = new com.fenvovio.jgl.Array();
							}
							returnValue.add(constraint);
							break;
						}
						default: // mates for which we don't want to keep the relationship
						{
							//don't gather constraint
						}
						break;
					}
					iter.advance();
				}
				return returnValue;
			}

			[JavaFlags(0)]
			public virtual Sequence getNonCandidates()
			{
				Sequence returnValue = null;
				ForwardIterator iter = constraints.start();
				while (!iter.atEnd())
				{
					ConstraintXYZ constraint = (ConstraintXYZ)iter.get();
					int type = constraint.getType();
					switch(type)
					{
						case 0: // DCM_DISTANCE
						case 4: // DCM_PARALLEL
						case 6: // DCM_COINCIDENT
							// checks done in getCandidates()
						break;
						default: // mates for which we don't want to keep the relationship
						{
							if (null == returnValue)
							{
								returnValue = new com.fenvovio.jgl.Array();
							}
							returnValue.add(constraint);
							break;
						}
					}
					iter.advance();
				}
				return returnValue;
			}

			/// <summary>
			/// Any index other than 0 or 1 falls through to null after the assert.
			/// getReferenceFigure, getReferenceSet and getTransform follow the same pattern.
			/// </summary>
			[JavaFlags(0)]
			public virtual DesignMember getDesignMember(int instance)
			{
				ErrorHandling.assert(0 == instance || 1 == instance, "invalid instance number (0 or 1).");
				DesignMember member;
				if (0 == instance)
				{
					member = designMemberA;
				}
				else
				{
					if (1 == instance)
					{
						member = designMemberB;
					}
					else
					{
						member = null;
					}
				}
				return member;
			}

			public virtual IReferenceFigureXYZ getReferenceFigure(int instance)
			{
				ErrorHandling.assert(0 == instance || 1 == instance, "invalid instance number (0 or 1).");
				IReferenceFigureXYZ somedof;
				if (0 == instance)
				{
					somedof = referenceFigureA;
				}
				else
				{
					if (1 == instance)
					{
						somedof = referenceFigureB;
					}
					else
					{
						somedof = null;
					}
				}
				return somedof;
			}

			public virtual IReferenceSetXYZ getReferenceSet(int instance)
			{
				ErrorHandling.assert(0 == instance || 1 == instance, "invalid instance number (0 or 1).");
				IReferenceSetXYZ reference;
				if (0 == instance)
				{
					reference = referenceSetA;
				}
				else
				{
					if (1 == instance)
					{
						reference = referenceSetB;
					}
					else
					{
						reference = null;
					}
				}
				return reference;
			}

			/// <summary>
			/// Returns the InclusionProxy of the member's inclusion as a transform holder, or null
			/// when no proxy was set up for it.
			/// </summary>
			public virtual ITransformHolderXYZ getTransform(int instance)
			{
				ErrorHandling.assert(0 == instance || 1 == instance, "invalid instance number (0 or 1).");
				ITransformHolderXYZ transform;
				if (0 == instance)
				{
					transform = (ITransformHolderXYZ)outerExplosion.inclusionProxies.get(designMemberA.getInclusion());
				}
				else
				{
					if (1 == instance)
					{
						transform = (ITransformHolderXYZ)outerExplosion.inclusionProxies.get(designMemberB.getInclusion());
					}
					else
					{
						transform = null;
					}
				}
				return transform;
			}

			/// <summary>
			/// Compares by reference identity, giving 0 for set A, 1 for set B and -1 for any other
			/// set.
			/// </summary>
			private int match(IReferenceSetXYZ reference)
			{
				int t;
				if (reference == referenceSetA)
				{
					t = 0;
				}
				else
				{
					if (reference == referenceSetB)
					{
						t = 1;
					}
					else
					{
						t = -1;
					}
				}
				return t;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
