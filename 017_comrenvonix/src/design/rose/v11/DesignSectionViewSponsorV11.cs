/*
 * Reads a section-view STEP entity back into a DesignSectionView. Its cutting plane, offset plane
 * producer, reverse flag, member list and hidden member GUIDs are imported; the view is then built
 * and given its last plane and hidden members. Export writes nothing.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.net;

namespace com.renvonix.design.rose.v11
{
    public sealed class DesignSectionViewSponsorV11 : com.renvonix.rose.ConversionSponsor
    {
	public DesignSectionViewSponsorV11(com.renvonix.rose.STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(DesignSectionView)), "DesignSectionView")
		{}


/// ---------------------------------------------------------------
///  exportObject
/// ---------------------------------------------------------------
[com.ms.vjsharp.cor.JavaFlags(4)]
public override void exportObject(RoseObject entity, object source) 
	{
		
		}
/// ---------------------------------------------------------------
///  importObject
/// ---------------------------------------------------------------
[com.ms.vjsharp.cor.JavaFlags(4)]
public override object importObject(RoseObject entity) 
	{
		PlaneXYZ plane = (PlaneXYZ)getImportObject(entity.getObject(
			"plane"));

		com.renvonix.design.server.OffsetPlaneProducer planeProducer = (com.renvonix.design.server.OffsetPlaneProducer)getImportObject(entity.getObject(
			"planeProducer"));

		
		bool isReverse = entity.getBoolean(
			"isReverse");

		// get memberList
		RoseAggregate memberListAggregate = entity.getAggregate(
			"memberList");
		int memberListAggregateCount = memberListAggregate.getCount();

		// An empty member aggregate yields a null list rather than an empty one; the loop below
		// then adds nothing.
		com.fenvovio.jgl.DList memberList = memberListAggregateCount == 0 ?
			null : new com.fenvovio.jgl.DList();

		for (int i = 0; i < memberListAggregateCount; i++) {
			memberList.add((DesignMember)this.getImportObject(memberListAggregate.getObject(i)));
		}

		//Manage hidden members
		com.fenvovio.jgl.Sequence hiddenMembers = null;
		RoseAggregate hiddenMembersAggregate = entity.getAggregate("hiddenMembers");
		// If the aggregate is absent, hiddenMembers stays null; each entry present is a GUID
		// string parsed into a Guid.
		if (hiddenMembersAggregate != null) 
		{
			int memberCount = hiddenMembersAggregate.getCount();
			hiddenMembers = new com.fenvovio.jgl.Array();
			for (int i = 0; i < memberCount; i++)
			{
				string guidStr = hiddenMembersAggregate.getString(i);
				hiddenMembers.add(new com.renvonix.utils.Guid(guidStr));
			}
		}
		
		// No name is read here; DesignSponsorV11 gives the view an indexed localized name when
		// adding it to the design.
		DesignSectionView viewImported = 
			new DesignSectionView(memberList, planeProducer, isReverse, null);

		viewImported.setLastPlane(plane);
		
		viewImported.setHiddenMembers(hiddenMembers);
		
		return viewImported;
	}
    }
}
