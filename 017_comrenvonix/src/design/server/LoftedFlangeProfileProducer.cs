/*
 * Base for producers of a lofted flange profile: a subclass supplies the profile plane and a
 * sequence of UV figures on it, and getProfileFigure validates the profile and merges those
 * figures into one figure. A validation failure signalled by ACISException turns into a null
 * figure. getBasePlane resolves the base plane proxy against the stored workspace, so setWorkspace
 * has to be called before it.
 */
namespace com.renvonix.design.server
{
	using Sequence = com.fenvovio.jgl.Sequence;
	using CompositeFigureUV = com.renvonix.geometry.CompositeFigureUV;
	using ExtentUV = com.renvonix.geometry.ExtentUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using NodeUV = com.renvonix.geometry.NodeUV;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using PointUV = com.renvonix.geometry.PointUV;
	using com.renvonix.design.ops;
	using ILoftable = com.renvonix.topology.ILoftable;
	using IRemote = com.renvonix.net.IRemote;
	
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/design/ILoftedFlangeProfileProducer;com/renvonix/topology/I" + "Loftable;")]
	[System.Serializable()]
	public abstract partial class LoftedFlangeProfileProducer:ILoftedFlangeProfileProducer, ILoftable
	{
		public abstract PlaneXYZ getProfilePlane();
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract Sequence generateProfileFigures(PlaneXYZ profilePlane);
		public LoftedFlangeProfileProducer(OperationTargetProxy basePlaneProxy)
		{
			this.basePlaneProxy = basePlaneProxy;
		}
		/// <summary>
		/// The default accepts every profile; overrides reject one by throwing ACISException.
		/// </summary>
		public virtual void  validateProfile()
		{
		}
		/// <summary>
		/// A profile is valid when validateProfile does not reject it.
		/// </summary>
		public virtual bool validProfile()
		{
			// Only ACISException counts as invalid; any other exception thrown by validateProfile
			// passes through to the caller.
			try
			{
				validateProfile();
				return true;
			}
			catch (com.renvonix.acis.ACISException)
			{
				return false;
			}
		}
		public virtual ExtentUV getExtents()
		{
			return null;
		}
		public virtual IMember getBasePlaneMember()
		{
			return basePlaneProxy.getMemberOriginal();
		}
		public virtual IRemote getBasePlane()
		{
			return basePlaneProxy.findPlanarTarget(workspace);
		}
		public virtual OperationTargetProxy getbasePlaneProxy()
		{
			return basePlaneProxy;
		}
		public virtual void  setbasePlaneProxy(OperationTargetProxy newbasePlaneProxy)
		{
			basePlaneProxy = newbasePlaneProxy;
		}
		public virtual DesignWorkspace getWorkspace()
		{
			return workspace;
		}
		public virtual void  setWorkspace(DesignWorkspace workspace)
		{
			this.workspace = workspace;
		}
		public virtual FigureUV getProfileFigure()
		{
			LoftedFlangeProfileProducer tmp = this;
			// Validation runs before the abstract generators, so they are not called for a profile
			// that validateProfile rejects.
			return ((tmp.validProfile()) ? tmp.calculateProfile() : null);
		}
		private FigureUV calculateProfile()
		{
			PlaneXYZ profilePlane = getProfilePlane();
			Sequence figures = generateProfileFigures(profilePlane);
			
			CompositeFigureUV compositeFigure = new CompositeFigureUV();
			
			int count = 0;
			com.fenvovio.jgl.ForwardIterator iters = figures.start();
			while (!iters.atEnd())
			{
				// Each copy's signature is its zero-based position as a string: with three figures
				// the copies get "0", "1" and "2".
				FigureUV oldFigure = (FigureUV)iters.nextElement();
				FigureUV newFigure = oldFigure.copy();
				int pre = count;
				count = (pre + 1);
				newFigure.setSignature(java.lang.Integer.toString(pre));
				compositeFigure.addFigure(newFigure);
			}
			
			int numFigures = compositeFigure.countFigures();
			// No figures gives null, exactly one gives that figure itself rather than a one-item
			// composite, and two or more give the composite.
			return ((numFigures == 0) ? null : ((numFigures != 1) ? compositeFigure : compositeFigure.getAt(0)));
		}
		
		private DesignWorkspace workspace;
		private OperationTargetProxy basePlaneProxy;
	} //LoftedFlangeProfileProducer

} //com.renvonix.design.server
