/*
 * Presents an array of options pages to its caller as one. It reports a change if any page
 * changed, and allows commit only if every page can commit. Cancel goes to every page, and commit
 * commits just the changed pages before saving the user profile. A null array means no change,
 * commit allowed, and cancel or commit does nothing.
 */
namespace com.renvonix.ui
{
	using com.renvonix.client;
	using com.renvonix.utils;

	public	class OptionsPageMediator: com.renvonix.utils.Mediator
	{
		private IOptionsPage[] pages;
		
		public OptionsPageMediator():this(null)
		{
		}

		// added to make generic to other office types
		// could not overload constructor in maintainable way...
		public OptionsPageMediator(IOptionsPage[] pages):base(null)
		{
			this.pages = pages;
		}

		public virtual void  setPages(IOptionsPage[] pages)
		{
			this.pages = pages;
		}

		public override bool hasChanged()
		{
			if (pages != null)
			{
				for (int i = 0; i < pages.Length; i++)
				{
					// Stops at the first changed page, so later pages are not queried.
					if (pages[i].hasChanged())
					{
						return true;
					}
				}
			}

			return false;
		}

		public override bool canCommit()
		{
			if (pages != null)
			{
				for (int i = 0; i < pages.Length; i++)
				{
					if (!pages[i].canCommit())
					{
						return false;
					}
				}
			}

			return true;
		}

		public override void  cancelPendingChanges()
		{
			if (pages != null)
			{
				for (int i = 0; i < pages.Length; i++)
				{
					pages[i].cancelChanges();
				}
			}
		}

		public override void  commitPendingChanges()
		{
			if (pages != null)
			{
				for (int i = 0; i < pages.Length; i++)
				{
					if (pages[i].hasChanged())
					{
						pages[i].commitChanges();
					}
				}
				// Saved whenever the array is non-null, even if no page had changed.
				ClientContext.getSingleton().saveUserProfile();
			}
		}
	}
}
