/*
 * Stores a RevolvedFaceAxisProducer as a single "faceProxy" attribute and rebuilds it on import
 * from that proxy and the current import workspace.
 */
using System;
using com.renvonix.rose;
using com.renvonix.design.server;
using com.renvonix.design.ops;

namespace com.renvonix.design.rose
{
    public class RevolvedFaceAxisProducerSponsor : ReferenceGeometryProducerSponsor
    {
        #region Constructors

         public RevolvedFaceAxisProducerSponsor (STEPConverter converter):
            base(converter, java.lang.Class.FromType(typeof(RevolvedFaceAxisProducer)), "RevolvedFaceAxisProducer")
        {}

        #endregion

        #region export

        /// <summary>
        /// exportObject()
        /// </summary>
        public override void exportObject(RoseObject entity, Object source)
        {
            // Only the face proxy is written; the base exportObject is not called here, so no
            // other attributes are stored for this entity.
            RevolvedFaceAxisProducer producer = (RevolvedFaceAxisProducer)source;

            Object proxy = producer.getFaceProxy();
            entity.putObject(getExportObject(proxy), "faceProxy");

        } //exportObject()

        #endregion

        #region Import

        /// <summary>
        /// importObject()
        /// </summary>
        public sealed override Object importObject(RoseObject entity)
        {
                // get design workspace - will always be the workspace for any operation
				DesignWorkspaceSponsor workSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
				// The workspace sponsor must already hold the current import workspace when this
				// runs, since the producer is bound to it.
				DesignWorkspace workspace = workSponsor.getCurrentImportWorkspace();

                OperationTargetProxy proxy = ((OperationTargetProxy)getImportObject(entity.getObject("faceProxy")));
                    
                RevolvedFaceAxisProducer producer = new RevolvedFaceAxisProducer(proxy);
                // The constructor takes only the proxy, so the workspace is attached afterwards,
                // before the producer is returned.
                producer.setWorkspace(workspace);

                return producer;
        } //importObject()

        #endregion

    } //class
} //namespace
