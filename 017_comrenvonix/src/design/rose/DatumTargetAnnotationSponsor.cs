/*
 * Converts datum target annotations between model objects and STEP entities. Export adds area
 * display, datum references, the display-outside flag, target type and target area to the common
 * annotation fields. Import builds the annotation from options and header properties, then sets
 * the base annotation fields and these own fields one by one. Finally it applies any overrides
 * selected by bit flags.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using RoseObject = com.renvonix.rose.RoseObject;
using AggregateFunction = com.renvonix.rose.AggregateFunction;
using RoseAggregate = com.renvonix.rose.RoseAggregate;

using EntityHeaderProperties = com.renvonix.engineering.EntityHeaderProperties;
using AnnotationOptions = com.renvonix.engineering.AnnotationOptions;
using DatumTargetAnnotation = com.renvonix.engineering.DatumTargetAnnotation;

using Sequence = com.fenvovio.jgl.Sequence;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose
{
public class DatumTargetAnnotationSponsor : AnnotationSponsor
{
	public DatumTargetAnnotationSponsor(STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.DatumTargetAnnotation)), "DatumTargetAnnotation")
	{
	}
	
	public override void exportObject(RoseObject entity, object source)
	{
		base.exportObject(entity, source);
		
		DatumTargetAnnotation annotationSource = (DatumTargetAnnotation)source;
		
		entity.putBoolean(annotationSource.isAreaDisplay(), "areaDisplay");
		
		RoseAggregate datumRefs = newExportAggregate("String", annotationSource.getDatumRefs(), new DatumRefFunction());
		entity.putAggregate(datumRefs, "datumRefs");
		entity.putBoolean(annotationSource.isDisplayOutside(), "displayOutside");
		entity.putInteger(annotationSource.getTargetType(), "targetType");
		
		// The target area is held as a string array, so it is first copied into a sequence to pass
		// through newExportAggregate; an empty array exports an empty aggregate.
		Sequence targetArea = new Array();
		string[] strings = annotationSource.getTargetArea();
		for (int n = 0; n < strings.Length; n++)
			targetArea.add(strings[n]);
		
		RoseAggregate targetAreaAggregate = newExportAggregate("String", targetArea, new TargetAreaFunction());
		entity.putAggregate(targetAreaAggregate, "targetArea");
	}
	
	public override object importObject(RoseObject entity)
	{
		// Unlike the datum annotation sponsor, this import applies anchor point, leaders and the
		// leader flag through setters after construction rather than passing them to the
		// constructor.
		DatumTargetAnnotation resultObject = new DatumTargetAnnotation(getAnnotationOptions(), getImportedHeaderProperties(entity));        
        
		EntityHeaderProperties cachedHeaderProperties = getImportedCachedHeaderProperties(entity);
		resultObject.setCachedHeaderProperties(cachedHeaderProperties);
		resultObject.setAnchorPoint(getImportedAnchorPoint(entity));
		resultObject.setLeaders(getImportedLeaders(entity));
		resultObject.setHasLeader(getImportedHasLeader(entity));        
		resultObject.setSmartAnchor(getSmartAnchor(entity));		
		resultObject.setVisible(!getIsVisible(entity));

		resultObject.setAreaDisplay(entity.getBoolean("areaDisplay"));
		RoseAggregate datumRefs = entity.getAggregate("datumRefs");
		Sequence datumReferences = new Array();
		int count = datumRefs.getCount();
		for (int n = 0; n < count; n++)
		{
			datumReferences.add(datumRefs.getString(n));
		}
		resultObject.setDatumRefs(datumReferences);
		
		resultObject.setDisplayOutside(entity.getBoolean("displayOutside"));
		resultObject.setTargetType(entity.getInteger("targetType"));
		
		RoseAggregate targetAreaAggregate = entity.getAggregate("targetArea");
		int targetAreaCount = targetAreaAggregate.getCount();
		// The array is sized from the aggregate count, so the imported target area has exactly as
		// many entries as the aggregate holds.
		string[] targetArea = new string[targetAreaCount];
		for (int i = 0; i < targetAreaCount; i++)
			targetArea[i] = targetAreaAggregate.getString(i);
		resultObject.setTargetArea(targetArea);
			
		double scale = getScale(entity);
		int overrideFlag = entity.getInteger("overrideFlags");

		// The bits work as for datum annotations: 2 sets the font, 1 the arrow head and 4 the bent
		// leader, so flags 6 change only the font and bent leader. Here the override arrow head
		// object is used as it is, rather than built from datum arrow sizes.
		if (overrideFlag != 0)
		{
			AnnotationOptions overrideOptions = getImportedOverrideAnnotationOptions(entity);
			if ((2 & overrideFlag) == 2)
				resultObject.setFont(overrideOptions.annotationFont);
			if ((1 & overrideFlag) == 1)
				resultObject.setArrowHead(overrideOptions.annotationArrowHead);
			if ((4 & overrideFlag) == 4)
				resultObject.setBentLeader(overrideOptions.annotationBentLeader);
		}
		return resultObject;
	}

	/// <summary>
	/// Adds each datum reference as a string; every element of the exported sequence must be a
	/// string or the cast fails.
	/// </summary>
	public class DatumRefFunction : AggregateFunction
	{
		public override void executeAggregate(RoseAggregate aggregate, object source) {
			aggregate.addString((string)source);
		}
	}

	/// <summary>
	/// Copies strings the same way as DatumRefFunction, here for the target area entries.
	/// </summary>
	public class TargetAreaFunction : AggregateFunction
	{
		public override void executeAggregate(RoseAggregate aggregate, object source) {
			aggregate.addString((string)source);
		}
	}
}
}
