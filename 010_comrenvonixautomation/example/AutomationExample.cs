// The example automation caller (README, "The automation API"): a program that drives the running
// client. It does the automation hook's part with the real classes, then works on a part through
// the ValreVo interfaces alone.
using System;
using System.IO;
using ValreVo;

namespace com.renvonix.automation.example
{
	public static class AutomationExample
	{
		/// <summary>
		/// The hook's part. The client starts the automation context in ApplicationHost.run
		/// (AutomationContext.initializeClass); the hook, a COM object registered with
		/// RegisterActiveObject (not under Mono), makes the root, which registers itself with
		/// AutomationContext.setRenvonixRoot; the context then tells the root that the application
		/// is loaded (onApplicationLoad), and the hook hands the root to callers as IADRoot.
		/// </summary>
		public static IADRoot attachRoot()
		{
			object hook = AutomationContext.isClassInitialized() ? AutomationContext.getSingleton().getHook() : null;
			RenvonixRoot root = new RenvonixRoot(hook);
			AutomationContext.initializeClass(hook, false, true);
			return root;
		}

		/// <summary>
		/// Opens the part file, reads and sets its description and a parameter, regenerates it,
		/// lists its sketches and features, saves it, and asks for a parameter it does not have.
		/// </summary>
		public static IADPartSession run(IADRoot root, string partFile, TextWriter log)
		{
			EventManager events = (EventManager)root.EventManager;
			int changes = 0;
			events.OnSessionOpen += (IADSession session) => log.WriteLine("event OnSessionOpen: " + session.Name);
			events.OnSessionChange += (IADSession session, ref Array items, ref Array types) => changes += items.Length;

			IADPartSession part = (IADPartSession)root.OpenFile(partFile);
			log.WriteLine("opened " + partFile + ": " + part.Name + " (" + part.SessionType + ")");

			IADDesignProperties properties = part.DesignProperties;
			log.WriteLine("Description: \"" + properties.Description + "\"");
			properties.Description = "Box made by the automation example";
			log.WriteLine("Description set: \"" + properties.Description + "\"");

			IADParameters parameters = part.Parameters;
			IADParameter width = parameters.NewParameter("Width", ADParameterType.DISTANCE);
			parameters.OpenParameterTransaction();
			width.Value = 0.025;
			parameters.CloseParameterTransaction();
			// a parameters collection is the list of the moment: the new one is in the next one read
			parameters = part.Parameters;
			log.WriteLine("parameter Width: " + parameters.Item("Width").Value + " (" + parameters.Count + " parameters)");

			part.RegenerateDesign(false);
			log.WriteLine("regenerated, errors: " + part.HasErrors);

			foreach (IADSketch sketch in part.Sketches)
			{
				log.WriteLine("sketch: " + sketch.Name);
			}
			foreach (IADPartFeature feature in part.Features)
			{
				log.WriteLine("feature: " + feature.Name + " (" + feature.FeatureType + ")");
			}

			part.Save();
			log.WriteLine("saved");

			try
			{
				parameters.Item("NoSuchParameter");
				log.WriteLine("Item(\"NoSuchParameter\") returned");
			}
			catch (com.ms.com.ComFailException e)
			{
				log.WriteLine("Item(\"NoSuchParameter\") failed: 0x" + e.getHResult().ToString("X8") + " " + e.getMessage());
			}
			log.WriteLine("session changes reported: " + changes);
			return part;
		}
	}
}
