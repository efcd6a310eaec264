/*
 * Converts a datum frame, a list of datum strings plus an MC index, to and from a STEP entity.
 * Export writes the strings as a String aggregate through the nested function and the index as an
 * integer. Import reads them back in order into a new frame.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using RoseObject = com.renvonix.rose.RoseObject;
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using AggregateFunction = com.renvonix.rose.AggregateFunction;
using RoseAggregate = com.renvonix.rose.RoseAggregate;

using DatumFrame = com.renvonix.engineering.DatumFrame;

using Sequence = com.fenvovio.jgl.Sequence;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose
{
public sealed class DatumFrameSponsor : ConversionSponsor
{
	public DatumFrameSponsor(STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(DatumFrame)), "DatumFrame")
	{
	}
	
	public override void exportObject(RoseObject entity, object source)
	{
		DatumFrame typedSource = (DatumFrame)source;
		
		RoseAggregate datums = newExportAggregate("String", typedSource.getDatums(), new DatumStringFunction());
		entity.putAggregate(datums, "datums");
		entity.putInteger(typedSource.getMCIndex(), "MCIndex");
	}
	
	public override object importObject(RoseObject entity)
	{
		DatumFrame resultObject = new DatumFrame();
        
		RoseAggregate datums = entity.getAggregate("datums");
		Sequence datumsSequence = new Array();
        
		int count = datums.getCount();
		// Strings are read in aggregate order, so the frame's datum order survives a round trip;
		// an empty aggregate gives an empty sequence.
		for (int n = 0; n < count; n++)
		{
			datumsSequence.add(datums.getString(n));
		}
        
		resultObject.setDatums(datumsSequence);
		resultObject.setMCIndex(entity.getInteger("MCIndex"));
        
		return resultObject;
	}

	/// <summary>
	/// Adds each exported element as a string; because of the cast, every element of the datum
	/// sequence must be a string.
	/// </summary>
	public class DatumStringFunction : AggregateFunction
	{
		public override void executeAggregate(RoseAggregate aggregate, object source) {
			aggregate.addString((string)source);
		}
	}
}
}
