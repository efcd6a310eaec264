/*
 * Shared base for hole sponsors. Export writes the diameter and the boundary condition, and it
 * writes the thread and its diameter source only when a tapped thread exists. Subclasses assemble
 * holes on import from the virtual per-attribute readers.
 */
using System;

using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.engineering;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// Summary description for HoleSponsor.
	/// </summary>
	public abstract class HoleSponsor : ConversionSponsor
	{
		public HoleSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, String entityName) 
			: base(converter, sponsorClass, entityName)
		{
		}

		public override void exportObject(RoseObject entity, Object source) 
		{
			Hole hole = (Hole)source;

			entity.putDouble(hole.getDiameter(), "diameter");
			entity.putObject(getExportObject(hole.getBoundaryCondition()), "boundaryCondition");

			// threadDiameterSource is written only together with a thread, so
			// getThreadDiameterSource reads a stored value only for threaded holes.
			if (hole.getTappedThread() != null)
			{
				entity.putObject(getExportObject(hole.getTappedThread()), "thread");
				entity.putInteger(hole.getThreadDiameterSource(), "threadDiameterSource");	
			}
		}

		/// <summary>
		/// Readers are virtual so that subclasses can override how each attribute is obtained.
		/// </summary>
		public virtual double getDiameter(RoseObject entity) 
		{
			double diameter = entity.getDouble("diameter");

			return diameter;
		}

		public virtual int getThreadDiameterSource(RoseObject entity) 
		{
			int diameterSource = entity.getInteger("threadDiameterSource");

			return diameterSource;
		}

		public virtual IBoundaryCondition importBoundaryCondition(RoseObject entity) 
		{
			IBoundaryCondition boundaryCondition = (IBoundaryCondition)getImportObject(entity.getObject("boundaryCondition"));

			return boundaryCondition;
		}

		/// <summary>
		/// Returns whatever getImportObject yields for the thread attribute, cast to TappedThread.
		/// </summary>
		public virtual TappedThread importTappedThread(RoseObject entity) 
		{
			TappedThread thread = (TappedThread)getImportObject(entity.getObject("thread"));

			return thread;
		}
	}
}
