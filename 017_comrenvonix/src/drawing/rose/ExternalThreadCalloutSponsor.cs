/*
 * Maps an ExternalThreadCallout to and from a Rose entity named "ExternalThreadCallout". On
 * export, the annotation base sponsor writes the shared annotation fields first. This sponsor then
 * appends the face and edge indices, the design member GUID, the nested transform and ray
 * entities, the diameter and length, the callout text and the default-position flag. Import
 * rebuilds the callout with the base helpers and reads the same attribute names back, so a name
 * changed on one side must change on the other.
 */
using System;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.drawing.rose
{
	public class ExternalThreadCalloutSponsor : com.renvonix.design.rose.AnnotationSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ExternalThreadCalloutSponsor(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.drawing.ExternalThreadCallout)), "ExternalThreadCallout")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			
			// The base call runs first so the common annotation attributes are on the entity
			// before the thread-specific ones.
			base.exportObject(entity, source);
			ExternalThreadCallout threadObj = (ExternalThreadCallout) source;
			entity.putInteger(threadObj.getStateID(), "stateID");
			entity.putInteger(threadObj.getMajorFaceIndex(), "majorFaceIndex");
			entity.putInteger(threadObj.getMajorEdgeIndex(), "majorEdgeIndex");
			entity.putInteger(threadObj.getChamferFaceIndex(), "chamferFaceIndex");
			entity.putInteger(threadObj.getChamferEdgeIndex(), "chamferEdgeIndex");
			// The GUID is stored in its string form; import parses it back and maps a missing or
			// empty string to NULL_GUID.
			String guidstr = threadObj.getDesignMemberGuid().ToString();
			entity.putString(guidstr, "designMemberGuid");
			// The transform and the ray are exported through their own sponsors and stored as
			// nested entity references, not flattened values.
			entity.putObject(getExportObject(threadObj.getMemberTransform()), "memberTransform");
			entity.putObject(getExportObject(threadObj.getStartCenterRay()), "startCenterRay");
			entity.putDouble(threadObj.getMajorDiameter(), "majorDiameter");
			entity.putDouble(threadObj.getThreadLength(), "threadLength");
			entity.putString(threadObj.getThreadCalloutString(), "threadCalloutString");
			entity.putBoolean(threadObj.isDefaultPosition(), "isDefaultPosition");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			bool isVisible = true; // true/false inverted logic done to save db field, cannot monkey with rose engine  This is a temporary work around
			// The callout is built from the converter's annotation options and the imported header
			// properties. Anchor, leaders, smart anchor and attachment index are then copied from
			// the shared annotation readers before any thread field is set.
			ExternalThreadCallout threadCallout = new ExternalThreadCallout(getAnnotationOptions(), getImportedHeaderProperties(entity));
			threadCallout.setAnchorPoint(getImportedAnchorPoint(entity));
			threadCallout.setLeaders(getImportedLeaders(entity));
			threadCallout.setHasLeader(getImportedHasLeader(entity));
			threadCallout.setSmartAnchor(getSmartAnchor(entity));
			threadCallout.setAttachmentPointIndex(getAttachmentPointIndex(entity));
			
			threadCallout.setStateID(entity.getInteger("stateID"));
			threadCallout.setMajorFaceIndex(entity.getInteger("majorFaceIndex"));
			threadCallout.setMajorEdgeIndex(entity.getInteger("majorEdgeIndex"));
			threadCallout.setChamferFaceIndex(entity.getInteger("chamferFaceIndex"));
			threadCallout.setChamferEdgeIndex(entity.getInteger("chamferEdgeIndex"));
			String str = entity.getString("designMemberGuid");
			// A missing or empty GUID string falls back to NULL_GUID instead of being parsed.
			if ((System.Object)str == null || com.ms.vjsharp.lang.StringImpl.length(str) == 0)
			{
				threadCallout.setDesignMemberGuid(com.renvonix.utils.Guid.NULL_GUID);
			}
			else
			{
				threadCallout.setDesignMemberGuid(new com.renvonix.utils.Guid(str));
			}
			com.renvonix.geometry.TransformXYZ xforms = (com.renvonix.geometry.TransformXYZ) getImportObject(entity.getObject("memberTransform"));
			// A missing nested transform or ray leaves whatever the constructor set, rather than
			// passing null to the setter.
			if (xforms != null)
				threadCallout.setMemberTransform(xforms);
			com.renvonix.geometry.RayXYZ ray = (com.renvonix.geometry.RayXYZ) getImportObject(entity.getObject("startCenterRay"));
			if (ray != null)
				threadCallout.setStartCenterRay(ray);
			threadCallout.setMajorDiameter(entity.getDouble("majorDiameter"));
			threadCallout.setThreadLength(entity.getDouble("threadLength"));
			threadCallout.setThreadCalloutString(entity.getString("threadCalloutString"));
			threadCallout.setIsDefaultPosition(entity.getBoolean("isDefaultPosition"));
			// XOR with true negates the stored flag, so a stored true gives an invisible callout
			// and a stored false a visible one.
			threadCallout.setVisible(getIsVisible(entity) ^ isVisible);

			// overrideFlags is a bit set, and zero means no per-object overrides. The override
			// options are fetched only when at least one bit is set.
			int overridesFlag = entity.getInteger("overrideFlags");
			if (overridesFlag != 0)
			{
				com.renvonix.engineering.AnnotationOptions annotationOptions = getImportedOverrideAnnotationOptions(entity);
				// Each bit takes one setting from the imported override options: 2 is the font, 1
				// the arrowhead and 4 the bent leader. For example, a value of 5 (1 + 4) applies
				// the arrowhead and bent leader and keeps the font from the default options.
				if ((overridesFlag & 2) == 2)
				{
					threadCallout.setFont(annotationOptions.annotationFont);
				}
				if ((overridesFlag & 1) == 1)
				{
					threadCallout.setArrowHead(annotationOptions.annotationArrowHead);
				}
				if ((overridesFlag & 4) == 4)
				{
					threadCallout.setBentLeader(annotationOptions.annotationBentLeader);
				}
			}

			return threadCallout;
		}
	}
}
