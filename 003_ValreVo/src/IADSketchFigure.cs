/*
 * Declares the base COM interface shared by the sketch figure interfaces. It gives a figure's
 * type, owning sketch and root, along with the reference and anchored flags, which callers may
 * both read and set.
 */
namespace ValreVo
{
    using System;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.Expando;
    using IStream = System.Runtime.InteropServices.ComTypes.IStream;

	/// <summary>
	/// Interface definition for Interface IADSketchFigure ()
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("2686DBA4-A49C-4294-ABA5-5EA6F7003383")]
	[Description("IADSketchFigure interface")]
	public interface IADSketchFigure
	{
		[DispId(1)]
		ADObjectType Type
		{ 
			[Description("Returns a pre-defined constant that identifies the type of this object")]
			get;
		}

		[DispId(2)]
		ADGeometryType FigureType
		{ 
			[Description("Returns the type of this sketch figure")]
			get;
		}

		[DispId(3)]
		IADRoot Root
		{ 
			[Description("Returns the automation root")]
			get;
		}

		[DispId(4)]
		IADSketch Sketch
		{ 
			[Description("Returns the sketch to which this figure belongs")]
			get;
		}

		[DispId(5)]
		bool IsReference
		{ 
			[Description("Sets/resets flag indicating if this figure is a reference figure")]
			get;
			set;
		}

		[DispId(6)]
		bool IsAnchored
		{ 
			[Description("Sets/resets flag indicating if this figure is anchored")]
			get;
			set;
		}

		/// <summary>
		/// Acts on this single figure, whereas IADSketch.Delete removes the whole sketch.
		/// </summary>
		[DispId(7)]
		[Description("Deletes current sketch figure")]
		void Delete();

		/// <summary>
		/// Read-only, unlike the IsReference and IsAnchored flags above it.
		/// </summary>
		[DispId(8)]
		bool IsOwned
		{ 
			[Description("Returns true if the sketch figure is owned by a shape")]
			get;
		}
	}
}
