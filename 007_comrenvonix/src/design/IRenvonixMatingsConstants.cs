/*
 * Mating constants in an abstract class: bit flags MATE through TANGENT (1 to 16), an INTERDESIGN
 * code, and tangent values -1, 0 and 1.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;



[JavaInterface()]
public abstract class IRenvonixMatingsConstants
{
	public const int MATE = 1;

	public const int ORIENT = 2;

	public const int ALIGN = 4;

	public const int ANGLE = 8;

	public const int TANGENT = 16;

	/// <summary>
	/// 111 is not a single bit (111 &amp; ALIGN gives 4), so treat it as a code, never as a flag.
	/// </summary>
	public const int INTERDESIGN = 111;

	public const int TANGENT_FLAG_INVALID = -1;

	public const int TANGENT_CONSTRAINT_OUTSIDE = 0;

	public const int TANGENT_CONSTRAINT_INSIDE = 1;
}
} //end of namespace com.renvonix.design
