using System;
using com.renvonix.rose;
using com.renvonix.geometry;

using com.renvonix.design.server;
using com.renvonix.constraint;
using com.renvonix.constraint.server;


namespace com.renvonix.design.rose
{

	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public sealed class NodeSponsorUV : ConversionSponsor, IReferenceDependent
	{
		/// <summary>
		/// A node's own holder is stored as index 0; any other holder is stored as -1.
		/// </summary>
		private static int NODE_DEPENDENT = 0;

		public NodeSponsorUV(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(NodeUV)), "NodeUV")
		{
		}
		public void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			NodeUV nodeUV = (NodeUV) holder.getOwner();
			int dependentIndex = -1;
			// Compared by reference: only the node's own holder counts, not an equal value.
			if(holder == nodeUV.getNodeHolder())
			{
				dependentIndex = NODE_DEPENDENT;
			}
			// The index saved here is matched on import to decide whether to re-link the
			// dependence.
			referenceDependent.putInteger(dependentIndex, "dependentIndex");
		}

		public void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref)
		{
			NodeUV nodeDependent = (NodeUV) dependent;
			int index = referenceDependent.getInteger("dependentIndex");
			ReferencePointUV refUV = (ReferencePointUV) @ref;
			// Only index 0 re-attaches the node holder to the reference point; -1 or any other
			// index leaves it unlinked.
			if(index == NODE_DEPENDENT)
			{
				refUV.addDependentPoint(nodeDependent.getNodeHolder());
			}
		}

		/// <summary>
		///  converts 
		///  from a Java class 
		///  to a ROSE object
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			NodeUV nodeUV = (NodeUV) source;
			RoseDesign roseDesign = getConverter().getRoseDesign();
			// Only the holder's point is saved, as a 2D cartesian point; nothing about dependences
			// is written by this method.
			entity.putObject(RoseUtility.newCartesianPoint2D(roseDesign, nodeUV.getNodeHolder().getPoint()), "point");
		}

		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override Object importObject(RoseObject entity)
		{
			// A new node is made and its holder point is set from the file; links to reference
			// points are restored separately through addDependenceToReference.
			NodeUV objectBack = new NodeUV();
			objectBack.getNodeHolder().setPoint(RoseUtility.makePointUV(entity.getObject("point")));
			return objectBack;
		}
	}
}
