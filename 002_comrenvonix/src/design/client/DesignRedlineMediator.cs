/*
 * On commit, first saves the redline's orientation under the name given, unless
 * findDefaultOrientation finds a match, then commits the redline.
 */
using com.renvonix.engineering.client;

namespace com.renvonix.design.client
{

	public class DesignRedlineMediator : RedlineMediator
	{
		string name;
		DesignContext context;

		public DesignRedlineMediator(DesignContext context) : base(context)
		{
			this.context = context;
		}

		public virtual void setOrientationName(string name)
		{
			this.name = name;
			noteChanges();
		}

		public override void commitPendingChanges()
		{
			// Without a name set, no orientation is added and only the base commit runs.
			if (name != null)
			{
				CustomOrientationMediator cMediator = context.getCustomOrientationMediator();
				if (cMediator.findDefaultOrientation(getRedline().getOrientation()) == null)
					cMediator.addOrientation(name, getRedline().getOrientation(), null);
			}

			base.commitPendingChanges();
		}
	}
}
