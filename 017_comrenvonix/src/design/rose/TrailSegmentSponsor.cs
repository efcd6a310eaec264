/*
 * Gives trail segment sponsors a shared export and import that wrap subclass-specific conversion.
 * Export and import call the abstract hooks for the segment's own data, then add or restore the
 * isVisible flag that every segment carries. Subclasses implement only the two hooks.
 */
using System;

using com.renvonix.design.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public abstract class TrailSegmentSponsor : ConversionSponsor
	{
		/// <summary>
		/// Implementations must not write the isVisible attribute, because the base writes it after
		/// this call.
		/// </summary>
		public abstract void exportTrailSegment(RoseObject entity, TrailSegment source);
		public abstract TrailSegment importTrailSegment(RoseObject entity);

		public TrailSegmentSponsor(STEPConverter converter, java.lang.Class SponsorClass, String entityName) : base(converter, SponsorClass, entityName) 
		{
		}

		public override void exportObject(RoseObject entity, object source)
		{
			TrailSegment segment = (TrailSegment)source;

			// export in the subclass
			exportTrailSegment(entity, (TrailSegment)source);

			// export universal properties
			entity.putBoolean(segment.isVisible(), "isVisible");
		}

		public override object importObject(RoseObject entity)
		{
			// import in the subclass
			TrailSegment segment = importTrailSegment(entity);

			// universal properties
			bool isVisible = entity.getBoolean("isVisible");
			// importTrailSegment must return a non-null segment, because visibility is applied to
			// it directly.
			segment.setVisible(isVisible);

			return segment;
		}
	}
}
