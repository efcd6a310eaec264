namespace com.renvonix.utils
{
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	
	
/// <summary> General purpose counting facility added to support monitoring server volume.
/// 
/// Synchonized methods all seem a little overkill on this, but removing
/// them in the face of two different threads attempting concurrent writes
/// could result in the volume being incorrect.  There should be little
/// performance loss as there isn't any real contention issue here.
/// 
/// @since  Renvonix - 7.0
/// </summary>
public class Counter
	{
		
		/// <summary>
		/// Read and written only inside synchronized methods, which lock this instance. A 64-bit
		/// long is not guaranteed atomic on 32-bit runtimes, so unlocked access could see half an
		/// update.
		/// </summary>
		private long count;
		
		
		/// <summary> Adds additional volume to the counter.
		/// 
		/// </summary>
		/// <param name="added">long Additional volume to be added.
		/// </param>
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public virtual void  add(long added)
		{
			// No overflow check is made here; a negative amount lowers the count.
			this.count += added;
		}
		
		
		/// <summary> Retrieves the current volume from the counter, optionally resetting it.
		/// 
		/// </summary>
		/// <param name="reset">boolean determining of counter should be reset after grabbing
		/// current volume.
		/// </param>
		/// <returns>long current volume if the counter
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public virtual long getCount(bool reset)
		{
			// Get the current volume from the counter.
			try
			{
				// The value is captured before finally runs, so the caller gets the count from
				// before the reset. With count 5, getCount(true) returns 5 and leaves 0. Read and
				// reset happen under one lock, so no add can land between them.
				long tempVar = this.count;
				
				return tempVar;
			}
			finally
			{
				// Reset if requested.
				if (reset)
				{
					this.count = 0;
				}
			} // end getCount
		}
		
		
		/// <summary> Retrieves the current volume from the counter.
		/// 
		/// </summary>
		/// <returns>long current volume.
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public virtual long getCount()
		{
			
			long tempVar = this.count;
			
			return tempVar;
		}
		
		
		/// <summary> Resets the count volume.
		/// 
		/// </summary>
		/// <parm>  void
		/// </parm>
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public virtual void  reset()
		{
			this.count = 0;
		}
		
		
		
		/// <summary> Method for setting counter value to some arbitrary value.  WARNING:  DO NOT USE THIS FOR
		/// CONCURRENT THREADS!!!
		/// 
		/// </summary>
		/// <param name="count">long count value to set count variable to.
		/// </param>
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public virtual void  setCount(long count)
		{
			// Replaces the count, so adds made just before this call are overwritten.
			this.count = count;
		}

        /** Creates a new Counter. */
        public Counter()
        {
        }

        /// <summary> Method for cloning this.  Invokes the the clone() method defined in the abstract
		/// class BaseObject automatically cloning all of the fields defined for this class.
		/// Fields are shallow copied, therefore if your data type has a mutable field or is a
		/// class containing mutable fields, you will have to override this method and deep copy
		/// the field as Java only performs a shallow copy in its clone method.
		/// </summary>
		/// <param name="none">.</param>
		/// <returns> A shallow copy of this Configuration
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[JavaFlags(4227077)]
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			object theClone;
			theClone = base.MemberwiseClone();
			
			// Done

            return theClone;
		}
		
		
		/// <summary> Method for obtaining a string representation of this object.</summary>
		/// <param name="none">.</param>
		/// <returns> A string describing this object
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[JavaFlags(4227073)]
public override string ToString()
		{
			string theString;
			theString = ObjectImpl.jloToString(this);
			
			// Done

			return theString;
		}
	}
}
