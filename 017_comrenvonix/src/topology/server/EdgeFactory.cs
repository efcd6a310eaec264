/*
 * Abstract factory for edges and edge collections whose one instance lives in a static field;
 * initializeClass installs it and getSingleton returns it, which is null until one is installed.
 */
using com.renvonix.geometry;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.topology.server
{
	/// <summary>
	/// Summary description for EdgeFactory.
	/// </summary>
	public abstract class EdgeFactory
	{
		#region public fields
		/// <summary>
		/// Public, so it can also be assigned directly without going through initializeClass.
		/// </summary>
		public static EdgeFactory singleton;

		#endregion
		#region public methods

		/// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract Edge newInstance(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure);
		/// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract Edge newInstance(TopologyTransaction transaction, PathXYZ path);
        /// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract java.lang.Integer newInstance(FigureUV figure);
        /// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract TopologyContainer newCollection(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure);
		public static EdgeFactory getSingleton()
		{
			return singleton;
		}
		/// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract TopologyContainer newCollection(TopologyTransaction transaction, FigureXYZ figure);
		/// <summary>
		/// Replaces any factory set before, and passing null clears it so later getSingleton calls
		/// return null.
		/// </summary>
		public static void initializeClass(EdgeFactory singleton)
		{
			EdgeFactory.singleton = singleton;
		}

		#endregion
	}
}
