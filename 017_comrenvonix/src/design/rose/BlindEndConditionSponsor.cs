using System;
using com.renvonix.rose;



namespace com.renvonix.design.rose
{
    /// <summary>
    /// Registered against the IBlindEndCondition interface, while export and import use the
    /// concrete BlindEndCondition.
    /// </summary>
    public sealed class BlindEndConditionSponsor : BoundaryConditionSponsor
    {

        ///<summary>
        ///  This is the only public constructor. It's used to set up the
        ///  ConversionSponsor so that it knows which engine object this Sponsor 
        ///  is used for, and what its class(type) name is. It registers the
        ///  engine class that requires a ConversionSponsor and the ConversionSponsor
        ///  itself in a map within the converter
        ///</summary>
        /// <param NAME="converter">the converter requesting the object
        ///</param>
        public BlindEndConditionSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(IBlindEndCondition)), "BlindEndCondition")
        {
        }

        /// <summary>
        /// This method is used to export contents of the engine object to a RoseObject
        /// The RoseObject is then written out to a file. In this case, this method is quite
        /// trivial attribute setting
        /// </summary>
        /// <param NAME="entity">the rose file entity used to hold the exported object's attributes
        /// </param>
        /// <param NAME="source">the original object (i.e., BlindEndCondition)
        /// </param>
        public override void exportObject(RoseObject entity, System.Object source)
        {
			// The base sponsor writes the shared boundary attributes that the import helpers below
			// read back.
			base.exportObject(entity, source);
            // A source that is only an IBlindEndCondition and not a BlindEndCondition fails this
            // cast.
            com.renvonix.design.server.BlindEndCondition castObject = (com.renvonix.design.server.BlindEndCondition)source; 
			
        
			
			entity.putObject(getExportObject(castObject.getDepth()),"depth");
		}

		/// <summary>
		/// This method is used to import the contents of a rose file into the 
		/// BlindEndCondition engine object. It functions similarly to the exportObject method
		/// calling the public methods within the engine object so that the engine object
		/// will be contain the information read in from the RoseObject
		/// </summary>
		/// <param NAME="entity">the rose file entity used to hold the exported objects attributes
		/// </param>
		///
		///<returns>an Object containing a design BlindEndCondition
		///</returns>
		public override System.Object importObject(RoseObject entity)
		{
			com.renvonix.design.rose.DesignWorkspaceSponsor workspaceSponsor = (com.renvonix.design.rose.DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");

			com.renvonix.design.server.DesignWorkspace workspace = workspaceSponsor.getCurrentImportWorkspace();


			// The point, direction and depth sign are read by base class helpers from attributes
			// written in the base export.
			com.renvonix.geometry.IPointProducerXYZ pointProducer = importPointProducer(entity);
			
			
			com.renvonix.geometry.IVectorProducerXYZ directionProducer = importDirectionProducer(entity);

			// The sign is stored apart from the depth parameter and passed separately to the
			// constructor.
			bool isDepthNegative = importIsDepthNegative(entity);

			com.renvonix.parametrics.server.DoubleParameter depth = (com.renvonix.parametrics.server.DoubleParameter)getImportObject(entity.getObject("depth"));

			Object blindEndCondition = new com.renvonix.design.server.BlindEndCondition(workspace,pointProducer,directionProducer,depth,isDepthNegative);

			return blindEndCondition;
		}
    }
}
