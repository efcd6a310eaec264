// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>java.util.Observable: notifies its observers (latest added first) when changed.</summary>
	public class Observable
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		private readonly global::System.Collections.Generic.List<Observer> observers = new global::System.Collections.Generic.List<Observer>();

		private bool changed;

		public virtual void addObserver(Observer o)
		{
			if (o == null)
			{
				throw new java.lang.NullPointerException();
			}
			lock (this)
			{
				if (!observers.Contains(o))
				{
					observers.Add(o);
				}
			}
		}

		public virtual void deleteObserver(Observer o)
		{
			lock (this)
			{
				observers.Remove(o);
			}
		}

		public virtual void deleteObservers()
		{
			lock (this)
			{
				observers.Clear();
			}
		}

		public virtual int countObservers()
		{
			lock (this)
			{
				return observers.Count;
			}
		}

		public virtual void notifyObservers() => notifyObservers(null);

		public virtual void notifyObservers(object arg)
		{
			Observer[] list;
			lock (this)
			{
				if (!changed)
				{
					return;
				}
				list = observers.ToArray();
				changed = false;
			}
			for (int i = list.Length - 1; i >= 0; i--)
			{
				list[i].update(this, arg);
			}
		}

		public virtual void setChanged()
		{
			lock (this)
			{
				changed = true;
			}
		}

		public virtual void clearChanged()
		{
			lock (this)
			{
				changed = false;
			}
		}

		public virtual bool hasChanged()
		{
			lock (this)
			{
				return changed;
			}
		}
	}
}
