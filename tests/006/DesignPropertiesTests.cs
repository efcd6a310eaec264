using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The design properties page's check (DesignPropertiesPage.onCellTextChanged): a standard
	/// property's value is written back only when PropertyGeneralOptionsMediator.isValidPropertyValue
	/// takes it; numbers and dates (a Time long) must parse, text is always taken.
	/// </summary>
	public class DesignPropertiesTests
	{
		private const string COST = "ID_242BA30D_CE86_4acf_B1E4_62D713F51E90";

		private static PropertyGeneralOptionsMediator Mediator()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			DesignContext context = new DesignContext();
			context.setRootSession(client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null), false);
			return new PropertyGeneralOptionsMediator(context);
		}

		[Fact]
		public void ANumberOrDatePropertyRefusesTextAndTextPropertiesTakeIt()
		{
			PropertyGeneralOptionsMediator mediator = Mediator();
			string date = null, number = null;
			for (com.fenvovio.jgl.ForwardIterator i = new StandardDesignProperties().getAllProperties().start(); !i.atEnd(); )
			{
				EngineeringProperty property = (EngineeringProperty)((java.util.Enumeration)i).nextElement();
				if (property.getDataType() == IEngineeringProperties.DATA_TYPE_DATE) date = property.getID();
				if (property.getDataType() == IEngineeringProperties.DATA_TYPE_NUMBER) number = property.getID();
			}

			Assert.False(mediator.isValidPropertyValue(date, "tomorrow"));
			Assert.True(mediator.isValidPropertyValue(date, java.lang.Long.toString(new com.ms.wfc.app.Time().toLong())));
			Assert.False(mediator.isValidPropertyValue(number, "12,5 mm"));
			Assert.True(mediator.isValidPropertyValue(number, "12.5"));
			Assert.True(mediator.isValidPropertyValue(IEngineeringProperties.ID_DESCRIPTION, "12,5 mm"));
		}
	}
}
