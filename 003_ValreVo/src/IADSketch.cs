/*
 * Declares the COM interface for a 2D design sketch: its figures, dimensions, plane and
 * consumption state, plus operations to edit, analyse and map coordinates. Edits are bracketed by
 * BeginChange or BeginChangeEx and then EndChange, which commits them. The two Map methods convert
 * in opposite directions between world 3D points and the sketch's local u,v coordinates. A sketch
 * consumed by a part feature reports this through IsConsumed and ConsumingFeature, and Delete
 * removes only unconsumed sketches.
 */
namespace ValreVo
{
    using System;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.Expando;
    using IStream = System.Runtime.InteropServices.ComTypes.IStream;

	[Guid("498750AD-6DF1-4b08-88DC-091D2DDCD06E")]
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Description("IADSketch interface")]
	public interface IADSketch
	{
		[DispId(1)]
		ADObjectType Type
		{ 
			[Description("Returns a pre-defined constant that identifies the type of this object")]
			get;
		}

		/// <summary>
		/// Name is the only writable property on this interface; every other property is read-only.
		/// </summary>
		[DispId(2)]
		string Name
		{ 
			[Description("Gets/sets the name of this design sketch")]
			get;
			set;
		}

		[DispId(3)]
		IADRoot Root
		{ 
			[Description("Returns the automation root")]
			get;
		}

		[DispId(4)]
		IADDesignSession Session
		{ 
			[Description("Returns the design session containing this sketch")]
			get;
		}

		[DispId(5)]
		IADSketchFigures Figures
		{ 
			[Description("Returns the collection of primitive figures in this sketch")]
			get;
		}

		[DispId(6)]
		bool IsClosed
		{ 
			[Description("Returns True if the sketch is geometrically closed")]
			get;
		}

		[DispId(7)]
		IADVector SketchPlaneNormal
		{ 
			[Description("Gets the sketch plane normal")]
			get;
		}

		[DispId(8)]
		IADTargetProxy SketchPlane
		{ 
			[Description("Gets the target proxy containing the object used to define sketch plane which can be a design plane or a planar face and Occurrence if any")]
			get;
		}

		[DispId(9)]
		bool IsConsumed
		{ 
			[Description("Returns true if sketch has been consumed by a part feature")]
			get;
		}

		[DispId(10)]
		IADPartFeature ConsumingFeature
		{ 
			[Description("Returns part feature consuming this sketch")]
			get;
		}

		[DispId(11)]
		[Description("Removes sketch from design if it is not consumed by a feature")]
		void Delete();

		[DispId(12)]
		[Description("Method to signal that the sketch is to enter 'edit' mode.")]
		void BeginChange();

		/// <summary>
		/// Alternative to BeginChange that fixes a local frame from an origin and two direction
		/// vectors for the duration of the edit; EndChange is still required to commit.
		/// </summary>
		[DispId(13)]
		[Description("Method to signal that the sketch is entering 'edit' mode; a local 2D sketch coordinate system to be used for duration of the edit is also passed in.")]
		void BeginChangeEx(IADPoint pOrigin, IADVector pXAxis, IADVector pYDirection);

		[DispId(14)]
		[Description("Method to signal that changes to sketch are to be committed and the sketch is to exit 'edit' mode.")]
		void EndChange();

		[DispId(15)]
		[Description("Method to transform a point defined in 3D world coordinate system into the sketch's 2D local coordinate system.")]
		void MapFromWorldToSketch(IADPoint xyzPoint, out double uCoord, out double vCoord);

		[DispId(16)]
		IADDimensions Dimensions
		{ 
			[Description("Returns the collection of dimensions associated with this sketch")]
			get;
		}

		/// <summary>
		/// The lower and upper corners come back as separate out parameters, so one call yields the
		/// whole 2D bounding box.
		/// </summary>
		[DispId(17)]
		[Description("Returns Range Box that denotes the max/min of a 2D box for this sketch")]
		void GetExtents(out IAD2DPoint ppLower, out IAD2DPoint ppUpper);

		/// <summary>
		/// Each bool switches one check on or off; dblHealingTolerance is passed alongside
		/// bHealSketch.
		/// </summary>
		[DispId(18)]
		[Description("Returns Analyzed Sketch Data for this sketch.")]
		IAnalyzedSketchData Analyze(bool bDisjointEnds, bool bOpenLoops, bool bOverLaps, bool bSelfIntersections, bool bDegenerateFigures, bool bHealSketch, double dblHealingTolerance);

		[DispId(19)]
		[Description("Method to transform a point defined in the sketch's 2D local coordinate system into 3D world coordinate system.")]
		void MapFromSketchToWorld(double uCoord, double vCoord, out IADPoint xyzPoint);

		/// <summary>
		/// Returned as a SAFEARRAY of bytes, the same form that IADSession.BindKeyToItem accepts.
		/// </summary>
		[DispId(20)]
		Array Key
		{ 
			[Description("Gets the Persistent Key property of this sketch.")]
			[return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
			get;
		}

		[DispId(21)]
		bool IsSuppressed
		{ 
			[Description("Gets the suppression state of this sketch.")]
			get;
		}
	}
}
