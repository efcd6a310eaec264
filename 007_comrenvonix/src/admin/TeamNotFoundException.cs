namespace com.renvonix.admin
{
    /** This class is thrown when a team is not found.
    */
    public class TeamNotFoundException : AdminException
    {
        public readonly string teamName;

        /// <summary>
        /// Passes the name as the argument of the message key so it can appear in the message.
        /// </summary>
        public TeamNotFoundException(string teamName)
            : base("DOM_TEAM_DOES_NOT_EXIST", teamName)
        {
            this.teamName = teamName;
        } //TeamNotFoundException()
    }
}
