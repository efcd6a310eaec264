/*
 * Reads and writes mate operations that join two design inclusions. On top of what
 * MateOperationSponsorV5_1 handles, it carries the two inclusion references, a dependant GUID, a
 * dependant slave GUID and an ordered path of master GUIDs. On import, the base class reads the
 * mate flags and target proxies and calls newImportMateOperation here. That method reads the extra
 * attributes, lets a subclass build the concrete operation through newImportInterDesignOperation,
 * then sets the path and dependant GUID on the result. Export mirrors this and writes the master
 * GUIDs as a string aggregate through GuidAggregateFunction.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.rose;
using com.renvonix.design.server;
using com.renvonix.design.ops;

namespace com.renvonix.design.rose.v5_1
{
	public abstract class  InterDesignOperationSponsorV5_1 : com.renvonix.design.rose.v5_1.MateOperationSponsorV5_1
	{
		public InterDesignOperationSponsorV5_1(com.renvonix.rose.STEPConverter converter, java.lang.Class SponsorClass, System.String entityName):
			base(converter, SponsorClass, entityName)
		{
		}
		[JavaFlags(4)]
		override public com.renvonix.design.ops.MateOperation newImportMateOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, com.renvonix.design.ops.OperationTargetProxy firstProxy, com.renvonix.design.ops.OperationTargetProxy secondProxy)
		{
			// Both inclusions are resolved through getImportObject and cast straight to
			// DesignInclusion, so a referenced object that imports as another non-null type throws
			// InvalidCastException here.
			com.renvonix.design.server.DesignInclusion firstInclusion = (com.renvonix.design.server.DesignInclusion) this.getImportObject(entity.getObject("firstInclusion"));
			com.renvonix.design.server.DesignInclusion secondInclusion = (com.renvonix.design.server.DesignInclusion) this.getImportObject(entity.getObject("secondInclusion"));
			// The slave GUID goes into the subclass constructor, while the dependant GUID is only
			// set on the result afterwards; both are rebuilt from the strings that exportObject
			// writes with Guid.ToString.
			com.renvonix.utils.Guid currentSlaveGuid = new com.renvonix.utils.Guid(entity.getString("dependantSlaveGuid"));
			com.renvonix.utils.Guid dependentGuid = new com.renvonix.utils.Guid(entity.getString("dependantGuid"));
			com.fenvovio.jgl.Sequence masterGuidSequence = new com.fenvovio.jgl.Array();
			// The aggregate is copied in index order, so the path keeps the order it was exported
			// in. For a count of 3 the loop adds strings 0, 1 and 2; a count of 0 leaves the
			// sequence empty.
			com.renvonix.rose.RoseAggregate maa = entity.getAggregate("masterGuidSequence");
			int aaa = maa.getCount();
			System.Int32 p = 0;
			while (p < aaa)
			{
				masterGuidSequence.add(new com.renvonix.utils.Guid(maa.getString(p)));
				p = p + 1;
			}
			// Subclasses choose the concrete operation type, while the master path and dependant
			// GUID are applied here for every subclass.
			com.renvonix.design.ops.InterDesignOperation result = newImportInterDesignOperation(entity, type, aligned, oriented, unspecified, preferAxis, firstProxy, secondProxy, firstInclusion, secondInclusion, currentSlaveGuid);
			result.setMasterGuidPathToDependent(masterGuidSequence);
			result.setDependantGuid(dependentGuid);
			return result;
		} //newImportMateOperation
		
		
		[JavaFlags(4)]
		override public void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			com.renvonix.design.ops.InterDesignOperation iop = (com.renvonix.design.ops.InterDesignOperation) source;
			// This is called before the path is read, so the sequence written out follows whatever
			// this call does to the operation.
			iop.findMasterGuidPathToDependent();
			com.fenvovio.jgl.Sequence masterGuidSequence = iop.getMasterGuidPathToDependent();
			entity.putObject(this.getExportObject(iop.getFirstInclusion()), "firstInclusion");
			entity.putObject(this.getExportObject(iop.getSecondInclusion()), "secondInclusion");
			// Each element of the sequence passes through GuidAggregateFunction and is added to
			// the String aggregate as its ToString form; import reverses this with new
			// Guid(string).
			com.renvonix.rose.RoseAggregate rra = newExportAggregate("String", masterGuidSequence, new InterDesignOperationSponsorV5_1.GuidAggregateFunction(this));
			entity.putAggregate(rra, "masterGuidSequence");
			
			entity.putString(iop.getDependantGuid().ToString(), "dependantGuid");
			entity.putString(iop.getDependantSlaveGuid().ToString(), "dependantSlaveGuid");
		} //exportObject
		
		
		/// <summary>
		/// Converts one path element per call and casts each element to Guid, so a sequence holding
		/// any other type fails the export with a cast exception.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class GuidAggregateFunction : com.renvonix.rose.AggregateFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.rose.v5_1.InterDesignOperationSponsorV5_1 enclosingInstance;
			
			[JavaFlags(4)]
			override public void executeAggregate(com.renvonix.rose.RoseAggregate aggregate, System.Object source)
			{
				aggregate.addString(((com.renvonix.utils.Guid) source).ToString());
			} //executeAggregate
			
			public GuidAggregateFunction(InterDesignOperationSponsorV5_1 enclosing_Instance)
			{
				InitBlock(enclosing_Instance);
				return ;
			} //GuidAggregateFunction
			
            void InitBlock(InterDesignOperationSponsorV5_1 enclosing_Instance)
			{
				this.enclosingInstance = enclosing_Instance;
			} //InitBlock
		} //GuidAggregateFunction
		
		
		/// <summary>
		/// Each concrete constraint sponsor implements this to construct its own operation type
		/// from the flags, proxies, inclusions and slave GUID that have already been read.
		/// </summary>
		[JavaFlags(1028)]
		abstract public com.renvonix.design.ops.InterDesignOperation newImportInterDesignOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, com.renvonix.design.ops.OperationTargetProxy firstProxy, com.renvonix.design.ops.OperationTargetProxy secondProxy, com.renvonix.design.server.DesignInclusion inclusion1, com.renvonix.design.server.DesignInclusion inclusion2, com.renvonix.utils.Guid currentSlaveGuid);
	} //InterDesignOperationSponsorV5_1
}
