/*
 * Declares part-configuration constants: a custom lock value and state id and index markers.
 */
using com.ms.vjsharp;
namespace com.renvonix.design
{
    [com.ms.vjsharp.cor.JavaInterface()]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignConfiguration;")]
	public interface IDesignPartConfiguration : com.renvonix.design.IDesignConfiguration
	{
		public const int ALL_PART_CUSTOM_LOCKS = 3225;
		/// <summary>
		/// NO_STATE_INDEX, UNKNOWN_RESTORED_STATE_ID and NO_STATE_ID all equal -1, so a comparison
		/// cannot tell them apart; only NEW_STATE_ID is -2.
		/// </summary>
		public const int NO_STATE_INDEX = - 1;
		public const int NEW_STATE_ID = - 2;
		public const int UNKNOWN_RESTORED_STATE_ID = - 1;
		public const int NO_STATE_ID = - 1;
	}
}
