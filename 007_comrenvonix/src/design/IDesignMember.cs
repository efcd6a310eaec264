/*
 * Design-level member contract extending IMember with color, visibility, part, transform and
 * solid-body queries, most offered both without arguments and for a given configuration ID. Colors
 * and reflectivity are boxed Integer values, so null is possible. Members can nest: getSubMember,
 * getSubMemberGuid and getSubMembers reach below this one, and getPath returns a Sequence.
 */
using System;
namespace com.renvonix.design
{
	
	
	public interface IDesignMember : IMember
	{
		void clearSectionBody();
		
		java.lang.Integer getMemberColor();
		
		java.lang.Integer getMemberColor(java.lang.Integer configurationID);
		
		java.lang.Integer getMemberEdgeColor();
		
		java.lang.Integer getMemberEdgeColor(java.lang.Integer configurationID);
		
		bool getMemberConfigurationIsAvailable(java.lang.Integer owningAssemblyConfigID);
		
		java.lang.Integer getMemberReflectivity();
		
		java.lang.Integer getMemberReflectivity(java.lang.Integer configurationID);
		
		/// <summary>
		/// colorPropertyType is an int selector; IDesign defines FACE_COLOR_PROPERTY 1,
		/// EDGE_COLOR_PROPERTY 2 and REFLECTIVITY_COLOR_PROPERTY 4 with matching names.
		/// </summary>
		java.lang.Integer getMemberColorProperty(java.lang.Integer configurationID, int colorPropertyType);
		
		bool getMemberHideFeatureColors(java.lang.Integer assemblyConfigurationID);
		
		bool getMemberUsePartColor(java.lang.Integer assemblyConfigurationID);
		
		int[] getPartColorProperties(java.lang.Integer assemblyConfigurationID);
		
		com.renvonix.topology.ISolidBody getOverride();
		
		IDesignPart getPart();
		
		IDesignPart getPart(java.lang.Integer assemblyConfigurationID, com.fenvovio.jgl.Sequence configurationHolder);
		
		/// <summary>
		/// The widest overload adds a terminal design to the configuration ID and holder Sequence,
		/// the same extra argument that getSolidBody takes.
		/// </summary>
		IDesignPart getPart(java.lang.Integer assemblyConfigurationID, com.fenvovio.jgl.Sequence configurationHolder, IDesign terminalDesign);
		
		com.fenvovio.jgl.Sequence getPath();
		
		com.renvonix.topology.ISolidBody getSectionBody();
		
		com.renvonix.topology.ISolidBody getSolidBody();
		
		com.renvonix.topology.ISolidBody getSolidBody(IDesign terminalDesign, java.lang.Integer assemblyConfigID);
		
		IDesignMember getSubMember();
		
		/// <summary>
		/// This method returns void, so any sub-members can come back only through the caller's
		/// Sequence, which the caller creates and owns.
		/// </summary>
		void getSubMembers(com.fenvovio.jgl.Sequence container);
		
		com.renvonix.utils.Guid getSubMemberGuid();
		
		com.renvonix.geometry.TransformXYZ getTransform(java.lang.Integer configuId);
		
		bool hasOverride();
		
		bool isFixed();
		
		bool isUnlocked();
		
		bool isVisible();
		
		bool isSuppressed(java.lang.Integer ownerConfigurationID);
	}
}
