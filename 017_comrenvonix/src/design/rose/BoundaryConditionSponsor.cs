/*
 * Base sponsor for boundary conditions that exports the root point producer, the direction
 * producer and the depth-sign flag. Each sponsor owns a point helper and a vector helper that
 * convert the producers. The import* methods give subclasses access to each attribute separately;
 * no complete object is built here.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose
{
    public abstract class BoundaryConditionSponsor : ConversionSponsor
    {
        [JavaFlags(0)]
        public PointProducerXYZHelper pointProducerHelper;

        [JavaFlags(0)]
        public VectorProducerXYZHelper vectorProducerHelper;

        // Constructor
        public BoundaryConditionSponsor(STEPConverter converter, java.lang.Class sponsorClass, String entityName) 
            : 
            base(converter, sponsorClass, entityName)
        {
            // The helpers are created per sponsor with the same converter, so producers are
            // exported and imported through that converter.
            pointProducerHelper = new PointProducerXYZHelper(converter);
            vectorProducerHelper = new VectorProducerXYZHelper(converter);
        }

        // Protocol.
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void exportObject(RoseObject entity, Object source)
        {
            BoundaryCondition boundaryCondition = ((BoundaryCondition)(source));
            entity.putObject(this.pointProducerHelper.getExportObject(boundaryCondition.getRootPointProducer()), "rootPointProducer");
            entity.putObject(this.vectorProducerHelper.getExportObject(boundaryCondition.getDirectionProducer()), "direction");
            entity.putBoolean(boundaryCondition.getIsDepthNegative(), "isDepthNegative");
        }

        [JavaFlags(4)]
        public virtual IPointProducerXYZ importPointProducer(RoseObject entity)
        {
            return this.pointProducerHelper.getImportObject(entity.getObject("rootPointProducer"));
        }

        /// <summary>
        /// Reads the same "direction" attribute as importDirectionProducer, but through the
        /// sponsor's own getImportObject, and casts the result to VectorXYZ.
        /// </summary>
        [JavaFlags(4)]
        public virtual VectorXYZ importDirection(RoseObject entity)
        {
            return ((VectorXYZ)(this.getImportObject(entity.getObject("direction"))));
        }
        
        [JavaFlags(4)]
        public virtual IVectorProducerXYZ importDirectionProducer(RoseObject entity)
        {
            return this.vectorProducerHelper.getImportObject(entity.getObject("direction"));
        }
            
        [JavaFlags(4)]
        public virtual bool importIsDepthNegative(RoseObject entity)
        {
            return entity.getBoolean("isDepthNegative");
        }
    }
}
