/*
 * Abstract factory for solid faces whose one instance is installed by initializeClass and read by
 * getSingleton, which returns null until then.
 */
using com.renvonix.geometry;
using com.ms.com;
using com.ms.vjsharp.lang;

namespace com.renvonix.topology.server
{
	/// <summary>
	/// Summary description for FaceFactory.
	/// </summary>
	public abstract class FaceFactory
	{
		#region public fields
		public static FaceFactory singleton;

		#endregion
		#region public methods

		/// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract Face newSolidInstance(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure);
		public static FaceFactory getSingleton()
		{
			return singleton;
		}
		/// <summary>
		/// Replaces any factory set before, and null clears it.
		/// </summary>
		public static void initializeClass(FaceFactory singleton)
		{
			FaceFactory.singleton = singleton;
		}

		#endregion
	}
}
