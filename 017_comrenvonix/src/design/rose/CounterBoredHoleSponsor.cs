/*
 * Converts plain counter-bored holes between model objects and STEP entities. Export adds nothing
 * beyond the base sponsor's fields. Import reads diameter, boundary condition, bore depth and bore
 * diameter, and passes them to the constructor with the bore values first.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using RoseObject = com.renvonix.rose.RoseObject;

using TappedThread = com.renvonix.engineering.TappedThread;

namespace com.renvonix.design.rose
{
public sealed class CounterBoredHoleSponsor : CommonCounterBoredHoleSponsor
{
	public CounterBoredHoleSponsor(STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(CounterBoredHole)), "CounterBoredHole")
	{
	}

	public override void exportObject(RoseObject entity, object source)
	{
		base.exportObject(entity, source);
	}

	public override object importObject(RoseObject entity)
	{
		double diameter = getDiameter(entity);
		IBoundaryCondition bc = importBoundaryCondition(entity);
		
		double boreDepth = getBoreDepth(entity);
		double boreDiameter = getBoreDiameter(entity);
		
		CounterBoredHole resultObject = new CounterBoredHole(boreDiameter, boreDepth, diameter, bc);
		
   		// A thread and its diameter source are set only when the entity holds a thread.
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
