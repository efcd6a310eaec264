/*
 * Converts mold cavity operations between the server model and ROSE entities. Export stores the
 * blank and cavity design inclusions as two separate aggregates after the base topology
 * attributes. Import rebuilds both lists in stored order and creates the operation in the
 * workspace currently being imported.
 */
using System;
using com.renvonix.rose;
using com.renvonix.design.ops;

using com.renvonix.design.server;
using com.fenvovio.jgl;


namespace com.renvonix.design.rose
{

	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public sealed class MoldCavityOperationSponsor : TopologyOperationSponsor
	{
		public MoldCavityOperationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(MoldCavityOperation)), "MoldCavityOperation")
		{
		}
		/// <summary>
		///  converts 
		///  from a Java class 
		///  to a ROSE object
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			base.exportObject(entity, source);
			MoldCavityOperation serverObject = (MoldCavityOperation) source;
			// Both lists are written as DesignInclusion aggregates under "blanks" and "cavities",
			// and import reads them back by these same names.
			entity.putAggregate(newExportAggregate("DesignInclusion", serverObject.getblankDesignInclusions()), "blanks");
			entity.putAggregate(newExportAggregate("DesignInclusion", serverObject.getcavityDesignInclusions()), "cavities");
		}

		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			RoseAggregate blanksAggregate = entity.getAggregate("blanks");
			int count = blanksAggregate.getCount();
			Sequence blanks = new com.fenvovio.jgl.Array();
			// An empty aggregate gives count 0 and an empty sequence. Each element is cast to
			// DesignInclusion, so an entity that imports as another type fails with an invalid
			// cast.
			for(int i = 0; i < count; i++)
			{
				RoseObject blankProxy = blanksAggregate.getObject(i);
				DesignInclusion blanksBack = (DesignInclusion) getImportObject(blankProxy);
				blanks.add(blanksBack);
			}
			RoseAggregate cavitiesAggregate = entity.getAggregate("cavities");
			int count1 = cavitiesAggregate.getCount();
			Sequence cavities = new com.fenvovio.jgl.Array();
			for(int i1 = 0; i1 < count1; i1++)
			{
				RoseObject cavityProxy = cavitiesAggregate.getObject(i1);
				DesignInclusion cavitiesBack = (DesignInclusion) getImportObject(cavityProxy);
				cavities.add(cavitiesBack);
			}
			// The workspace is taken from the DesignWorkspace sponsor's current import state
			// rather than from this entity's attributes.
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			return new MoldCavityOperation(designWorkspaceSponsor.getCurrentImportWorkspace(), blanks, cavities);
		}
	}
}
