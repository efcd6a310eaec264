using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	/// <summary>
	/// Copy and paste support for a block clipboard workspace--a block workspace encapsulating entities in transfer between
	/// two other block workspaces.  This interface allows more complete control over source primitives during paste
	/// and also more complete control over copying for merging.
	/// </summary>
	public interface IBlockClipboardWorkspace : IBlockWorkspace
	{
		/// <summary>
		/// The conversion factor from the model units of the source to the model units of the destination.
		/// </summary>
		/// <returns>
		/// The conversion factor from the source model units to the destination model units.
		/// </returns>
		double getModelUnitConversionFactor();

		/// <summary>
		/// The model units of the source block definition:
		/// codes
		/// BlockDefinition.EXAMINE = -1
		/// BlockDefinition.UNKNOWN_MODEL_UNITS = 0
		/// BlockDefinition.INCHES_MODEL_UNITS = 1
		/// BlockDefinition.FEET_MODEL_UNITS = 2
		/// BlockDefinition.MILLIMETERS_MODEL_UNITS = 3
		/// BlockDefinition.CENTIMETERS_MODEL_UNITS = 4
		/// BlockDefinition.METERS_MODEL_UNITS = 5
		/// </summary>
		/// <returns>
		/// The model units for the source block definition.
		/// </returns>
		int getModelUnitsIndex();

		/// <summary>
		/// The original source workspace for the source primitives.
		/// </summary>
		/// <returns>
		/// The block workspace of the source.
		/// </returns>
		IBlockWorkspace getSourceWorkspace();

		/// <returns>
		/// True if the clipboard block workspace has source primitives ready to paste.
		/// </returns>
		bool hasEntitiesToPaste();
	}
}
