/*
 * Exposes a design session to COM automation clients, extending IADSession. It writes the design
 * out in several exchange formats, regenerates features, and hands out the design's properties,
 * reference geometry collections, configurations, saved views, view state and selection filter.
 * Clients reach points, axes and planes through the three collection properties, which in turn
 * create and enumerate those objects.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("591B330B-4AF7-4dc5-B7CA-E68E6CBE12E8"),
		 Description("IADDesignSession interface")
	]
	public interface IADDesignSession 
			: IADSession
	{
		/// <summary>
		/// Each export method takes the target file path as its first argument; the STL and SAT
		/// exports add format settings after it.
		/// </summary>
		[DispId(1)]
		[Description("Exports the design session as an Renvonix STEP file at the specified filepath")]
		void ExportSTEP	
		( 
			[In] String fileName
		);

		[DispId(2)]
		[Description("Exports the design session as ISO AP203 STEP file at the specified filepath")]
		void ExportAP203	
		( 
			[In] String fileName
		);

		[DispId(3)]
		[Description("Exports the design session as ISO AP214 STEP file at the specified filepath")]
		void ExportAP214	
		(
			[In] String fileName
		);

		[DispId(4)]
		[Description("Exports the design session as an IGES file at the specified filepath")]
		void ExportIGES	
		( 
			[In] String fileName
		);

		[DispId(5)]
		[Description("Exports the design session as an ACIS SAT file at the specified filepath")]
		void ExportSAT	
		( 
			[In] String fileName,
			[In] int version
		);

		/// <summary>
		/// The three doubles control tessellation: a maximum cell size plus normal and surface
		/// deviation limits. ExportSTL2 takes none of these and relies on the user's preferences
		/// instead.
		/// </summary>
		[DispId(6)]
		[Description("Exports the design session as an STL file at the specified filepath")]
		void ExportSTL
		(
			[In] String fileName,
			[In] double maxCellSize,
			[In] double normalDeviation,
			[In] double surfaceDeviation
		);

		[DispId(7)]
		[Description("Export the bill of materials as a .csv file at the specified path. This is an obsolete method.")]
		void ExportBOM
		( 
			[In] String fileName
		);

		/// <summary>
		/// The Boolean selects a deep regeneration; HasErrors can be read afterwards to check
		/// whether the design ended up with errors.
		/// </summary>
		[DispId(8)]
		[Description("Regenerate all the features of the design in this session")]
		void RegenerateDesign(
			[In] Boolean deepRegenerate
			);

		[DispId(9)]
		[Description("Returns the design properties of the design")]
		IADDesignProperties DesignProperties { get;}

		[DispId(10)]
		[Description("Returns true if the design has errors")]
		Boolean HasErrors { get;} 

		[DispId(11)]
		[Description("Exports the design session as an STL file at the specified filepath using the user's STL preferences")]
		void ExportSTL2
		(
			[In] String fileName
		);

		/// <summary>
		/// This adds a third argument, a flag for saving colour attributes, to the path and version
		/// that ExportSAT takes.
		/// </summary>
		[DispId(12)]
		[Description("Exports the design as an ACIS SAT file at the specified filepath")]
		void ExportSAT2
		(
			[In] String fileName,
			[In] int version,
			[In] Boolean saveColorAttribute
		);

		[DispId(13)]
		[Description("Returns a collection of design points for this session")]
		IADDesignPoints DesignPoints { get; }

		[DispId(14)]
		[Description("Returns a collection of design axes for this session")]
		IADDesignAxes DesignAxes { get;}

		[DispId(15)]
		[Description("Returns a collection of design planes for this session")]
		IADDesignPlanes DesignPlanes { get; }

		/// <summary>
		/// Because it needs an accuracy setting, this is declared as a method rather than a
		/// property, and COM clients pass that argument on every call.
		/// </summary>
		[DispId(16)]
		[Description("Returns the physical properties of this design")]
		IADPhysicalProperties PhysicalProperties(
		[In] ADAccuracySetting accuracy);

		[DispId(17)]
		[Description("Returns view transformation of this design session")]
		IADTransformation ViewTransform {
			get;}

		[DispId(18)]
		[Description("Returns Model tolerance")]
		double ModelTolerance { get; }

		/// <summary>
		/// The property can be written, so a client switches configurations by assigning one
		/// obtained from Configurations.
		/// </summary>
		[DispId(19)]
		[Description("Gets/sets the Active Configuration for this design session")]
		IADConfiguration ActiveConfiguration { get; set; }
		
		[DispId(20)]
		[Description("Returns collection of configurations present in this design session")]
		IADConfigurations Configurations { get; }
		
		[DispId(21)]
		[Description("Gets all the saved views for this session")]
		IADSavedViews SavedViews { get; }

		/// <summary>
		/// Both corner arguments are passed by reference in both directions, so the caller supplies
		/// two point variables and reads the extents back from them after the call.
		/// </summary>
		[DispId(22)]
		[Description("Returns view extents of this design session, in screen co-ordinates")]
		void ViewExtents(
			[In, Out] ref IAD2DPoint pUpperLeft, 
			[In, Out] ref IAD2DPoint pBottomRight);

		[DispId(23)]
		[Description("Returns true if design has a current active section view.")]
		Boolean IsSectioning { get; }

		[DispId(24)]
		[Description("Returns IADIGESOptions containing the currently selected IGES options.")]
		IADIGESOptions IGESOptions { get; }

		[DispId(25)]
		[Description("Returns an IADPoint with the current location of the camera in this design session")]
		IADPoint CameraPosition { get; }

		[DispId(26)]
		[Description("Gets the current display setting for the minimal circular facets option of the design.")]
		int CircularFacets { get; }

		[DispId(27)]
		[Description("Returns true if the design is in perspective view mode, rather than orthogonal.")]
		Boolean IsPerspective { get; }

		/// <summary>
		/// Gets the interface to this design session's selection filter.
		/// </summary>
		[DispId(28)]
		[Description("Gets the interface to this design session's selection filter.")]
		IADDesignSelectionFilter SelectionFilter { get;}


	}
}
