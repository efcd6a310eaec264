namespace com.renvonix.rose
{
	public sealed class RoseAcisBodyTranslator:RoseAdapter
	{
		
        /// <summary>
        /// Holds a map that newDesign creates fresh and saveDesign drops, so each new design starts
        /// with an empty map.
        /// </summary>
        private static com.fenvovio.jgl.HashMap solidBodyRoseObjectMap = null;
		
		
		private RoseAcisBodyTranslator():base(0, null, null)
		{
		}
		
		
		public static void  clear()
		{
			solidBodyRoseObjectMap = null;
		}

		public static void  initialize()
		{
			solidBodyRoseObjectMap = new com.fenvovio.jgl.HashMap();
		}

		/// <summary>
		/// The body as a brep representation whose item, a manifold solid brep, keeps the kernel's
		/// SAB data of the body, with a context naming the units. A body already translated for
		/// the current design gives the same representation.
		/// </summary>
		public static RoseObject bodyToStepBrep(RoseDesign design, com.renvonix.topology.server.SolidBody body, System.String lengthUnit, System.String angleUnit)
		{
			RoseObject brep = (solidBodyRoseObjectMap == null) ? null : (RoseObject) solidBodyRoseObjectMap.get(body);
			if (brep == null)
			{
				brep = design.newInstance("advanced_brep_shape_representation", null);
				RoseObject context = design.newInstance("geometric_representation_context", null);
				context.putString(lengthUnit, "length_unit");
				context.putString(angleUnit, "plane_angle_unit");
				brep.putObject(context, "context_of_items");
				System.SByte[] sabData = com.renvonix.topology.server.EntityStringWrapper.convertToSABData(body.getContext(), new com.renvonix.topology.ITopologyObject[] { body }, 0, true, true);
				RoseObject solid = design.newInstance("manifold_solid_brep", null);
				solid.putString(com.renvonix.topology.server.EntityStringWrapper.getSABDataAsString(sabData), "sab_data");
				RoseAggregate items = design.newSetAggregation("representation_item");
				items.addObject(solid);
				brep.putAggregate(items, "items");
				if (solidBodyRoseObjectMap != null)
				{
					solidBodyRoseObjectMap.put(body, brep);
				}
			}
			return brep;
		}

		/// <summary>As above, in the design that holds the given entity.</summary>
		public static RoseObject bodyToStepBrep(RoseObject entity, com.renvonix.topology.server.SolidBody body, System.String lengthUnit, System.String angleUnit)
		{
			return bodyToStepBrep(entity.getOwnerRoseDesign(), body, lengthUnit, angleUnit);
		}

		/// <summary>
		/// The body that a brep representation keeps, restored into the context; null when it
		/// keeps none.
		/// </summary>
		public static com.renvonix.topology.server.SolidBody stepBrepToBody(System.Object brep, com.renvonix.topology.server.TopologyContext context)
		{
			System.String sabData = (brep == null) ? null : ((RoseObject) brep).getString("sab_data");
			if (sabData == null)
			{
				return null;
			}
			com.renvonix.topology.ITopologyObject[] objects = new com.renvonix.topology.server.EntityStringWrapper(sabData).getEntityFromSABData(context, true);
			return (objects.Length == 0) ? null : objects[0] as com.renvonix.topology.server.SolidBody;
		}

		/// <summary>
		/// The bodies of a shape representation's brep items, in item order, in one container.
		/// </summary>
		public static com.renvonix.topology.server.TopologyContainer convertShapeRepComponentsToBody(RoseObject shapeRep, com.renvonix.topology.server.TopologyContext context)
		{
			com.renvonix.topology.server.TopologyContainer container = context.newContainer();
			RoseAggregate items = shapeRep.getAggregate("items");
			for (int i = 0; items != null && i < items.getCount(); i++)
			{
				com.renvonix.topology.server.SolidBody body = stepBrepToBody(items.getObject(i), context);
				if (body != null)
				{
					container.add(body);
				}
			}
			return container;
		}

		/// <summary>
		/// A surface representation that keeps the kernel's bytes of the surface.
		/// </summary>
		public static RoseObject surfaceToStep(RoseObject entity, com.renvonix.acis.ACISSurfaceAdapter surface)
		{
			RoseObject stepSurface = entity.getOwnerRoseDesign().newInstance("surface", null);
			stepSurface.putString(com.renvonix.utils.Base64.encode(surface.getAsBytes()), "sab_data");
			return stepSurface;
		}
	}
}
