using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;


using com.renvonix.net;


/// <summary>
/// The status values are exposed as getter-only properties. JavaName keeps their Java-side names as
/// get_UNKNOWN and so on.
/// </summary>
[JavaInterfaces("1;com/renvonix/net/IRemote;")]
[JavaInterface()]
public interface IReferenceFigureUV : IRemote
{
	int UNKNOWN {
		[JavaName("get_UNKNOWN")]
		get;
		}

	int FULLY_DEFINED {
		[JavaName("get_FULLY_DEFINED")]
		get;
		}

	int MAGNITUDE_DEFINED {
		[JavaName("get_MAGNITUDE_DEFINED")]
		get;
		}

	int MAGNITUDE_UNDEFINED {
		[JavaName("get_MAGNITUDE_UNDEFINED")]
		get;
		}

	int MAJOR_RADIUS_UNDEFINED {
		[JavaName("get_MAJOR_RADIUS_UNDEFINED")]
		get;
		}

	int MINOR_RADIUS_UNDEFINED {
		[JavaName("get_MINOR_RADIUS_UNDEFINED")]
		get;
		}

	int UNDER_DEFINED {
		[JavaName("get_UNDER_DEFINED")]
		get;
		}

	/// <summary>
	/// DOF status and general status are read separately. Compare each against the property values
	/// above, not against literals.
	/// </summary>
	int getDOFStatus();

	int getStatus();

	bool isConstrained();

	bool isEqual(IReferenceFigureUV other);

	bool isFixed();
}
} //end of namespace com.renvonix.constraint
