/*
 * Imports a design inclusion from a Rose entity into the assembly owned by the workspace now being
 * imported, which it gets from the "DesignWorkspace" sponsor. importObject maps the stored
 * repository reference to its current version and builds the inclusion with the entity's guid or a
 * new one. It then links the imported members and masters back to that inclusion, and only after
 * that applies the transform and the fixed and flexible flags. Nested objects are resolved through
 * getImportObject and getImportAggregate, so each one goes through its own sponsor.
 */
namespace com.renvonix.design.rose.v8_2;

using System;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.rose;
using com.renvonix.utils;
using System.Collections;
using Sequence = com.fenvovio.jgl.Sequence;
using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
using Hashtable = java.util.Hashtable;
using Guid = com.renvonix.utils.Guid;
using Array = com.fenvovio.jgl.Array;
using com.fenvovio.jgl;

public sealed class DesignInclusionSponsorV8_2 : ConversionSponsor
{
	private bool exportDesigns;

	public DesignInclusionSponsorV8_2(STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(DesignInclusion)), "DesignInclusion")
	{
	}

	
	public override void  exportObject(RoseObject entity, System.Object source)
	{
		
	}
	
	
	public override System.Object importObject(RoseObject entity)
	{
		string versionGuid = entity.getString("versionReference");
		DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
		// The cast throws InvalidCastException if the workspace's owned design is not a
		// DesignAssembly.
		DesignAssembly workspace = (DesignAssembly) sponsor.getCurrentImportWorkspace().getOwnedDesignLocal();
		bool isFixed = entity.getBoolean("isFixed");
		bool isFlexible = entity.getBoolean("isFlexible");
		Profile inclusionProperties = (Profile) getImportObject(entity.getObject("inclusionProperties"));
		System.String inclusionGuid = null;
		inclusionGuid = entity.getString("inclusionGuid");
		Guid guid;
		// A missing or empty stored guid gets a freshly generated one, so every imported inclusion
		// has an identity.
		if (inclusionGuid == null || inclusionGuid.Length == 0)
		{
			guid = OSAdapter.getSingleton().createNewGuid();
		}
		else
		{
			guid = new Guid(inclusionGuid);
		}
		
		RepositoryVersionReference repoVersionReference = (RepositoryVersionReference) getImportObject(entity.getObject("repoVersionReference"));
		// Without a resolvable repository reference no inclusion is built and null is returned, so
		// the flags and properties already read are dropped.
		if (repoVersionReference == null)
		{
			return null;
		}
		RepositoryVersionReference versionReference = getConverter().getCurrentVersion(repoVersionReference);
		DesignInclusion inclusion = new DesignInclusion(workspace, versionReference, guid);
		if (inclusionProperties != null)
			inclusion.setProperties(inclusionProperties);
		
		Sequence designMembers = new Array();
		getImportAggregate(entity.getAggregate("members"), designMembers);
		inclusion.setMembers(designMembers);
		ForwardIterator iterator = designMembers.start();
		while (!iterator.atEnd())
		{
			// Each member gets its back-reference before it propagates the legacy colours that
			// DesignMemberSponsorV8_2 stored on it, because that propagation runs through the
			// inclusion.
			DesignMember member = (DesignMember) iterator.nextElement();
			member.setInclusion(inclusion);
			member.propegateLegacyColorProperties();
		}

		RoseAggregate aggregateMasters = entity.getAggregate("masters");
		if (aggregateMasters != null)
		{
			Sequence masters = new Array();
			getImportAggregate(aggregateMasters, masters);
			
			Sequence newMasters = new Array();
			
			ForwardIterator iterator1 = masters.start();
			while (!iterator1.atEnd())
			{
	            DesignMaster master = (DesignMaster) iterator1.nextElement();
	            // Masters without a proxy are dropped: they are not added to the new list and are
	            // not linked to the inclusion.
	            if (master.getProxy() != null)
				{
	                newMasters.add(master);
	                master.setInclusion(inclusion);
	            }
			}
			inclusion.setMasters(newMasters);
		}

		TransformXYZ transform = (TransformXYZ) (getImportObject(entity.getObject("transform")));
		// If the entity has no transform, the inclusion keeps the transform its constructor gave
		// it.
		if (transform != null)
			inclusion.setTransform(transform);

		inclusion.setFixed(isFixed);
		inclusion.setFlexible(isFlexible);
		
		return inclusion;
	}
}
