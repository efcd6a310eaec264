/*
 * Exception that carries only a message and makes MemberwiseClone public by hiding the protected
 * base method.
 */
namespace com.renvonix.executive.setup
{
    public class ServiceHelperException : java.lang.Exception
    {
        public ServiceHelperException(string message) : base(message)
        {
        }

        public new object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }
    }
}
