using System;
using com.renvonix.rose;
using com.renvonix.geometry;

using com.renvonix.design.server;
using com.renvonix.constraint;


namespace com.renvonix.design.rose
{

	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public sealed class NodeSponsorXYZ : ConversionSponsor, IReferenceDependentXYZ
	{
		/// <summary>
		/// The node's own holder is saved as 0 and anything else as -1.
		/// </summary>
		private static int NODE_DEPENDENT = 0;

		public NodeSponsorXYZ(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(NodeXYZ)), "NodeXYZ")
		{
		}
		public void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			NodeXYZ nodeXYZ = (NodeXYZ) holder.getOwner();
			int dependentIndex = -1;
			if(holder == nodeXYZ.getNodeHolder())
			{
				dependentIndex = NODE_DEPENDENT;
			}
			referenceDependent.putInteger(dependentIndex, "dependentIndex");
		}

		public void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureXYZ @ref)
		{
			NodeXYZ nodeDependent = (NodeXYZ) dependent;
			int index = referenceDependent.getInteger("dependentIndex");
			// The reference must be a point reference; any other reference figure fails this cast.
			IReferencePointXYZ refPoint = (IReferencePointXYZ) @ref;
			if(index == NODE_DEPENDENT)
			{
				refPoint.addDependentPoint(nodeDependent.getNodeHolder());
			}
		}

		/// <summary>
		///  converts 
		///  from a Java class 
		///  to a ROSE object
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			NodeXYZ nodeXYZ = (NodeXYZ) source;
			RoseDesign roseDesign = getConverter().getRoseDesign();
			// The centroid is saved as "nodeHolder", while import puts it back as the holder's
			// point, so the two must describe the same point.
			entity.putObject(getExportObject(nodeXYZ.getCentroid()), "nodeHolder");
		}

		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override Object importObject(RoseObject entity)
		{
			NodeXYZ objectBack = new NodeXYZ();
			// The point is imported through the general converter, so it must resolve to a
			// PointXYZ.
			PointXYZ point = (PointXYZ) getImportObject(entity.getObject("nodeHolder"));
			objectBack.getNodeHolder().setPoint(point);
			return objectBack;
		}
	}
}
