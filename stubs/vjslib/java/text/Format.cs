// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.text
{
	/// <summary>java.text.Format: the base of the formatters.</summary>
	[global::System.Serializable]
	public abstract class Format : java.lang.Cloneable, java.io.Serializable
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public abstract string format(object obj);

		public virtual object clone() => MemberwiseClone();
	}
}
