/*
 * Converts ExternalCosmeticThreadInfoBag to and from a STEP entity. Five diameters and lengths are
 * stored as doubles and the start-center rays as an aggregate of RayXYZ entities. Import reads all
 * values back and rebuilds the rays into a new jgl Array before constructing the bag.
 */
using com.renvonix.design.server;
using com.renvonix.geometry;
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using STEPConverter = com.renvonix.rose.STEPConverter;
using RoseObject = com.renvonix.rose.RoseObject;
using RoseAggregate = com.renvonix.rose.RoseAggregate;

using Sequence = com.fenvovio.jgl.Sequence;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose
{
public class ExternalCosmeticThreadInfoBagSponsor : ConversionSponsor {
  // constructor
  public ExternalCosmeticThreadInfoBagSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(ExternalCosmeticThreadInfoBag)), "ExternalCosmeticThreadInfoBag") {
  }

  public override void exportObject(RoseObject entity, object source) {

	ExternalCosmeticThreadInfoBag entry = (ExternalCosmeticThreadInfoBag) source;
	entity.putDouble(entry.minorDiameter, "minorDiameter");
	entity.putDouble(entry.majorDiameter, "majorDiameter");
	entity.putDouble(entry.threadLength, "threadLength");
	entity.putDouble(entry.chamferDiameter, "chamferDiameter");
	entity.putDouble(entry.chamferSetback, "chamferSetback");
	// Rays are exported in their stored order; import appends them in that same order.
	RoseAggregate rays = newExportAggregate("RayXYZ", entry.startCenterRays);
	entity.putAggregate(rays, "startCenterRays");

  }

  public override object importObject(RoseObject entity) {

	double minorDiameter = entity.getDouble("minorDiameter");
	double majorDiameter = entity.getDouble("majorDiameter");
	double threadLength = entity.getDouble("threadLength");
	double chamferDiameter = entity.getDouble("chamferDiameter");
	double chamferSetback = entity.getDouble("chamferSetback");
	RoseAggregate rays = entity.getAggregate("startCenterRays");
    
	// An empty ray aggregate produces an empty array, which is still passed to the constructor.
	Array vectorResult = new Array();
	int count = rays.getCount();
	for(int i=0;i<count;i++) {
		RayXYZ ray = (RayXYZ) getImportObject(rays.getObject(i));
		vectorResult.pushBack( ray );
	}
	// The constructor takes the rays between threadLength and the two chamfer values, an order
	// that differs from the order the keys are read.
	ExternalCosmeticThreadInfoBag result = new ExternalCosmeticThreadInfoBag(minorDiameter, majorDiameter, threadLength, vectorResult,
		chamferDiameter, chamferSetback);
    return result;

  }

}
}
