/*
 * Hands an object from a signalling thread to threads waiting on this instance's monitor.
 * signalObject stores a candidate and pulses all waiters. The synchronized getters read the target
 * and the candidate under the same lock.
 */
namespace com.renvonix.utils
{
	using System;
	
	public class ObjectWaiter
	{
		private readonly bool isInterruptable;
		private System.Object candidateObject;
		private System.Object targetObject;
		
		public ObjectWaiter(System.Object targetObject, bool isInterruptable)
		{
			candidateObject = null;
			this.isInterruptable = isInterruptable;
			this.targetObject = targetObject;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual System.Object getTargetObject()
        {
            System.Object temp_Object = targetObject;
            System.Object tempvar_Object = temp_Object;
            temp_Object = null;
            return tempvar_Object;
        }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual System.Object getCandidateObject()
		{
			System.Object temp_Object = candidateObject;
			System.Object tempObject2 = temp_Object;
			temp_Object = null;
			return tempObject2;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  signalObject(System.Object candidateObject)
		{
			// The candidate is stored before PulseAll while the lock is held. Woken threads must
			// reacquire the lock, so they see the new value.
			this.candidateObject = candidateObject;
			System.Threading.Monitor.PulseAll(this);
		}
	}
}
