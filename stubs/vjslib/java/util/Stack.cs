// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	[global::System.Serializable]
	public class Stack : Vector
	{
		public Stack() { }

		public virtual object push(object item)
		{
			addElement(item);
			return item;
		}

		public virtual object pop()
		{
			lock (this)
			{
				object o = peek();
				removeElementAt(size() - 1);
				return o;
			}
		}

		public virtual object peek()
		{
			lock (this)
			{
				if (size() == 0)
				{
					throw new EmptyStackException();
				}
				return lastElement();
			}
		}

		public virtual bool empty() => size() == 0;

		public virtual int search(object o)
		{
			int i = lastIndexOf(o);
			return i >= 0 ? size() - i : -1;
		}
	}
}
