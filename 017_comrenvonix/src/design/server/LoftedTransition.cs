/*
 * Builds the sheet-metal solid that lofts between two profiles. setParent must supply the owning
 * lofted flange operation first, because getLoftedTransitionBody reads the reverse-thickness flag,
 * the K-factor and the part design from it. The body method validates both profiles, turns each
 * into a wire through WireFactory and hands both wires, with the part's sheet-metal thickness, to
 * SolidBodyFactory.
 */
namespace com.renvonix.design.server
{
	using FigureUV = com.renvonix.geometry.FigureUV;
	using NodeUV = com.renvonix.geometry.NodeUV;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using PointUV = com.renvonix.geometry.PointUV;
	using com.renvonix.design.ops;
	using IDoubleParameter = com.renvonix.parametrics.IDoubleParameter;
	using IParameter = com.renvonix.parametrics.IParameter;
	using ITopologyObject = com.renvonix.topology.ITopologyObject;
	using ILoftable = com.renvonix.topology.ILoftable;
	using TopologyException = com.renvonix.topology.TopologyException;
	using SolidBody = com.renvonix.topology.server.SolidBody;
	using SolidBodyFactory = com.renvonix.topology.server.SolidBodyFactory;
	using TopologyTransaction = com.renvonix.topology.server.TopologyTransaction;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/SM/ILoftedTransition;")]
	public class LoftedTransition:com.renvonix.design.SM.ILoftedTransition
	{
		public LoftedTransition(com.renvonix.topology.ILoftable profile1, com.renvonix.topology.ILoftable profile2, IDoubleParameter seamWidth, java.lang.Integer type)
		{
			this.profile1 = profile1;
			this.profile2 = profile2;
			this.type = type;
		}
		public virtual com.renvonix.topology.ILoftable getProfile1()
		{
			return profile1;
		}
		public virtual com.renvonix.topology.ILoftable getProfile2()
		{
			return profile2;
		}
		public virtual java.lang.Integer getType()
		{
			return type;
		}
		public virtual SolidBody getLoftedTransitionBody(TopologyTransaction transaction)
		{
			LoftedTransition tmp = this;
			tmp.validTransition();
			// Thickness comes from the part's sheet-metal anchor, so the operation's design must
			// be a DesignPart or the cast throws.
			double thickness = ((DesignPart)tmp.getDesign()).getSheetMetalAnchor().getThickness().getDoubleValue();
			// A missing K-factor on the operation leaves 0.0.
			double kFactor = 0.0;
			if (operation.getKFactor() != null)
			{
				kFactor = operation.getKFactor().getDoubleValue();
			}
			// Either wire can be null when a profile yields no plane or figure; it is passed to
			// the body factory as is.
			com.renvonix.topology.ITopologyObject topoProfile1 = tmp.getTopologyProfile(transaction, profile1);
			com.renvonix.topology.ITopologyObject topoProfile2 = tmp.getTopologyProfile(transaction, profile2);
			return com.renvonix.topology.server.SolidBodyFactory.getSingleton().getLoftedFlangeBody(transaction, topoProfile1, topoProfile2, thickness, tmp.getReverseThickness(), kFactor);
		}
		public virtual bool getReverseThickness()
		{
			return operation.getReverseThickness();
		}
		public virtual void  setParent(com.renvonix.design.ops.LoftedFlangeOperation parent)
		{
			operation = parent;
		}
		private void  validTransition()
		{
			// Both profiles must be LoftedFlangeProfileProducer instances here or the cast throws;
			// validateProfile errors propagate instead of becoming false as they do in
			// validProfile.
			LoftedFlangeProfileProducer p1 = (LoftedFlangeProfileProducer) profile1;
			LoftedFlangeProfileProducer p2 = (LoftedFlangeProfileProducer) profile2;
			p1.validateProfile();
			p2.validateProfile();
		}
		/// <exception cref="com.renvonix.topology.TopologyException" />
		private com.renvonix.topology.ITopologyObject getTopologyProfile(TopologyTransaction transaction, object source)
		{
			PlaneXYZ plane = null;
			
			FigureUV figure = null;
			
			// Give either the design sketch or the sketch producer
			// get the appropriate values for the wirefactory.  The
			// wirefactory can then extract the wire from the topology
			if (source is DesignSketch)
			{
				DesignSketch sketch = (DesignSketch) source;
				plane = sketch.getPlane();
				figure = sketch.getFigure();
			}
			else if (source is LoftedFlangeProfileProducer)
			{
				LoftedFlangeProfileProducer sketchProducer = (LoftedFlangeProfileProducer) source;
				plane = sketchProducer.getProfilePlane();
				// getProfileFigure validates again and yields null for a rejected profile, which
				// makes this method return null.
				figure = sketchProducer.getProfileFigure();
			}
			
			// Any other source type, or a missing plane or figure, leads to a null result.
			if (figure != null && plane != null)
			{
				// if the figure is a node, get the centroid from the node
				// and then convert to a wire.  If not a node, just convert
				// directly
				if (figure is NodeUV)
				{
					PointUV centroid = null;
					// A node profile is reduced to its centroid, giving a point-based wire on the
					// plane instead of a figure wire.
					centroid = figure.getCentroid();
					return com.renvonix.topology.server.WireFactory.getSingleton().newInstance(transaction, plane, centroid);
				}
				else
				{
					return com.renvonix.topology.server.WireFactory.getSingleton().newInstance(transaction, plane, figure);
				}
			}
		return null;
		}
		private Design getDesign()
		{
			return operation.getDesign();
		}
		
		/// <summary>
		/// Set by setParent; null until then.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public LoftedFlangeOperation operation;
		private ILoftable profile1;
		private ILoftable profile2;
		private java.lang.Integer type;
	} //LoftedTransition

} //com.renvonix.design.server
