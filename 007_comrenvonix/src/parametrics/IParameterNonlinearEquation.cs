/*
 * Remotely reachable equation whose residual method writes values into the caller's res array and
 * returns an Int32.
 */
namespace com.renvonix.parametrics
{
    #region Using directives

    using System;
    using com.renvonix.net;

    #endregion


    public interface IParameterNonlinearEquation : IRemote
    {
        System.Int32 residual(double[] res, bool during_eval);
    }
}
