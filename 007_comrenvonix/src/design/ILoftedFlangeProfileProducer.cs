namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to access information about IDesignState producers that are LoftedFlangeProfiles.
   /// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ILoftedFlangeProfileProducer
	{
	/// <summary>
	 /// Returns boolean value indicating whether the profile is valid
	 /// </summary>
	 /// <returns>true if the Profile is valid, false is the profile is not valid</returns>
	 bool validProfile();

	/// <summary>
	 /// Returns the Profile Figure for this LoftedFlange ProfileProducer
	 /// </summary>
	 /// <returns>the Profile that this ProfileProducer represents</returns>
	com.renvonix.geometry.FigureUV getProfileFigure();

	/// <summary>
	 /// Retrieves the Plane for this LoftedFlangeProfile
	 /// </summary>
	 /// <returns>the Plane that this Profile lies in</returns>
	com.renvonix.geometry.PlaneXYZ getProfilePlane();

	/// <summary>
	 /// Returns the DesignMember for this Profile's base Plane
	 /// </summary>
	 /// <returns>the DesignMember that corresponds to this blank profile's base plane</returns>
	 IMember getBasePlaneMember();

	/// <summary>
	 /// Returns the base member this Profile is attached to
	 /// </summary>
	 /// <returns>remote plane</returns>
	com.renvonix.net.IRemote getBasePlane();
	}
}
