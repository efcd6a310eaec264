/*
 * Converts counter-drilled drilled holes between model objects and STEP entities. Export writes
 * the base counter-drill fields and adds the hole's drill angle under "drillAngle". Import reads
 * them back, builds the hole, and adds a tapped thread if one is stored.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using RoseObject = com.renvonix.rose.RoseObject;

using AngleUV = com.renvonix.geometry.AngleUV;

using TappedThread = com.renvonix.engineering.TappedThread;

namespace com.renvonix.design.rose
{
public sealed class CounterDrilledDrilledHoleSponsor : CommonCounterDrilledHoleSponsor
{
	public CounterDrilledDrilledHoleSponsor(STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(CounterDrilledDrilledHole)), "CounterDrilledDrilledHole")
	{
	}

	public override void exportObject(RoseObject entity, object source)
	{
		base.exportObject(entity, source);
		
		CounterDrilledDrilledHole holeSource = (CounterDrilledDrilledHole)source;
		
		entity.putObject(getExportObject(holeSource.getDrillAngle()), "drillAngle");
	}
	
	public override object importObject(RoseObject entity)
	{
		double diameter = getDiameter(entity);
		IBoundaryCondition bc = importBoundaryCondition(entity);

		double counterDrillDepth = getCounterDrillDepth(entity);
		double counterDrillDiameter = getCounterDrillDiameter(entity);
		AngleUV counterDrillAngle = (AngleUV)getCounterDrillAngle(entity);
		AngleUV drillAngle = (AngleUV)getImportObject(entity.getObject("drillAngle"));
		
		// Arguments go in this order: counter-drill diameter, depth and angle, then hole diameter
		// and drill angle. The plain counter-drilled hole sponsor passes its values in a different
		// order, so each call must match its own constructor.
		CounterDrilledDrilledHole resultObject = new CounterDrilledDrilledHole(counterDrillDiameter, counterDrillDepth, 
			counterDrillAngle, diameter, drillAngle, bc);
		
   		TappedThread thread = importTappedThread(entity);
		if (thread != null) 
	   	{
	   		resultObject.setTappedThread(thread);
	   		resultObject.setThreadDiameterSource(getThreadDiameterSource(entity));
   		}
		
		return resultObject;
	}
}
}
