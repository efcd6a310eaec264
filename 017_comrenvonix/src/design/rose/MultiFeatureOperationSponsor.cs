using System;
using com.renvonix.rose;
using com.renvonix.design.ops;

using com.renvonix.design.server;
using com.fenvovio.jgl;
using com.renvonix.parametrics.server;


namespace com.renvonix.design.rose
{

	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public abstract class MultiFeatureOperationSponsor : TopologyOperationSponsor
	{

		public MultiFeatureOperationSponsor(STEPConverter converter, java.lang.Class sponsorClass, String entityName) : base(converter, sponsorClass, entityName)
		{
		}
		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			// The import is handed to subclasses, which build the specific multi-feature
			// operation.
			return newImportMultiFeatureOperation(entity);
		}

		/// <summary>
		/// Subclasses must return a MultiFeatureOperation for the given entity.
		/// </summary>
		public abstract MultiFeatureOperation newImportMultiFeatureOperation(RoseObject entity);
	}
}
