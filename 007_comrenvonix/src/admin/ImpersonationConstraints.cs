/*
 * Holds a limited access mask and a set of users, seeded by the constructor with the impersonation
 * context's user. Every method that touches the set is synchronized on the instance, so updates
 * and snapshots don't interleave.
 */
namespace com.renvonix.admin
{
	using System.Runtime.CompilerServices;
	using Array = com.fenvovio.jgl.Array;
	using HashSet = com.fenvovio.jgl.HashSet;
	using Sequence = com.fenvovio.jgl.Sequence;
	using JavaFlagsAttribute = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaThrownExceptionsAttribute = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;

	[System.Serializable]
	public sealed class ImpersonationConstraints
	{
		/// <summary>
		/// Fixed at construction; this class stores it but never reads it.
		/// </summary>
		public readonly long limitedAccessMask;
		private readonly HashSet userSet;
		private const long serialVersionUID = 4;

		public ImpersonationConstraints(ImpersonationContext impersonationContext, long limitedAccessMask
			)
		{
			userSet = new HashSet();
			this.limitedAccessMask = limitedAccessMask;
			addUser(impersonationContext.getUser());
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void addUser(BoundUser user)
		{
			userSet.put(user);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Sequence getUsers()
		{
			// The elements are copied into a new Array, so later adds or removes leave the
			// returned sequence as it was. Its order follows the set's enumeration.
			Array users = new Array();
			java.util.Enumeration enumeration = userSet.elements();
			while (enumeration.hasMoreElements())
			{
				users.add(enumeration.nextElement());
			}
			Sequence tempSequence;
			tempSequence = users;
			return tempSequence;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void removeAllUsers()
		{
			userSet.clear();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void removeUser(BoundUser user)
		{
			userSet.remove(user);
		}

		/// <summary>
		/// The copy is shallow, so the clone shares userSet with the original.
		/// </summary>
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			System.Object tempObject;
			object tempObject2;
			tempObject2 = this;
			ObjectImpl.clone(tempObject2);
			tempObject = base.MemberwiseClone();
			return tempObject;
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String tempString;
			tempString = ObjectImpl.jloToString(this);
			return tempString;
		}
	}
}
