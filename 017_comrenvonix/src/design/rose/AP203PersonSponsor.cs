/*
 * Converts a Person to and from a person entity. The id, last name and first name are written as
 * strings, and the middle names, prefix titles and suffix titles as optional string lists.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	public sealed class AP203PersonSponsor : ConversionSponsor
	{
		public AP203PersonSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(Person)), "person")
		{
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			AP203PersonSponsor person_ = this;
			Person person = (Person)source;
			entity.putString(person.getID(), "id");
			entity.putString(person.getLastName(), "last_name");
			entity.putString(person.getFirstName(), "first_name");
			// A null list leaves its attribute unset. An empty array is still written as an empty
			// list.
			if (person.getMiddleNames() != null)
			{
				entity.putAggregate(person_.exportStringList(person.getMiddleNames()), "middle_names");
			}

			if (person.getPrefixTitles() != null)
			{
				entity.putAggregate(person_.exportStringList(person.getPrefixTitles()), "prefix_titles");
			}

			if (person.getSuffixTitles() != null)
			{
				entity.putAggregate(person_.exportStringList(person.getSuffixTitles()), "suffix_titles");
			}
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override Object importObject(RoseObject entity)
		{
			AP203PersonSponsor sponsor = this;
			string id = entity.getString("id");
			string lastName = entity.getString("last_name");
			string firstName = entity.getString("first_name");
			return new Person(id, lastName, firstName, sponsor.importStrings(entity, "middle_names"), sponsor.importStrings(entity, "prefix_titles"), sponsor.importStrings(entity, "suffix_titles"));
		}

		/// <summary>
		/// The list is created in the converter's current ROSE design, so that design must be set
		/// before a person is exported.
		/// </summary>
		private RoseAggregate exportStringList(string[] strings)
		{
			RoseDesign design = this.getConverter().getRoseDesign();
			RoseAggregate aggLst = design.newListAggregation("String");
			for (int i = 0; i < strings.Length; ++i)
			{
				aggLst.addString(strings[i]);
			}

			return aggLst;
		}

		private string[] importStrings(RoseObject entity, string listName)
		{
			RoseAggregate aggLst = entity.getAggregate(listName);
			string[] returns;
			// A missing or empty list imports as null. For example, new string[0] is exported as
			// an empty list and comes back as null, not as an empty array.
			if (aggLst == null || aggLst.getCount() == 0)
			{
				returns = null;
			}
			else
			{
				int count = aggLst.getCount();
				string[] strings = new string[count];
				for (int i = 0; i < aggLst.getCount(); ++i)
				{
					strings[i] = aggLst.getString(i);
				}

				returns = strings;
			}
			return returns;
		}
	}
}
