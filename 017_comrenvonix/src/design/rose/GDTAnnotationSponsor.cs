/*
 * Converts GDTAnnotation objects to and from RoseObject entities. After the base AnnotationSponsor
 * writes the shared data, exportObject stores two rows of tolerance data, one relative and one
 * pattern. Each row has a symbol index, tolMC indices, tolerance text and a diametrical flag. The
 * composite and projected settings, the projection height, the datum frames, optional between
 * points and the all-around flag follow. importObject builds the annotation from the inherited
 * anchor, leader, header and unit helpers and restores the same fields. It derives the
 * between-points flag from the stored strings and applies flagged font, arrowhead and bent-leader
 * overrides.
 */
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.design.rose
{
	public class GDTAnnotationSponsor : AnnotationSponsor
	{
		[JavaFlags(0)]
		public GDTAnnotationSponsor(STEPConverter converter) : base(converter, Class.FromType(typeof(GDTAnnotation)), "GDTAnnotation")
		{
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			GDTAnnotation gdtAnnotation = (GDTAnnotation)source;
			entity.putInteger(gdtAnnotation.getStandard(), "standard");
			// Entity keys do not follow the getter names. Relative values go under symbolIndex,
			// tolMCIndex1, tolMCIndex3, tolerance1 and tolerance3. Pattern values go under
			// symbol2Index, tolMCIndex2, tolMCIndex4, tolerance2 and tolerance4. importObject uses
			// the same pairing, so any key change must be made on both sides.
			entity.putInteger(gdtAnnotation.getSymbolRelativeIndex(), "symbolIndex");
			entity.putInteger(gdtAnnotation.getTolMCIndex1Relative(), "tolMCIndex1");
			entity.putInteger(gdtAnnotation.getTolMCIndex1Pattern(), "tolMCIndex2");
			entity.putBoolean(gdtAnnotation.isComposite(), "composite");
			entity.putBoolean(gdtAnnotation.isDiametrical(), "diametrical");
			entity.putBoolean(gdtAnnotation.isProjected(), "projected");
			entity.putString(gdtAnnotation.getTolerance1Relative(), "tolerance1");
			entity.putString(gdtAnnotation.getTolerance1Pattern(), "tolerance2");
			entity.putString(gdtAnnotation.getProjectionHeight(), "projectionHeight");
			entity.putAggregate(newExportAggregate("DatumFrame", gdtAnnotation.getDatumFrames()), "datumFrame");
			entity.putInteger(gdtAnnotation.getSymbolPatternIndex(), "symbol2Index");
			entity.putInteger(gdtAnnotation.getTolMCIndex2Pattern(), "tolMCIndex4");
			entity.putInteger(gdtAnnotation.getTolMCIndex2Relative(), "tolMCIndex3");
			entity.putBoolean(gdtAnnotation.isPatternDiametrical(), "diametrical2");
			entity.putString(gdtAnnotation.getTolerance2Pattern(), "tolerance4");
			entity.putString(gdtAnnotation.getTolerance2Relative(), "tolerance3");
			// Between points are written only when the flag is set; the flag itself is not stored,
			// and importObject recovers it from these two strings.
			if (gdtAnnotation.isBetweenPoints())
			{
				entity.putString(gdtAnnotation.getBetweenPoint1(), "betweenPoint1");
				entity.putString(gdtAnnotation.getBetweenPoint2(), "betweenPoint2");
			}
			entity.putBoolean(gdtAnnotation.isAllAround(), "isAllAround");
		}

        [JavaFlags(4)]
		public override object importObject(RoseObject entity)
		{
			// XOR with true inverts the stored visibility: a stored true imports as hidden, a
			// stored false as visible.
			bool invertVisibility = true;
			IPointProducerXYZ importedAnchorPoint = this.getImportedAnchorPoint(entity);
			Sequence importedLeaders = this.getImportedLeaders(entity);
			EntityHeaderProperties importedHeaderProperties = this.getImportedHeaderProperties(entity);
			EntityHeaderProperties importedCachedHeaderProperties = this.getImportedCachedHeaderProperties(entity);
			GDTAnnotation gdtAnnotation = new GDTAnnotation(this.getAnnotationOptions(), this.getUnitOptions(), importedHeaderProperties, importedAnchorPoint, importedLeaders);
            gdtAnnotation.setCachedHeaderProperties(importedCachedHeaderProperties);
            gdtAnnotation.setHasLeader(this.getImportedHasLeader(entity));
            gdtAnnotation.setSmartAnchor(this.getSmartAnchor(entity));
			gdtAnnotation.setAttachmentPointIndex(this.getAttachmentPointIndex(entity));
            gdtAnnotation.setVisible(this.getIsVisible(entity) ^ invertVisibility);
			int workspaceCodepage = this.getWorkspaceCodepage();
			gdtAnnotation.setStandard(entity.getInteger("standard"));
			gdtAnnotation.setSymbolRelativeIndex(entity.getInteger("symbolIndex"));
			gdtAnnotation.setTolMCIndex1Relative(entity.getInteger("tolMCIndex1"));
			gdtAnnotation.setTolMCIndex1Pattern(entity.getInteger("tolMCIndex2"));
			gdtAnnotation.setComposite(entity.getBoolean("composite"));
			gdtAnnotation.setDiametrical(entity.getBoolean("diametrical"));
			gdtAnnotation.setProjected(entity.getBoolean("projected"));
			gdtAnnotation.setTolerance1Relative(entity.getString("tolerance1", workspaceCodepage));
			gdtAnnotation.setTolerance1Pattern(entity.getString("tolerance2", workspaceCodepage));
			gdtAnnotation.setProjectionHeight(entity.getString("projectionHeight", workspaceCodepage));
			gdtAnnotation.setSymbolPatternIndex(entity.getInteger("symbol2Index"));
			gdtAnnotation.setTolMCIndex2Pattern(entity.getInteger("tolMCIndex4"));
			gdtAnnotation.setTolMCIndex2Relative(entity.getInteger("tolMCIndex3"));
			gdtAnnotation.setPatternDiametrical(entity.getBoolean("diametrical2"));
			gdtAnnotation.setTolerance2Pattern(entity.getString("tolerance4", workspaceCodepage));
			gdtAnnotation.setTolerance2Relative(entity.getString("tolerance3", workspaceCodepage));
			gdtAnnotation.setAllAround(entity.getBoolean("isAllAround"));
			// Both strings are read and set unconditionally, including for entities exported
			// without between points.
			string betweenPoint1 = entity.getString("betweenPoint1", workspaceCodepage);
			string betweenPoint2 = entity.getString("betweenPoint2", workspaceCodepage);
			gdtAnnotation.setBetweenPoint1(betweenPoint1);
			gdtAnnotation.setBetweenPoint2(betweenPoint2);
			bool hasBetweenPoints;
			// The flag is true only when both strings are non-null and non-empty. For example, a
			// first point with no second point yields false, so one-sided data never turns the
			// mode on.
			if (betweenPoint1 != null && "" != betweenPoint1 && betweenPoint2 != null && "" != betweenPoint2)
			{
				hasBetweenPoints = true;
			}
			else
			{
				hasBetweenPoints = false;
			}
			gdtAnnotation.setBetweenPoints(hasBetweenPoints);
			// Datum frames are imported into a fresh Array and set as a whole, replacing whatever
			// the constructor left rather than appending to it.
			Sequence datumFrames = new Array();
			getImportAggregate(entity.getAggregate("datumFrame"), datumFrames);
			gdtAnnotation.setDatumFrames(datumFrames);
			double scale = this.getScale(entity);
			// This uses the same bit mask as the finish annotation: 1 selects the arrowhead, 2 the
			// font and 4 the bent leader. For example 5 applies the arrowhead and bent leader but
			// keeps the default font, and 0 skips reading override options.
			int overrideFlags = entity.getInteger("overrideFlags");
			if (0 != overrideFlags)
			{
				AnnotationOptions overrideAnnotationOptions = this.getImportedOverrideAnnotationOptions(entity);
				if ((2 == (overrideFlags & 2)))
				{
                    gdtAnnotation.setFont(overrideAnnotationOptions.annotationFont);
				}
				if ((1 == (overrideFlags & 1)))
				{
                    gdtAnnotation.setArrowHead(overrideAnnotationOptions.annotationArrowHead);
				}
				if ((4 == (overrideFlags & 4)))
				{
                    gdtAnnotation.setBentLeader(overrideAnnotationOptions.annotationBentLeader);
				}
			}
			return gdtAnnotation;
		}
	}
}
