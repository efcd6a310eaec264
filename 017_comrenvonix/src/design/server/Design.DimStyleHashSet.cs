/*
 * Merges dimension styles that compare equal through isEqualTo onto one shared instance. add walks
 * the stored list in insertion order. If an equal style is already there, it returns that instance
 * and stores nothing. Otherwise it appends the candidate and returns null, so a null result means
 * the candidate itself became the shared style.
 */
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix;
using com.renvonix.drawing;
using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.database;
using com.renvonix.design.ops;
using com.renvonix.net;
using com.renvonix.design;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.design.StepPDM;
using com.renvonix.design.server.sketchXYZ;
namespace com.renvonix.design.server
{
	public abstract partial class Design
	{
		public class DimStyleHashSet
		{
			public SList dimStylesList;

			public DimStyleHashSet()
				: base()
			{
				dimStylesList = new SList();
			}

			public virtual DimensionStyle add(DimensionStyle candidate)
			{
				java.util.Enumeration dimEnums = dimStylesList.elements();
				while (dimEnums.hasMoreElements())
				{
					DimensionStyle existingDS = ((DimensionStyle)(dimEnums.nextElement()));
					if (candidate.isEqualTo(existingDS))
					{
						return existingDS;
					}
				}
				// Only a candidate that matched none of the stored styles reaches this point, so
				// the list never holds two styles that isEqualTo reports as equal.
				dimStylesList.add(candidate);
				return null;
			}
		}
	}
}
