/*
 * A DesignInclusion subtype with no members of its own; its constructor only passes the assembly
 * and version reference to the base.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.renvonix.acis;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.repository;

namespace com.renvonix.design.server
{
	/// <summary>
	/// Summary description for PreviewInclusion.
	/// </summary>
	public class PreviewInclusion : DesignInclusion
	{
		public PreviewInclusion(DesignAssembly assembly, RepositoryVersionReference version) : base(assembly, version)
		{
		}
	}
}
