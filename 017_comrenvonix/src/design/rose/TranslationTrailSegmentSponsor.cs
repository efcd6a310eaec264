/*
 * Converts a TranslationTrailSegment's move vector to and from the moveVector attribute. It plugs
 * into TrailSegmentSponsor, which adds the shared visibility flag around these hooks.
 */
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public class TranslationTrailSegmentSponsor : TrailSegmentSponsor
	{
		public TranslationTrailSegmentSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(TranslationTrailSegment)), "TranslationTrailSegment")
		{
		}

		public override void exportTrailSegment(RoseObject entity, TrailSegment trailSegment)
		{
			// The base passes any TrailSegment, so this cast requires the segment to be a
			// TranslationTrailSegment.
			entity.putObject(getExportObject(((TranslationTrailSegment)trailSegment).getVector()), "moveVector");
		}

		public override TrailSegment importTrailSegment(RoseObject entity)
		{
			// The imported object must be a VectorXYZ, or the cast throws InvalidCastException.
			VectorXYZ movevec = (VectorXYZ)getImportObject(entity.getObject("moveVector"));

			return new TranslationTrailSegment(movevec);
		}
	}
}
