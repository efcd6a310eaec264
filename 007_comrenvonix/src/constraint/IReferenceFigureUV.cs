/*
 * Base contract for UV reference figures: extends IRemote with two int status queries, constrained
 * and fixed checks, and isEqual against another UV figure.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;


using com.renvonix.net;


[JavaInterfaces("1;com/renvonix/net/IRemote;")]
[JavaInterface()]
public interface IReferenceFigureUV : IRemote
{
	/// <summary>
	/// These are plain codes, not flags: 0 through 5 in order, with UNKNOWN at -1 below them.
	/// </summary>
	public const int UNKNOWN = -1;

	public const int FULLY_DEFINED = 0;

	public const int MAGNITUDE_DEFINED = 1;

	public const int MAGNITUDE_UNDEFINED = 2;

	public const int MAJOR_RADIUS_UNDEFINED = 3;

	public const int MINOR_RADIUS_UNDEFINED = 4;

	public const int UNDER_DEFINED = 5;

	int getDOFStatus();

	int getStatus();

	bool isConstrained();

	bool isEqual(IReferenceFigureUV other);

	bool isFixed();
}
} //end of namespace com.renvonix.constraint
