/*
 * Prints geometry values to standard output as labelled lines of numbers: axes, lines, points,
 * vectors, planes, transforms and plain doubles. Each screenPrint overload reads the coordinates
 * from its argument and passes every number through the private format helper, which writes it
 * with exactly nine decimal places. Nothing is shared between calls, since every printing method
 * is static and the class keeps no fields.
 */
namespace com.renvonix.utils
{
	using System;
	using com.renvonix.geometry;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	using java.io;
	using java.lang;
	using java.util;
	
	/**
	* The class ApplicationVisitor contains actions that allow the different
	* objects of the system which are not solid, face, or part to interact and
	* transfer information. They are all static and contain specific methods
	* for each class of object that can be received via the interaction. The
	* object that is coming into the class is the argument of each action.
	* 
	* @date Mar 2004
	*/
	[Serializable]
	public sealed class ApplicationVisitor
	{
		/// <summary>
		/// The constructor does nothing, and instances carry no state, so callers can use the
		/// static methods without creating one.
		/// </summary>
		public ApplicationVisitor()
		{
			return;
		}

		/// <summary>
		/// A null comment skips the heading line. The UV axis prints its direction and then its
		/// origin, each as "(u,v)".
		/// </summary>
		public static void screenPrint(AxisUV axis, string comment)
		{
			if ((object)comment != null)
			{
				java.lang.System.@out.println(comment);
			}
			VectorUV dir = axis.direction;
			PointUV org = axis.origin;
			java.lang.System.@out.println(new StringBuffer().append("direction:(").append(format(dir.u)).append(",").append(format(dir.v)).append(")").ToString());
			java.lang.System.@out.println(new StringBuffer().append("origin:(").append(format(org.u)).append(",").append(format(org.v)).append(")").ToString());
			return;
		}

		/// <summary>
		/// Unlike the UV overload, the 3D axis uses a "--&gt;" label and no parentheses around the
		/// coordinates.
		/// </summary>
		public static void screenPrint(AxisXYZ axis, string comment)
		{
			if ((object)comment != null)
			{
				java.lang.System.@out.println(comment);
			}
			VectorXYZ dir = axis.direction;
			PointXYZ org = axis.origin;
			java.lang.System.@out.println(new StringBuffer().append("direction-->").append(format(dir.x)).append(",").append(format(dir.y)).append(",").append(format(dir.z)).ToString());
			java.lang.System.@out.println(new StringBuffer().append("origin-->").append(format(org.x)).append(",").append(format(org.y)).append(",").append(format(org.z)).ToString());
			return;
		}

		/// <summary>
		/// The endpoints come from getStart and getEnd, and an empty line follows them to separate
		/// consecutive prints.
		/// </summary>
		public static void screenPrint(LineUV line, string comment)
		{
			if ((object)comment != null)
			{
				java.lang.System.@out.println(comment);
			}
			PointUV start = line.getStart();
			PointUV end = line.getEnd();
			java.lang.System.@out.println(new StringBuffer().append("start Point:(").append(format(start.u)).append(",").append(format(start.v)).append(")").ToString());
			java.lang.System.@out.println(new StringBuffer().append("end Point:(").append(format(end.u)).append(",").append(format(end.v)).append(")").ToString());
			java.lang.System.@out.println("");
			return;
		}

		public static void screenPrint(LineXYZ line, string comment)
		{
			if ((object)comment != null)
			{
				java.lang.System.@out.println(comment);
			}
			PointXYZ start = line.getStart();
			PointXYZ end = line.getEnd();
			java.lang.System.@out.println(new StringBuffer().append("start Point:(").append(format(start.x)).append(",").append(format(start.y)).append(",").append(format(start.z)).append(")").ToString());
			java.lang.System.@out.println(new StringBuffer().append("end Point:(").append(format(end.x)).append(",").append(format(end.y)).append(",").append(format(end.z)).append(")").ToString());
			java.lang.System.@out.println("");
			return;
		}

		/// <summary>
		/// Unlike the axis and line overloads, this one does not check the comment for null. It
		/// appends the comment straight before the coordinates and then prints a spacer line.
		/// </summary>
		public static void screenPrint(PointUV point, string comment)
		{
			java.lang.System.@out.println(new StringBuffer().append(comment).append(" :(").append(format(point.u)).append(",").append(format(point.v)).append(")").ToString());
			java.lang.System.@out.println("  ");
			return;
		}

		public static void screenPrint(PointXYZ point, string comment)
		{
			java.lang.System.@out.println(new StringBuffer().append(comment).append(" :(").append(format(point.x)).append(",").append(format(point.y)).append(",").append(format(point.z)).append(")").ToString());
			java.lang.System.@out.println("  ");
			return;
		}

		public static void screenPrint(VectorXYZ vector, string comment)
		{
			java.lang.System.@out.println(new StringBuffer().append(comment).append(" :(").append(format(vector.x)).append(",").append(format(vector.y)).append(",").append(format(vector.z)).append(")").ToString());
			java.lang.System.@out.println("  ");
			return;
		}

		/// <summary>
		/// The comment is printed unconditionally, followed by the normal and then the origin in
		/// the same "--&gt;" layout as the 3D axis.
		/// </summary>
		public static void screenPrint(PlaneXYZ plane, string comment)
		{
			java.lang.System.@out.println(comment);
			VectorXYZ nor = plane.normal;
			PointXYZ org = plane.origin;
			java.lang.System.@out.println(new StringBuffer().append("normal-->").append(format(nor.x)).append(",").append(format(nor.y)).append(",").append(format(nor.z)).ToString());
			java.lang.System.@out.println(new StringBuffer().append("origin-->").append(format(org.x)).append(",").append(format(org.y)).append(",").append(format(org.z)).ToString());
			return;
		}

		/// <summary>
		/// The UV transform is printed as a 3x3 grid. Its third column is filled with the constants
		/// 0, 0 and 1 rather than read from the transform.
		/// </summary>
		public static void screenPrint(TransformUV transform, string comment)
		{
			double m00 = transform.m00;
			double m01 = transform.m01;
			double m02 = 0.0;
			double m10 = transform.m10;
			double m11 = transform.m11;
			double m12 = 0.0;
			double m20 = transform.m20;
			double m21 = transform.m21;
			double m22 = 1.0;
			java.lang.System.@out.println(comment);
			java.lang.System.@out.println(new StringBuffer().append(format(m00)).append(",").append(format(m01)).append(",").append(format(m02)).ToString());
			java.lang.System.@out.println(new StringBuffer().append(format(m10)).append(",").append(format(m11)).append(",").append(format(m12)).ToString());
			java.lang.System.@out.println(new StringBuffer().append(format(m20)).append(",").append(format(m21)).append(",").append(format(m22)).ToString());
			java.lang.System.@out.println("  ");
			return;
		}

		/// <summary>
		/// Same layout as the UV version, widened to 4x4. The fourth column is filled with the
		/// constants 0, 0, 0 and 1.
		/// </summary>
		public static void screenPrint(TransformXYZ transform, string comment)
		{
			double m00 = transform.m00;
			double m01 = transform.m01;
			double m02 = transform.m02;
			double m03 = 0.0;
			double m10 = transform.m10;
			double m11 = transform.m11;
			double m12 = transform.m12;
			double m13 = 0.0;
			double m20 = transform.m20;
			double m21 = transform.m21;
			double m22 = transform.m22;
			double m23 = 0.0;
			double m30 = transform.m30;
			double m31 = transform.m31;
			double m32 = transform.m32;
			double m33 = 1.0;
			java.lang.System.@out.println(comment);
			java.lang.System.@out.println(new StringBuffer().append(format(m00)).append(",").append(format(m01)).append(",").append(format(m02)).append(",").append(format(m03)).ToString());
			java.lang.System.@out.println(new StringBuffer().append(format(m10)).append(",").append(format(m11)).append(",").append(format(m12)).append(",").append(format(m13)).ToString());
			java.lang.System.@out.println(new StringBuffer().append(format(m20)).append(",").append(format(m21)).append(",").append(format(m22)).append(",").append(format(m23)).ToString());
			java.lang.System.@out.println(new StringBuffer().append(format(m30)).append(",").append(format(m31)).append(",").append(format(m32)).append(",").append(format(m33)).ToString());
			java.lang.System.@out.println("  ");
			return;
		}

		public static void screenPrint(double value, string comment)
		{
			java.lang.System.@out.println(new StringBuffer().append(comment).append(" :").append(format(value)).ToString());
			java.lang.System.@out.println("  ");
			return;
		}

		/**
		* Formats the string with decimal point.
		 */
		private static string format(double value)
		{
			// The value is scaled to a long by 10^9, then split into an integer part
			// (intValue/factor) and a nine-digit fraction (intValue%factor). For 2.25, intValue is
			// 2250000000, which gives "2.250000000".
			int decPt = 9;
			// Number of decimal places
			string sign = " ";
			if (value < 0.0)
			{
				sign = "-";
			}
			// The cast to long truncates toward zero, so any digits beyond the ninth decimal place
			// are dropped rather than rounded.
			long factor = (long)java.lang.Math.pow(10.0, decPt);
			long intValue = (long)(value*factor);
			// intValue has data multipled by factor
			string fraction = java.lang.Long.toString(java.lang.Math.abs(intValue%factor));
			// Leading zeros keep the fraction at nine digits. For 0.005, the remainder 5000000 has
			// seven digits and is padded to "005000000".
			while (fraction.Length<decPt)
			{
				fraction = new StringBuffer().append("0").append(fraction).ToString();
				// Add leading 0s to decimal, as needed
			}
			// A nonzero integer part carries its own minus sign. When it is zero, the sign is
			// lost, because -0 prints as "0", so the else branch prefixes the sign. For -0.5 the
			// result is "-0.500000000". Positive values below 1 get a leading space instead, such
			// as " 0.250000000".
			if (java.lang.Math.abs(intValue/factor)>0)
			{
				return new StringBuffer().append(intValue/factor).append(".").append(fraction).ToString();
			}
			else
			{
				return new StringBuffer().append(sign).append(intValue/factor).append(".").append(fraction).ToString();
			}
		}

		/// <summary>
		/// ObjectImpl.clone runs before the shallow member-wise copy is returned.
		/// </summary>
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>
		/// The text comes from ObjectImpl.jloToString rather than from any geometry data.
		/// </summary>
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

	} // ApplicationVisitor

} // com.renvonix.utils
