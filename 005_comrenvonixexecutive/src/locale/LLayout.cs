/*
 * Holds a layout's numeric id together with a location and a size, each kept as a Point, and
 * persists them through the custom-resource streams under the three tag constants. Every Point
 * that passes in or out is copied, so a caller never shares a Point with the instance.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;

namespace com.renvonix.executive.locale
{
	[JavaInterfaces("1;System/ICloneable;")]
	public sealed class LLayout : LCustom, ICloneable
	{
		public const string TAG_LAYOUT_ID = "ID";
		public const string TAG_LOCATION = "Location";
		public const string TAG_SIZE = "Size";

		public readonly int layoutID;

		private Point location;
		private Point size;

		[JavaFlags(0)]
		public LLayout(int layoutID, Point location, Point size)
		{
			this.layoutID = layoutID;

			// Copying both Points means later changes to the caller's objects do not move or
			// resize this layout.
			this.location = new Point(location);
			this.size = new Point(size);
		}

		public LLayout(ICustomResourceInputStream stream) : base(stream)
		{
			// Reads with the same tags that onSave writes, after the base constructor has consumed
			// its own data from the stream.
			layoutID = stream.readInt(TAG_LAYOUT_ID);
			location = stream.readPoint(TAG_LOCATION);
			size     = stream.readPoint(TAG_SIZE);
		}

		public override Object MemberwiseClone()
		{
			return new LLayout(layoutID, location, size);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Point getLocation()
		{
			return new Point(location);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Point getSize()
		{
			return new Point(size);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setLocation(Point location)
		{
			this.location = new Point(location);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setSize(Point size)
		{
			this.size = new Point(size);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaFlags(36)]
		public override void onSave(ICustomResourceOutputStream stream)
		{
			base.onSave(stream);
			stream.writeInt(TAG_LAYOUT_ID, layoutID);
			stream.writePoint(TAG_LOCATION, location);
			stream.writePoint(TAG_SIZE, size);
		}
	}
}
