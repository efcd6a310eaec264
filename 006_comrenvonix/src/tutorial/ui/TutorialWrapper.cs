using com.renvonix.tutorial.client;

namespace com.renvonix.tutorial.ui
{
    /// <summary>
    /// Source object of a tutorial's node in the tutorial tree. Wrappers of the same tutorial are
    /// equal, so the adapter selector finds the node of a tutorial from a new wrapper.
    /// </summary>
    public class TutorialWrapper
    {
        private readonly Tutorial tutorial;

        public TutorialWrapper(Tutorial tutorial)
        {
            this.tutorial = tutorial;
        }

        public override string ToString()
        {
            return tutorial.getTitle();
        }

        public virtual Tutorial getTutorial()
        {
            return tutorial;
        }

        public override bool Equals(object that)
        {
            return that is TutorialWrapper && ((TutorialWrapper) that).tutorial.Equals(tutorial);
        }

        public override int GetHashCode()
        {
            return tutorial.GetHashCode();
        }
    }
}
