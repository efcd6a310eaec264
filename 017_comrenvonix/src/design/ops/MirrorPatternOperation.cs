/*
 * Mirrors a set of pattern features about a plane that a proxy refers to. The plane is cached in
 * actualPlane. getStepTransform and addSubStateOperations fill it on demand through
 * updateDependencies, which finds the plane producer in the workspace and maps its plane by the
 * proxy's transform. executePattern needs the plane to be cached already, warns when the plane
 * target can no longer be found, and then runs executeValidOperations. Each mirrored copy comes
 * from nextPatternOperation, which calls the operation's mirror method with the cached plane and
 * the state's version.
 */
using vjco = com.ms.vjsharp.cor;

using com.renvonix.geometry;

using com.fenvovio.jgl;

using com.renvonix.design;
using com.renvonix.design.server;

namespace com.renvonix.design.ops
{
	public class MirrorPatternOperation : PatternOperation, IMirrorPatternOperation
	{

		private OperationTargetProxy planeProxy;

		/// <summary>
		/// Holds the plane after the proxy transform is applied. It is null until the constructor
		/// supplies it or updateDependencies finds a producer, and a later failed lookup leaves the
		/// old value in place.
		/// </summary>
		private PlaneXYZ actualPlane;
		public MirrorPatternOperation( DesignWorkspace workspace, Sequence features, OperationTargetProxy planeProxy, bool patternGeometry):
			base(workspace, features, patternGeometry)
		{
			this.planeProxy = planeProxy;
		}

		public MirrorPatternOperation( DesignWorkspace workspace, Sequence features, OperationTargetProxy planeProxy, bool patternGeometry, PlaneXYZ actualPlane):
			base(workspace, features, patternGeometry)
		{
			this.planeProxy = planeProxy;
			this.actualPlane = actualPlane;
		}

		public virtual PlaneXYZ getActualPlane()
		{
			return actualPlane;
		}

		public virtual com.renvonix.design.IDesignMember getPlaneMember()
		{
			if (planeProxy != null)
				return planeProxy.getMemberOriginal();
			else
				return null;
		}

		public virtual OperationTargetProxy getPlaneProxy()
		{
			return planeProxy;
		}

		/// <summary>
		/// Both step indices are ignored, so every step uses the same reflection; the identity is
		/// used when no plane can be resolved.
		/// </summary>
		public override TransformXYZ getStepTransform(DesignPartState state, int firstStepIndex, int secondStepIndex)
		{
			if (actualPlane == null)
			{
				updateDependencies();
			}
			if (actualPlane != null)
				return actualPlane.mirrorAbout();
			else
				return TransformXYZ.IDENTITY_TRANSFORM;
		}

		public override Sequence getTargetProxies()
		{
			Sequence targets = base.getTargetProxies();
			// The plane proxy goes after the base targets so the plane is tracked as a dependency
			// of the pattern.
			targets.add(planeProxy);
			return targets;
		}

		public override void updateDependencies()
		{
			IRemotePlaneProducerXYZ planeProducer = getPlane();
			// When no producer is found, actualPlane keeps whatever value it already had.
			if (planeProducer != null)
			{
				actualPlane = planeProducer.getPlane();
				// Replaces the raw plane with its image under the proxy's transform; this has to
				// run after the producer's plane is read.
				actualPlane = planeProxy.getTransform().transform(actualPlane);
			}
		}


		public override void addSubStateOperations(Sequence subStateOperations, TransformXYZ currentTransform)
		{
			base.addSubStateOperations(subStateOperations, currentTransform);

			Sequence operations = getOriginalOperations();
			if (operations != null)
			{
				if (actualPlane == null)
				{
					updateDependencies();
				}

				// If updateDependencies found no plane, the identity transform is used, as in
				// getStepTransform.
				TransformXYZ mirrorTransform = (actualPlane != null) ? actualPlane.mirrorAbout() : TransformXYZ.IDENTITY_TRANSFORM;
				// The reflection is combined with the incoming transform, so nested sub-operations
				// receive both; transforms do not commute, so the operand order matters.
				TransformXYZ stepTransform = mirrorTransform.multiply(currentTransform);
				ForwardIterator iterator = operations.start();
				while (iterator.hasMoreElements())
				{
					TopologyOperation subOp = getFeatureOperation(iterator.nextElement());
					if (subOp != null)
						subOp.addSubStateOperations(subStateOperations, stepTransform);
				}
			}
		}

		public override void executePattern(DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction)
		{
			// No lazy lookup happens here, so the plane must already be cached from the
			// constructor or an earlier updateDependencies call.
			if (actualPlane == null)
				throw new PatternOperation.PatternException("SERVER_MIRROR_PLANE_NOT", true);

			// Losing the plane target only adds a warning, and the pattern still runs with the
			// cached plane.
			if (getPlane() == null)
			{
				getStateLocal().addWarning(newErrorState(new PatternOperation.PatternException("SERVER_LOST_ASSOCIATIO_WITH", true)));
			}

			executeValidOperations(state, transaction);
		}

		public override TopologyOperation nextPatternOperation(TopologyOperation operation)
		{
			com.renvonix.utils.ProductVersion version = null;
			DesignState state = getStateLocal();
			if (state != null)
			{
				version = state.getVersion();
			}

			// version stays null when there is no local state.
			TopologyOperation newOperation = operation.mirror(actualPlane, getPatternGeometry(), version);

			return newOperation;
		}

		public virtual com.renvonix.geometry.IRemotePlaneProducerXYZ getPlane()
		{
			return planeProxy.findPlanarTarget(getWorkspace());
		}
	}
}
