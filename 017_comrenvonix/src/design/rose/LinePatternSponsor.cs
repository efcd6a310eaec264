/*
 * Maps a LinePattern to and from a STEP entity. Export writes the pattern's length segments as an
 * aggregate of doubles, plus its id and name. Import rebuilds the pattern by adding one
 * LengthSegment per stored double, in stored order. The nested aggregate function converts each
 * segment while the export aggregate is built. The name is read back with the code page of the
 * workspace sponsor found for the converter's root object.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.lang;
using java.lang;
namespace com.renvonix.design.rose
{
	public sealed class LinePatternSponsor : ConversionSponsor
	{
		public LinePatternSponsor(STEPConverter converter)
            : base(converter, Class.FromType(typeof(LinePattern)), "LinePattern")
		{
		}
		public override void exportObject(RoseObject entity, object source)
		{
			LinePattern linePattern = (LinePattern)source;
			// Each element of getLengthSegments is passed to LengthSegmentAggregateFunction, which
			// appends its length, so segments of 2.0 and 0.5 become the aggregate (2.0, 0.5).
			RoseAggregate roseAggregate = this.newExportAggregate("double", linePattern.getLengthSegments(),new LinePatternSponsor.LengthSegmentAggregateFunction(this));
			entity.putAggregate(roseAggregate, "lengthSegments");
			entity.putString(linePattern.getID(), "id");
			entity.putString(linePattern.getName(), "name");
		}
		public override object importObject(RoseObject entity)
		{
			LinePattern linePattern = LinePattern.newLinePattern();
			RoseAggregate aggregate = entity.getAggregate("lengthSegments");
			int segmentCount = aggregate.getCount();
			for (int i = 0; i < segmentCount; i++)
			{
				// Reading by index keeps the aggregate order, so the segments come back in the
				// order they were exported.
				linePattern.addLengthSegment(new com.renvonix.geometry.LengthSegment(aggregate.getDouble(i)));
			}
			linePattern.setID(entity.getString("id"));
			linePattern.setName(entity.getString("name", this.getWorkspaceCodepage()));
			return linePattern;
		}
		public int getWorkspaceCodepage()
		{
			string rootObject = this.getConverter().getRootObject();
			ConversionSponsor conversionSponsor = this.getConversionSponsor(rootObject);
			if (conversionSponsor is EngineeringWorkspaceSponsor)
			{
				return ((EngineeringWorkspaceSponsor)conversionSponsor).getWorkspaceCodepage();
			}
			// Falls back to code page 0 when the root object's sponsor is not an
			// EngineeringWorkspaceSponsor.
			return 0;
		}
		public class LengthSegmentAggregateFunction : AggregateFunction
		{
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private LinePatternSponsor sponsor;
			public override void executeAggregate(RoseAggregate aggregate, object source)
			{
				LengthSegment lengthSegment = (LengthSegment)source;
				double length = lengthSegment.getLength();
				aggregate.addDouble(length);
			}
            public LengthSegmentAggregateFunction(LinePatternSponsor sponsor) : base()
            {
                this.sponsor = sponsor;
                if (sponsor == null)
                {
                    ObjectImpl.getClass(sponsor);
                }
            }
		}
	}
}
