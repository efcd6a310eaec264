namespace com.renvonix.admin
{
    /// <summary>Interface of its callers; it names what callers use through it.</summary>
    public interface IAdminAuxiliaryFunction
    {
        /// <summary>Runs the function on the server with the server's auxiliary function object provider; the result goes back to the client.</summary>
        object execute(IAuxiliaryFunctionObjectProvider provider);
    }
}
