using System;

namespace com.renvonix.dcm
{
	using Cloneable = java.lang.Cloneable;

	/// <summary>
	/// Application Lists<p>
	/// Description:  A list of items shared by the native application<p>
	/// </summary>
	public abstract class ApplicationList : DCMUTILSLib.IApplicationGeometryList
	{
	// These musn't be re-packaged - constructed in this class hierachry. 

	  /// <summary>
	  /// The context that created us.
	  /// </summary>
	  public readonly DimensionSystemAdapterUV context;

	  /// <summary>
	  /// The DCM type for this geometry.
	  /// </summary>
	  public readonly int type;

	  /// <summary>
	  /// The name is fixed at construction and getListName() returns it unchanged.
	  /// </summary>
	  public readonly string name;

	  /// <summary>
	  /// The number of references to this geometry.
	  /// </summary>
	  private int referenceCount;

			/// <summary>
			/// A cookie passed to us by the native application.
			/// </summary>
			private int reference;

	  /// <summary>
	  /// Construct the base implementation of geometry.
	  /// </summary>
	  /// <param name="context"> the <seealso cref="DimensionSystemAdapterUV"/> that this was created in </param>
	  /// <param name="type"> the RTTI type for this object </param>
	  public ApplicationList(DimensionSystemAdapterUV context, int type, string name)
	  {
		  this.context = context;
		  this.type = type;
		  this.name = name;
	  }

		/// <summary>
		/// Gets a number for a reference e
		/// </summary>
		/// <returns> reference </returns>
		public int getReference()
		{
			return this.reference;
		}

		/// <summary>
		/// Sets a number for a reference
		/// </summary>
		/// <param name="reference"> target reference </param>
		public void setReference(int reference)
		{
			this.reference = reference;
		}

		/// <summary>
		/// Retrieves point type
		/// </summary>
		/// <returns> point type </returns>
		public int getType()
		{
			return this.type;
		}
		/// <summary>
		/// Retrieves list name
		/// </summary>
		/// <returns> list name </returns>
		public string getListName()
		{
			return this.name;
		}
        //==========================================================
		/// <summary>
		/// Makes a "shallow" copy of this object built by copying all the primitive types and
		/// reference types. None of the member fields are copied or cloned.
		/// </summary>
		/// <returns> the shallow copy of this object </returns>
		/// <exception cref="java.lang.CloneNotSupportedException"> if this object does not support the Cloneable interface. </exception>
		public virtual object MemberwiseClone()
		{
            // The value this returns is thrown away; the copy returned comes from
            // base.MemberwiseClone().
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
		}

		/// <summary>
		/// toString overload for debugging purses. returns "ClassName@HashCode"
		/// </summary>
		/// <returns> the overloaded String "ClassName@HashCode" value </returns>
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
