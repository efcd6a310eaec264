/*
 * Imports plain counter-sunk holes from STEP entities; export relies on the base counter-sunk
 * sponsor, since it is not overridden here. The hole is built from counter-sink diameter, hole
 * diameter, counter-sink angle and boundary condition. A tapped thread and its diameter source are
 * added only when the entity stores one.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using RoseObject = com.renvonix.rose.RoseObject;

using AngleUV = com.renvonix.geometry.AngleUV;

using TappedThread = com.renvonix.engineering.TappedThread;

namespace com.renvonix.design.rose
{
public sealed class CounterSunkHoleSponsor : CommonCounterSunkHoleSponsor
{
	public CounterSunkHoleSponsor(STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(CounterSunkHole)), "CounterSunkHole")
	{
	}

	public override object importObject(RoseObject entity)
	{
		double diameter = getDiameter(entity);
		IBoundaryCondition bc = importBoundaryCondition(entity);
		
		double counterSunkDiameter = getCounterSunkDiameter(entity);
		AngleUV counterSunkAngle = (AngleUV)getCounterSunkAngle(entity);
		
		CounterSunkHole resultObject = new CounterSunkHole(counterSunkDiameter, diameter, counterSunkAngle, bc);
		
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
