/*
 * Opens the unite, subtract or intersect Boolean editors, sets the IDesignOperation, and commits
 * or cancels it. It can also edit a dedicated assembly session.
 */
using com.renvonix.design;

namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for DesignBooleanEditorHelper.
	/// </summary>
	public interface IDesignBooleanEditorHelper
	{
		void showBooleanUniteEditor();

		void showBooleanSubtractEditor();

		void showBooleanIntersectEditor();

		void editDedicatedAssemblySession();

		void commitOperation();

		void cancelOperation();

		void setOperation(IDesignOperation operation);
	}
}
