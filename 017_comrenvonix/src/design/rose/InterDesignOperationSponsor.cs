/*
 * Abstract base for sponsors of inter-design mate operations, adding to the inherited
 * mate-operation conversion the two design inclusions, a dependant GUID, a dependant-slave GUID
 * and the master GUID path. The path is stored as a string aggregate, and the two GUIDs are stored
 * as strings. On import, newImportDesignMateOperation reads all of these and passes the inclusions
 * and slave GUID to the subclass's newImportInterDesignOperation. It then sets the path and
 * dependant GUID on the operation that method returns. On export, the base fields are written
 * first, then the path is recomputed on the operation before being read and written.
 */
using System;
using System.Runtime.InteropServices;
using com.renvonix.utils;
namespace com.renvonix.design.rose
{
	public abstract class InterDesignOperationSponsor : DesignMateOperationSponsor
	{
		public InterDesignOperationSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class SponsorClass, System.String entityName)
			:
			base(converter, SponsorClass, entityName)
		{
		}

		public override com.renvonix.design.ops.DesignMateOperation newImportDesignMateOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, com.renvonix.design.ops.OperationTargetProxy firstProxy, com.renvonix.design.ops.OperationTargetProxy secondProxy)
		{
			com.renvonix.design.server.DesignInclusion firstInclusion = (com.renvonix.design.server.DesignInclusion)getImportObject(entity.getObject("firstInclusion"));
			com.renvonix.design.server.DesignInclusion secondInclusion = (com.renvonix.design.server.DesignInclusion)getImportObject(entity.getObject("secondInclusion"));
			com.renvonix.utils.Guid dependantSlaveGuid = null;
			com.renvonix.utils.Guid dependantGuid = null;
			System.String str = entity.getString("dependantSlaveGuid");
			// A missing or empty string leaves the GUID null and is only logged; import carries on
			// with the null value.
			if (str != null && str.Length > 0)
			{
				dependantSlaveGuid = new com.renvonix.utils.Guid(str);
			}
			else
			{
				ApplicationContext.log("InterDesignOperationSponsor.newImportDesignMateOperation:Null slave Guid");
			}
			str = entity.getString("dependantGuid");
			if (str != null && str.Length > 0)
			{
				dependantGuid = new com.renvonix.utils.Guid(str);
			}
			else
			{
				ApplicationContext.log("InterDesignOperationSponsor.newImportDesignMateOperation:Null dependent Guid");
			}
			// If the aggregate is absent, the path stays an empty array rather than null, so
			// setMasterGuidPathToDependent always receives a sequence.
			int count = 0;
			com.fenvovio.jgl.Sequence masterGuidPathToDependent = new com.fenvovio.jgl.Array();
			com.renvonix.rose.RoseAggregate aggregate = entity.getAggregate("masterGuidSequence");
			if (aggregate != null)
			{
				count = aggregate.getCount();
				for (int i = 0; i < count; i++)
				{
					// Each string is parsed back into a Guid in aggregate order, which is the
					// order the exported path was written in.
					masterGuidPathToDependent.add(new com.renvonix.utils.Guid(aggregate.getString(i)));
				}
			}
			else
			{
				ApplicationContext.log("InterDesignOperationSponsor.newImportDesignMateOperation:Null master Guids aggregate");
			}
			// Only the slave GUID goes to the subclass constructor; the path and dependant GUID
			// are applied to the returned operation afterwards.
			com.renvonix.design.ops.InterDesignOperation operation = newImportInterDesignOperation(entity, type, aligned, oriented, unspecified, preferAxis, firstProxy, secondProxy, firstInclusion, secondInclusion, dependantSlaveGuid);
			operation.setMasterGuidPathToDependent(masterGuidPathToDependent);
			operation.setDependantGuid(dependantGuid);
			return operation; 
		}

		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			com.renvonix.design.ops.InterDesignOperation op = (com.renvonix.design.ops.InterDesignOperation)source;
			// Recomputes the path before getMasterGuidPathToDependent is read, so the exported
			// sequence reflects the operation's current state.
			op.findMasterGuidPathToDependent();
			com.fenvovio.jgl.Sequence mgptd = op.getMasterGuidPathToDependent();
			entity.putObject(getExportObject(op.getFirstInclusion()), "firstInclusion");
			entity.putObject(getExportObject(op.getSecondInclusion()), "secondInclusion");
			// Each path element passes through GuidStringFunction, so the aggregate holds one
			// string per Guid in sequence order.
			com.renvonix.rose.RoseAggregate masterGuids = newExportAggregate("String", mgptd, new GuidStringFunction());
			entity.putAggregate(masterGuids, "masterGuidSequence");
			com.renvonix.utils.Guid dependantGuid = op.getDependantGuid();
			// A null GUID is left out of the entity rather than written empty. Import's
			// null-or-empty check turns it back into null.
			if (dependantGuid != null)
			{
				entity.putString(dependantGuid.ToString(), "dependantGuid");
			}
			else
			{
				ApplicationContext.log("InterDesignOperationSponsor.exportObject:Null dependent Guid");
			}
			com.renvonix.utils.Guid dependantSlaveGuid = op.getDependantSlaveGuid();
			if (dependantSlaveGuid != null)
			{
				entity.putString(dependantSlaveGuid.ToString(), "dependantSlaveGuid");
			}
			else
			{
				ApplicationContext.log("InterDesignOperationSponsor.exportObject:Null slave Guid");
			}
		}

		/// <summary>
		/// Aggregate callback used when exporting the path; each source element must be a Guid, or
		/// the cast throws.
		/// </summary>
		public class GuidStringFunction : com.renvonix.rose.AggregateFunction
		{
			public override void  executeAggregate(com.renvonix.rose.RoseAggregate aggregate, System.Object source)
			{
				aggregate.addString(((com.renvonix.utils.Guid) source).ToString());
			}
		}

		/// <summary>
		/// Subclass hook that builds the concrete operation from the decoded mate settings,
		/// proxies, both inclusions and the slave GUID.
		/// </summary>
		public abstract com.renvonix.design.ops.InterDesignOperation newImportInterDesignOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, com.renvonix.design.ops.OperationTargetProxy firstProxy, com.renvonix.design.ops.OperationTargetProxy secondProxy, com.renvonix.design.server.DesignInclusion inclusion1, com.renvonix.design.server.DesignInclusion inclusion2, com.renvonix.utils.Guid currentSlaveGuid);
	}
}
