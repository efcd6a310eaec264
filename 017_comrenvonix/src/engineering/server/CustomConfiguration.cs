/*
 * Holds a named, user-defined configuration with hidden and locked flags, a comment and a list of
 * inhabitant objects, on top of the color and line pattern that the base Configuration keeps. The
 * constructor goes through modifyAttributes, so setting attributes at creation and changing them
 * later follow the same path.
 */
using com.renvonix.geometry;
using com.renvonix.net;

using com.fenvovio.jgl;

using String = System.String;

namespace com.renvonix.engineering.server
{
	public class CustomConfiguration : Configuration
	{
        private Sequence inhabitants = new Array();
        private String name = "";
        private String comment = "";
        private bool hidden;
        private bool locked;

		public CustomConfiguration(String name, bool isHidden, bool isLocked, int color, LinePattern linePattern, String comment) : base(color, linePattern)
		{
			modifyAttributes(name, isHidden, isLocked, color, linePattern, comment);
		}

		public override String getComment()
		{
			return this.comment;
		}

		public override Sequence getInhabitants()
		{
            return (Sequence)this.inhabitants.MemberwiseClone();
		}

		public override String getName()
		{
			return this.name;
		}

		public override bool includesInhabitant(IRemote inhabitant)
		{
			// The remote reference is narrowed through the Orb singleton before the lookup, so
			// membership is tested on the narrowed object rather than on the reference passed in.
			object inhab = Orb.getSingleton().narrow(inhabitant);
			return this.inhabitants.contains(inhab);
		}

		public override bool isDefault() 
		{
			return false;
		}

		public override bool isHidden()
		{
			return this.hidden;
		}

		public override bool isLocked()
		{
			return this.locked;
		}

		public override void addInhabitant(object inhabitant)
		{
			this.inhabitants.add(inhabitant);
		}

		public override void removeInhabitant(object inhabitant)
		{
			this.inhabitants.remove(inhabitant);
		}

		public override void modifyAttributes(String name, bool isHidden, bool isLocked, int color, LinePattern linePattern, String comment)
		{
			base.modifyAttributes(color, linePattern);
			this.name = name;
			this.hidden = isHidden;
			this.locked = isLocked;
			this.comment = comment;
		}

		public override void modifyInhabitants(Sequence inhabitants)
		{
			// The caller's sequence becomes this configuration's list by reference, so later
			// changes made through either side are shared.
			this.inhabitants = inhabitants;
		}
	}
}
