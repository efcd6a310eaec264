/*
 * Converts datum annotations between model objects and STEP entities. Export adds the datum name
 * to the common annotation fields. Import rebuilds the annotation from anchor, leaders, name and
 * header data, copies its arrow head onto the first leader, and then applies any per-annotation
 * overrides chosen by bit flags.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using RoseObject = com.renvonix.rose.RoseObject;

using Sequence = com.fenvovio.jgl.Sequence;

using IPointProducerXYZ = com.renvonix.geometry.IPointProducerXYZ;

using EntityHeaderProperties = com.renvonix.engineering.EntityHeaderProperties;
using AnnotationOptions = com.renvonix.engineering.AnnotationOptions;
using ArrowHead = com.renvonix.engineering.ArrowHead;
using Leader = com.renvonix.engineering.Leader;
using DatumAnnotation = com.renvonix.engineering.DatumAnnotation;

namespace com.renvonix.design.rose
{
public class DatumAnnotationSponsor : AnnotationSponsor
{
	public DatumAnnotationSponsor(STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.DatumAnnotation)), "DatumAnnotation")
	{
	}
	
	public override void exportObject(RoseObject entity, object source)
	{
		base.exportObject(entity, source);
		
		DatumAnnotation annotationSource = (DatumAnnotation)source;
		
		entity.putString(annotationSource.getName(), "name");		
	}
	
	public override object importObject(RoseObject entity)
	{
		IPointProducerXYZ anchorPoint = getImportedAnchorPoint(entity);
		Sequence leaders = getImportedLeaders(entity);
		bool hasLeader = getImportedHasLeader(entity);
		
		// The name is decoded using the workspace code page.
		string name = entity.getString("name", getWorkspaceCodepage());
		
		EntityHeaderProperties headerProperties = getImportedHeaderProperties(entity);
		
		EntityHeaderProperties cachedHeaderProperties = getImportedCachedHeaderProperties(entity);
		
		DatumAnnotation resultObject = new DatumAnnotation(getAnnotationOptions(), headerProperties, anchorPoint, leaders,
			name, hasLeader);
		
			resultObject.setCachedHeaderProperties(cachedHeaderProperties);
			
			// Only the first leader is changed, and only when there is one. Its arrow head takes
			// the style, length and width of the annotation's own arrow head as it stands before
			// the overrides below are applied.
			if (leaders.size() > 0)
			{
				Leader leader = (Leader)leaders.front();
								
				ArrowHead leaderArrowHead = leader.getArrowHead();
				ArrowHead datumArrowHead = resultObject.getArrowHead();
				
				leaderArrowHead.setArrowStyle(datumArrowHead.getArrowStyle());
				leaderArrowHead.setLength(datumArrowHead.getLength());
				leaderArrowHead.setWidth(datumArrowHead.getWidth());
			}
        
            resultObject.setAttachmentPointIndex(getAttachmentPointIndex(entity));
            resultObject.setSmartAnchor(getSmartAnchor(entity));        
			resultObject.setVisible(!getIsVisible(entity));
            
		double scale = getScale(entity);
		int overrideFlag = entity.getInteger("overrideFlags");

		// A zero flag skips reading the override options altogether. Bit 2 sets the font, bit 1
		// the arrow head and bit 4 the bent leader. For example, flags 5 replace the arrow head
		// and bent leader but keep the font.
		if (overrideFlag != 0)
		{
			AnnotationOptions overrideOptions = getImportedOverrideAnnotationOptions(entity);
			if ((2 & overrideFlag) == 2)
				resultObject.setFont(overrideOptions.annotationFont);
			if ((1 & overrideFlag) == 1)
			{
				// Both sizes come from datumArrowWidth, with the second divided by 0.866; a width
				// of 1.732 gives 2.0.
				resultObject.setArrowHead(new ArrowHead(overrideOptions.datumArrowWidth, 
				overrideOptions.datumArrowWidth / 0.866, overrideOptions.datumArrowStyle));
			}
			if ((4 & overrideFlag) == 4)
				resultObject.setBentLeader(overrideOptions.annotationBentLeader);
		}
		return resultObject;
	}
}
}
