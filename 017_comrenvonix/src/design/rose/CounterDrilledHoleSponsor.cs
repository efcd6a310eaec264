/*
 * Imports plain counter-drilled holes from STEP entities; export is left to the base
 * counter-drilled sponsor, which this class does not override. The thread and its diameter source
 * are applied only when a thread is stored.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using RoseObject = com.renvonix.rose.RoseObject;

using AngleUV = com.renvonix.geometry.AngleUV;

using TappedThread = com.renvonix.engineering.TappedThread;

namespace com.renvonix.design.rose
{
public sealed class CounterDrilledHoleSponsor : CommonCounterDrilledHoleSponsor
{
	public CounterDrilledHoleSponsor(STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(CounterDrilledHole)), "CounterDrilledHole")
	{
	}

	public override object importObject(RoseObject entity)
	{
		double diameter = getDiameter(entity);
		IBoundaryCondition bc = importBoundaryCondition(entity);

		double counterDrillDepth = getCounterDrillDepth(entity);
		double counterDrillDiameter = getCounterDrillDiameter(entity);
		AngleUV counterDrillAngle = (AngleUV)getCounterDrillAngle(entity);
		
		// Here the hole diameter comes before the counter-drill angle, unlike the order used by
		// the drilled variant's constructor.
		CounterDrilledHole resultObject = new CounterDrilledHole(counterDrillDiameter, counterDrillDepth, 
			diameter, counterDrillAngle, bc);
		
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
