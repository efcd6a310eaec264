/*
 * Rebuilds a GDTAnnotation from a stored entity. The inherited AnnotationSponsor helpers provide
 * the anchor, leaders, header, unit options and leader settings, and the entity's numbered
 * attributes fill the two tolerance rows, the between points and the datum frames. Export does
 * nothing.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose.v6
{
	public class GDTAnnotationSponsorV6 : AnnotationSponsor
	{
		public GDTAnnotationSponsorV6(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(GDTAnnotation)), "GDTAnnotation")
		{
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, object source)
		{
		}

		[JavaFlags(4)]
		public override object importObject(RoseObject entity)
		{
			IPointProducerXYZ anchorPoint = base.getImportedAnchorPoint(entity);
			Sequence importedLeaders = base.getImportedLeaders(entity);
			EntityHeaderProperties importedHeaderProperties = base.getImportedHeaderProperties(entity);
			GDTAnnotation gdtAnnotation = new GDTAnnotation(base.getAnnotationOptions(), base.getUnitOptions(), importedHeaderProperties, anchorPoint, importedLeaders);
			gdtAnnotation.setHasLeader(base.getImportedHasLeader(entity));
			gdtAnnotation.setSmartAnchor(base.getSmartAnchor(entity));
			gdtAnnotation.setAttachmentPointIndex(base.getAttachmentPointIndex(entity));
			// The first leader's arrowhead replaces the default only when their arrow styles
			// differ.
			if (importedLeaders.size() > 0)
			{
				Leader leader = (Leader)importedLeaders.front();
				if (leader.getArrowHead().getArrowStyle() != base.getAnnotationOptions().annotationArrowHead.getArrowStyle())
				{
					gdtAnnotation.setArrowHead(leader.getArrowHead());
				}
			}
			gdtAnnotation.setStandard(entity.getInteger("standard"));
			// Stored attributes map onto two rows. symbolIndex, tolMCIndex1, tolMCIndex2,
			// tolerance1 and tolerance2 set the first row's relative and pattern values.
			// symbol2Index, tolMCIndex3, tolMCIndex4, tolerance3 and tolerance4 set the second
			// row's, with the odd number going to relative and the even number to pattern.
			gdtAnnotation.setSymbolRelativeIndex(entity.getInteger("symbolIndex"));
			gdtAnnotation.setTolMCIndex1Relative(entity.getInteger("tolMCIndex1"));
			gdtAnnotation.setTolMCIndex1Pattern(entity.getInteger("tolMCIndex2"));
			gdtAnnotation.setComposite(entity.getBoolean("composite"));
			gdtAnnotation.setDiametrical(entity.getBoolean("diametrical"));
			gdtAnnotation.setProjected(entity.getBoolean("projected"));
			gdtAnnotation.setTolerance1Relative(entity.getString("tolerance1"));
			gdtAnnotation.setTolerance1Pattern(entity.getString("tolerance2"));
			gdtAnnotation.setProjectionHeight(entity.getString("projectionHeight"));
			gdtAnnotation.setSymbolPatternIndex(entity.getInteger("symbol2Index"));
			gdtAnnotation.setTolMCIndex2Pattern(entity.getInteger("tolMCIndex4"));
			gdtAnnotation.setTolMCIndex2Relative(entity.getInteger("tolMCIndex3"));
			gdtAnnotation.setPatternDiametrical(entity.getBoolean("diametrical2"));
			gdtAnnotation.setTolerance2Pattern(entity.getString("tolerance4"));
			gdtAnnotation.setTolerance2Relative(entity.getString("tolerance3"));
			gdtAnnotation.setAllAround(entity.getBoolean("isAllAround"));
			string betweenPoint1 = entity.getString("betweenPoint1");
			string betweenPoint2 = entity.getString("betweenPoint2");
			gdtAnnotation.setBetweenPoint1(betweenPoint1);
			gdtAnnotation.setBetweenPoint2(betweenPoint2);
			// The between-points flag is true only when both strings are non-null and non-empty;
			// for example, "A" with "" gives false.
			gdtAnnotation.setBetweenPoints(betweenPoint1 != null && betweenPoint1.Length > 0 && betweenPoint2 != null && betweenPoint2.Length > 0);
			// Datum frames are imported from the datumFrame aggregate into a new sequence, in
			// stored order.
			Sequence datumFrames = new Array();
			base.getImportAggregate(entity.getAggregate("datumFrame"), datumFrames);
			gdtAnnotation.setDatumFrames(datumFrames);
			// The scale becomes the font size on a copy of the current font, and that copy is then
			// set back.
			double scale = base.getScale(entity);
			FontDescription fontDescription = new FontDescription(gdtAnnotation.getFont());
			fontDescription.setSize((float)scale);
			fontDescription.setUnits(8);
			gdtAnnotation.setFont(fontDescription);
			gdtAnnotation.setBentLeader(base.getImportedBentLeader(entity));
			return gdtAnnotation;
		}
	}
}
