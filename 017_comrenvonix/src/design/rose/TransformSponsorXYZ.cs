/*
 * Maps a TransformXYZ to the STEP cartesian_transformation_operator_3d entity and back. Matrix
 * rows m00–m02, m10–m12 and m20–m22 become the direction ratios of axis1, axis2 and axis3, and
 * m30–m32 becomes the local_origin coordinates. Import reads the same twelve doubles in the same
 * row order into the TransformXYZ constructor.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
	public sealed class TransformSponsorXYZ : ConversionSponsor
	{
		/// <summary>
		/// The entity name is the standard STEP type, not a Renvonix-specific one.
		/// </summary>
		public TransformSponsorXYZ(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(TransformXYZ)), "cartesian_transformation_operator_3d")
		{
		}

		public override void exportObject(RoseObject entity, object source)
		{
			TransformXYZ value = (TransformXYZ)source;

			// Each axis is a new direction entity created in the owning design and holding a
			// three-element double list.
			RoseObject axis1 = entity.getOwnerRoseDesign().newInstance("direction", null);
			RoseAggregate dr1 = entity.getOwnerRoseDesign().newListAggregation("double");
			dr1.addDouble(value.m00);
			dr1.addDouble(value.m01);
			dr1.addDouble(value.m02);
			axis1.putAggregate(dr1, "direction_ratios");
			entity.putObject(axis1, "axis1");

			RoseObject axis2 = entity.getOwnerRoseDesign().newInstance("direction", null);
			RoseAggregate dr2 = entity.getOwnerRoseDesign().newListAggregation("double");
			dr2.addDouble(value.m10);
			dr2.addDouble(value.m11);
			dr2.addDouble(value.m12);
			axis2.putAggregate(dr2, "direction_ratios");
			entity.putObject(axis2, "axis2");

			RoseObject axis3 = entity.getOwnerRoseDesign().newInstance("direction", null);
			RoseAggregate dr3 = entity.getOwnerRoseDesign().newListAggregation("double");
			dr3.addDouble(value.m20);
			dr3.addDouble(value.m21);
			dr3.addDouble(value.m22);
			axis3.putAggregate(dr3, "direction_ratios");
			entity.putObject(axis3, "axis3");

			// origin of this CS (or local origin)
			RoseObject local_origin = entity.getOwnerRoseDesign().newInstance("cartesian_point", null);
			// For example, a transform whose m30, m31 and m32 are 5, 0 and 0 is written with
			// local_origin coordinates (5, 0, 0).
			RoseAggregate coords = entity.getOwnerRoseDesign().newListAggregation("double");
			coords.addDouble(value.m30);
			coords.addDouble(value.m31);
			coords.addDouble(value.m32);
			local_origin.putAggregate(coords, "coordinates");
			entity.putObject(local_origin, "local_origin");

			// STEP treats all transformations as uniform-scale affine transformations
			// Renvonix Transforms do not allow scale, so set to 1
			entity.putDouble(1.0, "scale");
		}

		public override object importObject(RoseObject entity)
		{
			// Import ignores the scale attribute, so a file with any scale value is read as if the
			// scale were 1.
			RoseObject axis1 = entity.getObject("axis1");
			RoseAggregate dr1 = axis1.getAggregate("direction_ratios");
			// Each list must contain at least three doubles, because indexes 0 to 2 are read
			// directly.
			double dr1A = dr1.getDouble(0);
			double dr1B = dr1.getDouble(1);
			double dr1C = dr1.getDouble(2);

			RoseObject axis2 = entity.getObject("axis2");
			RoseAggregate dr2 = axis2.getAggregate("direction_ratios");
			double dr2A = dr2.getDouble(0);
			double dr2B = dr2.getDouble(1);
			double dr2C = dr2.getDouble(2);

			RoseObject axis3 = entity.getObject("axis3");
			RoseAggregate dr3 = axis3.getAggregate("direction_ratios");
			double dr3A = dr3.getDouble(0);
			double dr3B = dr3.getDouble(1);
			double dr3C = dr3.getDouble(2);

			RoseObject local_origin = entity.getObject("local_origin");
			RoseAggregate coords = local_origin.getAggregate("coordinates");
			double coordsA = coords.getDouble(0);
			double coordsB = coords.getDouble(1);
			double coordsC = coords.getDouble(2);

			// The arguments follow the export rows: axis1, then axis2, then axis3, then the
			// origin, each as three components.
			return new TransformXYZ(dr1A, dr1B, dr1C, dr2A, dr2B, dr2C, dr3A, dr3B, dr3C, coordsA, coordsB, coordsC);
		}
	}
}
