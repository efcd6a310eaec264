/*
 * Base interface for part features, which the loft and offset-face interfaces extend. It gives the
 * feature's name, type codes, root and owning session, its suppression and error state, its faces
 * and bounding box, and a way to delete it. Name and IsSuppressed are the only settable
 * properties.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("B345B5A4-98DA-4c15-B9B8-D3BB53854AD7"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADPartFeature interface")]
	public interface IADPartFeature
	{
		// Methods:
		[DispId(8), Description("Removes feature from design")]
		void Delete();
		
		[DispId(10), Description("Returns lower left and upper right corners of a 3D box")]
		void GetExtents(out IADPoint ppLower, out IADPoint ppUpper);

		// Properties:
		[DispId(1)]
		ADObjectType Type { [Description("Returns a pre-defined constant that identifies the type of this object")] get; }

		[DispId(2)]
		string Name { [Description("Sets/Returns the name of this part feature")] get; set; }

		[DispId(3)]
		IADRoot Root { [Description("Returns the automation root")] get; }

		[DispId(4)]
		IADSession Session { [Description("Returns the session to which this feature belongs")] get; }
        
		/// <summary>
		/// FeatureType reports the specific feature kind, which tells a caller which derived
		/// interface, such as IADLoftFeature, to query for.
		/// </summary>
		[DispId(6)]
		ADPartFeatureType FeatureType { [Description("Returns the feature type (extrusion, revolution etc.)")] get; }

		[DispId(7)]
		bool IsSuppressed { [Description("Sets/Returns the suppression state of this feature")] get; set; }

		/// <summary>
		/// HasError only flags a failure; nothing in this interface returns the details.
		/// </summary>
		[DispId(9)]
		bool HasError { [Description("Return True if error was encountered in computing the feature")] get; }

		[DispId(11)]
		bool IsSheetMetalFeature { [Description("Returns whether this feature is a sheet metal feature")] get; }

		[DispId(12)]
		IADFaces Faces { [Description("Returns all the faces that comprise this feature.")] get; }
	}
}

#pragma warning restore
