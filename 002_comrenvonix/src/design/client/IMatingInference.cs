/*
 * Describes one inferred mating between two MatingInstance ends: its identity, name, type, offset,
 * tangent flag and design mate operation, plus a test for whether it joins a given pair.
 */
using System;
using com.ms.vjsharp.cor;
using java.lang;
using com.renvonix.client;
using com.fenvovio.jgl;
 /* SystemProbe */

namespace com.renvonix.design.client
{
	/// <summary>
	///  Class: com.renvonix.design.client.IMatingInference
	/// </summary>

	[JavaInterface]
	public interface IMatingInference
	{

		// Interface methods
		MatingInstance getFirstInstance ();
		MatingInstance getSecondInstance ();
		int getID ();
		string getName ();
		int getType ();
		java.lang.Double getOffsetValue ();
		int getTangentFlag ();
		IDesignMateOperation getOperation ();

		bool isSamePair (MatingInstance newFirst, MatingInstance newSecond);
	}
}
