using System;
using com.ms.com;
using com.renvonix.automation;
using com.renvonix.geometry;
using com.renvonix.utils;
using ValreVo;
using Xunit;

namespace tests.p010
{
	/// <summary>
	/// The rules the automation collections rest on: one cursor for both enumerator protocols,
	/// S_FALSE when fewer items remain than asked for, and the custom error past the end.
	/// </summary>
	public class EnumeratorTests
	{
		private static EnumVariant Over(params object[] items)
		{
			com.fenvovio.jgl.Array list = new com.fenvovio.jgl.Array();
			foreach (object item in items) list.add(item);
			return new EnumVariant(list);
		}

		[Fact]
		public void NextFillsWhatIsLeftAndReportsSFalse()
		{
			EnumVariant e = Over("a", "b", "c");
			Variant[] items = new Variant[5];
			int[] fetched = new int[1];
			Assert.Throws<ComSuccessException>(() => e.Next(5, items, fetched));
			Assert.Equal(3, fetched[0]);
			Assert.Equal("c", items[2].getObject());
			Assert.Throws<ComFailException>(() => Over("a", "b").Next(2, new Variant[2], null));
		}

		[Fact]
		public void BothProtocolsShareOneCursorAndResetRestartsIt()
		{
			EnumVariant e = Over("a", "b", "c");
			e.Skip(1);
			Assert.Equal("b", e.NextElement());
			Assert.Throws<ComSuccessException>(() => e.Skip(2));
			Assert.False(e.HasMoreElements());
			ComFailException past = Assert.Throws<ComFailException>(() => e.NextElement());
			Assert.Equal(-2147220715, past.getHResult());
			e.Reset();
			Assert.Equal("a", e.NextElement());
		}
	}

	/// <summary>
	/// A caller's plain integer index picks the item at that position.
	/// </summary>
	public class CollectionIndexTests
	{
		[Fact]
		public void AnIntegerIndexFindsTheSession()
		{
			tests.p002.ClientRun.Ensure();
			IADRoot root = com.renvonix.automation.example.AutomationExample.attachRoot();
			try
			{
				RenvonixSession part = (RenvonixSession)EventRoutingTests.AsTheClientCalls(root, () => root.CreateEmptyPart("Indexed", false));
				IADSessions sessions = root.Sessions;
				bool found = false;
				for (int i = 0; i < sessions.Count; i++) found |= sessions.Item(i) == part;
				Assert.True(found);
				part.Close(false);
			}
			finally
			{
				AutomationContext.getSingleton().selfDestruct();
			}
		}
	}

	/// <summary>
	/// A transform handed out by the automation API: its decomposition into scale, rotation and
	/// translation, and composing it with its inverse.
	/// </summary>
	public class TransformTests
	{
		// scale 2, 90 degrees about Z, moved by (1, 2, 3): rows x' = (0, 2, 0), y' = (-2, 0, 0), z' = (0, 0, 2)
		private static readonly RenvonixTransformation transform = new RenvonixTransformation(new TransformXYZ(0, 2, 0, -2, 0, 0, 0, 0, 2, 1, 2, 3));

		[Fact]
		public void DecomposeGivesScaleRotationAndTranslation()
		{
			IDecomposedTransformData data = ((IADTransformation)transform).Decompose();
			Assert.Equal(2, data.ScaleX, 9);
			Assert.Equal(2, data.ScaleY, 9);
			Assert.Equal(2, data.ScaleZ, 9);
			Assert.Equal(0, data.ShearXY, 9);
			Assert.Equal(Math.PI / 2, data.RotateZ, 9);
			Assert.Equal(0, data.RotateX, 9);
			Assert.Equal(3, data.TranslateZ, 9);
			Assert.Equal(Math.PI / 2, data.RotateAngle, 9);
			Assert.Equal(1, Math.Abs(data.RotateVector.Z), 9);
		}

		[Fact]
		public void ATransformAppliedToItsInverseIsTheIdentity()
		{
			IADTransformation inverse = transform.Inverse();
			Assert.True(transform.Apply(inverse).IsEqualTo(RenvonixTransformation.getIdentityTransform()));
			Assert.False(transform.IsEqualTo(inverse));
		}
	}

	/// <summary>
	/// Event routing: a session change reaches OnSessionChange with one item and one change type per
	/// added, modified, removed or selected note (other notes are dropped, and a summary without
	/// such notes raises nothing); terminate drops the subscribers.
	/// </summary>
	public class EventRoutingTests
	{
		/// <summary>A part session's change as its RenvonixSession hands it to the root (notifySessionChange): each
		/// add, modify, remove and select note about a parameter comes with the parameter's automation
		/// wrapper and its change type; a note about what the session does not wrap keeps -1 and null.</summary>
		[Fact]
		public void OnlyAddModifyRemoveAndSelectNotesReachOnSessionChangeWithTheirItemAndType()
		{
			tests.p002.ClientRun.Ensure();
			IADRoot root = com.renvonix.automation.example.AutomationExample.attachRoot();
			try
			{
				RenvonixSession part = (RenvonixSession)AsTheClientCalls(root, () => root.CreateEmptyPart("Events", false));
				com.renvonix.parametrics.IParameter width = ((com.renvonix.engineering.IEngineeringSessionReplicated)part.getEngineeringSession()).newDoubleParameter(null, new java.lang.Double(0.02));
				int raised = 0;
				Array seenItems = null, seenTypes = null;
				((EventManager)root.EventManager).OnSessionChange += (IADSession s, ref Array items, ref Array types) => { raised++; seenItems = items; seenTypes = types; };

				ObservationSummary summary = new ObservationSummary();
				summary.addNote(ObservationNote.newAddNote(width, null));
				summary.addNote(ObservationNote.newInfoNote(width, null, ObservationNote.NO_ADJECTIVE));
				summary.addNote(ObservationNote.newModifyNote(width, null));
				summary.addNote(ObservationNote.newRemoveNote(width, null));
				summary.addNote(ObservationNote.newSaveNote(width, null, ObservationNote.NO_ADJECTIVE));
				summary.addNote(ObservationNote.newSelectNote(width));
				summary.addNote(ObservationNote.newAddNote("not a parameter", null));
				((RenvonixRoot)root).notifySessionChange(part, summary);

				Assert.Equal(1, raised);
				Assert.Equal(new int[] { ObservationNote.ADD, ObservationNote.MODIFY, ObservationNote.REMOVE, ObservationNote.SELECT, -1 }, (int[])seenTypes);
				for (int i = 0; i < 4; i++)
				{
					Assert.Same(width, ((RenvonixParameter)seenItems.GetValue(i)).getParameter());
				}
				Assert.Null(seenItems.GetValue(4));

				ObservationSummary infoOnly = new ObservationSummary();
				infoOnly.addNote(ObservationNote.newInfoNote(width, null, ObservationNote.NO_ADJECTIVE));
				((RenvonixRoot)root).notifySessionChange(part, infoOnly);
				((RenvonixRoot)root).notifySessionChange(part, null);
				Assert.Equal(1, raised);
				part.Close(false);
			}
			finally
			{
				AutomationContext.getSingleton().selfDestruct();
			}
		}

		/// <summary>
		/// Runs a caller's call as the client takes it: the call and the root's design factory observer both run on
		/// the client's UI thread (the observer hands its work to the Command Center's update thread), so the observer
		/// never wraps a new session while the call wraps it too. This host has no Command Center, and the observer runs
		/// on the factory's notifier thread: it waits for the root's session selector, which both wrap through, until
		/// the call returns.
		/// </summary>
		internal static T AsTheClientCalls<T>(IADRoot root, Func<T> call)
		{
			lock (typeof(RenvonixRoot).GetField("sessionAdapterSelector", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(root))
			{
				return call();
			}
		}

		[Fact]
		public void EachEventGoesToItsOwnSubscribersAndTerminateDropsThem()
		{
			EventManagerInternal events = new EventManagerInternal();
			string log = "";
			((EventManager)events).OnInitialize += () => log += "init ";
			((EventManager)events).OnSessionOpen += s => log += "open ";
			((EventManager)events).OnModelLoadComplete += s => log += "loaded ";
			((EventManager)events).OnTerminate += () => log += "terminate ";

			events.fireOnInitialize();
			events.fireOnSessionOpen(null);
			events.fireOnSessionLoadComplete(null);
			events.fireOnSessionClose(null);
			events.fireOnTerminate();
			events.terminate();
			events.fireOnSessionOpen(null);

			Assert.Equal("init open loaded terminate ", log);
		}
	}
}
