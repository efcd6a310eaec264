/*
 * Timing constants in milliseconds. For example, CLOCK_INTERVAL is 15 * 1000 = 15000 and
 * CACHE_ACTIVE_TIMEOUT is 15 * 60000 = 900000.
 */
using java.lang;

namespace com.renvonix.repository.sql {
public class Tuning {
	public const long SECONDS 						= 1000;
	public const long MINUTES 						= 60000;
	public const long CLOCK_INTERVAL 				= 15 * SECONDS;
	public const long BLOB_GC_INTERVAL 				= 2 * MINUTES;
	public const long QUEUED_TRANSACTION_DELAY 		= 30 * SECONDS;
	public const long CACHE_ACTIVE_TIMEOUT 			= 15 * MINUTES;
}
}
