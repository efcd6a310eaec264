/*
 * Converts a LineUV to a STEP line stored as a 2D start point and a direction vector. It also
 * links a line's start or end holder to a reference point through a stored dependent index.
 * exportDependentIndex writes 0 for the start holder and 1 for the end holder.
 * addDependenceToReference reads that index back and registers the matching holder as a dependent
 * point of the reference.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using java.lang;
namespace com.renvonix.design.rose
{
	public sealed class LineSponsorUV : ConversionSponsor, IReferenceDependent
	{
        /// <summary>
        /// The dependent index written for a reference that drives the line's start, and for its end.
        /// </summary>
        private static int START_DEPENDENT = 0;
        private static int END_DEPENDENT = 1;
		public LineSponsorUV(STEPConverter converter)
            : base(converter, Class.FromType(typeof(LineUV)), "line")
		{
		}
		public void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			LineUV owner = (LineUV)holder.getOwner();
			// Stays -1 when the holder is neither the start nor the end; addDependenceToReference
			// matches no branch for that value, so no dependence is restored.
			int i = -1;
			if (holder == owner.getStartHolder())
			{
				i = LineSponsorUV.START_DEPENDENT;
			}
			else
			{
				if (holder == owner.getEndHolder())
				{
					i = LineSponsorUV.END_DEPENDENT;
				}
			}
			referenceDependent.putInteger(i, "dependentIndex");
		}
		public void addDependenceToReference(object dependent, RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref)
		{
			LineUV lineUV = (LineUV)dependent;
			int integer = referenceDependent.getInteger("dependentIndex");
			// The cast requires the reference to be a ReferencePointUV; any other reference figure
			// makes it throw.
			ReferencePointUV referencePointUV = (ReferencePointUV)@ref;
			if (integer == LineSponsorUV.START_DEPENDENT)
			{
				referencePointUV.addDependentPoint(lineUV.getStartHolder());
			}
			else
			{
				if (integer == LineSponsorUV.END_DEPENDENT)
				{
					referencePointUV.addDependentPoint(lineUV.getEndHolder());
				}
			}
		}
		public override void exportObject(RoseObject entity, object source)
		{
			LineUV lineUV = (LineUV)source;
			entity.putObject(RoseUtility.newCartesianPoint2D(this.getConverter().getRoseDesign(), lineUV.getStart()), "pnt");
			VectorUV v = new VectorUV(lineUV.getStart(), lineUV.getEnd());
			entity.putObject(RoseUtility.newVector2D(this.getConverter().getRoseDesign(), v), "dir");
		}
		public override object importObject(RoseObject entity)
		{
			PointUV pnt = RoseUtility.makePointUV(entity.getObject("pnt"));
			VectorUV vectorUV = RoseUtility.makeVectorUV(entity.getObject("dir"));
			// The end is rebuilt as start plus direction: pnt (1, 2) and dir (3, 4) give the end
			// (4, 6).
			PointUV pnt2 = new PointUV(pnt.u + vectorUV.asPoint().u, pnt.v + vectorUV.asPoint().v);
			return new LineUV(pnt, pnt2);
		}
	}
}
