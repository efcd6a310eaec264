using System;
using com.renvonix.rose;
using com.renvonix.engineering.server;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// Converts BlockDimension objects as a pair of one dimension and one parameter.
	/// </summary>
	public sealed class BlockDimensionSponsor : ConversionSponsor
	{

		public BlockDimensionSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(BlockDimension)), "BlockDimension")
		{
		}


		///<summary>
		///  This method is used to export contents of the engine object to a RoseObject
		///  The RoseObject is then written out to a file. In this case, this method is quite
		///  trivial attribute setting
		///</summary>
		/// <param NAME="entity">the rose file entity used to hold the exported object's attributes
		/// </param>
		/// <param NAME="source">the original object (i.e., BlockDimension)
		/// </param>
		public sealed override void exportObject(RoseObject entity, System.Object source)
		{
			BlockDimension castObject = (BlockDimension)source;

			// The casts to Object make each call resolve to the general export overload.
			entity.putObject(getExportObject(castObject.getDimension()), "dimension");
			entity.putObject(getExportObject(castObject.getParameter()), "parameter");

		}
		///<summary>
		///  This method is used to import the contents of a rose file into the 
		///  BlockDimension engine object. It functions similarly to the exportObject method
		///  calling the public methods within the engine object so that the engine object
		///  will be contain the information read in from the RoseObject
		///</summary>
		/// <param NAME="entity">the rose file entity used to hold the exported object's attributes
		/// </param>
		///
		///<returns>an Object (BlockDimension) used within STEPConverter to collate objects being 
		///imported
		///</returns>
		public sealed override System.Object importObject(RoseObject entity)
		{
			com.renvonix.engineering.DimensionUV dimension = (com.renvonix.engineering.DimensionUV)getImportObject(entity.getObject("dimension"));
			com.renvonix.parametrics.server.Parameter parameter = (com.renvonix.parametrics.server.Parameter)getImportObject(entity.getObject("parameter"));
			// On import the dimension is expected to be a DimensionUV.
			return new BlockDimension(dimension, parameter);
		}
	}
}
