namespace com.renvonix.ui.directX
{
	/**
	* This facet implements the strategy used by FrameBuilders in updating an existing FrameAdapter subtree.
	*/
	
	public class FrameSpecializer
	{
		/**
		* Invoked upon the initial placement or reinitialization of an object in a FrameAdapter tree.
		*
		* @param frame The FrameAdapter associated with the object.
		* @param object The object in question.
		*/
		public virtual void  initialize(FrameAdapter frame, System.Object @object)
		{
		}
		
		/**
		* Determines whether a canvas object in a frame tree should receive an initialize call upon update.
		*
		* @param object The object in question
		*
		* @return True if the object should be considered new on an update
		* call, false if update should be called upon the object.
		*/
		public virtual bool  mustReInitialize(System.Object @object)
		{
			// By default an existing frame is never reinitialized; FrameBuilder then calls update
			// and keeps its visuals.
			return false;
		}
		
		/**
		* Invoked upon the update of an object in a FrameAdapter tree.
		*
		* @param frame The FrameAdapter associated with the object.
		* @param object The object in question.
		*/
		public virtual void  update(FrameAdapter frame, System.Object @object)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
