namespace com.renvonix.design.client
{
	using IDesignAxis = com.renvonix.design.IDesignAxis;
	using IDesignPrimaryAxis = com.renvonix.design.IDesignPrimaryAxis;
	using IDesignReferenceGeometry = com.renvonix.design.IDesignReferenceGeometry;
	using AxisXYZ = com.renvonix.geometry.AxisXYZ;
	using com.ms.vjsharp.lang;


	/**
	* <summary> Our design context implementation of a design axis, serving as an adapter for client.
	* 
	* @since  Renvonix Desktop 4.0.0
	* </summary>
	*/
	public class AxisInstance : ReferenceGeometryInstance
	{
		/// <summary>
		/// The base takes the axis name once, at construction.
		/// </summary>
		public AxisInstance(DesignInstance owner, IDesignAxis axis) : base(owner, axis.getName())
		{
			this.axis = axis;
		}

		public virtual AxisXYZ getAxis()
		{
			// The axis is evaluated for the owner's current configuration, so the result changes
			// when that configuration changes.
			java.lang.Integer configID = getOwner().getConfigurationID();
			return axis.getAxis(configID);
		}
		
		public override IDesignReferenceGeometry getDesignReferenceGeometry()
		{
			return axis;
		}
		
		public virtual IDesignAxis getDesignAxis()
		{
			return axis;
		}
		
		public virtual bool isFixed()
		{
			// Only primary axes count as fixed.
			bool retVal = axis is IDesignPrimaryAxis;	// JIRA [DGN-1120]
			return retVal;
		}

        //-------------------------------------

		/**
		* <summary>Remove referneces to design objects</summary>
		*/
		public override void  terminate()
		{
			axis = null;
			base.terminate();
		}

		//-------------
		// Data Members
		//-------------
		private IDesignAxis axis;
	}
}
