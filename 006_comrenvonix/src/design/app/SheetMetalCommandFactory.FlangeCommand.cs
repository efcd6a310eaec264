/*
 * Declares the sheet metal flange command, which adds no behaviour of its own and passes the
 * editor and both class arguments straight to FlangeMenuCommand.
 */
namespace com.renvonix.design.app
{
using System.Resources;


using com.renvonix.addon;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
public partial class SheetMetalCommandFactory
{
	[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
	public class FlangeCommand : SheetMetalCommandFactory.FlangeMenuCommand
	{
		public FlangeCommand(DesignEditor dummy0, java.lang.Class dummy1, java.lang.Class dummy2) : base(dummy0, dummy1, dummy2)
{
		}
	}
}
}
