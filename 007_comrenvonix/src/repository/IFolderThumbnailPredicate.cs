/*
 * Predicate over FolderThumbnail objects. execute returns a bool for each thumbnail, and
 * beginExecution and endExecution are hooks around a run of those calls.
 */
namespace com.renvonix.repository
{
    #region Using directives

    
    #endregion


    public interface IFolderThumbnailPredicate
    {
        /* --- Methods List --- */
        void beginExecution();
        void endExecution();
        bool execute(FolderThumbnail thumbnail);
    }
}
