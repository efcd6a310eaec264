/*
 * Converts counter-sunk drilled holes between model objects and STEP entities. Export lets the
 * base write the counter-sink fields and adds the drill angle under "drillAngle", the same key
 * that import reads. Import builds the hole and attaches a tapped thread only when one is stored.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using RoseObject = com.renvonix.rose.RoseObject;

using AngleUV = com.renvonix.geometry.AngleUV;

using TappedThread = com.renvonix.engineering.TappedThread;

namespace com.renvonix.design.rose
{
public sealed class CounterSunkDrilledHoleSponsor : CommonCounterSunkHoleSponsor
{
	public CounterSunkDrilledHoleSponsor(STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(CounterSunkDrilledHole)), "CounterSunkDrilledHole")
	{
	}

	public override void exportObject(RoseObject entity, object source)
	{
		base.exportObject(entity, source);
		
		CounterSunkDrilledHole holeSource = (CounterSunkDrilledHole)source;
		
		entity.putObject(getExportObject(holeSource.getAngle()), "drillAngle");
	}
	
	public override object importObject(RoseObject entity)
	{
		double diameter = getDiameter(entity);
		IBoundaryCondition bc = importBoundaryCondition(entity);
		
		double counterSunkDiameter = getCounterSunkDiameter(entity);
		AngleUV counterSunkAngle = (AngleUV)getCounterSunkAngle(entity);
		AngleUV drillAngle = (AngleUV)getImportObject(entity.getObject("drillAngle"));
		
		// The drill angle is passed before the counter-sink angle. Both are AngleUV, so swapping
		// them would still compile but would yield a different hole.
		CounterSunkDrilledHole resultObject = new CounterSunkDrilledHole(counterSunkDiameter, diameter, drillAngle, counterSunkAngle, bc);
		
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
