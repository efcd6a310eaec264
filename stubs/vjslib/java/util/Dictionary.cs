// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	[global::System.Serializable]
	public abstract class Dictionary
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public abstract int size();

		public abstract bool isEmpty();

		public abstract Enumeration keys();

		public abstract Enumeration elements();

		public abstract object get(object key);

		public abstract object put(object key, object value);

		public abstract object remove(object key);
	}
}
