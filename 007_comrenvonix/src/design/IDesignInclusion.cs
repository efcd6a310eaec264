/*
 * Contract for one inclusion of a design in an assembly: the included design and its configuration
 * ID, its Guid, transforms, members, masters and repository version. It is patternable and can
 * report a component pattern operation through getOwningPattern. Configuration lookups accept an
 * owner or assembly configuration ID as a boxed Integer.
 */
using System;
namespace com.renvonix.design
{
	
	
	public interface IDesignInclusion : IDesignComponent, IPatternable
	{
		const System.String IS_BLANK_PART_KEY = "IsBlankPart";
		
		IDesignAssembly getAssembly();
		
		java.lang.Integer getDesignConfigurationId();
		
		java.lang.Integer getDesignConfigurationId(java.lang.Integer ownerConfigurationID);
		
		/// <summary>
		/// The target configuration is given both as an ID and as a name, so a caller has to keep
		/// the two in step.
		/// </summary>
		void setConfigurationId(java.lang.Integer targetID, System.String configName);
		
		com.renvonix.utils.Guid getGuid();
		
		IDesign getIncludedDesign();
		
		int getIncludedDesignIndex();
		
		System.String getLayerName();
		
		com.fenvovio.jgl.Sequence getMembers();
		
		IDesignMember getMemberByGuid(com.renvonix.utils.Guid guid);
		
		IDesignMember getMemberFromSubMember(IDesignMember subMember);
		
		com.fenvovio.jgl.Sequence getMasters();
		
		IComponentPatternOperation getOwningPattern();
		
		com.renvonix.constraint.IReferenceSetXYZ getReferenceSet();
		
		com.renvonix.geometry.TransformXYZ getTransform();
		
		com.renvonix.geometry.TransformXYZ getUnitTransform();
		
		com.renvonix.repository.RepositoryVersionReference getVersion();
		
		/// <summary>
		/// Availability is checked at three levels: the design itself, its configuration, and its
		/// configuration for a given assembly configuration ID.
		/// </summary>
		bool isDesignAvailable();
		
		bool isDesignConfigurationAvailable();
		
		bool isDesignConfigurationAvailable(java.lang.Integer assemblyConfigurationID);
		
		bool isFixed();
		
		bool isFlexible();
		
		bool isPatternInclusion();
		
		bool isBlankPart();
		
		bool isSuppressed(java.lang.Integer ownerConfigurationID);
		
		void applyTransform(com.renvonix.geometry.TransformXYZ transform);
	}
}
