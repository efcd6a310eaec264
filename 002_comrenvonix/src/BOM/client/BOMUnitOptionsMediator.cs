/*
 * Holds pending distance-unit and format choices for the bill-of-materials workspace and writes
 * them into the workspace properties on commit. Initial values come from the base mediator's
 * profile value, keyed by the workspace name. The setters only record changes and set the changed
 * flag. commitPendingChanges passes them through the unit and dimension option mediators into the
 * properties, then into the engineering session.
 */
using com.renvonix.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java;
using java.lang;
using java.util;

namespace com.renvonix.BOM.client
{
	public class BOMUnitOptionsMediator : ProfileMediator
	{
		private BOMContext context;

		private bool changed;

		private int units;

		private MeasurementFormat format;

		private UnitOptionsMediator unitOptionsMediator;

		/// <summary>
		/// Static, so each new instance overwrites the factory that all instances share.
		/// </summary>
		private static MeasurementFactory factory;

		public BOMUnitOptionsMediator(BOMContext context) : base("Bill of Materials Workspace")
		{
			this.changed = false;
			this.context = context;
			BOMUnitOptionsMediator.factory = context.getSession().getRootSession().getUnitOptions().getCurrentDistanceFactory();
			this.unitOptionsMediator = context.getUnitOptionsMediator();
			this.initBOMOptions();
		}

		/// <summary>
		/// Always returns true: any pending values are accepted.
		/// </summary>
		public override bool canCommit()
		{
			return true;
		}

		public virtual int getFormat()
		{
			return this.format.getPrimarySegmentType();
		}

		public virtual int getUnits()
		{
			return this.units;
		}

		public override bool hasChanged()
		{
			return this.changed;
		}

		/// <summary>
		/// Format 0 turns decimals on in the shared factory; any other value turns them off. The
		/// value also becomes the segment type that getFormat reads back.
		/// </summary>
		public virtual void setFormat(int format)
		{
			MeasurementFactory measurementFactory = BOMUnitOptionsMediator.factory;
			measurementFactory.setUseDecimals(format == 0);
			this.format.setSegmentType(format);
			this.changed = true;
		}

		public virtual void setUnits(int units)
		{
			this.units = units;
			this.changed = true;
		}

		[JavaFlags(0x4)]
		public override void commitPendingChanges()
		{
			Profile properties = this.context.getSession().getBOMTableWorkspace().getProperties();
			UnitOptionsMediator mediator = this.unitOptionsMediator;
			// The same rule as setFormat: a primary segment type of 0 means decimals.
			bool useDecimals = this.getFormat() == 0;
			mediator.setUseDecimals(useDecimals);
			this.unitOptionsMediator.setDisplayUnits(this.units);
			this.unitOptionsMediator.modifyProperties(2, properties);
			this.context.getDimensionOptionsMediator().modifyProperties(2, properties);
            this.context.getEngineeringSession().setWorkspaceProperties(properties);
			this.context.updateProperties();
		}

		private void initBOMOptions()
		{
			// The profile must hold an Integer under "Distance Units" and a MeasurementFormat
			// under "Distance Format"; a missing entry or another type fails here.
			this.units = ((Integer)((Profile)this.getValue()).getValue("Distance Units")).intValue();
			this.format = (MeasurementFormat)((Profile)this.getValue()).getValue("Distance Format");
		}
	}
}
