using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.engineering.client
{
	/// <summary>
	/// Class that can provide distance and angle parsers.  
	/// </summary>

	[JavaInterface]
	public interface IParserProvider
	{

		/// <summary>
		/// Parsers for distance and angle input are kept apart so that each can apply its own
		/// units.
		/// </summary>
		MeasurementParser getDistanceParser ();
		MeasurementParser getAngleParser ();
	}
}
