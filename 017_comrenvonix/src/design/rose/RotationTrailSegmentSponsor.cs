using com.renvonix.rose;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// This sponsor assumes a TrailSegment has been created for the trail, and is called to
    /// fill in the add local type for this instance of TrailSegment
    /// </summary>
	public class RotationTrailSegmentSponsor : TrailSegmentSponsor
	{
		/// <summary>
		/// Maps a rotation step of a trail to and from "RotationTrailSegment" entities through its
		/// axis and angle.
		/// </summary>
		public RotationTrailSegmentSponsor(STEPConverter converter) :
			base(converter, java.lang.Class.FromType(typeof(RotationTrailSegment)), "RotationTrailSegment") 
        {}

        /// <summary>
        /// exports RotationTrailSegment type - assumes TrailSegment has been created
        /// </summary>
        public override void exportTrailSegment(RoseObject entity, TrailSegment trailSegment)
        {
            // Only the angle and axis are written; the base trail-segment data is written
            // elsewhere.
            entity.putObject(getExportObject(((RotationTrailSegment)trailSegment).getAngle()), "angle");
            entity.putObject(getExportObject(((RotationTrailSegment)trailSegment).getAxis()), "axis");
        }

        /// <summary>
        /// importTrailSegment will be called to create the new object, once all the base types
        /// have been imported from the rose file. This new object should correspond to an object
        /// of the RotationTrailSegment type.
        /// </summary>
        public override TrailSegment importTrailSegment(RoseObject entity)
        {
            AxisXYZ axis = (AxisXYZ)getImportObject(entity.getObject("axis"));
            AngleUV angle = (AngleUV)getImportObject(entity.getObject("angle"));
            // The axis and angle are imported before the segment is built; their attribute order
            // in the file does not matter.
            return new RotationTrailSegment(axis, angle);
        } //importTrailSegment()
	} // class
} // namespace
