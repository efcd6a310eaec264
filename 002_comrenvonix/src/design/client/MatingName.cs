using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

namespace com.renvonix.design.client
{
	/// <summary>
	/// Parses a mating constraint name and records whether it is a system name, a legacy-format
	/// name, or a type with an index.
	/// </summary>
	public class MatingName
	{
		[JavaFlags(0x8)]
		public static System.String circularComponentPatternString = "pt";
		
		[JavaFlags(0x8)]
		public static System.String linearComponentPatternString = "pl";
		
		[JavaFlags(0x8)]
		public static System.String alignString = "ALIGN";
		
		[JavaFlags(0x8)]
		public static System.String mateString = "MATE";//$NON-NLS-1$
		
		[JavaFlags(0x8)]
		public static System.String angleString = "ANGLE";//$NON-NLS-1$
		
		[JavaFlags(0x8)]
		public static System.String orientString = "ORIENT";//$NON-NLS-1$
		
		[JavaFlags(0x8)]
		public static System.String tangentString = "TANGENT";//$NON-NLS-1$
		
		[JavaFlags(0x8)]
		public static System.String interDesignString = "USE INTER-DESIGN";//$NON-NLS-1$
		
		private System.String totalName;
		private System.String typeName;
		private int index;
		private bool isSystemNameFlag;
		private bool isOldFormatFlag;
		public MatingName(System.String inputName)
		{
			MatingName u;
			u = this;
			this.totalName = null;
			this.typeName = null;
			this.index = 0;
			this.isSystemNameFlag = true;
			this.isOldFormatFlag = false;
			u.initFields(inputName);
		}

		/// <summary>
		/// Builds a system name from a type and index, for example "MATE" and 3 give "MATE (3)"; a
		/// null index gives "MATE (0)" with index 0.
		/// </summary>
		public MatingName(System.String typeString, java.lang.Integer indexObject)
		{
			this.totalName = null;
			this.typeName = null;
			this.index = 0;
			this.isSystemNameFlag = true;
			this.isOldFormatFlag = false;
			if (indexObject == null)
				this.totalName = new StringBuffer().append(typeString).append(" (0)").ToString();
			else
				this.totalName = new StringBuffer().append(typeString).append(" (").append((indexObject).ToString()).append(")").ToString();
			this.index = (indexObject == null)?0:(indexObject).intValue();
			this.typeName = typeString;
			this.isSystemNameFlag = true;
			this.isOldFormatFlag = false;
		}

		public virtual bool isSystemName()
		{
			return this.isSystemNameFlag;
		}
		
		public virtual bool isOldFormat()
		{
			return this.isOldFormatFlag;
		}

		public virtual int getIndex()
		{
			return this.index;
		}
		
		public virtual System.String getName()
		{
			return this.totalName;
		}
		
		/// <summary>
		/// A null or empty name is not a system name, and every field is left unset.
		/// </summary>
		private void  initFields(System.String inputName)
		{
			if (inputName == null || StringImpl.length(inputName) == 0)
			{
				this.isSystemNameFlag = false;
				this.isOldFormatFlag = false;
				this.index = 0;
				this.totalName = null;
				this.typeName = null;
			}
			else
			{
				// Any name containing '§' counts as a legacy-format system name. In that case the
				// type, index and full name stay at their defaults.
				if (StringImpl.indexOf(inputName, new System.String(new char[]{ '§' })) != (- 1))
				{
					this.isSystemNameFlag = true;
					this.isOldFormatFlag = true;
				}
				else
				{
					int v, x, y, z;
					v = 0; x = 0; y = 0; z = 0;
					// Counts angle brackets and parentheses so legacy names can be recognised by
					// their shape.
					for (int i = 0; i < StringImpl.length(inputName); i++)
					{
						char c;
						c = StringImpl.charAt(inputName, i);
						if (c == '<')
						{
							v++;
						}
						if (c == '<')
						{
							x++;
						}
						if (c == '(')
						{
							y++;
						}
						if (c == ')')
						{
							z++;
						}
					}
					// Legacy format means more than four '<', or more than two '<' together with
					// exactly two '(' and two ')'.
					if ((v == x && v > 4) || (v == x && v > 2 && y == z && y == 2))
					{
						this.isSystemNameFlag = true;
						this.isOldFormatFlag = true;
					}
					else
					{
						// Otherwise the name must be exactly two space-separated tokens: a known
						// constraint type, then an index such as "(3)".
						java.util.StringTokenizer mt = new java.util.StringTokenizer(inputName, " ", false);
						if ((mt.countTokens()) == 2)
						{
							System.String t1;
							t1 = mt.nextToken();
							if (StringImpl.equals(t1, MatingName.alignString) || StringImpl.equals(t1, MatingName.mateString) || StringImpl.equals(t1, MatingName.angleString) || StringImpl.equals(t1, MatingName.orientString) || StringImpl.equals(t1, MatingName.tangentString))
							{
								// typeName is set before the index is checked, so it can remain
								// set even when the name is then rejected as not a system name.
								this.typeName = t1;
								System.String t2;
								t2 = mt.nextToken();
								// Delimiters are returned as tokens, so "(3)" splits into "(",
								// "3", ")". The index is the middle token.
								java.util.StringTokenizer m2t = new java.util.StringTokenizer(t2, "( )", true);
								if ((m2t.countTokens()) == 3)
								{
									m2t.nextToken();
									System.String integerStringObject;
									integerStringObject = m2t.nextToken();
									try
									{
										this.index = java.lang.Integer.parseInt(integerStringObject);
										// The full name is stored only when the index parses.
										// Every rejected name leaves it null.
										this.totalName = inputName;
									}
									catch (System.Exception)
									{
										this.isSystemNameFlag = false;
									}
								}
								else
								{
									this.isSystemNameFlag = false;
								}
							}
							else
							{
								this.isSystemNameFlag = false;
							}
						}
						else
						{
							this.isSystemNameFlag = false;
						}
					}
				}
			}
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
