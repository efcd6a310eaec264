// Stand-in for WFC (com.ms.wfc.core), written for this project: finds the classes of components by name.
namespace com.ms.wfc.core
{
	public class ComponentManager
	{
		/// <summary>The class of the dotted name, looked up first in the assembly of <paramref name="context"/>, then everywhere.</summary>
		public static global::java.lang.Class classForName(global::java.lang.Class context, string className)
		{
			System.Type type = context == null ? null : global::java.lang.Class.ToType(context).Assembly.GetType(className.Replace('$', '+'), false);
			return type != null ? global::java.lang.Class.FromType(type) : global::java.lang.Class.forName(className);
		}
	}
}
