/*
 * Does for LineXYZ what the UV line sponsor does in two dimensions. Export writes the start as a
 * 3D Cartesian point and a vector built from start and end as the direction, and import adds that
 * vector to the start to recover the end. The dependent-index pair records whether a reference
 * point drives the start holder (0) or the end holder (1), so the link can be registered again on
 * import.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.rose;
using java.lang;
namespace com.renvonix.design.rose
{
	public sealed class LineSponsorXYZ : ConversionSponsor, IReferenceDependentXYZ
	{
        /// <summary>
        /// The dependent index written for a reference that drives the line's start, and for its end.
        /// </summary>
        private static int START_DEPENDENT = 0;
        private static int END_DEPENDENT = 1;
		public LineSponsorXYZ(STEPConverter converter)
            : base(converter, Class.FromType(typeof(LineXYZ)), "LineXYZ")
		{
		}
		public void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			LineXYZ owner = (LineXYZ)holder.getOwner();
			// -1 marks a holder that is neither endpoint; on import it matches no branch and adds
			// no dependence.
			int i = -1;
			if (holder == owner.getStartHolder())
			{
				i = LineSponsorXYZ.START_DEPENDENT;
			}
			else
			{
				if (holder == owner.getEndHolder())
				{
					i = LineSponsorXYZ.END_DEPENDENT;
				}
			}
			referenceDependent.putInteger(i, "dependentIndex");
		}
		public void addDependenceToReference(object dependent, RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureXYZ @ref)
		{
			LineXYZ lineXYZ = (LineXYZ)dependent;
			int integer = referenceDependent.getInteger("dependentIndex");
			// Only a reference implementing IReferencePointXYZ is accepted here; the cast fails
			// for any other figure.
			IReferencePointXYZ referencePointXYZ = (IReferencePointXYZ)@ref;
			if (integer == LineSponsorXYZ.START_DEPENDENT)
			{
				referencePointXYZ.addDependentPoint(lineXYZ.getStartHolder());
			}
			else
			{
				if (integer == LineSponsorXYZ.END_DEPENDENT)
				{
					referencePointXYZ.addDependentPoint(lineXYZ.getEndHolder());
				}
			}
		}
		public override void exportObject(RoseObject entity, object source)
		{
			LineXYZ lineXYZ = (LineXYZ)source;
			entity.putObject(RoseUtility.newCartesianPoint3D(this.getConverter().getRoseDesign(), lineXYZ.getStart()), "pnt");
			VectorXYZ v = new VectorXYZ(lineXYZ.getStart(), lineXYZ.getEnd());
			entity.putObject(RoseUtility.newVector3D(this.getConverter().getRoseDesign(), v), "dir");
		}
		public override object importObject(RoseObject entity)
		{
			PointXYZ pnt = RoseUtility.makePointXYZ(entity.getObject("pnt"));
			VectorXYZ vectorXYZ = RoseUtility.makeVectorXYZ(entity.getObject("dir"));
			// For pnt (0, 0, 5) and direction (2, 0, -5) the rebuilt end is (2, 0, 0).
			PointXYZ pnt2 = pnt.add(vectorXYZ.asPoint());
			return new LineXYZ(pnt, pnt2);
		}
	}
}
