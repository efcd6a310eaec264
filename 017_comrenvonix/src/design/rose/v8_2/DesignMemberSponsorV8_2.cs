/*
 * Builds a DesignMember from a Rose entity: its independent transform, visibility, legacy colours
 * and optional guids. Colours pass through processColor and are only stored as legacy properties
 * here; DesignInclusionSponsorV8_2 later links each member to its inclusion and calls
 * propegateLegacyColorProperties.
 */
namespace com.renvonix.design.rose.v8_2;

using System;
using com.renvonix.design.server;
using com.renvonix.rose;
using Guid = com.renvonix.utils.Guid;
using com.fenvovio.jgl;

public class DesignMemberSponsorV8_2:ConversionSponsor
{
	public DesignMemberSponsorV8_2(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DesignMember)), "DesignMember")
	{
	}

	public override void  exportObject(RoseObject entity, System.Object source)
	{
	}
	
	
	public override System.Object importObject(RoseObject entity)
	{
		bool SHOW_MEMBER = true;
		DesignMember member = new DesignMember();
		
		com.renvonix.geometry.TransformXYZ transformXYZ = (com.renvonix.geometry.TransformXYZ) (getImportObject(entity.getObject("independentTransform")));
		member.setIndependentTransform(transformXYZ);

		// XOR with true inverts the flag, so isHidden true gives visibility false and isHidden
		// false gives true.
		member.setVisibility(entity.getBoolean("isHidden") ^ SHOW_MEMBER);

		int oldColor = entity.getInteger("color");
		int oldEdgeColor = entity.getInteger("edgeColor");
		int color = processColor(oldColor);
		// An edge colour of 0 is kept as 0 and not processed, so "no edge colour" reaches the
		// member unchanged.
		if (oldEdgeColor != 0)
			oldEdgeColor = processColor(oldEdgeColor);
		int reflectivity = entity.getInteger("reflectivity");
		
		member.setLegacyColorProperties(color, oldEdgeColor, reflectivity);

		System.String guid = entity.getString("guid");
		// Guids are set only when the stored string is non-empty; otherwise the member keeps the
		// guid it was constructed with.
		if (guid != null && guid.Length > 0)
		{
			Guid g = new Guid(guid);
			member.setGuid(g);
		}
		guid = entity.getString("subMemberGuid");
		if (guid != null && guid.Length > 0)
		{
			Guid g = new Guid(guid);
			member.setSubMemberGuid(g);
		}
		
		return member;
	}
}
