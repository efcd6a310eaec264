namespace com.renvonix.design
{
   /// <summary>
   /// Interface to represent a step of an Exploded View and functionality
   /// to get access to stored data about this exploded step, including
   /// the DesignMembers and their associated kinematic transformation information
   /// </summary>
   
	   [com.ms.vjsharp.cor.JavaInterface]
	   public interface IExplodedStepInfoHolder
	   {
	   /// <summary>
	 /// get the display name of the step
	 /// <returns>the display name</returns>
	 /// </summary>
	string getStepName();

	   /// <summary>
	 /// get the description stored with this step
	 /// <returns>the description</returns>
	 /// </summary>
	string getStepDescription();
   
	 /// <summary>
	 /// Gets the DesignMemberExplodedViewInfoHolder located at the specified index
	 /// in the internal list of informationHolders
	 /// </summary>
	 /// <param name="index"></param>
	 /// <returns></returns>
	IDesignMemberExplodedViewInfoHolder getDesignMemberExplodedViewInfoHolder(int index);
	
	   /// <summary>
	 /// Returns the list of design members
	 /// return a Sequence of IDesignMembers
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getDesignMembers();

	   /// <summary>
	   /// return a Sequence of StyledDesignMember objects
	   /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getDesignMemberExplodedViewInfoHolders();

	 /// <summary>
	 /// get the Sequence of IVector's that correspond to the
	 /// transformation segments for the given member in the exploded view
	 /// </summary>
   	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getTransformations(IDesignMember member);

	   /// <summary>
	 /// get the number of transformation segments stored for the given member in this exploded step
	 /// </summary>
	 /// <param name="member">the member whose transformation segments are being counted</param>
	 /// <returns>an int specifying how many transformation segments have been stored for this member in this exploded step</returns>
	int getSegmentCount(IDesignMember member);
	
	 /// <summary>
	 /// returns the owner of this exploded step
	 /// </summary>
	/// <returns>IAssemblyExplodedView</returns>
	IAssemblyExplodedView getOwnerExplodedView();
	
	   /// <summary>
	 /// set the display name of the step
	 /// </summary>
	 /// <param name="stepName">the display name to set the step to</param>
	void setStepName(string stepName);
   
	   /// <summary>
	 /// set the description stored with this step
	 /// </summary>
	 /// <param name="stepDescription">the description to set the step description to</param>
	void setStepDescription(string stepDescription);
   }
}
