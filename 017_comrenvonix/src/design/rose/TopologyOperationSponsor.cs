/*
 * Acts as the shared base for sponsors of topology operations. It fixes the generic
 * design-operation import hook so that it always forwards to newImportTopologyOperation.
 * Subclasses therefore implement only that typed factory, and they call base.exportObject before
 * writing their own attributes.
 */
using System;

using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public abstract class TopologyOperationSponsor : DesignOperationSponsor
	{
		public abstract TopologyOperation newImportTopologyOperation(RoseObject entity);

		public TopologyOperationSponsor(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName) : base(converter, sponsorClass, entityName)
		{
		}

		public override void exportObject(RoseObject entity, object source)
		{
			// Passes straight through to DesignOperationSponsor so that subclasses calling
			// base.exportObject reach the common operation export.
			base.exportObject(entity, source);
		}

		/// <summary>
		/// Sealed so that subclasses cannot bypass newImportTopologyOperation. Every import for
		/// these sponsors is routed through that typed factory.
		/// </summary>
		public sealed override DesignOperation newImportDesignOperation(RoseObject entity)
		{
			return newImportTopologyOperation(entity);
		}
	}
}
