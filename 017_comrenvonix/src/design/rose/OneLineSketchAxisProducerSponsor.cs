/*
 * Handles axis producers taken from one sketch line in two import phases. makeObject creates the
 * producer with only the offset distance and null references. doForceAssociation later fills the
 * references: the base class runs first, then the primitive proxy is read from "primitiveProxy".
 * Export writes the sketch proxy, the primitive proxy and the offset distance.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	[JavaFlags(32)]
	public class OneLineSketchAxisProducerSponsor:SketchReferenceGeometryProducerSponsor
	{
		[JavaFlags(0)]
		public OneLineSketchAxisProducerSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.OneLineSketchAxisProducer)), "OneLineSketchAxisProducer")
		{
		}

		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			OneLineSketchAxisProducer producer = (OneLineSketchAxisProducer) source;

			entity.putObject(this.getExportObject(producer.getSketchProxy()), "sketchProxy");
			entity.putObject(this.getExportObject(producer.getPrimitiveProxy()), "primitiveProxy");
			entity.putDouble(producer.getOffsetDistance(), "offsetDistance");
		}

		[JavaFlags(4)]
		public override System.Object makeObject(RoseObject source)
		{
			//required for constructor
			double offset = source.getDouble("offsetDistance");
			// Only the offset is known at this point; object references are attached later in
			// doForceAssociation.
			return new OneLineSketchAxisProducer(null, null, null, offset);
		}

		[JavaFlags(4)]
		public override void  doForceAssociation(RoseObject roseObject, System.Object target)
		{
			// Targets of any other type are skipped entirely, including the base association.
			if (target is OneLineSketchAxisProducer)
			{
				OneLineSketchAxisProducer producer = (OneLineSketchAxisProducer) target;
				base.doForceAssociation(roseObject, target);

				//Retrieving the primitive proxy
				OperationTargetProxy primitiveProxy = (OperationTargetProxy) this.getImportObject(roseObject.getObject("primitiveProxy"));
				producer.setPrimitiveProxy(primitiveProxy);
			}
		}
	}
}
