/*
 * Decides whether two selected mating instances should produce an inferred mating, and of what
 * type. inferContraints compares the pair with the first existing inference and then runs the
 * private checks: reference-geometry validity, association, shared pattern, pattern connectivity
 * and owners. If the pair passes, it picks a type from the visitor's feasible-constraint bits and,
 * unless orientation is ignored, from the sign of the normals' dot product. It returns a
 * MatingInferenceSummary that adds, modifies or deletes one inference built by the injected
 * factory, or null when the pair equals the existing one. canInferConstraits and getMember answer
 * questions about a single candidate.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.design.client;
namespace com.renvonix.design.client
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IRenvonixMatingsConstants;")]
	public class MateInferenceConsort : com.renvonix.design.IRenvonixMatingsConstants
	{
		private com.fenvovio.jgl.Sequence inferences;
		private com.renvonix.design.client.IMatingInferenceFactory factory;
		/// <summary>
		/// When true, inferContraints skips the planar orientation override and uses the type from
		/// getDefaultType as is.
		/// </summary>
		private bool ignoreOrientation;
		private com.renvonix.design.client.DesignContext context;
		public MateInferenceConsort(com.renvonix.design.client.DesignContext context, com.renvonix.design.client.IMatingInferenceFactory factory)
		{
			this.inferences = new com.fenvovio.jgl.Array();
			this.ignoreOrientation = false;
			this.context = context;
			this.factory = factory;
		}
		public virtual void ignorePartOrientation(bool value)
		{
			this.ignoreOrientation = value;
		}
		public virtual com.renvonix.design.client.MatingInferenceSummary inferContraints(object firstObject, object secondObject, com.fenvovio.jgl.Sequence existingMatings)
		{
			// Always true, so comparing with it below simply tests normalsAligned.
			bool flag = true;
			com.renvonix.design.client.MateInferenceConsort mateInferenceConsort = this;
			com.renvonix.design.client.MatingInstance firstInstance = null;
			com.renvonix.design.client.MatingInstance secondInstance = null;
			// An object that is not a mating instance leaves its instance null, which makes the
			// pair fail the checks below.
			if (firstObject is com.renvonix.design.client.MatingInstance)
			{
				firstInstance = (com.renvonix.design.client.MatingInstance)firstObject;
			}
			if (secondObject is com.renvonix.design.client.MatingInstance)
			{
				secondInstance = (com.renvonix.design.client.MatingInstance)secondObject;
			}
			com.renvonix.design.client.MatingInferenceSummary matingInferenceSummary = new com.renvonix.design.client.MatingInferenceSummary();
			com.renvonix.design.client.IMatingInference matingInference = null;
			com.renvonix.design.client.MatingInferenceSummary result;
			// Only the front element of existingMatings is considered; an empty sequence leads to
			// a fresh inference.
			if (!existingMatings.isEmpty())
			{
				matingInference = (com.renvonix.design.client.IMatingInference)existingMatings.front();
			}
			// For the same pair as the existing inference nothing changes, and null is returned
			// instead of an empty summary.
			if (matingInference != null && matingInference.isSamePair(firstInstance, secondInstance))
			{
				result = null;
			}
			else
			{
				bool value = false;
				if (firstInstance != null && secondInstance != null)
				{
					// The existing inference's operation is excluded from the connectivity check,
					// so the mating being replaced does not count as linking the pair.
					com.renvonix.design.IDesignMateOperation ignoreOperation = (matingInference == null) ? null : matingInference.getOperation();
					bool value2 = mateInferenceConsort.checkIfGeometryAssociated(firstInstance, secondInstance);
					bool value3 = mateInferenceConsort.checkValidReferenceGeometrySelection(firstInstance, secondInstance);
					bool value4 = mateInferenceConsort.checkIfBelongsToSamePattern(firstInstance, secondInstance);
					bool value5 = mateInferenceConsort.isPatternConnected(firstInstance, secondInstance, ignoreOperation);
					// Inference is allowed only when no associated reference geometry is
					// unconstrainable and the pair is neither in one pattern nor linked through
					// one. The two must also have different owners, or both be reference geometry
					// with at least one of them associated.
					if (value3 && !value4 && !value5 && (value2 || firstInstance.getOwner() != secondInstance.getOwner()))
					{
						value = true;
					}
				}
				if (value)
				{
					com.renvonix.design.client.MatingInstanceVisitor matingInstanceVisitor = new com.renvonix.design.client.MatingInstanceVisitor(firstInstance, secondInstance, 0.0, 0);
					int mateType = this.getDefaultType(matingInstanceVisitor);
					// With type 0 no feasible constraint exists; the summary stays empty, so an
					// existing inference is neither modified nor deleted.
					if (mateType != 0)
					{
						if (!this.ignoreOrientation)
						{
							bool normalsAligned = this.getRelativeOrientation(firstInstance, secondInstance, matingInstanceVisitor);
							// Only a planar pair has its type replaced: normals with a
							// non-negative dot product give 4, and a negative dot product gives 1.
							if (matingInstanceVisitor.areBothInstancesPlanar())
							{
								mateType = ((normalsAligned == flag) ? 4 : 1);
							}
						}
						// With an existing inference the factory builds from it and the summary
						// records a modification; otherwise a new inference is added.
						if (matingInference != null)
						{
							com.renvonix.design.client.IMatingInference matingInference2 = this.factory.newInference(matingInference, firstInstance, secondInstance, matingInstanceVisitor, mateType);
							matingInferenceSummary.modifyMating(matingInference2);
						}
						else
						{
							com.renvonix.design.client.IMatingInference matingInference3 = this.factory.newInference(firstInstance, secondInstance, matingInstanceVisitor, mateType);
							matingInferenceSummary.addMating(matingInference3);
						}
					}
				}
				else
				{
					// A pair that fails the checks removes the existing inference if there is one.
					if (matingInference != null)
					{
						matingInferenceSummary.deleteMating(matingInference);
					}
				}
				result = matingInferenceSummary;
			}
			return result;
		}
		/// <summary>
		/// True only when both normals exist and their dot product is non-negative; for example
		/// (0,0,1)·(1,0,0)=0 gives true, (0,0,1)·(0,0,-1)=-1 gives false, and a missing normal
		/// gives false.
		/// </summary>
		public virtual bool getRelativeOrientation(com.renvonix.design.client.MatingInstance firstInstance, com.renvonix.design.client.MatingInstance secondInstance, com.renvonix.design.client.MatingInstanceVisitor visitor)
		{
			bool result = false;
			com.renvonix.geometry.VectorXYZ normalForAngle = visitor.getNormalForAngle(firstInstance);
			com.renvonix.geometry.VectorXYZ normalForAngle2 = visitor.getNormalForAngle(secondInstance);
			if (normalForAngle != null && normalForAngle2 != null)
			{
				double normalDot = normalForAngle.dotProduct(normalForAngle2);
				if (normalDot >= 0.0)
				{
					result = true;
				}
			}
			return result;
		}
		/// <summary>
		/// Picks one bit of getFeasibleConstraints by priority: 1, unless the visitor reports two
		/// linear geometries or a cone, then 4, 16 and 8, or 0 when none is set. For example, 13
		/// (1|4|8) with two linear geometries skips 1 and returns 4.
		/// </summary>
		public virtual int getDefaultType(com.renvonix.design.client.MatingInstanceVisitor visitor)
		{
			int result = 0;
			int feasibleConstraints = visitor.getFeasibleConstraints();
			if ((feasibleConstraints & 1) == 1 && !visitor.hasTwoLinearGeometries() && !visitor.isACone)
			{
				result = 1;
			}
			if (result == 0)
			{
				if ((feasibleConstraints & 4) == 4)
				{
					result = 4;
				}
				else
				{
					if ((feasibleConstraints & 16) == 16)
					{
						result = 16;
					}
					else
					{
						if ((feasibleConstraints & 8) == 8)
						{
							result = 8;
						}
					}
				}
			}
			return result;
		}
		private com.renvonix.design.client.DesignContext getContext()
		{
			return this.context;
		}
		/// <summary>
		/// Members are fetched with getMember(true); a missing instance, member or inclusion gives
		/// false.
		/// </summary>
		private bool checkIfBelongsToSamePattern(com.renvonix.design.client.MatingInstance firstInstance, com.renvonix.design.client.MatingInstance secondInstance)
		{
			if (firstInstance != null && secondInstance != null)
			{
				com.renvonix.design.IMember member = firstInstance.getMember(true);
				com.renvonix.design.IMember member2 = secondInstance.getMember(true);
				com.renvonix.design.IDesignInclusion iDesignInclusion = (member == null) ? null : member.getInclusion();
				com.renvonix.design.IDesignInclusion iDesignInclusion2 = (member2 == null) ? null : member2.getInclusion();
				if (iDesignInclusion != null && iDesignInclusion2 != null)
				{
					// Both inclusions must be pattern inclusions of the same owning pattern; two
					// non-pattern inclusions never match on this test alone.
					if (iDesignInclusion.isPatternInclusion() && iDesignInclusion2.isPatternInclusion() && iDesignInclusion.getOwningPattern() == iDesignInclusion2.getOwningPattern())
					{
						return true;
					}
					com.renvonix.design.IComponentPatternOperation owningPattern = iDesignInclusion.getOwningPattern();
					com.renvonix.design.IComponentPatternOperation owningPattern2 = iDesignInclusion2.getOwningPattern();
					// Otherwise the pair matches when one inclusion is the seed of the other's
					// pattern, or when both patterns share one seed inclusion.
					if (owningPattern != null || owningPattern2 != null)
					{
						if (owningPattern != null && owningPattern.getPatternSeed().getSeedInclusion() == iDesignInclusion2)
						{
							return true;
						}
						if (owningPattern2 != null && owningPattern2.getPatternSeed().getSeedInclusion() == iDesignInclusion)
						{
							return true;
						}
						if (owningPattern2 != null && owningPattern != null && owningPattern.getPatternSeed().getSeedInclusion() == owningPattern2.getPatternSeed().getSeedInclusion())
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// True only when both are reference geometry instances and at least one of their design
		/// reference geometries is associated geometry.
		/// </summary>
		private bool checkIfGeometryAssociated(com.renvonix.design.client.MatingInstance firstObject, com.renvonix.design.client.MatingInstance secondObject)
		{
			bool result;
			if (firstObject is com.renvonix.design.client.ReferenceGeometryInstance && secondObject is com.renvonix.design.client.ReferenceGeometryInstance)
			{
				com.renvonix.design.IDesignReferenceGeometry designReferenceGeometry = ((com.renvonix.design.client.ReferenceGeometryInstance)firstObject).getDesignReferenceGeometry();
				com.renvonix.design.IDesignReferenceGeometry designReferenceGeometry2 = ((com.renvonix.design.client.ReferenceGeometryInstance)secondObject).getDesignReferenceGeometry();
				int value;
				if (!(designReferenceGeometry is com.renvonix.design.IDesignAssociatedGeometry) && !(designReferenceGeometry2 is com.renvonix.design.IDesignAssociatedGeometry))
				{
					value = 0;
				}
				else
				{
					value = 1;
				}
				result = (value != 0);
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// False when either side is associated reference geometry that reports it is not
		/// constrainable; every other instance type passes.
		/// </summary>
		private bool checkValidReferenceGeometrySelection(com.renvonix.design.client.MatingInstance firstObject, com.renvonix.design.client.MatingInstance secondObject)
		{
			bool value = true;
			if (firstObject is com.renvonix.design.client.ReferenceGeometryInstance)
			{
				com.renvonix.design.IDesignReferenceGeometry designReferenceGeometry = ((com.renvonix.design.client.ReferenceGeometryInstance)firstObject).getDesignReferenceGeometry();
				if (designReferenceGeometry is com.renvonix.design.IDesignAssociatedGeometry && !((com.renvonix.design.IDesignAssociatedGeometry)designReferenceGeometry).isConstrainable())
				{
					value = false;
				}
			}
			if (secondObject is com.renvonix.design.client.ReferenceGeometryInstance)
			{
				com.renvonix.design.IDesignReferenceGeometry designReferenceGeometry = ((com.renvonix.design.client.ReferenceGeometryInstance)secondObject).getDesignReferenceGeometry();
				if (designReferenceGeometry is com.renvonix.design.IDesignAssociatedGeometry && !((com.renvonix.design.IDesignAssociatedGeometry)designReferenceGeometry).isConstrainable())
				{
					value = false;
				}
			}
			return value;
		}
		/// <summary>
		/// Collects a reference set for each side, then, if one side's inclusion belongs to a
		/// pattern, asks the assembly whether that pattern's seed is connected to the other side's
		/// set, ignoring the given operation. The first side is tested first when both are pattern
		/// inclusions, and the result is false when neither is.
		/// </summary>
		private bool isPatternConnected(com.renvonix.design.client.MatingInstance firstInstance, com.renvonix.design.client.MatingInstance secondInstance, com.renvonix.design.IDesignMateOperation operationToBeIgnored)
		{
			com.renvonix.design.client.MateInferenceConsort expr_02 = this;
			bool result;
			if (firstInstance != null && secondInstance != null)
			{
				// Casts the current design to an assembly instance, so any other kind of current
				// design raises a cast exception here.
				com.renvonix.design.IDesignAssembly design = ((com.renvonix.design.client.AssemblyInstance)expr_02.getContext().getCurrentDesign()).getAssembly();
				com.renvonix.design.client.DesignInstance owner = firstInstance.getOwner();
				com.renvonix.design.client.DesignInstance owner2 = secondInstance.getOwner();
				com.renvonix.design.IMember iMember = null;
				com.renvonix.design.IMember iMember2 = null;
				com.renvonix.design.IDesignInclusion iDesignInclusion = null;
				com.renvonix.design.IDesignInclusion iDesignInclusion2 = null;
				com.renvonix.constraint.IReferenceSetXYZ referenceSetXYZ = null;
				com.renvonix.constraint.IReferenceSetXYZ referenceSetXYZ2 = null;
				// An instance owned by the current design takes its set from associated reference
				// geometry and gets no inclusion, so it can never take the pattern branches below.
				if (owner == expr_02.getContext().getCurrentDesign())
				{
					if (firstInstance is com.renvonix.design.client.ReferenceGeometryInstance)
					{
						com.renvonix.design.IDesignReferenceGeometry designReferenceGeometry = ((com.renvonix.design.client.ReferenceGeometryInstance)firstInstance).getDesignReferenceGeometry();
						if (designReferenceGeometry is com.renvonix.design.IDesignAssociatedGeometry)
						{
							referenceSetXYZ = ((com.renvonix.design.IDesignAssociatedGeometry)designReferenceGeometry).getReferenceSet();
						}
					}
				}
				else
				{
					iMember = firstInstance.getMember(true);
					iDesignInclusion = ((iMember == null) ? null : iMember.getInclusion());
					referenceSetXYZ = ((iDesignInclusion == null) ? null : iDesignInclusion.getReferenceSet());
				}
				if (owner2 == expr_02.getContext().getCurrentDesign())
				{
					if (secondInstance is com.renvonix.design.client.ReferenceGeometryInstance)
					{
						com.renvonix.design.IDesignReferenceGeometry designReferenceGeometry2 = ((com.renvonix.design.client.ReferenceGeometryInstance)secondInstance).getDesignReferenceGeometry();
						if (designReferenceGeometry2 is com.renvonix.design.IDesignAssociatedGeometry)
						{
							referenceSetXYZ2 = ((com.renvonix.design.IDesignAssociatedGeometry)designReferenceGeometry2).getReferenceSet();
						}
					}
				}
				else
				{
					iMember2 = secondInstance.getMember(true);
					iDesignInclusion2 = ((iMember2 == null) ? null : iMember2.getInclusion());
					referenceSetXYZ2 = ((iDesignInclusion2 == null) ? null : iDesignInclusion2.getReferenceSet());
				}
				if (iDesignInclusion != null && iDesignInclusion.isPatternInclusion())
				{
					com.renvonix.design.IDesignInclusion seedInclusion = iDesignInclusion.getOwningPattern().getPatternSeed().getSeedInclusion();
					com.renvonix.constraint.IReferenceSetXYZ referenceSet = seedInclusion.getReferenceSet();
					bool isConnected = design.checkIfConnected(referenceSet, referenceSetXYZ2, operationToBeIgnored);
					result = isConnected;
				}
				else
				{
					if (iDesignInclusion2 != null && iDesignInclusion2.isPatternInclusion())
					{
						com.renvonix.design.IDesignInclusion seedInclusion2 = iDesignInclusion2.getOwningPattern().getPatternSeed().getSeedInclusion();
						com.renvonix.constraint.IReferenceSetXYZ referenceSet2 = seedInclusion2.getReferenceSet();
						bool isConnected = design.checkIfConnected(referenceSet2, referenceSetXYZ, operationToBeIgnored);
						result = isConnected;
					}
					else
					{
						result = false;
					}
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// True only for a mating instance whose owner has a member; null, other types and owners
		/// without a member give false.
		/// </summary>
		public virtual bool canInferConstraits(System.Object candidate)
		{
			bool result;
			if (candidate == null)
			{
				result = false;
			}
			else
			{
				if (!(candidate is com.renvonix.design.client.MatingInstance))
				{
					result = false;
				}
				else
				{
					com.renvonix.design.client.MatingInstance matingInstance = (com.renvonix.design.client.MatingInstance)candidate;
					com.renvonix.design.IDesignMember member = matingInstance.getOwner().getMember();
					if (member == null)
					{
						result = false;
					}
					else
					{
						result = true;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Does the same lookup as canInferConstraits but returns the owner's member, or null for
		/// null or non-mating candidates.
		/// </summary>
		public virtual com.renvonix.design.IDesignMember getMember(System.Object candidate)
		{
			com.renvonix.design.IDesignMember result = null;
			if (candidate != null && candidate is com.renvonix.design.client.MatingInstance)
			{
				com.renvonix.design.client.MatingInstance matingInstance = (com.renvonix.design.client.MatingInstance)candidate;
				result = matingInstance.getOwner().getMember();
			}
			return result;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
