/*
 * Converts hole annotations to and from STEP entities. Export first writes the common annotation
 * data through the base class. It then adds the measurement format, the callout structure and
 * custom strings as aggregates filled by two small AggregateFunction callbacks, plus IDs, the
 * design-member guid string, the flattening transform and the rich text. Import builds a fresh
 * HoleAnnotation from the annotation options and header properties and restores its placement and
 * leaders through inherited helpers. It then unpacks the aggregates into jgl Arrays and applies
 * scale, transform, visibility and any flagged style overrides.
 */
using System;

using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
 
namespace com.renvonix.design.rose
{
	/// <summary>
	/// Summary description for HoleAnnotationSponsor.
	/// </summary>
	public class HoleAnnotationSponsor : AnnotationSponsor
	{
		public HoleAnnotationSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(HoleAnnotation)), "HoleAnnotation")
		{
		}

		public override void exportObject(RoseObject entity, Object source)
		{
			base.exportObject(entity, source);

			HoleAnnotation om = (HoleAnnotation)source;

			entity.putObject(getExportObject(om.getMeasurementFormat()), "measurementFormat");

			// Each element of the callout structure goes through the first helper, which unboxes
			// it to an int.
			RoseAggregate calloutStructure = newExportAggregate("Integer",
													      om.getCalloutStructure(),
														new AggregateFunctionAnonymousInnerClassHelper(this));
			entity.putAggregate(calloutStructure, "calloutStructure");

			RoseAggregate customStrings = newExportAggregate("String",
													   om.getCustomStrings(),
													   new AggregateFunctionAnonymousInnerClassHelper2(this));
			entity.putAggregate(customStrings, "customStrings");

			entity.putInteger(om.getHoleInfoProviderStateID(), "holeInfoProviderID");
			entity.putInteger(om.getNodeID(), "nodeID");
			// The guid is stored as text; on import, a null or empty string maps back to
			// NULL_GUID.
			entity.putString(om.getDesignMemberGuid().ToString(), "designMemberGuid");
			entity.putObject(getExportObject(om.getOrigToFlatTransform()), "origToFlatTransform");
			entity.putString(om.getRichTextString(), "richTextString");
		} 
		
		/// <summary>
		/// Callback for the callout aggregate: each source element is cast to java.lang.Integer, so
		/// any other element type throws InvalidCastException.
		/// </summary>
		public class AggregateFunctionAnonymousInnerClassHelper : AggregateFunction
		{
			public override void executeAggregate(RoseAggregate aggregate, Object source)
			{
				aggregate.addInteger(((java.lang.Integer)source).intValue());
			}

			/// <summary>
			/// Rejects a null sponsor with a NullPointerException.
			/// </summary>
			public AggregateFunctionAnonymousInnerClassHelper(HoleAnnotationSponsor enclosingInstance)
			{
				if (enclosingInstance == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.enclosingInstance = enclosingInstance;
			}
			
			private HoleAnnotationSponsor enclosingInstance;
		}
		
		/// <summary>
		/// Callback for the custom-strings aggregate, which casts each element to String.
		/// </summary>
		public class AggregateFunctionAnonymousInnerClassHelper2 : AggregateFunction
		{
			public override void executeAggregate(RoseAggregate aggregate, Object source)
			{
				aggregate.addString((String)source);
			}

			public AggregateFunctionAnonymousInnerClassHelper2(HoleAnnotationSponsor enclosingInstance)
			{
				if (enclosingInstance == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.enclosingInstance = enclosingInstance;
			}
			
			private HoleAnnotationSponsor enclosingInstance;
		}

		public override Object importObject(RoseObject entity) 
		{
			// Because this is true, the XOR passed to setVisible negates the stored flag: a stored
			// true gives setVisible(false), and a stored false gives setVisible(true).
			bool leaderVisible = true;
			HoleAnnotation om = new HoleAnnotation(getAnnotationOptions(), getImportedHeaderProperties(entity));
			om.setAnchorPoint(getImportedAnchorPoint(entity)); 
			om.setLeaders(getImportedLeaders(entity)); 
			om.setHasLeader(getImportedHasLeader(entity)); 
			om.setSmartAnchor(getSmartAnchor(entity));
			om.setAttachmentPointIndex(getAttachmentPointIndex(entity));
			om.setUnitOptions(getUnitOptions());

			MeasurementFormat measurementFormat = (MeasurementFormat)getImportObject(entity.getObject("measurementFormat"));
			om.setDistanceFormat(measurementFormat, false);

			com.fenvovio.jgl.Sequence customStrings = new com.fenvovio.jgl.Array();
			RoseAggregate customStringsAggregate = entity.getAggregate("customStrings");
			// Strings are copied in aggregate order, so their positions match those at export.
			int customStringsCount = customStringsAggregate.getCount();
			for (int i = 0; i < customStringsCount; i++) 
			{
				String customString = customStringsAggregate.getString(i);
				customStrings.add(customString);
			}
			om.setCustomStrings(customStrings, false);

			om.setRichTextString(entity.getString("richTextString"));
			com.fenvovio.jgl.Sequence calloutStructure = new com.fenvovio.jgl.Array();
			RoseAggregate calloutStructureAggregate = entity.getAggregate("calloutStructure");
			int calloutStructureCount = calloutStructureAggregate.getCount();
			for (int i = 0; i < calloutStructureCount; i++) 
			{
				int calloutStructureEntry = calloutStructureAggregate.getInteger(i);
				// Each int is boxed back into java.lang.Integer, the same element type the export
				// callback unboxes.
				calloutStructure.add(new java.lang.Integer(calloutStructureEntry));
			}
			om.setCalloutStructure(calloutStructure, false);

			int holeInfoProviderStateID = entity.getInteger("holeInfoProviderID");
			om.setHoleInfoProviderStateID(holeInfoProviderStateID);

			om.setNodeID(entity.getInteger("nodeID"));

			String designMemberGuid = entity.getString("designMemberGuid");
			// A null or empty guid string becomes NULL_GUID; any other text is parsed by the Guid
			// constructor.
			if ((designMemberGuid == null) || (designMemberGuid.Length == 0)) 
			{
				om.setDesignMemberGuid(com.renvonix.utils.Guid.NULL_GUID);
			} 
			else 
			{
				om.setDesignMemberGuid(new com.renvonix.utils.Guid(designMemberGuid));
			}

			double importedScale = getScale(entity);
			// A scale of 0 is treated as not stored, and the annotation keeps the scale it was
			// constructed with.
			if (importedScale != 0) 
			{
				om.setScale(importedScale);
			}

			TransformXYZ importedOrigToFlatTransform = (TransformXYZ)getImportObject(entity.getObject("origToFlatTransform"));
			// The flattening transform is applied only when one was imported.
			if (importedOrigToFlatTransform != null) 
			{
				om.setOrigToFlatTransform(importedOrigToFlatTransform);
			}

			om.setVisible(getIsVisible(entity) ^ leaderVisible);

			// Style overrides are read only when some flag bit is set. Bit 1 restores the arrow
			// head, bit 2 the font and bit 4 the bent leader; for example, flags 6 restore the
			// font and the bent leader but not the arrow head.
			int overrideFlags = entity.getInteger("overrideFlags");
			if (overrideFlags != 0)
			{
				AnnotationOptions importedAnnotationOptionOverrides = getImportedOverrideAnnotationOptions(entity);
				if ((overrideFlags & 2) == 2)
				{
					om.setFont(importedAnnotationOptionOverrides.annotationFont);
				}
				if ((overrideFlags & 1) == 1)
				{
					om.setArrowHead(importedAnnotationOptionOverrides.annotationArrowHead);
				}
				if ((overrideFlags & 4) == 4)
				{
					om.setBentLeader(importedAnnotationOptionOverrides.annotationBentLeader);
				}
			}

			return om;
		}
	}
}
