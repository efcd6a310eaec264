/*
 * Builds a 3D axis for a design sketch. By default the axis runs from the sketch plane's origin to
 * the plane's unit V direction mapped into space. If the index points at a line among the sketch
 * definition's instances, that line's endpoints, mapped onto the plane, are used instead. With no
 * plane, the X axis is returned.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.server
{
	[System.Serializable]
    [JavaInterfaces("1;com/renvonix/geometry/IAxisProducerXYZ;")]
    public sealed class DesignSketchAxisProducer : com.renvonix.geometry.IAxisProducerXYZ
	{
        public readonly DesignSketch sketch;
		public readonly int guideIndex;
	
		public DesignSketchAxisProducer(DesignSketch sketch, int guideIndex)
		{
			this.sketch = sketch;
			this.guideIndex = guideIndex;
		}
	
		public com.renvonix.geometry.AxisXYZ getAxis()
		{
			com.renvonix.geometry.PlaneXYZ plane = sketch.getPlane();
			if (plane == null)
				return com.renvonix.geometry.AxisXYZ.AXIS_X;
			com.renvonix.geometry.PointXYZ origin = plane.origin;
			com.renvonix.geometry.PointXYZ extras = plane.mapUVtoXYZ(com.renvonix.geometry.VectorUV.UNIT_NORMAL_V.asPoint());
			// A negative or out-of-range index, or a non-line figure, keeps the plane-origin
			// default.
			if (guideIndex >= 0)
			{
				com.fenvovio.jgl.Sequence guides = sketch.getDefinition().getInstances();
				if (guideIndex < guides.size())
				{
					// The cast expects every instance in the sequence to be a BlockPrimitive.
					com.renvonix.engineering.server.BlockPrimitive guide = (com.renvonix.engineering.server.BlockPrimitive) guides.at(guideIndex);
					com.renvonix.geometry.FigureUV fig2 = guide.getFigure();
					if (fig2 is com.renvonix.geometry.LineUV)
					{
						com.renvonix.geometry.LineUV voyager1 = (com.renvonix.geometry.LineUV) fig2;
						origin = plane.mapUVtoXYZ(voyager1.getStart());
						extras = plane.mapUVtoXYZ(voyager1.getEnd());
					}
				}
			}
			return new com.renvonix.geometry.AxisXYZ(origin, extras);
		}
	
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
