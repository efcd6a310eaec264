using System;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// Converts AxisDirectionProducer objects to and from "AxisDirectionProducer" file records.
	/// </summary>
	public sealed class AxisDirectionProducerSponsor : ConversionSponsor
	{
		///<summary>
		///  This is the only public constructor. It's used to set up the
		///  ConversionSponsor so that it knows which engine object this Sponsor 
		///  is used for, and what its class(type) name is. It registers the
		///  engine class that requires a ConversionSponsor and the ConversionSponsor
		///  itself in a map within the converter
		///</summary>
		/// <param NAME="converter">the converter requesting the object
		///</param>
		public AxisDirectionProducerSponsor(STEPConverter converter):
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.AxisDirectionProducer)),
			"AxisDirectionProducer")
		{
		}

		/// <summary>
		///  This method is used to export contents of the engine object to a RoseObject
		///  The RoseObject is then written out to a file. In this case, this method is quite
		///  trivial attribute setting
		/// </summary>
		/// <param NAME="entity">the rose file entity used to hold the exported object's attributes
		/// </param>
		/// <param NAME="source">the original object (i.e., AxisDirectionProducer)
		/// </param>
		public override void exportObject(RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.AxisDirectionProducer castObject = (com.renvonix.design.server.AxisDirectionProducer) source;
			// The axis itself is saved under "designAxis", not "axis"; import reads the same name.
			entity.putObject(getExportObject(castObject.getAxisMember()), "axisMember");
			entity.putObject(getExportObject(castObject.getAxis()), "designAxis");
			entity.putObject(getExportObject(castObject.getAxisProxy()), "axisProxy");
		}

		/// <summary>
		/// This method is used to import the contents of a rose file into the 
		/// AxisDirectionProducer engine object. It functions similarly to the exportObject method
		/// calling the public methods within the engine object so that the engine object
		/// will be contain the information read in from the RoseObject.
		/// </summary>
		/// <param NAME="entity">the rose file entity used to hold the exported objects attributes
		/// </param>
		///
		///<returns>an Object containing an AxisDirectionProducer
		///</returns>
		public override System.Object importObject(RoseObject entity)
		{
			// Each referenced object is rebuilt through its own sponsor before the producer is
			// constructed from them.
			com.renvonix.design.server.DesignMember axisMember = (com.renvonix.design.server.DesignMember)getImportObject(entity.getObject("axisMember"));
			IDesignAxis axis = (IDesignAxis)getImportObject(entity.getObject("designAxis"));
			com.renvonix.design.ops.OperationTargetProxy axisProxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("axisProxy"));
			// Depends on the DesignWorkspace sponsor having a current import workspace.
			DesignWorkspaceSponsor workspaceSponsor = (com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			// Constructor argument order is workspace, proxy, member, axis, which differs from the
			// order the attributes are written.
			return new com.renvonix.design.server.AxisDirectionProducer(workspaceSponsor.getCurrentImportWorkspace(), axisProxy, axisMember, axis);
		}
	}
}
