/*
 * Records an approval's status, level and timestamp together with its list of approvers.
 * newApproval starts one as NOT_YET_APPROVED, with an empty level, the current time and an empty
 * list. MemberwiseClone makes a deep copy by copying the strings and the DateTime and cloning each
 * approver, so edits to the clone's approvers do not reach the original's.
 */
namespace com.renvonix.design.StepPDM
{
	
	[System.Serializable]
	public class Approval:System.ICloneable
	{
		private System.String level;
		private System.String status;
		private DateTime dateTime;
		/// <summary>
		/// The constructor can leave this null. addApprover then creates the list on demand.
		/// </summary>
		private com.fenvovio.jgl.Sequence approvers;
		
		public Approval(System.String status, System.String level, DateTime dateTime, com.fenvovio.jgl.Sequence approvers) : base()
		{
			
			this.status = status;
			this.level = level;
			this.dateTime = dateTime;
			this.approvers = approvers;
		}
		
		public static Approval newApproval()
		{
			return new Approval("NOT_YET_APPROVED", "", DateTime.newDateTime(), new com.fenvovio.jgl.Array());
		}
		
		public virtual void  addApprover(Approver approver)
		{
			if (this.approvers == null)
			{
				approvers = new com.fenvovio.jgl.SList();
			}
			approvers.add(approver);
		}

        /// <summary>
        /// level, status and dateTime must be non-null here, since each is copied through a call on
        /// it. The approver list is rebuilt as a new Array filled by inject with
        /// CloneApproverFunction, giving one cloned Approver per entry in the same order.
        /// </summary>
        public virtual object MemberwiseClone()
		{
			try
			{
				Approval clone = (Approval) base.MemberwiseClone();
				clone.level = System.String.Copy(this.level);
				clone.status = System.String.Copy(this.status);
				clone.dateTime = (DateTime) this.dateTime.MemberwiseClone();
				clone.approvers = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.algorithms.Applying.inject(approvers, clone.approvers, new CloneApproverFunction());
				return clone;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		
		public virtual com.fenvovio.jgl.Sequence getApprovers()
		{
			return approvers;
		}
		
		public virtual DateTime getDateTime()
		{
			return dateTime;
		}
		
		public virtual System.String getLevel()
		{
			return level;
		}
		
		public virtual System.String getStatus()
		{
			return status;
		}
		
		public virtual void  setDateTime(DateTime dateTime)
		{
			this.dateTime = dateTime;
		}
		
		public virtual void  setLevel(System.String level)
		{
			this.level = level;
		}
		
		public virtual void  setStatus(System.String status)
		{
			this.status = status;
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.String ToString()
		{
			return base.ToString();
		}

		public class CloneApproverFunction : com.fenvovio.jgl.BinaryFunction
		{
			/// <summary>
			/// inject passes the growing target sequence as arg1 and the current source element as
			/// arg2. Returning arg1 carries that sequence into the next step.
			/// </summary>
			public virtual object execute(object arg1, object arg2)
			{
				((com.fenvovio.jgl.Sequence) arg1).pushBack(((Approver) arg2).MemberwiseClone());
				return arg1;
			}
		}

        	/// <summary>
        	/// ICloneable routes to the deep-copying MemberwiseClone.
        	/// </summary>
        	object System.ICloneable.Clone()
        	{
        		return MemberwiseClone();
        	}
        }
} // end of namespace com.renvonix.design.StepPDM
