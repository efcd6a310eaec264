/*
 * Declares a remote-named design component that reports its assembly, an operation, an error
 * sequence and several boolean states, and tests whether it uses a given inclusion.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IMating : IDesignComponent, com.renvonix.utils.IRemoteNameProducer
    {
        IDesignAssembly getAssembly();

        com.fenvovio.jgl.Sequence getErrors();
        IDesignAssemblyOperation getOperation();

        bool hasErrors();

        bool isApplied();

        bool isConstraintMating();

        bool isInterDesignMating();

        bool isPreviewMating();

        bool usesInclusion(IDesignInclusion inclusion);

        /// <summary>
        /// The codes are laid out so that 1 | 2 gives 3, USER_AND_INCLUSION_SUPPRESSED, and 0 has
        /// neither bit set.
        /// </summary>
        public const int NOT_SUPPRESSED = 0;
        public const int USER_SUPPRESSED = 1;
        public const int INCLUSION_SUPPRESSED = 2;
        public const int USER_AND_INCLUSION_SUPPRESSED = 3;
    }
}
