/*
 * Draws a light gray horizontal bar with chevron ends across a tree item's row. It also wraps an
 * edge or face topology with its mesh producer, a validity flag, a mesh type and a timestamp taken
 * when the wrapper is built. The static newInstance overloads choose the subclass from the
 * source's runtime type and return null for any other source. Equality and hashing rest on that
 * captured timestamp together with the wrapped topology.
 */
using System;
using com.ms.wfc.ui;
using java.lang;
using java.util;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
namespace com.renvonix.design.ui
{
	
	/// <summary>
	/// Holds no per-instance state; the only shared state is the static pen built once in the
	/// static constructor.
	/// </summary>
	public class TimeLineBar : com.renvonix.ui.TreeAdapter
	{
		
		public const int BAR_HEIGHT = 3;
		
		/// <summary>
		/// Used by paint only when the clip width is less than the bar's start x plus this value;
		/// see the endX trace there.
		/// </summary>
		public const int MINIMUM_BAR_LENGTH = 60;
		
		private static readonly com.ms.wfc.ui.Pen BAR_PEN;
		
		public TimeLineBar() : 
				base(null, java.lang.Boolean.TRUE, "", 0, 0, false)
		{
		} //TimeLineBar
		
		public virtual void  paint(com.ms.wfc.ui.PaintEvent @event, com.ms.wfc.ui.Rectangle itemRectangle, bool drawTreeLine)
		{
			com.ms.wfc.ui.Graphics g = @event.graphics;
			// The caller's pen and brush are saved here and restored at the end, so painting
			// leaves the Graphics state as it found it.
			com.ms.wfc.ui.Pen savePen = g.getPen();
			com.ms.wfc.ui.Brush saveBrush = g.getBrush();
            if (drawTreeLine)
            {
                com.ms.wfc.ui.Pen pen = com.renvonix.ui.StyleSheet.getSingleton().getStandardPen(15); 
                com.ms.wfc.ui.Brush brush = com.renvonix.ui.StyleSheet.getSingleton().getStandardBrush(1);
                g.setBrush(brush);
				g.setPen(pen);
				// The vertical connector sits 27 pixels left of the item and is always 16 pixels
				// tall, whatever the item height.
				g.drawLine(itemRectangle.x - 27, itemRectangle.y, itemRectangle.x - 27, itemRectangle.y + 16);
				
			}
			int yHalfHeight = itemRectangle.height / 2;
			com.ms.wfc.ui.Point start = new com.ms.wfc.ui.Point(itemRectangle.x - itemRectangle.height, itemRectangle.y + yHalfHeight);
			// Example with item x 100 and height 20, so start.x is 80: a clip width of 500 reaches
			// 140, giving endX 480; a clip width of 100 does not, giving endX 80 + 60 - 20 = 120.
			int endX = (@event.clipRect.width >= (start.x + MINIMUM_BAR_LENGTH))?(@event.clipRect.width - itemRectangle.height):(start.x + MINIMUM_BAR_LENGTH - itemRectangle.height);
			com.ms.wfc.ui.Point end = new com.ms.wfc.ui.Point(endX, itemRectangle.y + yHalfHeight);
			g.setPen(BAR_PEN);
			// This is the chevron arm length: a height of 20 gives yHalfHeight 10 and arms of 8
			// pixels, which keeps the arms 2 pixels inside the row.
			int halfHeight = yHalfHeight - 2;
			// The start arms run up-left and down-left and the end arms run up-right and
			// down-right, so each chevron's tip touches the bar.
			g.drawLine(start, new com.ms.wfc.ui.Point(start.x - halfHeight, start.y - halfHeight));
			g.drawLine(start, new com.ms.wfc.ui.Point(start.x - halfHeight, start.y + halfHeight));
			g.drawLine(start, end);
			g.drawLine(end, new com.ms.wfc.ui.Point(end.x + halfHeight, end.y - halfHeight));
			g.drawLine(end, new com.ms.wfc.ui.Point(end.x + halfHeight, end.y + halfHeight));
			g.setPen(savePen);
			g.setBrush(saveBrush);
		} //paint
		static TimeLineBar()
		{
			BAR_PEN = new com.ms.wfc.ui.Pen(com.ms.wfc.ui.Color.LIGHTGRAY, com.ms.wfc.ui.PenStyle.SOLID, 2);
		} //TimeLineBar.<clinit>
	} //TimeLineBar
} //com.renvonix.design.ui


namespace com.renvonix.design.ui
{
	
	/// <summary>
	/// Every field is readonly. The private constructor lets only the nested edge and face classes
	/// derive from this type.
	/// </summary>
	public abstract class TimeStampedTopology
	{
		public readonly int vertexMeshType;
		public readonly bool valid;
		public readonly com.renvonix.topology.ITopologyObject topology;
		
		public readonly long timeStamp;
		
		public readonly com.renvonix.utils.IMeshProducer producer;
		
		private TimeStampedTopology(com.renvonix.topology.ITopologyObject topology, com.renvonix.utils.IMeshProducer producer, bool isValid, int vertexMeshType, bool processForDrawing)
		{
			this.topology = topology;
			this.producer = producer;
			this.vertexMeshType = vertexMeshType;
			this.valid = isValid;
			// Only light topologies receive the processForDrawing flag when they report their
			// timestamp; for any other topology the flag is dropped.
			if (topology is com.renvonix.topology.ILightTopology)
			{
				this.timeStamp = ((com.renvonix.topology.ILightTopology) topology).getTimeStamp(processForDrawing);
			}
			else
			{
				this.timeStamp = topology.getTimeStamp();
			}
		} //TimeStampedTopology
		
		public static TimeStampedTopology newInstance(System.Object source)
		{
			return newInstance(source, false);
		} //newInstance
		
		public static TimeStampedTopology newInstance(System.Object source, bool processForDrawing)
		{
			TimeStampedTopology topology;
			
			// A source that is its own mesh producer is wrapped as valid. Any other source yields
			// null before its edge or face type is checked.
			if (source is com.renvonix.utils.IMeshProducer)
			{
				topology = newInstance(source, (com.renvonix.utils.IMeshProducer) source, true, processForDrawing);
			}
			else
			{
				topology = null;
			}
			
			return topology;
		} //newInstance
		
		public static TimeStampedTopology newInstance(System.Object source, com.renvonix.utils.IMeshProducer meshProducer, bool isValid)
		{
			return newInstance(source, meshProducer, isValid, false);
		} //newInstance
		
		public static TimeStampedTopology newInstance(System.Object source, com.renvonix.utils.IMeshProducer meshProducer, bool isValid, bool processForDrawing)
		{
			TimeStampedTopology topology;
			
			// IEdge is tested first, so a source that implements both interfaces becomes a
			// TimeStampedEdge.
			if (source is com.renvonix.topology.IEdge)
			{
				topology = new TimeStampedTopology.TimeStampedEdge((com.renvonix.topology.IEdge) source, meshProducer, isValid, processForDrawing);
			}
			else if (source is com.renvonix.topology.IFace)
			{
				topology = new TimeStampedTopology.TimeStampedFace((com.renvonix.topology.IFace) source, meshProducer, isValid, processForDrawing);
			}
			else
			{
				topology = null;
			}
			
			return topology;
		} //newInstance
		
		public virtual void  debugDump(System.String prefix)
		{
			if (prefix == null)
			{
				prefix = "";
			}
			
			System.Console.Out.WriteLine(prefix + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
			// Each field line is indented three spaces under the header line.
			prefix = prefix + "   ";

			System.Console.Out.WriteLine(prefix + "           timeStamp = " + timeStamp);
			System.Console.Out.WriteLine(prefix + "topology.hashCode () = " + this.topology.GetHashCode());
			System.Console.Out.WriteLine(prefix + "         hashCode () = " + GetHashCode());
			System.Console.Out.WriteLine(prefix + "            topology = " + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this.topology));
			System.Console.Out.WriteLine(prefix + "            producer = " + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this.producer));
		} //debugDump
		
		public  override bool Equals(System.Object other)
		{
			bool result;
			
			if (!(other is TimeStampedTopology))
			{
				result = false;
			}
			else
			{
				TimeStampedTopology otherTopology = (TimeStampedTopology) other;

                // The valid flag and vertexMeshType are not compared, so two snapshots that differ
                // only in validity count as equal.
                if ((this.timeStamp == otherTopology.timeStamp) && this.topology.Equals(otherTopology.topology) && this.producer.Equals(otherTopology.producer))
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			
			return result;
		} //Equals
		
		public  override int GetHashCode()
		{
			// The cast keeps the low 32 bits of the long. Equal snapshots share a timestamp and
			// topology, so their hashes agree. For example, timestamp 5 and topology hash 10 give
			// 15.
			return (int) this.timeStamp + this.topology.GetHashCode();
		} //GetHashCode

		public virtual bool isValid()
		{
			return this.valid;
		} //isValid
		
		public new virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		} //MemberwiseClone
		
		public  override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		} //ToString
		
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class TimeStampedEdge : TimeStampedTopology
		{
			
			/// <summary>
			/// Edges are recorded with vertexMeshType 1.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(2)]
			public TimeStampedEdge(com.renvonix.topology.IEdge edge, com.renvonix.utils.IMeshProducer producer, bool isValid, bool processForDrawing) : base(edge, producer, isValid, 1, processForDrawing)
			{
			} //TimeStampedEdge
		} //TimeStampedEdge

		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class TimeStampedFace : TimeStampedTopology
		{
			
			/// <summary>
			/// Faces are recorded with vertexMeshType 0.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(2)]
			public TimeStampedFace(com.renvonix.topology.IFace face, com.renvonix.utils.IMeshProducer producer, bool isValid, bool processForDrawing) : base(face, producer, isValid, 0, processForDrawing)
			{
			} //TimeStampedFace
		} //TimeStampedFace
	} //TimeStampedTopology
} //com.renvonix.design.ui
