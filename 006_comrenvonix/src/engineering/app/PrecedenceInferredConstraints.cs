/*
 * Builds two static lookup maps of boxed integers once, when the type is initialized, and returns
 * one of them by precedence ID. In the first map, keys 128, 64 and 4 each lead to [1, 2]. In the
 * second, keys 1 and 2 each lead to [128, 64, 4].
 */
using System;

using com.renvonix.utils;
using com.renvonix.executive;

using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	public class PrecedenceInferredConstraints
	{
		public static readonly java.lang.Integer FIRST_PRECEDENCE_ID = new java.lang.Integer(1);
		public static readonly java.lang.Integer SECOND_PRECEDENCE_ID = new java.lang.Integer(2);

		private static readonly com.fenvovio.jgl.HashMap firstPrecedenceConstraintsMap = new com.fenvovio.jgl.HashMap();
		
		private static readonly com.fenvovio.jgl.HashMap secondPrecedenceConstraintsMap = new com.fenvovio.jgl.HashMap();

		// The class's static initializer (lost from the J# build) fills the maps.
		static PrecedenceInferredConstraints()
		{
			setPrecedenceConstraints();
		}

		private static void setPrecedenceConstraints()
		{
			// One Array instance is stored under all three keys, so a change made through any key
			// shows under the other two.
			com.fenvovio.jgl.Sequence precedenceTwoConstraints = new com.fenvovio.jgl.Array();
            precedenceTwoConstraints.add(new java.lang.Integer(1));
            precedenceTwoConstraints.add(new java.lang.Integer(2));
			
			firstPrecedenceConstraintsMap.add(new java.lang.Integer(128), precedenceTwoConstraints);
			firstPrecedenceConstraintsMap.add(new java.lang.Integer(64), precedenceTwoConstraints);
			firstPrecedenceConstraintsMap.add(new java.lang.Integer(4), precedenceTwoConstraints);
			
			com.fenvovio.jgl.Sequence precedenceOneConstraints = new com.fenvovio.jgl.Array();
            precedenceOneConstraints.add(new java.lang.Integer(128));
            precedenceOneConstraints.add(new java.lang.Integer(64));
            precedenceOneConstraints.add(new java.lang.Integer(4));
			
			secondPrecedenceConstraintsMap.add(new java.lang.Integer(1), precedenceOneConstraints);
			secondPrecedenceConstraintsMap.add(new java.lang.Integer(2), precedenceOneConstraints);
		}

		public static HashMap getPrecedenceConstraints(java.lang.Integer precedenceID)
		{
			// Only an ID equal to 1 selects the first map; 2 and any other value select the
			// second. A null ID throws, because Equals is called on it.
			return precedenceID.Equals(FIRST_PRECEDENCE_ID) ? firstPrecedenceConstraintsMap : secondPrecedenceConstraintsMap;
		}
	}
}
