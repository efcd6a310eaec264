/*
 * Converts a DesignSubAssemblyMember to an entity that holds its GUID path as an aggregate of
 * strings plus its own GUID string. Import parses those strings back into a new member whose
 * inclusion is left null.
 */
using System;

using com.ms.com;
using com.fenvovio.jgl;

using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.design.server;

using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.design.rose
{
	public class DesignSubAssemblyMemberSponsor : ConversionSponsor 
	{
		public DesignSubAssemblyMemberSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DesignSubAssemblyMember)), "DesignSubAssemblyMember"){}

		public override void exportObject(RoseObject entity, Object source)
		{
			DesignSubAssemblyMember member = (DesignSubAssemblyMember)source;
			Sequence path = member.getPath();
			// GuidPathFunction turns each path element into its string form as the element is
			// added.
			RoseAggregate agg = newExportAggregate("String", path, new GuidPathFunction());
			entity.putAggregate(agg, "guidPath");
			entity.putString(member.getGuid().ToString(), "guid");
		}

		public override Object importObject(RoseObject entity)
		{
			Sequence path = new Array();
			RoseAggregate agg = entity.getAggregate("guidPath");
			int count = agg.getCount();
			for(int i = 0; i < count; i++){
				path.add(new Guid(agg.getString(i)));
			}
			
			String guid = entity.getString("guid");
			Guid guidvalue = null;
			// An empty or missing guid string leaves the member's GUID null instead of being
			// parsed.
			if(guid != null && guid.Length > 0)
			{
				guidvalue = new Guid(guid);
			}
			
			//a valid DesignInclusion will be restored by DesignInclusionSponsor	
			DesignSubAssemblyMember subMember = new DesignSubAssemblyMember(
                null, path, guidvalue);

			return subMember;
		}

		/// <summary>
		/// Aggregate callback used on export. Each source element must be a Guid, or the cast
		/// throws.
		/// </summary>
		private class GuidPathFunction : AggregateFunction
		{
			public override void executeAggregate(RoseAggregate aggregate, Object source)
			{
				aggregate.addString(((Guid)source).ToString());
			}
		}
	}
}
