/*
 * Maps vector producers to and from one "VectorProducer" select entity, where the name of the
 * member that is set records the concrete producer kind. Export creates the entity, picks the
 * member by testing the producer's type, and lets the converter export the producer itself. Import
 * reads which member is set and has the converter rebuild it. Import also accepts a plain vector
 * entity and wraps it in a VectorHolderXYZ.
 */
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.design.rose
{
    public sealed class VectorProducerXYZHelper
    {
        /// <summary>
        /// Both methods use this converter for the design and for every nested export and import,
        /// so it must be set before either is called.
        /// </summary>
        [JavaFlags(0)]
        public STEPConverter converter;

        [JavaFlags(0)]
        public VectorProducerXYZHelper(STEPConverter converter)
            : base()
        {
            this.converter = converter;
        }
      
        public RoseObject getExportObject(IVectorProducerXYZ vectorProducer)
        {
            RoseObject result;
            // A null producer gives a null entity, so an absent producer round-trips as null.
            if(vectorProducer == null)
            {
                result = null;
            }
            else
            {
                RoseObject entity = converter.getRoseDesign().newInstance("VectorProducer", null);
                // The type tests run in this order and the first match wins, so an object of more
                // than one of these types is stored under the earliest one. The member names
                // written here are the names that import dispatches on.
                if(vectorProducer is IVectorHolderXYZ)
                {
                    entity.putUnionObject(converter.getExportObject(vectorProducer), "_VectorHolderXYZ");
                }
                else if(vectorProducer is PlaneNormalProducer)
                {
                    entity.putUnionObject(converter.getExportObject(vectorProducer), "_PlaneNormalProducer");
                }
                else if(vectorProducer is SketchNormalProducer)
                {
                    entity.putUnionObject(converter.getExportObject(vectorProducer), "_SketchNormalProducer");
                }
                else if(vectorProducer is AxisDirectionProducer)
                {
                    entity.putUnionObject(converter.getExportObject(vectorProducer), "_AxisDirectionProducer");
                }
                else if(vectorProducer is TopologyDirectionProducer)
                {
                    entity.putUnionObject(converter.getExportObject(vectorProducer), "_TopologyDirectionProducer");
                }
                else
                {
                    // Any other producer type stops the export with a RoseException whose message
                    // joins this class name, a localized text and the producer's class name.
                    throw new RoseException(ObjectImpl.getClass(this).getName() + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ObjectImpl.getClass(vectorProducer).getName(), false);
                }
            
                result = entity;
            }
        
            return result;
        }
      
        public IVectorProducerXYZ getImportObject(RoseObject vectorProducer)
        {
            IVectorProducerXYZ vectorProducerXYZ = null;
            IVectorProducerXYZ result;
            // A bare vector entity named "vector" or "VectorXYZ", in any letter case, is accepted
            // in place of a select and wrapped as a holder.
            if(vectorProducer != null && (StringImpl.equalsIgnoreCase(vectorProducer.name, "vector") || StringImpl.equalsIgnoreCase(vectorProducer.name, "VectorXYZ")))
            {
                VectorXYZ v = (VectorXYZ)converter.getImportObject(vectorProducer);
                VectorHolderXYZ vectorHolderXYZ = new VectorHolderXYZ(v);
                vectorProducerXYZ = vectorHolderXYZ;
                result = vectorProducerXYZ;
            }
            else
            {
                if(vectorProducer != null)
                {
                    // getAttribute gives the name of the member set on the select, and that name
                    // both chooses the branch and fetches the nested entity.
                    string entityName = vectorProducer.getAttribute();
                    RoseObject entity = vectorProducer.getObject(entityName);
                    if(StringImpl.equalsIgnoreCase(entityName, "_VectorHolderXYZ"))
                    {
                        // Reads the same "VectorHolder" attribute that VectorHolderSponsorXYZ
                        // writes, but builds the holder here directly.
                        VectorXYZ v = (VectorXYZ)converter.getImportObject(entity.getObject("VectorHolder"));
                        VectorHolderXYZ vectorHolderXYZ = new VectorHolderXYZ(v);
                        vectorProducerXYZ = vectorHolderXYZ;
                    }
                    else if(StringImpl.equalsIgnoreCase(entityName, "_PlaneNormalProducer"))
                    {
                        vectorProducerXYZ = (PlaneNormalProducer)converter.getImportObject(entity);
                    }
                    else if(StringImpl.equalsIgnoreCase(entityName, "_SketchNormalProducer"))
                    {
                        vectorProducerXYZ = (SketchNormalProducer)converter.getImportObject(entity);
                    }
                    else if(StringImpl.equalsIgnoreCase(entityName, "_AxisDirectionProducer"))
                    {
                        vectorProducerXYZ = (AxisDirectionProducer)converter.getImportObject(entity);
                    }
                    else if(StringImpl.equalsIgnoreCase(entityName, "_TopologyDirectionProducer"))
                    {
                        vectorProducerXYZ = (TopologyDirectionProducer)converter.getImportObject(entity);
                    }
                    else
                    {
                        throw new RoseException(ObjectImpl.getClass(this).getName() + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + entityName, false);
                    }
                }
            
                // A null entity skips the block above and returns null.
                result = vectorProducerXYZ;
            }
        
            return result;
        }
    }
}
