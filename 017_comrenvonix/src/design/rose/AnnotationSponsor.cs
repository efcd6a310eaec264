/*
 * Base class for sponsors of Annotation subclasses. Export writes the leader, anchor, header,
 * override and visibility attributes on top of what AbstractAnnotationSponsor writes. The getters
 * read each attribute back so that subclasses can assemble their own annotation objects on import.
 * Two attributes are written only under a condition, and their getters handle the case where the
 * attribute is absent.
 */
namespace com.renvonix.design.rose

{
	using System;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;

    using com.renvonix.rose;
    using com.renvonix.engineering;
    using com.fenvovio.jgl;

	public abstract class AnnotationSponsor:AbstractAnnotationSponsor
	{
		public AnnotationSponsor(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}

		//------------------------------------------------------------------------
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			bool boolTrue = true;

			// The base export runs first, so the attributes below are added to those it has
			// already written.
			base.exportObject(entity, source);

			Annotation annotation = (Annotation) source;
			
			// The leaders go into an aggregate of "Leader" entities built by newExportAggregate,
			// and getImportedLeaders rebuilds them into a new Array.
			entity.putAggregate(newExportAggregate("Leader", annotation.getAllLeaders()), "leaders");
			entity.putBoolean(annotation.hasLeader(), "hasLeader");
			entity.putBoolean(annotation.smartAnchor(), "smartAnchor");
			entity.putInteger(annotation.getAttachmentPointIndex(), "attachmentPointIndex");
			entity.putObject(getExportObject(annotation.getHeaderProperties()), "headerProperties");
			
			EntityHeaderProperties cachedHeaderProperties = annotation.getCachedHeaderProperties();
			
			// The cached header is written only when it is non-null, and
			// getImportedCachedHeaderProperties returns null when it is absent.
			if (cachedHeaderProperties != null)
				entity.putObject(getExportObject(cachedHeaderProperties), "cachedHeaderProperties");
			int overrideFlags = annotation.getOverrideFlags();
			entity.putInteger(overrideFlags, "overrideFlags");
			AnnotationOptions overrideAnnotationOptions = annotation.getOverrideAnnotationOptions();
			// The options are written only when some override flag is set and options exist. With
			// the flags at 0, the attribute stays unset even if options are present.
			if (overrideFlags != 0 && overrideAnnotationOptions != null)
			{
				
				entity.putObject(getExportObject(annotation.getOverrideAnnotationOptions()), "overrideAnnotationOptions");
			}
			// XOR with true stores the negation, so a visible annotation is stored with isVisible
			// = false. getIsVisible returns the stored value unchanged.
			entity.putBoolean(annotation.isVisible() ^ boolTrue, "isVisible");
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x14)]
		public int getAttachmentPointIndex(RoseObject entity)
		{
			int attachmentPointIndex = entity.getInteger("attachmentPointIndex");
			
			return attachmentPointIndex;
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x14)]
		public bool getImportedBentLeader(RoseObject entity)
		{
			bool importedBentLeader = entity.getBoolean("bentLeader");
			
			return importedBentLeader;
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x14)]
		public bool getImportedHasLeader(RoseObject entity)
		{
			return entity.getBoolean("hasLeader");
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x14)]
		public EntityHeaderProperties getImportedHeaderProperties(RoseObject entity)
		{
			EntityHeaderProperties importedHeaderProperties = (EntityHeaderProperties) getImportObject(entity.getObject("headerProperties"));
			
			// A missing or unimportable header becomes EntityHeaderProperties(0, null), so this
			// method never returns null.
			if (importedHeaderProperties == null)
				importedHeaderProperties = new EntityHeaderProperties(0, null);
			
			return importedHeaderProperties;
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x14)]
		public EntityHeaderProperties getImportedCachedHeaderProperties(RoseObject entity)
		{
			RoseObject cachedHeaderPropertiesObj = entity.getObject("cachedHeaderProperties");
			
			// Returns null when the attribute is absent. When it is present but imports as null,
			// the default EntityHeaderProperties(0, null) is returned instead.
			if (cachedHeaderPropertiesObj != null)
			{
				EntityHeaderProperties importedCachedHeaderProperties = (EntityHeaderProperties) getImportObject(cachedHeaderPropertiesObj);
				if (importedCachedHeaderProperties == null)
					importedCachedHeaderProperties = new EntityHeaderProperties(0, null);
				return importedCachedHeaderProperties;
			}
			else
				return null;
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x14)]
		public Sequence getImportedLeaders(RoseObject entity)
		{
			Sequence importedLeaders = new com.fenvovio.jgl.Array();
			
			// getImportAggregate fills the new Array with the imported leaders.
			getImportAggregate(entity.getAggregate("leaders"), importedLeaders);
			
			return importedLeaders;
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x14)]
		public bool getSmartAnchor(RoseObject entity)
		{
			bool smartAnchor = entity.getBoolean("smartAnchor");
			
			return smartAnchor;
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x14)]
		public AnnotationOptions getImportedOverrideAnnotationOptions(RoseObject entity)
		{
			// Returns null when the attribute was not written, which happens whenever the override
			// flags were 0 on export.
			AnnotationOptions importedOverrideAnnotationOptions = (AnnotationOptions) getImportObject(entity.getObject("overrideAnnotationOptions"));
			
			return importedOverrideAnnotationOptions;
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x14)]
		public bool getIsVisible(RoseObject entity)
		{
			return entity.getBoolean("isVisible");
		}
		//------------------------------------------------------------------------
	}
}
