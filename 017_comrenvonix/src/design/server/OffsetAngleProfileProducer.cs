using java = com.ms.vjsharp.lang;
using com.renvonix.net;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.parametrics;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
namespace com.renvonix.design.server
{
	// OffsetAngleProfileProducer is the abstract base class of a number of concrete lofted FlangeProfileProducer types.
	// getProfilePlane() uses an OffsetAnglePlaneProducer built from the base plane, the offset, the center offsets and the angle.
	[System.Serializable, JavaInterfaces("1;com/renvonix/design/IOffsetAngleProfileProducer;")]
	public abstract class OffsetAngleProfileProducer:LoftedFlangeProfileProducer, IOffsetAngleProfileProducer
	{
		/// <summary>
		/// planeProducer is built lazily on first use of getProfilePlane.
		/// </summary>
		public OffsetAngleProfileProducer(OperationTargetProxy basePlaneProxy, IDoubleParameter offset, IDoubleParameter centerOffsetU, IDoubleParameter centerOffsetV, IAngleParameter angle):base(basePlaneProxy)
		{
			planeProducer = null;
			this.offset = offset;
			this.centerOffsetU = centerOffsetU;
			this.centerOffsetV = centerOffsetV;
			this.angle = angle;
		}
		/// <summary>
		/// Always null: these profiles report no extents.
		/// </summary>
		public override ExtentUV getExtents()
		{
			return null;
		}
		public virtual IAngleParameter getAngle()
		{
			return (IAngleParameter) Orb.getSingleton().narrow(angle);
		}
		public virtual IDoubleParameter getOffset()
		{
			return offset;
		}
		public virtual IDoubleParameter getCenterOffsetU()
		{
			return centerOffsetU;
		}
		public virtual IDoubleParameter getCenterOffsetV()
		{
			return centerOffsetV;
		}
		public override void  setbasePlaneProxy(OperationTargetProxy newbasePlaneProxy)
		{
			base.setbasePlaneProxy(newbasePlaneProxy);
			// make sure this gets recreated;
			this.planeProducer = null;
		}
		public virtual void  setAngle(IAngleParameter newAngle)
		{
			this.angle = (com.renvonix.parametrics.server.AngleParameter)Orb.getSingleton().narrow(newAngle);
			this.planeProducer = null;
		}
		public virtual void  setOffset(IDoubleParameter newOffset)
		{
			this.offset = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(newOffset);
			this.planeProducer = null;
		}
		public virtual void  setCenterOffsetU(IDoubleParameter newOffsetU)
		{
			this.centerOffsetU = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(newOffsetU);
			this.planeProducer = null;
		}
		public virtual void  setCenterOffsetV(IDoubleParameter newOffsetV)
		{
			this.centerOffsetV = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(newOffsetV);
			this.planeProducer = null;
		}
		public override PlaneXYZ getProfilePlane()
		{

			// The producer is built once from the current parameters and base plane proxy.
			// setbasePlaneProxy and the parameter setters clear it so that it is rebuilt.
			if (planeProducer == null)
			{
				planeProducer = new OffsetAnglePlaneProducer(getbasePlaneProxy(), offset, angle, centerOffsetU, centerOffsetV);
				// The workspace is set before getPlane is first called.
				planeProducer.setWorkspace(getWorkspace());
			}
			return planeProducer.getPlane();
		}
		
		[JavaFlags(0)]
		public OffsetAnglePlaneProducer planeProducer;
		private IDoubleParameter offset;
		private IAngleParameter angle;
		private IDoubleParameter centerOffsetU;
		private IDoubleParameter centerOffsetV;
	}
}
