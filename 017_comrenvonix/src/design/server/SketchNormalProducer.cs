/*
 * Supplies the normal of a design sketch's plane as a vector, reading it from the sketch on each
 * call rather than storing it, so later changes to the sketch's plane show up in every result.
 * getVector delegates to getDirection. copyTransform either freezes a transformed copy of that
 * normal in a vector holder or, with no transform, returns a new producer bound to the same
 * sketch.
 */
using System;
using com.renvonix.geometry;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.server
{
	/// <summary>
	/// This helper can be used to produce the normal vector of a given sketch.
	/// </summary>
	[Serializable]
	[JavaInterfaces("1;com/renvonix/geometry/IRemoteSketchNormalProducerXYZ;")]
	public class SketchNormalProducer : IRemoteSketchNormalProducerXYZ
	{
		private IDesignSketch sketch;

		public SketchNormalProducer(IDesignSketch sketch)
		{
			this.sketch = sketch;
		}

		virtual public VectorXYZ getDirection()
		{
			return sketch.getPlane().normal;
		}

		[JavaFlags(0x11)]
		public VectorXYZ getVector()
		{
			return getDirection();
		}

		virtual public IDesignSketch getSketch()
		{
			return sketch;
		}

		virtual public IVectorProducerXYZ copyTransform(TransformXYZ transform)
		{
			IVectorProducerXYZ local;
			if ((transform) != null)
			{
				local = new VectorHolderXYZ(transform.transform(getDirection()));
				return local;
			}
			else
			{
				local = new SketchNormalProducer(sketch);
				return local;
			}
		}

		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		virtual public object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
