/*
 * Declares the COM-visible dual interface for a design's mass and geometry properties. It exposes
 * topology counts, bounding extents, volume, mass, surface area and material as read-only
 * properties. Values with several components, such as centre of gravity, inertia tensor, principal
 * moments and principal axes, come back through out parameters rather than as returned objects.
 * Each principal moment is meant to be read together with the principal axis of the same number.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace ValreVo
{
	/// <summary>
	/// IADPhysicalProperties interface
	/// </summary>
	[Guid("6CFF68C8-5123-4e2d-AEC0-C01986DF9BE6")]
	[Description("IADPhysicalProperties interface")]
	[ComVisible(true)]
	[InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IADPhysicalProperties
	{
		/// <summary>
		/// All counts here are read-only ints with no setters.
		/// </summary>
		[Description("Returns the number of parts in design")]
		[DispId(1)]
		int PartsCount{[DispId(1)] get;}

		[Description("Returns the number of lumps in design")]
		[DispId(2)]
		int LumpsCount{[DispId(2)] get;}

		[Description("Returns the number of faces in design")]
		[DispId(3)]
		int FacesCount{[DispId(3)] get;}

		[Description("Returns the number of edges in design")]
		[DispId(4)]
		int EdgesCount{[DispId(4)] get;}
		
		[Description("Returns the number of vertices in design")]
		[DispId(5)]
		int VerticesCount{[DispId(5)] get;}

		/// <summary>
		/// A separate member from PartsCount, so repeated parts can be told apart from distinct
		/// ones.
		/// </summary>
		[Description("Returns the number of unique parts in design")]
		[DispId(6)]
		int UniquePartsCount{[DispId(6)] get;}

		/// <summary>
		/// The lower and upper corners come back as two IADPoint out parameters rather than as one
		/// box object.
		/// </summary>
		[Description("Returns Range Box that denotes the max/min of a 3D box")]
		[DispId(7)]
		void GetExtents(out IADPoint ppLower, out IADPoint ppUpper);

		[Description("Returns volume of design")]
		[DispId(8)]
		double Volume{[DispId(8)] get;}

		[Description("Returns the mass of the design")]
		[DispId(9)]
		double Mass{[DispId(9)] get;}


		/// <summary>
		/// Three separate out doubles are used, so no point object is allocated for the result.
		/// </summary>
		[Description("Returns the X, Y and Z coordinates of the center of gravity")]
		[DispId(10)]
		void GetCenterOfGravity(out double pX, out double pY, out double pZ);

		[Description("Returns the surface-area of design")]
		[DispId(11)]
		double SurfaceArea{[DispId(11)] get;}


		/// <summary>
		/// The three diagonal terms come first. The off-diagonal terms follow in the order YZ, ZX,
		/// XY, not XY, YZ, ZX, so callers must map the parameters by name.
		/// </summary>
		[Description("Returns the XX, YY, ZZ, YZ, ZX, XY values of the moment of inertia")]
		[DispId(12)]
		void GetMomentsOfInertia(out double pXX, out double pYY, out double pZZ, out double pYZ, out double pZX, out double pXY);

		/// <summary>
		/// pM1, pM2 and pM3 pair with GetPrincipalAxis1, 2 and 3.
		/// </summary>
		[Description("Returns the principal moments of inertia")]
		[DispId(13)]
		void GetPrincipalMomentsOfInertia(out double pM1, out double pM2, out double pM3);

		[Description("Returns the orientation of the first principal axis")]
		[DispId(14)]
		void GetPrincipalAxis1(out double pX, out double pY, out double pZ);

		[Description("Returns the orientation of the second principal axis")]
		[DispId(15)]
		void GetPrincipalAxis2(out double pX, out double pY, out double pZ);

		[Description("Returns the orientation of the third principal axis")]
		[DispId(16)]
		void GetPrincipalAxis3(out double pX, out double pY, out double pZ);


		/// <summary>
		/// Returned as a plain string name, not as a material object.
		/// </summary>
		[Description("Returns name of the material used for the design")]
		[DispId(17)]
		string Material{[DispId(17)] get;}
	}
}
