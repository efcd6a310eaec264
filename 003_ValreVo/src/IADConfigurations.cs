/*
 * Holds a design's configurations for COM clients, with lookup by name or index, enumeration, and
 * creation of new configurations.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("B54D57D2-B64B-44e7-9FB2-F458EA22C243")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADConfigurations interface")]
public interface IADConfigurations
{
	[DispId(-4)]
	[DescriptionAttribute("Returns an enumerator for the collection")]
	System.Collections.IEnumerator GetEnumerator();
	/// <summary>
	/// Because the key is typed as object, a string name and an int index both reach this one
	/// member through COM.
	/// </summary>
	[DispId(0)]
	[DescriptionAttribute("Given a configuration's name or index, returns the configuration")]
	IADConfiguration Item(object index);
	[DispId(1)]
	int Count { [DescriptionAttribute("Gets count of configurations in this collection")]get ; }
	[DispId(2)]
	DIEnum Enum { [DescriptionAttribute("Returns an enumerator for the collection")]get ; }
	/// <summary>
	/// lockOption picks only between the two extremes; finer lock bits can be set later through
	/// Locks on the returned configuration.
	/// </summary>
	[DispId(3)]
	[DescriptionAttribute("Adds a new configuration to the design. If 'lockOption' is true, the configuration created is fully locked, else, it is fully unlocked")]
	IADConfiguration AddConfiguration([In] string name, [In] bool lockOption);
}
}
