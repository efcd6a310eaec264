/*
 * Wraps a team name as a small serializable value whose equality and hash ignore case, so "Sales"
 * and "sales" compare equal and hash alike; ToString and getTeamName return the name as stored.
 */
namespace com.renvonix.admin
{
    [System.Serializable]
    public class TeamThumbnail
    {
        public const int OBJECT_CLASS_ID = 1;
        private string teamName;

        public TeamThumbnail(string teamName) {
            this.teamName = teamName;
        }

        public override bool Equals(object that) {
            if (!(that is TeamThumbnail))
                return false;
            TeamThumbnail thumb = (TeamThumbnail)that;

            return thumb.teamName.Equals(this.teamName, System.StringComparison.OrdinalIgnoreCase);
        }

        public virtual string getTeamName() {
            return teamName;
        }

        public override int GetHashCode() {
            return teamName.ToLowerInvariant().GetHashCode();
        }

        public override string ToString() {
            return teamName;
        }
    } //TeamThumbnail
}
