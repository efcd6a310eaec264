/*
 * Indexes topology operations by the pair of a design member and a face. They live in a jgl
 * HashMap keyed by a string made of the member's GUID, a colon and the face's full autograph. Each
 * value is a three-slot object array holding member, face and operation. It is read back either by
 * key through the instance lookups or from iteration Pairs through the static accessors. append
 * copies each entry of one associator into another under a given member, re-keying it.
 */
namespace com.renvonix.design.server
{
	using com.renvonix.design.ops;
	using com.renvonix.topology;
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
	using com.fenvovio.jgl;

	public class FaceOperationAssociator : HashMap
	{
		private static string SEPARATOR = ":";

		/// <summary>
		/// Slot indices into the three-element value array built by addEntry.
		/// </summary>
		private static int MEMBER = 0;

		private static int FACE = 1;

		private static int OPERATION = 2;

		public FaceOperationAssociator()
		{
		}

		[JavaFlags(0)]
		public virtual void addEntry(DesignMember member, IFace face, TopologyOperation operation)
		{
			// Entries without a face or an operation are dropped without notice; a null member is
			// allowed and is keyed under Guid.NULL_GUID.
			if (face == null || operation == null)
			{
				return;
			}
			object[] value = new object[3]
			{
				member,
				face,
				operation
			};
			add(getKey(member, face), value);
		}

		/// <summary>
		/// The given member replaces each source entry's own member, so entries from several
		/// members end up under that one member's keys.
		/// </summary>
		public static void append(FaceOperationAssociator source, FaceOperationAssociator target, DesignMember member)
		{
			ForwardIterator entries = source.start();
			while (!entries.atEnd())
			{
				Pair pair = (Pair)entries.nextElement();
				object[] entry = (object[])pair.second;
				target.addEntry(member, (IFace)entry[FACE], (TopologyOperation)entry[OPERATION]);
			}
		}

		public static TopologyOperation getOperation(Pair pair)
		{
			object[] entry = (object[])pair.second;
			return (TopologyOperation)entry[OPERATION];
		}

		public static DesignMember getDesignMember(Pair pair)
		{
			object[] entry = (object[])pair.second;
			return (DesignMember)entry[MEMBER];
		}

		public static IFace getFace(Pair pair)
		{
			object[] entry = (object[])pair.second;
			return (IFace)entry[FACE];
		}

		public virtual TopologyOperation getOperation(IFace face, DesignMember member)
		{
			object[] entry = (object[])base.get(getKey(member, face));
			return ((entry != null) ? ((TopologyOperation)entry[OPERATION]) : null);
		}

		/// <summary>
		/// Returns the face object stored under the same member and autograph, which may be a
		/// different object from the face passed in; returns null when nothing matches.
		/// </summary>
		public virtual IFace getValidFace(IFace face, DesignMember member)
		{
			object[] entry = (object[])base.get(getKey(member, face));
			return ((entry != null) ? ((IFace)entry[FACE]) : null);
		}

		private object[] getEntry(DesignMember member, IFace face)
		{
			return (object[])base.get(getKey(member, face));
		}

		private string getKey(DesignMember member, IFace face)
		{
			// A member with GUID g and a face with autograph a give the key "g:a"; a null member
			// or face puts the null GUID or an empty autograph in its place.
			Guid guid = (member != null) ? member.getGuid() : Guid.NULL_GUID;
			string autograph = (face != null) ? face.getFullAutograph() : "";
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			return stringBuffer.append(guid).append(SEPARATOR).append(autograph).ToString();
		}
	}
}
