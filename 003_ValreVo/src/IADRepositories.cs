/*
 * Declares the COM-visible dual interface for a collection of repositories. It supports
 * enumeration, count and indexed lookup by name or position.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true)]
	[InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[Description("IADRepositories Interface")]
	[Guid("C5E87CF5-27B2-4ea8-9098-2F255E5C7269")]
	public interface IADRepositories
	{
		/// <summary>
		/// DispId -4 is the standard COM new-enumerator id. This is what lets For Each loops in
		/// automation clients walk the collection.
		/// </summary>
		[Description("Returns an enumerator for the collection")]
		[DispId(-4)]
		IEnumerator GetEnumerator();

		/// <summary>
		/// DispId 0 makes Item the default member. The Object parameter accepts either a name or a
		/// numeric index.
		/// </summary>
		[Description("Given a repository name or index, returns the repository's interface")]
		[DispId(0)]
		IADRepository Item(Object index);

		[Description("Returns the number of repositories in this collection")]
		[DispId(1)]
		int Count{[DispId(1)] get;}

		/// <summary>
		/// A second enumerator, returned as the library's DIEnum type rather than IEnumerator.
		/// </summary>
		[Description("Returns an enumerator for the collection")]
		[DispId( 2 )]
		DIEnum Enum	{ [DispId( 2 ) ] get; }

	}
}
