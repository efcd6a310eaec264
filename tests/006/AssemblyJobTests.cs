using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.topology;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The assembly jobs as the design editor's commands drive them behind the licence check: two
	/// saved parts inserted into a new assembly (INSERT_DESIGN: canInsertVersion, then
	/// PreviewListener.commitInsertion's newVersionInclusion), a mate of a face of each (MATE_DESIGNS:
	/// the context's MateMediator with facing planar faces of the two loaded parts selected, committed as one
	/// mate constraint), a new configuration (the configuration page's mediator), a regenerate; then an exploded view (INSERT_NEW_EXPLODEDVIEW).
	/// </summary>
	public class AssemblyJobTests : System.IDisposable
	{
		// A drive path, as the save dialog gives: 'C:\x' is the folder 'C:/x' under the working directory.
		private readonly string folder = "p006-asm-" + System.Guid.NewGuid().ToString("N");
		private readonly ClientContext client = tests.p002.ClientRun.Ensure();

		public AssemblyJobTests()
		{
			System.IO.Directory.CreateDirectory("C:/" + folder);
		}

		public void Dispose()
		{
			System.IO.Directory.Delete("C:/" + folder, true);
		}

		/// <summary>A box part saved as SaveWorkspaceCommand saves it; answers its version.</summary>
		private RepositoryVersionReference SavedPart(string name)
		{
			DesignContext part = new DesignContext();
			part.setRootSession(tests.p017.DesignJobTests.NewExtrudedPart(tests.p017.SaveOpenTests.ClientUserProfile()), false);
			SaveWorkspaceMediator mediator = new SaveWorkspaceMediator(part.getEngineeringSession(), part.getCurrentVersion(), false, false, new DXUTILSLib.DXContextClass().getRenvonixMeshProvider());
			mediator.getCurrentSaveData().setName(name);
			mediator.getCurrentSaveData().setFolderReference(RepositoryReference.createReferenceFromFilePath(@"C:\" + folder).ToString());
			mediator.commit();
			return mediator.getSaveData(part.getEngineeringSession()).getVersionReference();
		}

		/// <summary>A new assembly's context with the two saved parts inserted as a click in the view inserts them.</summary>
		private DesignContext AssemblyOfTwoParts()
		{
			RepositoryVersionReference[] parts = { SavedPart("BoxA"), SavedPart("BoxB") };
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyAssemblySession(client.getUserContext(), tests.p017.SaveOpenTests.ClientUserProfile(), "Assembly1", null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			foreach (RepositoryVersionReference part in parts)
			{
				Assert.True(session.canInsertVersion(part));
				// As the insert command does once a part is preloaded: its body (the SAB_DATA) is loaded for the part's active configuration.
				IDesignSession sub = (IDesignSession)((com.renvonix.engineering.IEngineeringSession)session).getRootSession().getSubSessionForVersion(part);
				Assert.True(((IDesignSessionReplicated)sub).loadBodyForLightWorkspace(sub.getWorkspace().getOwnedDesign().getActiveConfiguration().getId()));
				((IDesignSessionReplicated)session).newVersionInclusion(part, null, TransformXYZ.IDENTITY_TRANSFORM);
			}
			return context;
		}

		/// <summary>The instance of the face of the i-th inclusion's part whose plane faces along z (up or down), as the scene builder's pick finds it.</summary>
		private static MatingInstance Face(DesignContext context, int inclusion, double z)
		{
			PartInstance part = (PartInstance)((InclusionInstance)((AssemblyInstance)context.getCurrentDesign()).getSubInclusions().at(inclusion)).getIncludedDesign();
			part.updateVertices();
			part.updateEdges();
			part.updateFaces();
			IFace face = null;
			for (com.fenvovio.jgl.ForwardIterator faces = part.getSolidBody().getFaces().start(); !faces.atEnd();)
			{
				IFace next = (IFace)faces.nextElement();
				if (next.hasNormalPlane() && next.getNormalPlane().normal.z == z)
					face = next;
			}
			return (MatingInstance)part.findTopologyInstance(face);
		}

		[Fact]
		public void TwoSavedPartsAreInsertedPickedForAMateConfiguredAndRegenerated()
		{
			DesignContext context = AssemblyOfTwoParts();
			IDesignAssembly assembly = (IDesignAssembly)context.getCurrentDesign().getDesign();
			Assert.Equal(2, assembly.countInclusions());

			// MATE_DESIGNS: its page reads the mate's angle parameter (a new one at the default angle), then a face of each part is picked:
			// the first part's bottom and the second's top, planes facing each other (the ACIS stand-in's planes), so mate, orient, align
			// and angle are feasible and the default kind is a mate; OK commits it.
			MateMediator mate = context.getMateMediator();
			mate.activate();
			Assert.NotNull(mate.getAngle());
			context.select(Face(context, 0, -1), null, false);
			context.select(Face(context, 1, 1), null, false);
			Assert.Equal(2, mate.getMatableObjects().size());
			Assert.Equal(1 | 2 | 4 | 8, mate.getFeasibleConstraintTypes());
			Assert.Equal(1, mate.getType());
			mate.commitPendingChanges();
			Assert.True(mate.constraintAppliedSuccessfully());
			mate.deactivate();
			Assert.Equal(1, assembly.countMatings());
			Assert.Equal(0, assembly.countMatingsWithErrors());

			int configurations = assembly.getConfigurations().size();
			DesignAssemblyConfigurationMediator configuration = context.getDesignAssemblyConfigurationMediator();
			configuration.setAssemblyConfiguration(null);
			configuration.setName("Open");
			configuration.commitPendingChanges();
			Assert.Equal(configurations + 1, assembly.getConfigurations().size());

			((IDesignSessionReplicated)context.getCurrentSession()).regenerateDesign(true);
			Assert.Equal(2, assembly.countInclusions());
		}

		/// <summary>
		/// INSERT_DESIGN's placement in a new assembly's window: the part handed on by the insert dialog is placed by a
		/// click in the view, then the RENVONIX_INSERTING page's finish (its cancel button) ends the placement; the page's
		/// dialog is disposed, the page with it, and the window's default listener is back.
		/// </summary>
		[Fact]
		public void APartPlacedByAClickAndTheInsertPagesFinishLeaveTheWindowOnItsDefaultListener()
		{
			com.fenvovio.jgl.Sequence parts = new com.fenvovio.jgl.Array();
			parts.add(SavedPart("BoxA"));
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyAssemblySession(client.getUserContext(), tests.p017.SaveOpenTests.ClientUserProfile(), "Assembly2", null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			com.renvonix.utils.Profile user = tests.p002.ClientRun.UserProfileWithDefaults(client, false);
			tests.p002.ClientRun.WithCommandCenter(() =>
			{
				com.renvonix.design.app.DesignEditor editor = new com.renvonix.design.app.DesignEditor(context, new com.renvonix.engineering.ui.EditorPluginFactory(new com.renvonix.engineering.ui.EditorPlugin[] { new com.renvonix.design.app.AssemblyModule().getEditorPlugin(user) }), false, true, new com.renvonix.ui.StandardBrowser.CreationProperties(200));
				try
				{
					editor.setSize(800, 600);
					editor.show();
					com.renvonix.design.ui.InsertLocationListener insert = new com.renvonix.design.ui.InsertLocationListener(editor.getActiveSceneViewer(), parts, null, editor);
					insert.executeClickCommand(400, 300);
					com.ms.wfc.ui.Form dialog = insert.previewModePage.getParentForm();

					((com.ms.wfc.ui.Button)dialog.getCancelButton()).performClick();

					Assert.True(dialog.getPeer().IsDisposed);
					Assert.NotSame(insert, editor.getActiveSceneViewer().getCurrentListener());
					Assert.Equal(1, ((IDesignAssembly)context.getCurrentDesign().getDesign()).countInclusions());
				}
				finally
				{
					editor.dispose();
				}
			});
		}

		[Fact]
		public void ANewExplodedViewOfTheAssemblyIsEdited()
		{
			DesignContext context = AssemblyOfTwoParts();
			IDesignAssembly assembly = (IDesignAssembly)context.getCurrentDesign().getDesign();
			IDesignSessionReplicated session = (IDesignSessionReplicated)context.getCurrentSession();

			IAssemblyExplodedView view = session.newAssemblyExplodedView("Exploded View1", null);
			session.editAssemblyExplodedView(view, true);

			Assert.Equal(1, assembly.getAssemblyExplodedViews().size());
			Assert.Same(view, context.getCurrentSession().getCurrentAssemblyExplodedView());
		}
	}
}
