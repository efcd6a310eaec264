/*
 * Remote key agreement over BigInteger values: one call works from the implementer's own values
 * and returns an array, and the other combines a caller's modulus and base.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IEncryptor : com.renvonix.net.IRemote
	{
		java.math.BigInteger[] doKeyAgreementWithRespectToSelf();

		java.math.BigInteger doKeyAgreementWithRespectToCaller(java.math.BigInteger callerModulus, java.math.BigInteger callerKeyAgreementBase);
	}
}
