/*
 * Wraps one ROSE entity instance of a design and reads and writes its attributes by name through
 * the shared interface, using the owner's handle and its own. Getters return null for a 0 handle
 * and let failures pass through unchanged. Every put method turns a COM failure into a
 * RoseException that names the HRESULT and the attribute. Equality and hashing rely on the handle
 * alone.
 */
using System;

namespace com.renvonix.rose
{
	using System;

	public sealed class RoseObject : RoseAdapter
	{
		public readonly RoseDesign owner;
		
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RoseObject(RoseDesign owner, int ID, System.String text, System.Object source):base(ID, text, source)
		{
			this.owner = owner;
		    return ;
		}
		
		
		/// <summary>
		/// Compares handles only, not owning designs; a null argument throws.
		/// </summary>
		public bool equals(RoseObject @object)
		{
			return (@object.ID == ID)?true:false;
		}
		
		
		/// <summary>
		/// Uses the same named-object call as getObject, but wraps the result as an aggregate named
		/// by the type ROSE reports.
		/// </summary>
		public RoseAggregate getAggregate(System.String attributeName)
		{
			System.String[] aggregateName = new System.String[1];
			int aggregateID = ROSE.getNamedObject(owner.ID, ID, attributeName, ref aggregateName[0]);
			return aggregateID == 0?null:new RoseAggregate(owner, aggregateID, aggregateName[0]);
		}
		
		
		public System.String getAttribute()
		{
			return ROSE.getAttribute(owner.ID, ID);
		}

		public bool getBoolean(System.String attributeName)
		{
			return ROSE.getNamedBoolean(owner.ID, ID, attributeName);
		}
		
		public double getDouble(System.String attributeName)
		{
			return ROSE.getNamedDouble(owner.ID, ID, attributeName);
		}
		
		
		public int getInteger(System.String attributeName)
		{
			return ROSE.getNamedInteger(owner.ID, ID, attributeName);
		}
		
		
		public RoseObject getObject(System.String attributeName)
		{
			System.String[] entityName = new System.String[1];
			int objectID = ROSE.getNamedObject(owner.ID, ID, attributeName, ref entityName[0]);
			return objectID == 0?null:new RoseObject(owner, objectID, entityName[0], null);
		}
		
		
		public RoseDesign getOwnerRoseDesign()
		{
			return owner;
		}
		
		
		/// <summary>
		/// Codepage 0 is the Windows system ANSI code page.
		/// </summary>
		public System.String getString(System.String attributeName)
		{
			return getString(attributeName, 0);
		}
		
		
		/// <summary>
		/// Treats each char of ROSE's text as one byte and merges double-byte pairs. When a char is
		/// a lead byte in the code page, it and the next char are converted together into one wide
		/// char; otherwise the char is kept as it is.
		/// </summary>
		public System.String getString(System.String attributeName, int codepage)
		{
			System.String text = ROSE.getNamedString(owner.ID, ID, attributeName);
			if (text != null && text.Length > 0)
			{
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				System.Text.StringBuilder buffer = new System.Text.StringBuilder(text);
				int length = buffer.Length;
				int i;
				for (i = 0; i < length - 1; i++)
				{
					// Reads the lead candidate and advances i, so buffer[i] is now the following
					// char.
					char c = buffer[i++];
					sbyte b1 = (sbyte) c;
					sbyte b2 = (sbyte) buffer[i];
					sbyte[] bytes = new sbyte[] { (sbyte) (b1 & 0xFF), (sbyte) (b2 & 0xFF) };
					if ((c <= 255) && com.ms.win32.Kernel32.IsDBCSLeadByteEx(codepage, b1))
					{
						// The first call asks for the needed length; the second fills the buffer,
						// and only its first char is kept.
						int size = com.ms.wfc.win32.Windows.MultiByteToWideChar(codepage, 0, bytes, -1, null, 0);
						if (size > 0)
						{
							char[] wcs = new char[size];
							com.ms.wfc.win32.Windows.MultiByteToWideChar(codepage, 0, bytes, -1, wcs, size);
							result.Append(wcs[0]);
						}
					}
					else
					{
						// Steps back so only one char is consumed; the loop increment then moves
						// on to the next char.
						--i;
						result.Append(c);
					}
				}
				// A last char left unpaired by the loop is appended here; e.g. "AB" with no lead
				// bytes appends A in the loop and B here.
				if (i < length)
					result.Append(buffer[i]);
				text = result.ToString();
			}
			return text;
		}
		
		
		public override int GetHashCode()
		{
			return ID;
		}
		
		public void  putAggregate(RoseAggregate value, System.String attributeName)
		{
			try
			{
				ROSE.putObject(owner.ID, ID, value.ID, attributeName);
			}
			catch (com.ms.com.ComException e)
			{
				// E.g. an HRESULT of 0x80004005 on attribute "items" gives the message "0x80004005
				// failed at items".
				throw new RoseException("0x" + java.lang.Integer.toHexString(e.getHResult()) + " failed at " + attributeName, false);
			}
		}
		
		
		public void  putBoolean(bool value, System.String attributeName)
		{
			try
			{
				ROSE.putBoolean(owner.ID, ID, value, attributeName);
			}
			catch (com.ms.com.ComException e)
			{
				throw new RoseException("0x" + java.lang.Integer.toHexString(e.getHResult()) + " failed at " + attributeName, false);
			}
		}


		public void  putDouble(double value, System.String attributeName)
		{
			try
			{
				ROSE.putDouble(owner.ID, ID, value, attributeName);
			}
			catch (com.ms.com.ComException e)
			{
				throw new RoseException("0x" + java.lang.Integer.toHexString(e.getHResult()) + " failed at " + attributeName, false);
			}
		}
		
		
		public void  putInteger(int value, System.String attributeName)
		{
			try
			{
				ROSE.putInteger(owner.ID, ID, value, attributeName);
			}
			catch (com.ms.com.ComException e)
			{
				throw new RoseException("0x" + java.lang.Integer.toHexString(e.getHResult()) + " failed at " + attributeName, false);
			}
		}
		
		
		public void  putObject(RoseObject value, System.String attributeName)
		{
			// A null value is ignored, and nothing is sent to ROSE.
			if (value != null)
			{
				try
				{
					ROSE.putObject(owner.ID, ID, value.ID, attributeName);
				}
				catch (com.ms.com.ComException e)
				{
					throw new RoseException("0x" + java.lang.Integer.toHexString(e.getHResult()) + " failed at " + attributeName, false);
				}
			}
		}
		
		
		public void  putString(System.String value, System.String attributeName)
		{
			try
			{
				ROSE.putString(owner.ID, ID, value, attributeName);
			}
			catch (com.ms.com.ComException e)
			{
				throw new RoseException("0x" + java.lang.Integer.toHexString(e.getHResult()) + " failed at " + attributeName, false);
			}
		}
		
		
		/// <summary>
		/// Same as putObject, but with the null check inside the try.
		/// </summary>
		public void  putUnionObject(RoseObject value, System.String attributeName)
		{
			try
			{
				if (value != null)
				{
					ROSE.putObject(owner.ID, ID, value.ID, attributeName);
				}
			}
			catch (com.ms.com.ComException e)
			{
				throw new RoseException("0x" + java.lang.Integer.toHexString(e.getHResult()) + " failed at " + attributeName, false);
			}
		}
	}
}
