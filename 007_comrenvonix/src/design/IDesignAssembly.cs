using System;
namespace com.renvonix.design
{
	
	
	/// <summary>
	/// A design made of inclusions and matings; member queries walk down from the root assembly.
	/// </summary>
	public interface IDesignAssembly : IDesign
	{
		/// <summary>
		/// Tests whether the two reference sets are connected through matings, leaving out one
		/// mate, so the effect of removing or editing that mate can be checked first.
		/// </summary>
		bool checkIfConnected(com.renvonix.constraint.IReferenceSetXYZ firstSet, com.renvonix.constraint.IReferenceSetXYZ secondSet, IDesignMateOperation operationToBeIgnored);
		
		int countInclusions();
		
		int countMatings();
		
		int countMatingsWithErrors();
		
		void evaluateConstraintContext();
		
		IAssemblyExplodedView findAssemblyExplodedView(com.renvonix.utils.Guid inputGuid);
		
		/*******************************************************************************
		 Return any Constraints present between the two ReferenceFigures. The order of
		 the specified ReferenceFigures is not significant.
		 ******************************************************************************/
		com.fenvovio.jgl.Sequence findConstraints(com.renvonix.constraint.IReferenceFigureXYZ figureA, com.renvonix.constraint.IReferenceFigureXYZ figureB);
		
		IDesignInclusion findInclusion(com.renvonix.utils.Guid inputGuid);
		
		com.fenvovio.jgl.Sequence findInteferingMembers();
		
		/// <summary>
		/// Checks interference within a single group; the two-group overload below checks one group
		/// against the other.
		/// </summary>
		com.fenvovio.jgl.Sequence findInterferences(com.fenvovio.jgl.Sequence membersGroup);
		
		com.fenvovio.jgl.Sequence findInterferences(com.fenvovio.jgl.Sequence membersGroup1, com.fenvovio.jgl.Sequence membersGroup2);
		
		com.fenvovio.jgl.Sequence getAllMasters();
		
		com.fenvovio.jgl.Sequence getAllMembers();
		
		/*******************************************************************************
		 Return the complete collection of members contained by the target assembly.
		 This always goes down from the root assembly.
		 ******************************************************************************/
		com.fenvovio.jgl.Sequence getAllMembers(bool includeSuppressedInclusions);
		
		/*************************************************************************
		 Return the complete collection of members contained by the target assembly.
		 This always goes down from the root assembly.
		 ************************************************************************/
		com.fenvovio.jgl.Sequence getAllMembers(bool includeSuppressedInclusions, bool includedInclusionsWithMissingConfig);
		
		/*************************************************************************
		 Return the complete collection of members contained by the target assembly.
		 This always goes down from the root assembly.
		 ************************************************************************/
		com.fenvovio.jgl.Sequence getAllMembers(bool includeSuppressedInclusions, bool includedInclusionsWithMissingConfig, java.lang.Integer configID);
		
		/// <summary>
		/// Returns members for a specific assembly configuration, so suppression follows that
		/// configuration rather than the active one.
		/// </summary>
		com.fenvovio.jgl.Sequence getAllMembersForConfiguration(java.lang.Integer assemblyConfigurationID);
		
		/*******************************************************************************
		 return only all the leaf level component members for the assembly
		 ******************************************************************************/
		com.fenvovio.jgl.Sequence getAllMembersForDrawings(bool includeSuppressedInclusions, bool includedInclusionsWithMissingConfig, java.lang.Integer assemblyConfigurationID);
		
		com.fenvovio.jgl.Sequence getAssemblyExplodedViews();
		
		/**
		 * Return a JGLSequence composed of non-constraint mates.
		*/
		com.fenvovio.jgl.Sequence getNonConstraintMatings();
		
		/// <summary>
		/// Position of the mating in the assembly's mating order.
		/// </summary>
		int getIndexOfMating(IMating inputMating);
		
		IDesignMember getMemberByGuid(com.renvonix.utils.Guid memberGuid);
		
		/// <summary>
		/// Without the flag, members of suppressed inclusions may not be found by GUID.
		/// </summary>
		IDesignMember getMemberByGuid(com.renvonix.utils.Guid memberGuid, bool includeSuppressedInclusions);
		
		double getExplosionDistance();
		
		int getNumberOfAssemblyExplodedViews();
		
		int getNumberOfMatings();
		
		/// <summary>
		/// The spelling of the name is part of the contract, so callers must use it exactly as
		/// written.
		/// </summary>
		bool getObselete();
		
		com.fenvovio.jgl.Sequence getInclusions();
		
		com.fenvovio.jgl.Sequence getInclusionsWithMissingConfig(java.lang.Integer assemblyConfigID, bool recurseIntoSubAssemblies);
		
		com.fenvovio.jgl.Sequence getMatings();
		
		com.fenvovio.jgl.Sequence getMatingsToDisplay();
		
		/*******************************************************************************
		 * @param includeUserSuppressedMatings
		 *            : if TRUE,return user suppressed mates along with all other non-
		 *            suppressed mates to display. if FALSE, return only the non-suppressed
		 *            mates that are not suppressed by the user explicitly.
		 ******************************************************************************/
		com.fenvovio.jgl.Sequence getMatingsToDisplay(bool includeUserSuppressedMatings);
		
		int getNumberOfUniqueParts();
		
		bool hasInterDesignRelations();
		
		bool hasMultipleConfigsWithInterDesignRelations();
		
		bool isInclusionInUse(IDesignInclusion inclusion);
		
		bool isDependentOnMember(IDesignMember member);
		
		bool isMemberDependent(IDesignMember member);
		
		bool isMemberInAPattern(IDesignMember member);
		
		/// <summary>
		/// Creates an explosion that uses the given distance as its offset.
		/// </summary>
		IDesignExplosion newExplosion(double distance);
		
		/// <summary>
		/// Marks this assembly as dedicated; isDedicatedAssembly reports the flag afterwards.
		/// </summary>
		void setIsDedicatedAssembly();
		
		bool isDedicatedAssembly();
	}
}
