/*
 * Converts a TopologyDirectionProducer to and from a STEP entity by storing its design member
 * under topologyMember and its topology proxy under topologyProxy. Import converts both back and
 * builds a new producer in the workspace currently being imported.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public sealed class TopologyDirectionProducerSponsor : ConversionSponsor
	{
		public TopologyDirectionProducerSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(TopologyDirectionProducer)), "TopologyDirectionProducer")
		{
		}

		public override void exportObject(RoseObject entity, object source)
		{
			TopologyDirectionProducer tdp = (TopologyDirectionProducer)source;
			entity.putObject(getExportObject(tdp.getTopoMember()), "topologyMember");
			entity.putObject(getExportObject(tdp.getTopoProxy()), "topologyProxy");
		}

		public override object importObject(RoseObject entity)
		{
			// The two attributes are read by name, so the order of these reads does not need to
			// match the export order.
			OperationTargetProxy proxy = (OperationTargetProxy)getImportObject(entity.getObject("topologyProxy"));
			DesignMember member = (DesignMember)getImportObject(entity.getObject("topologyMember"));
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			// The constructor takes the proxy before the member, which is the reverse of the order
			// in which export writes them.
			return new TopologyDirectionProducer( workspaceSponsor.getCurrentImportWorkspace(), proxy, member);
		}
	}
}
