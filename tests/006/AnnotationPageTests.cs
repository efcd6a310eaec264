using com.renvonix.client;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.engineering.app;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// INSERT_NOTE in a part with a body, before a face is picked (the command is offered then: allowAnnotation): TextNotePage
	/// lists the note's target, which DesignEditor.getTarget gives as null until a face is picked, in its surface
	/// list; the list takes it as an empty entry, and the page opens for the face to be picked with it open.
	/// </summary>
	public class AnnotationPageTests
	{
		[Fact]
		public void TheNotePageOpensBeforeAFaceIsPickedWithAnEmptyTarget()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile user = tests.p002.ClientRun.UserProfileWithDefaults(client, false);
			DesignContext context = new DesignContext();
			context.setRootSession(tests.p017.DesignJobTests.NewExtrudedPart(tests.p017.SaveOpenTests.ClientUserProfile()), false);
			tests.p002.ClientRun.WithCommandCenter(() =>
			{
				DesignEditor editor = new DesignEditor(context, new com.renvonix.engineering.ui.EditorPluginFactory(new com.renvonix.engineering.ui.EditorPlugin[] { new PartModule().getEditorPlugin(user) }), false, true, new com.renvonix.ui.StandardBrowser.CreationProperties(200));
				try
				{
					editor.setSize(800, 600);
					editor.show();
					com.renvonix.ui.MenuCommand note = editor.getCommandMap().getCommand(editor, "INSERT_NOTE");
					Assert.True(note.isAvailable());

					note.execute();

					System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
					com.ms.wfc.ui.Form dialog = System.Array.Find(editor.getOwnedForms(), form => form is com.renvonix.ui.StandardDialog);
					object page = typeof(com.renvonix.ui.StandardDialog).GetField("page", field).GetValue(dialog);
					com.ms.wfc.ui.ListBox surfaces = (com.ms.wfc.ui.ListBox)typeof(TextNotePage).GetField("locationSurfaceList", field).GetValue(page);
					Assert.Equal(1, surfaces.getItemCount());
				}
				finally
				{
					editor.dispose();
				}
			});
		}
	}
}
