using com.renvonix.drawing.app;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// What a new drawing browser starts from (ClientShell.initializeDrawingProfile adds the
	/// drawing prototype to the user's profile): the drawing menus and the option groups that
	/// the drawing mediators read under their keys.
	/// </summary>
	public class DrawingProfileTests
	{
		[Fact]
		public void TheDrawingPrototypeHoldsTheMenusAndTheViewOptions()
		{
			tests.p017.ClientStart.Ensure();
			Profile profile = new Profile();

			profile.addPrototype(DrawingProfilePrototype.getSingleton());

			Assert.Equal(java.lang.Boolean.TRUE, profile.getValue(IDrawingProfileKeys.DRAWING_PROTOTYPE_PRESENT));
			Assert.NotNull(profile.getValue(IDrawingProfileKeys.DRAWING_PREFIX + ProfilePrototype.MAIN_MENU_KEY));
			Profile viewOptions = (Profile)profile.getValue(ViewOptionsMediator.VIEW_OPTIONS_PROFILE_KEY);
			Assert.Equal(java.lang.Boolean.TRUE, viewOptions.getValue("Third Angle Projection"));
		}
	}
}
