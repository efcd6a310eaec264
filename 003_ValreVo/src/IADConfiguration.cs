/*
 * Exposes one named configuration of a design to COM clients, with its lock bits and a link to the
 * design session that defines it.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("CB30884C-9C67-4e4b-AB96-67AB54A7A804")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADConfiguration interface")]
public interface IADConfiguration
{
	[DispId(1)]
	ADObjectType Type { [DescriptionAttribute("Returns a pre-defined constant that identifies the type of this object")]get ; }
	[DispId(2)]
	string Name { [DescriptionAttribute("Returns the configuration's name")]get ; }
	/// <summary>
	/// Locks is the only writable member here. Because its value is a set of bits, read it and
	/// combine flags when only one lock should change, rather than writing a whole new value.
	/// </summary>
	[DispId(3)]
	ADConfigurationLockType Locks { [DescriptionAttribute("Gets/sets the configuration's lock bits")]set ; [DescriptionAttribute("Gets/sets the configuration's lock bits")]get ; }
	[DispId(4)]
	IADDesignSession DesignSession { [DescriptionAttribute("Returns session in which this configuration is defined")]get ; }
}
}
