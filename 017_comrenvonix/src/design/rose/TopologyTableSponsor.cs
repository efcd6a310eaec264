/*
 * Converts a TopologyTable to and from a STEP entity as two aggregates of
 * PersistantTopologyAttribute entities, stored under faces and edges. Each entity wraps one
 * attribute string. On export, a nested aggregate function creates one entity for each string. On
 * import, each aggregate's non-empty strings are collected into an Array, and the two arrays are
 * passed to the TopologyTable constructor.
 */
using com.renvonix.rose;
using com.renvonix.topology.server;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
	public sealed class TopologyTableSponsor : ConversionSponsor
	{
		private STEPConverter converter;
		/// <summary>
		/// Shared by both export aggregates; it turns each attribute string into one
		/// PersistantTopologyAttribute entity.
		/// </summary>
		private AggregateFunction PersistantTopologyAttributeFunction;

		public TopologyTableSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(TopologyTable)), "TopologyTable")
		{
			// This is created before converter is assigned, which works because the nested
			// function reads converter only when executeAggregate runs during export.
			PersistantTopologyAttributeFunction = new TopologyTableSponsor.AttributeAggregateFunction(this);
			this.converter = converter;
		}

		public override void exportObject(RoseObject entity, object source)
		{
			TopologyTable table = (TopologyTable)source;
			RoseAggregate faceAggregate = newExportAggregate("PersistantTopologyAttribute", table.getFacePersistantAttributes(), PersistantTopologyAttributeFunction);
			// The list from getTablePersistantAttributes is the one stored under the edges key,
			// and import hands it back as the constructor's second argument.
			RoseAggregate edgeAggregate = newExportAggregate("PersistantTopologyAttribute", table.getTablePersistantAttributes(), PersistantTopologyAttributeFunction);

			entity.putAggregate(faceAggregate, "faces");
			entity.putAggregate(edgeAggregate, "edges");
		}

		public override object importObject(RoseObject entity)
		{
			TopologyTableSponsor converter = this;

			return new TopologyTable(converter.getPersistantTopologyAttribute(entity.getAggregate("faces")), converter.getPersistantTopologyAttribute(entity.getAggregate("edges")));
		}

		/// <summary>
		/// Reads every element's topologyAttribute string in aggregate order and returns them as a
		/// new Array.
		/// </summary>
		private Array getPersistantTopologyAttribute(RoseAggregate aggregate)
		{
			Array result = new Array();
			int count = aggregate.getCount();
			for (int i = 0; i < count; i++)
			{
				RoseObject persistantAttribute = aggregate.getObject(i);
				System.String topologyAttribute = persistantAttribute.getString("topologyAttribute");
				// Empty strings are skipped, so a stored list of "a", "", "b" comes back as "a",
				// "b" and later entries shift down one index.
				if (topologyAttribute.Length > 0)
				{
					result.add(topologyAttribute);
				}
			}
			return result;
		}

		public class AttributeAggregateFunction : AggregateFunction
		{
			public override void executeAggregate(RoseAggregate aggregate, object source)
			{
				// Creates each wrapper entity in the converter's current RoseDesign and appends
				// it, so aggregate order follows the source collection's order. The source must be
				// a string, or the cast throws InvalidCastException.
				RoseObject entity = enclosingSponsor.converter.getRoseDesign().newInstance("PersistantTopologyAttribute", null);
				entity.putString((System.String)source, "topologyAttribute");
				aggregate.addObject(entity);
			}

			private TopologyTableSponsor enclosingSponsor;

			public AttributeAggregateFunction(TopologyTableSponsor enclosing_Instance)
			{
				enclosingSponsor = enclosing_Instance;
			}
		}
	}
}
