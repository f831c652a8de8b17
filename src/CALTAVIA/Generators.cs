using System;
using System.Linq;

namespace CALTAVIA
{
	public class Generators
	{
		public static bool ExportOnlyLuaRelatedCode { get; set; }	// 标记：true: export only lua conf items, false: export all.

		public static ConfExchangeRate ExchangeRate { get; set; }

		public static bool IsPolymorph(Type type)
		{
			return polymorphGenerator.Accept(type);
		}

		/// <summary>
		/// The polymorph writer is checked before the list, so the precise writers never see a type
		/// it accepts.
		/// </summary>
		public static GeneratorBase GetPolymorphGenerator(Type type)
		{
			if (polymorphGenerator.Accept(type))
				return polymorphGenerator;
			return GetPreciseGenerator(type);
		}

		public static GeneratorBase GetPreciseGenerator(Type type)
		{
			foreach (var g in generators)
			{
				if (g.Accept(type))
					return g;
			}

			// Thrown for any field type no writer accepts, which stops generation for the whole
			// class.
			throw new NotImplementedException("no generator for type: " + type.Name);
		}

		public static GeneratorBase GetStaticFieldGenerator()
		{
			return staticGenerator;
		}

		/// <summary>
		/// The first writer whose Accept returns true wins, so order matters. FieldClassGenerator
		/// takes any class and has to stay last.
		/// </summary>
		static readonly GeneratorBase[] generators = new GeneratorBase[] {
			new SDoubleGenerator(),
			new SIntGenerator(),
			new SFloatGenerator(),
			new AtomGenerator(),
			new EnumGenerator(),
			new StringGenerator(),
			new ArrayGenerator(),
			new ListGenerator(),
			new DictionaryGenerator(),
			new ObjectDictionaryGenerator(),
			new HashSetGenerator(),
			new DataTimeGenerator(),
            new TimeSpanGenerator(),
			new FieldClassGenerator(),
		};

		static readonly GeneratorBase staticGenerator = new StaticFieldClassGenerator();
		static readonly GeneratorBase polymorphGenerator = new PolymorphGenerator();

		#region Currency
		public static int ToLocalCurrency(int value)
		{
			// With no rate set, values pass through unchanged. With a rate of 100, 5 becomes 500.
			// A product past int's range throws rather than wrapping.
			if (Generators.ExchangeRate == null) return value;
			return checked(value * Generators.ExchangeRate.rate);
		}
		
		public static long ToLocalCurrency(long value)
		{
			if (Generators.ExchangeRate == null) return value;
			return value * Generators.ExchangeRate.rate;
		}
		
		public static float ToLocalCurrency(float value)
		{
			if (Generators.ExchangeRate == null) return value;
			return value * Generators.ExchangeRate.rate;
		}

		/// <summary>
		/// Text containing "." is converted as a float; otherwise int is tried (converted as long,
		/// so a product past int's range is kept), then long. With a
		/// rate of 2, "1.5" gives "3" and "12" gives "24". Text that parses as none of these
		/// throws, but only while a rate is set.
		/// </summary>
		public static string ToLocalCurrency(string value)
		{
			if (Generators.ExchangeRate == null) return value;
			
			if (value.Contains("."))
			{
				float fValue;
				if (float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fValue))
					return ToLocalCurrency(fValue).ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			else
			{
				int intValue;
				if (int.TryParse(value, out intValue))
					return ToLocalCurrency((long)intValue).ToString();

				long longValue;
				if (long.TryParse(value, out longValue))
					return ToLocalCurrency(longValue).ToString();
			}

			throw new Exception("Invalid currency format: " + value);
		}
		#endregion
	}
}
