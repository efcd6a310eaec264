using System;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.engineering;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Maps a drilled simple hole to and from "SimpleDrilledHole" entities; it adds a drill angle
    /// to the data of a common simple hole.
    /// </summary>
    public sealed class SimpleDrilledHoleSponsor : CommonSimpleHoleSponsor
	{
		public SimpleDrilledHoleSponsor(STEPConverter converter) :
			base(converter, java.lang.Class.FromType(typeof(SimpleDrilledHole)), "SimpleDrilledHole")
        { }

		/// <summary>
		/// Called to export the specific type. The entity has been created but is not initialized
		/// by this point. This method will fill in the specific data to be stored. Implementations
		/// will invoke the executeObject method with a new sponsor for the target proxies, once
		/// the primary type data has been stored.
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			// entity
			base.exportObject(entity, source);
			// Only the drill angle is written here; diameter, boundary condition and thread come
			// from the base sponsor.
			SimpleDrilledHole hole = (SimpleDrilledHole)source;

			// angle
			entity.putObject(getExportObject(hole.getAngle()), "drillAngle");
		} // exportObject()

		/// <summary>
		/// The member function to construct the object, which has not yet been constructed
		/// or initialized by the caller. The argument is asserted to be of the type of the
		/// primary type that is the target of the sponsor. The primary type is returned to
		/// the caller. The objects type specific that belong to this concrete sponsor will
		/// have been imported at this point. Base types may have been as well.
		/// </summary>
		public override Object importObject(RoseObject entity)
		{
			// diameter
			double d = getDiameter(entity);

			// BC
			IBoundaryCondition bc = importBoundaryCondition(entity);

			// code angle
			AngleUV angle = (AngleUV) getImportObject(entity.getObject("drillAngle"));

			// construct object
			SimpleDrilledHole shd = new SimpleDrilledHole(d, angle, bc);

			// is it tapped?
			TappedThread thread = importTappedThread(entity);
			// Thread data is set only for tapped holes, and the thread diameter source is read
			// only in that case.
			if (thread != null)
			{
				shd.setTappedThread(thread);
				shd.setThreadDiameterSource(getThreadDiameterSource(entity));
			}

			// done
			return shd;
		} // importObject()
    } // class
} // package
