/*
 * Pairs a localizable string key with an argument and turns that argument into text through a
 * UnaryFunction, ArgumentFormatter by default.
 */
using com.fenvovio.jgl;

namespace com.renvonix.utils
{
	public class MessageHelper
	{
		private string localizableStringKey;

		private object argument;

		public MessageHelper(string localizableStringkey, object argument)
		{
			this.localizableStringKey = localizableStringkey;
			this.argument = argument;
		}

		public virtual void setLocalizableString(string localizableStringKey)
		{
			this.localizableStringKey = localizableStringKey;
		}

		public virtual void setArgument(object argument)
		{
			this.argument = argument;
		}

		public virtual string getLocalizableStringKey()
		{
			return this.localizableStringKey;
		}

		public virtual string getArgument()
		{
			return this.getArgument(new MessageHelper.ArgumentFormatter(this));
		}

		public virtual string getArgument(UnaryFunction function)
		{
			return (string)function.execute(this.argument);
		}

		public class ArgumentFormatter : UnaryFunction
		{
			private MessageHelper owner;

			public virtual object execute(object argument)
			{
				// A string is returned as is, the elements of a jgl Array are joined with no
				// separator, and anything else gives its ToString. Example: an Array holding "a"
				// and 3 gives "a3". An empty Array gives null, since the join starts from null.
				if (argument is string)
				{
					return (string)argument;
				}
				if (argument is com.fenvovio.jgl.Array)
				{
					com.fenvovio.jgl.Array vector = (com.fenvovio.jgl.Array)argument;
					string joined = null;
					for (int i = 0; i < vector.size(); i++)
					{
						object element = vector.at(i);
						string str;
						if (element is string)
						{
							str = (string)element;
						}
						else
						{
							str = element.ToString();
						}
						joined = joined + str;
					}
					return joined;
				}
				return argument.ToString();
			}

			public ArgumentFormatter(MessageHelper owner)
			{
				this.owner = owner;
			}
		}
	}
}
