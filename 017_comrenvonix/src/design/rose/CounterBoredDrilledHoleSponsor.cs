/*
 * Converts counter-bored drilled holes to and from STEP entities, building on the shared
 * counter-bored hole sponsor. Export lets the base write the common hole fields and then adds the
 * drill angle under "drillAngle". Import reads the same fields back, builds the hole, and attaches
 * a tapped thread when one is stored.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using RoseObject = com.renvonix.rose.RoseObject;

using AngleUV = com.renvonix.geometry.AngleUV;

using TappedThread = com.renvonix.engineering.TappedThread;

namespace com.renvonix.design.rose
{
public sealed class CounterBoredDrilledHoleSponsor : CommonCounterBoredHoleSponsor
{
	public CounterBoredDrilledHoleSponsor(STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(CounterBoredDrilledHole)), "CounterBoredDrilledHole")
	{
	}

	public override void exportObject(RoseObject entity, object source)
	{
		base.exportObject(entity, source);
		
		CounterBoredDrilledHole holeSource = (CounterBoredDrilledHole)source;
		
		entity.putObject(getExportObject(holeSource.getAngle()), "drillAngle");
	}
	
	public override object importObject(RoseObject entity)
	{
		double diameter = getDiameter(entity);
		IBoundaryCondition bc = importBoundaryCondition(entity);
		
		double boreDepth = getBoreDepth(entity);
		double boreDiameter = getBoreDiameter(entity);
		AngleUV drillAngle = (AngleUV)getImportObject(entity.getObject("drillAngle"));
		
		CounterBoredDrilledHole resultObject = new CounterBoredDrilledHole(boreDiameter, boreDepth, diameter, drillAngle, bc);
		
   		// The thread diameter source is read only when a thread was imported; a hole without a
   		// thread is left without either setting.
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
