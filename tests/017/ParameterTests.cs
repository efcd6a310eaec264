using com.renvonix.dcm;
using com.renvonix.executive.locale;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// The constraint engine a design session starts with (EngineeringSessionFactory runs
	/// DCMPackage.initializeClass once), set up once per test run.
	/// </summary>
	internal static class EngineStart
	{
		public static void Ensure()
		{
			lock (typeof(EngineStart))
			{
				if (!ApplicationContext.isClassInitialized())
				{
					ApplicationContext.initializeClass(new ProblemReporter(), false);
				}
				if (!DCMPackage.isClassInitialized())
				{
					DCMPackage.initializeClass();
				}
			}
		}
	}

	/// <summary>
	/// (Parameter names avoid "L" and "A": the equation parser reads those as the linear and
	/// angular dimensionality markers.)
	/// The parameter table every design owns: equations evaluated, parameters that follow the ones
	/// they name, and the transaction that records changes for undo and can be cancelled.
	/// </summary>
	public class ParameterTests
	{
		private static ParameterTable NewTable()
		{
			EngineStart.Ensure();
			Localizer.loadResources();
			return new ParameterTable();
		}

		[Fact]
		public void AConstantEquationIsEvaluated()
		{
			ParameterTable table = NewTable();

			DoubleParameter a = table.newDistanceParameter("width", "2*3", new java.lang.Double(0), true);

			Assert.True(a.isValid());
			Assert.Equal(6.0, a.getDoubleValue(), 9);
		}

		[Fact]
		public void AParameterFollowsTheOneItsEquationNames()
		{
			ParameterTable table = NewTable();
			DoubleParameter a = table.newDistanceParameter("width", "4", new java.lang.Double(0), true);
			DoubleParameter b = table.newDistanceParameter("length", "width+1", new java.lang.Double(0), true);

			ParameterTransaction transaction = new ParameterTransaction(table);
			transaction.setValue(a, "10");
			transaction.close();

			Assert.Equal(11.0, b.getDoubleValue(), 9);
		}

		[Fact]
		public void UndoingAClosedTransactionRestoresTheOldValue()
		{
			ParameterTable table = NewTable();
			DoubleParameter a = table.newDistanceParameter("width", "4", new java.lang.Double(0), true);
			DoubleParameter b = table.newDistanceParameter("length", "width*2", new java.lang.Double(0), true);
			ParameterTransaction transaction = new ParameterTransaction(table);
			transaction.setValue(a, "5");
			transaction.close();
			Assert.Equal(10.0, b.getDoubleValue(), 9);

			transaction.getChanges().undo();

			Assert.Equal(4.0, a.getDoubleValue(), 9);
			Assert.Equal(8.0, b.getDoubleValue(), 9);
		}

		[Fact]
		public void UndoingAUserExpressionOfADrivenParameterRestoresTheOldExpression()
		{
			ParameterTable table = NewTable();
			DoubleParameter a = table.newDistanceParameter("width", "4", new java.lang.Double(0), true);
			a.setExternalDriver(new com.renvonix.parametrics.ExternalParameterDriver("Part1", "width"));
			a.setExternallyDriven(true);
			ParameterTransaction transaction = new ParameterTransaction(table);
			transaction.setUserExpression(a, "2+2");
			transaction.close();

			transaction.getChanges().undo();

			Assert.Null(a.getUserExpression());
		}

		[Fact]
		public void CancellingATransactionDropsItsChanges()
		{
			ParameterTable table = NewTable();
			DoubleParameter a = table.newDistanceParameter("width", "4", new java.lang.Double(0), true);
			ParameterTransaction transaction = new ParameterTransaction(table);
			transaction.setValue(a, "7");
			Assert.Equal(7.0, a.getDoubleValue(), 9);

			transaction.cancel();

			Assert.False(transaction.isOpen());
			Assert.Equal(4.0, a.getDoubleValue(), 9);
		}
	}
}
