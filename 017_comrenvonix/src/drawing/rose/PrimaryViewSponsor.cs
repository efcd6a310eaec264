/*
 * Base sponsor for primary drawing views. Export writes the view's design model units. After
 * setExportMode has been called, it also exports the design the view references, together with
 * that design's workspace properties, after switching the DesignInclusion sponsor into export
 * mode. It also supplies shared import readers for the assembly configuration id and the model
 * units.
 */
using System;
using com.renvonix.design.rose;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.drawing.rose
{
	public abstract class PrimaryViewSponsor:DrawingViewSponsor
	{
		/// <summary>
		/// False until setExportMode is called; nothing here clears it, so once set it applies to
		/// every later export by this sponsor.
		/// </summary>
		private bool exportDesigns = false;
		
		public PrimaryViewSponsor(com.renvonix.rose.STEPConverter converter, Class sponsorClass, String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		public virtual void  setExportMode()
		{
			exportDesigns = true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			
			base.exportObject(entity, source);
			com.renvonix.drawing.server.PrimaryView primaryView = (com.renvonix.drawing.server.PrimaryView) source;
			entity.putInteger(primaryView.getDesignModelUnits(), "designModelUnits");
			if (exportDesigns)
			{
				DesignInclusionSponsor desSponsor = (DesignInclusionSponsor) getConversionSponsor("DesignInclusion");
				// The design inclusion sponsor is put into export mode before the design is
				// exported through the converter.
				desSponsor.setExportMode();
				
				com.renvonix.design.server.Design d = (com.renvonix.design.server.Design) primaryView.getWorkspace().getDesignForVersion(primaryView.getDesignVersion(), false);
				// A null design skips the "design" and "designProfile" attributes altogether.
				if (d != null)
				{
					com.renvonix.rose.RoseObject designEntity = getExportObject(d);
					entity.putObject(designEntity, "design");
					entity.putObject(getExportObject(d.getWorkspace().getProperties()), "designProfile");
					
					String wsName = (String) d.getWorkspace().getProperty("name");
					// A design whose name is null or empty gets its workspace's "name" property
					// written into its exported entity instead.
					if (d.getName() == null || com.ms.vjsharp.lang.StringImpl.length(d.getName()) < 1)
					{
						designEntity.putString(wsName, "name");
					}
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.renvonix.utils.Guid getAssemblyConfigurationId(com.renvonix.rose.RoseObject entity)
		{
			String guidstring = entity.getString("assemblyConfigurationId");
			com.renvonix.utils.Guid guid;
			// A missing or empty id yields null, not NULL_GUID.
			if (guidstring == null || com.ms.vjsharp.lang.StringImpl.length(guidstring) == 0)
			{
				guid = null;
			}
			else
			{
				guid = new com.renvonix.utils.Guid(guidstring);
			}
			return guid;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual int getImportedDesignModelUnits(com.renvonix.rose.RoseObject entity)
		{
			return entity.getInteger("designModelUnits");
		}
	}
}
