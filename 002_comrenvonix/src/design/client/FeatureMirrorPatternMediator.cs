/*
 * Collects the features and a mirror plane for a mirror pattern and builds a mirror pattern
 * operation from them. An inner rebroadcaster is attached to the context's selection while the
 * mediator is active. It takes plane picks, and faces that have a normal plane, as the mirror
 * plane. The mirrorPlaneChanged flag, read through getMirrorPlaneChanged, is raised on
 * construction, on activation and on each plane change or clear. It is lowered whenever
 * noteChanges(object) runs.
 */
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.client
{
	public sealed class FeatureMirrorPatternMediator : FeaturePatternMediator
	{
		/// <summary>
		/// Unlike the circular and linear rebroadcasters, this one returns null for the picks it
		/// takes and passes every other candidate through unchanged.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class MirrorPlaneRebroadcaster : com.renvonix.utils.SelectionRebroadcaster
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private FeatureMirrorPatternMediator mediator;

			public override object rebroadcastObject(object candidate)
			{
				object result;
				if (candidate is PlaneInstance || (candidate is FaceInstance && ((FaceInstance)candidate).getFace().hasNormalPlane()))
				{
					// The interest area is switched to the mirror plane before the plane is set,
					// so a plane pick is taken whatever area was current.
					mediator.setCurrentInterestArea(FeatureMirrorPatternMediator.MIRROR_PLANE);
					mediator.setMirrorPlane((MatingInstance)candidate);
					result = null;
				}
				else
				{
					result = candidate;
				}
				return result;
			}

			public MirrorPlaneRebroadcaster(FeatureMirrorPatternMediator u, com.renvonix.utils.Notable dummy0) : base(dummy0)
			{
				this.mediator = u;
				if (u == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(u);
				}
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		public static InterestArea MIRROR_PLANE = new InterestArea("MIRROR_PLANE");
		public static InterestArea FEATURE_LIST = new InterestArea("FEATURE_LIST");
		private MatingInstance planeInstance;
		private bool mirrorPlaneChanged;
		private SelectionRebroadcaster rebroadcaster;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public FeatureMirrorPatternMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(IMirrorPatternOperation)))
		{
			this.mirrorPlaneChanged = true;
			this.rebroadcaster = new FeatureMirrorPatternMediator.MirrorPlaneRebroadcaster(this, this);
		}

		public override bool canCommit()
		{
			int result;
			// Needs only the base checks and a picked plane instance; getMirrorPlane may still
			// return null if that instance's target is not a plane producer.
			if (!base.canCommit() || planeInstance == null)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		public void clearMirrorPlane()
		{
			this.mirrorPlaneChanged = true;
			planeInstance = null;
			this.noteChanges();
		}

		public void setMirrorPlane(MatingInstance candidate)
		{
			if (planeInstance != candidate)
			{
				planeInstance = candidate;
				this.mirrorPlaneChanged = true;
				this.noteChanges();
			}
		}

		public override bool isSelectableState(IDesignState designState)
		{
			bool result;
			if (designState.getOperation() is IDesignGeometryOperation)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Yields the picked instance's target only when it is a plane producer, otherwise null.
		/// </summary>
		public IRemotePlaneProducerXYZ getMirrorPlane()
		{
			object instance;
			IRemotePlaneProducerXYZ iplaneProducer;
			if (planeInstance == null)
			{
				iplaneProducer = null;
			}
			else
			{
				instance = planeInstance.getTarget();
				if (!(instance is IRemotePlaneProducerXYZ))
				{
					iplaneProducer = null;
				}
				else
				{
					iplaneProducer = (IRemotePlaneProducerXYZ)instance;
				}
			}
			return iplaneProducer;
		}

		/// <summary>
		/// Applies the member's transform when the instance has a member, so the plane is expressed
		/// in that member's coordinates; otherwise the plane is returned as the producer gives it.
		/// </summary>
		public PlaneXYZ getMirrorPlaneInstance()
		{
			IRemotePlaneProducerXYZ pp = this.getMirrorPlane();
			IDesignMember dm;
			PlaneXYZ result;
			if (pp == null)
			{
				result = null;
			}
			else
			{
				dm = planeInstance.getMember();
				if (dm != null)
				{
					result = dm.getTransform().transform(pp.getPlane());
				}
				else
				{
					result = pp.getPlane();
				}
			}
			return result;
		}

		public object getMirrorSelection()
		{
			// The picked instance is reported only when it resolves to a plane producer.
			return (this.getMirrorPlane() == null) ? null : planeInstance;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override ITopologyOperation newOperation()
		{
			FeatureMirrorPatternMediator specificThis = this;
			this.reorderFeatures();
			// The plane and its member may be null here; features are reordered before building
			// and state is cleared after.
			ITopologyOperation op = this.getFactory().newMirrorPatternOperation(this.getFeatures(), this.getMirrorPlane(), (planeInstance != null) ? planeInstance.getMember() : null, this.getPatternGeometry());
			this.clear();
			return op;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			this.getContext().addCurrentSelectionObserver(this.rebroadcaster);
			this.mirrorPlaneChanged = true;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate()
		{
			FeatureMirrorPatternMediator specificThis = this;
			specificThis.getContext().removeCurrentSelectionObserver(this.rebroadcaster);
			this.rebroadcaster.getRebroadcastSelection().clear();
			specificThis.clear();
			base.onDeactivate();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updateCurrentOperation()
		{
			IMirrorPatternOperation mirrorOperation = (IMirrorPatternOperation)(object)this.getCurrentOperation();
			this.setPatternGeometry(mirrorOperation.getPatternGeometry());
			DesignContext context = this.getContext();
			context.selectAll(mirrorOperation.getFeatures(), true);
			DesignInstance design = context.getCurrentDesign();
			IRemotePlaneProducerXYZ planeRef = null;
			IRemotePlaneProducerXYZ tmp = mirrorOperation.getPlane();
			planeRef = tmp;
			if (tmp != null)
			{
				// The picked instance is recovered through the context from the stored plane and
				// its member.
				planeInstance = (MatingInstance)context.findTarget(mirrorOperation.getPlaneMember(), planeRef);
			}
			else
			{
				planeInstance = null;
			}
		}

		public override void noteChanges(object argument)
		{
			base.noteChanges(argument);
			// The flag is lowered only after the base notification, so observers reached during it
			// still see the value it had before.
			this.mirrorPlaneChanged = false;
		}

		private void clear()
		{
			// Leaves mirrorPlaneChanged as it is.
			planeInstance = null;
			this.clearFeatures();
		}

		public bool getMirrorPlaneChanged()
		{
			return this.mirrorPlaneChanged;
		}
	}
}
