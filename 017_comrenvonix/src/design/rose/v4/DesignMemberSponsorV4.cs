/*
 * Builds a DesignMember from a v4 entity: its path of integers, its visibility, its legacy colour
 * properties and an optional GUID. Export writes nothing.
 */
namespace com.renvonix.design.rose.v4
{
	public partial class DesignMemberSponsorV4 : com.renvonix.rose.ConversionSponsor {
		public DesignMemberSponsorV4(com.renvonix.rose.STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignMember)), "DesignMember") {
		}

		public override object importObject(com.renvonix.rose.RoseObject entity) {
			com.renvonix.design.server.DesignMember pdesignMember = new com.renvonix.design.server.DesignMember();
			com.fenvovio.jgl.Sequence path = new com.fenvovio.jgl.Array();
			com.renvonix.rose.RoseAggregate pathAggregate = entity.getAggregate("path");
			int npath = pathAggregate.getCount();
			for (int i = 0; i < npath; i++) {
				// Each path entry is boxed into a java.lang.Integer before it is added to the
				// sequence.
				path.add(new java.lang.Integer(pathAggregate.getInteger(i)));
			}
			pdesignMember.setPath(path);

			// The stored flag records whether the member is hidden, so visibility is its negation.
			pdesignMember.setVisibility(!(entity.getBoolean("isHidden")));
			int color = entity.getInteger("color");
			int std_color = this.processColor(color);
			int reflectivity = entity.getInteger("reflectivity");
			pdesignMember.setLegacyColorProperties(std_color, 0, reflectivity);

			string guidString = entity.getString("guid");
			// A null or empty guid string leaves the member without a GUID, so nothing is parsed.
			if (guidString != null && guidString.Length > 0) {
				com.renvonix.utils.Guid guid = new com.renvonix.utils.Guid(guidString);
				pdesignMember.setGuid(guid);
			}
			return pdesignMember;
		}

		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
		}
	}
}
