/*
 * Converts integers to Roman numerals, and converts lengths and temperatures between units, all
 * through static methods that keep no shared state. RomanNumeral takes the largest value that fits
 * from a descending table, again and again. The Length methods divide by powers of ten. Each
 * Temperature method applies one fixed formula, a scale factor plus an offset, and each of the
 * eight scales has a direct method to each of the other seven.
 */
using System;

namespace PowerEngine {
	public class Convert {
		/// <summary>
		/// Returns "0" for zero or negative input. Otherwise it builds the numeral greedily: 1994
		/// gives M (994 left), then CM (94), XC (4) and IV, so the result is "MCMXCIV". There is no
		/// upper limit, so 4000 gives "MMMM".
		/// </summary>
		public static string RomanNumeral(int number) {
			string result = "0";
			// values and numerals are parallel arrays, so index i must match in both. Values must
			// stay descending, with the subtractive pairs between their neighbours; without 900,
			// the input 900 would come out as DCCCC.
			int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
			string[] numerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
			// Only a positive input clears the "0". For other inputs the loop below adds nothing,
			// because number is below every table value.
			if(number > 0)
				result = "";
			for(int i = 0; i < values.Length; i++) {
				// Repeats the current symbol while it still fits, so 3 becomes "III". number only
				// shrinks, so each inner loop ends.
				while(number >= values[i]) {
					result += numerals[i];
					number -= values[i];
				}
			}
			return result;
		}

		/// <summary>
		/// Each method divides by the power of ten between the two units, and only
		/// smaller-to-larger directions exist. For example, MillimeterToMeter(2500) returns 2.5.
		/// </summary>
		public static class Length {
			public static float MillimeterToCentimeter(float millimeters) {
				return millimeters/10;
			}
			public static float MillimeterToMeter(float millimeters) {
				return millimeters/1000;
			}
			public static float CentimeterToMeter(float centimeters) {
				return centimeters/100;
			}
			public static float CentimeterToKilometer(float centimeters) {
				return centimeters/100000;
			}
			public static float MeterToKilometer(float meters) {
				return meters/1000;
			}
		}

		// http://en.wikipedia.org/wiki/Conversion_of_units#Temperature
		public static class Temperature {
			/// <summary>
			/// The (float) casts make the ratio a floating-point division; with plain integers, 9 /
			/// 5 would be 1. For example, 100 C gives 100 * 1.8 + 32 = 212.
			/// </summary>
			public static float CelsiusToFahrenheit(float celsius) {
				return (celsius * ((float)9 / (float)5)) + 32;
			}
			public static float CelsiusToNewton(float celsius) {
				return celsius * ((float)33 / (float)100);
			}
			/// <summary>
			/// 273.15 and 459.67 are the gaps between the zero of an absolute scale and the zero of
			/// Celsius or Fahrenheit, so 0 C gives 273.15 K.
			/// </summary>
			public static float CelsiusToKelvin(float celsius) {
				return celsius + 273.15f;
			}
			public static float CelsiusToRankine(float celsius) {
				return (celsius + 273.15f) * ((float)9 / (float)5);
			}
			/// <summary>
			/// Delisle counts down from boiling, so the input is subtracted from 100. 100 C maps to
			/// 0 and 0 C maps to 150.
			/// </summary>
			public static float CelsiusToDelisle(float celsius) {
				return (100f - celsius) * ((float)3 / (float)2);
			}
			public static float CelsiusToReaumur(float celsius) {
				return celsius * ((float)4 / (float)5);
			}
			/// <summary>
			/// Romer puts freezing at 7.5, so 0 C gives 7.5 and 100 C gives 60.
			/// </summary>
			public static float CelsiusToRomer(float celsius) {
				return (celsius * ((float)21 / (float)40) + 7.5f);
			}
			
			public static float FahrenheitToCelsius(float fahrenheit) {
				return (fahrenheit - 32) * ((float)5 / (float)9);
			}
			public static float FahrenheitToNewton(float fahrenheit) {
				return (fahrenheit - 32) * ((float)11 / (float)60);
			}
			public static float FahrenheitToKelvin(float fahrenheit) {
				return (fahrenheit + 459.67f) * ((float)5 / (float)9);
			}
			public static float FahrenheitToRankine(float fahrenheit) {
				return fahrenheit + 459.67f;
			}
			public static float FahrenheitToDelisle(float fahrenheit) {
				return (212f - fahrenheit) * ((float)5 / (float)6);
			}
			public static float FahrenheitToReaumur(float fahrenheit) {
				return (fahrenheit - 32) * ((float)4 / (float)9);
			}
			public static float FahrenheitToRomer(float fahrenheit) {
				return ((fahrenheit - 32) * ((float)7 / (float)24) + 7.5f);
			}
			
			public static float NewtonToCelsius(float newton) {
				return newton * ((float)100 / (float)33);
			}
			public static float NewtonToFahrenheit(float newton) {
				return newton * ((float)60 / (float)11) + 32;
			}
			public static float NewtonToKelvin(float newton) {
				return newton * ((float)100 / (float)33) + 273.15f;
			}
			public static float NewtonToRankine(float newton) {
				// 491.67 is 459.67 + 32, the freezing point on the Rankine scale. For example,
				// Newton 33 gives 33 * 60/11 + 491.67 = 671.67.
				return newton * ((float)60 / (float)11) + 491.67f;
			}
			public static float NewtonToDelisle(float newton) {
				return (33 - newton) * ((float)50 / (float)11);
			}
			public static float NewtonToReaumur(float newton) {
				return newton * ((float)80 / (float)33);
			}
			public static float NewtonToRomer(float newton) {
				return newton * ((float)35 / (float)22) + 7.5f;
			}
			
			public static float KelvinToCelsius(float kelvin) {
				return kelvin - 273.15f;
			}
			public static float KelvinToFahrenheit(float kelvin) {
				return kelvin * ((float)9 / (float)5) - 459.67f;
			}
			public static float KelvinToNewton(float kelvin) {
				return (kelvin - 273.15f) * ((float)33 / (float)100);
			}
			public static float KelvinToRankine(float kelvin) {
				return kelvin * ((float)9 / (float)5);
			}
			public static float KelvinToDelisle(float kelvin) {
				return (373.15f - kelvin) * ((float)3 / (float)2);
			}
			public static float KelvinToReaumur(float kelvin) {
				return (kelvin - 273.15f) * ((float)4 / (float)5);
			}
			public static float KelvinToRomer(float kelvin) {
				return ((kelvin - 273.15f) * ((float)21 / (float)40) + 7.5f);
			}
			
			public static float RankineToCelsius(float rankine) {
				return (rankine - 491.67f) * ((float)5 / (float)9);
			}
			public static float RankineToFahrenheit(float rankine) {
				return rankine - 459.67f;
			}
			public static float RankineToNewton(float rankine) {
				return (rankine - 491.67f) * ((float)11 / (float)60);
			}
			public static float RankineToKelvin(float rankine) {
				return rankine * ((float)5 / (float)9);
			}
			public static float RankineToDelisle(float rankine) {
				return (671.67f - rankine) * ((float)5 / (float)6);
			}
			public static float RankineToReaumur(float rankine) {
				return ((rankine - 491.67f) * ((float)4 / (float)9));
			}
			public static float RankineToRomer(float rankine) {
				return (rankine - 491.67f) * ((float)7 / (float)24) + 7.5f;
			}
			
			/// <summary>
			/// Scales the Delisle value and subtracts it from the boiling point, so 150 gives 100 -
			/// 100 = 0.
			/// </summary>
			public static float DelisleToCelsius(float delisle) {
				return 100 - delisle * ((float)2 / (float)3);
			}
			public static float DelisleToFahrenheit(float delisle) {
				return 212 - delisle * ((float)6 / (float)5);
			}
			public static float DelisleToNewton(float delisle) {
				return 33 - delisle * ((float)11 / (float)50);
			}
			public static float DelisleToKelvin(float delisle) {
				return 373.15f - delisle * ((float)2 / (float)3);
			}
			public static float DelisleToRankine(float delisle) {
				return 671.67f - delisle * ((float)6 / (float)5);
			}
			public static float DelisleToReaumur(float delisle) {
				return 80 - delisle * ((float)8 / (float)15);
			}
			public static float DelisleToRomer(float delisle) {
				return 60 - delisle * ((float)7 / (float)20);
			}
			
			public static float ReaumurToCelsius(float reaumur) {
				return reaumur * ((float)5 / (float)4);
			}
			public static float ReaumurToFahrenheit(float reaumur) {
				return reaumur * ((float)9 / (float)4) + 32;
			}
			public static float ReaumurToNewton(float reaumur) {
				return reaumur * ((float)33 / (float)80);
			}
			public static float ReaumurToKelvin(float reaumur) {
				return reaumur * ((float)5 / (float)4) + 273.15f;
			}
			public static float ReaumurToRankine(float reaumur) {
				return (reaumur * ((float)9 / (float)4)) + 491.67f;
			}
			public static float ReaumurToDelisle(float reaumur) {
				return (80 - reaumur) * ((float)15 / (float)8);
			}
			public static float ReaumurToRomer(float reaumur) {
				return (reaumur * ((float)21 / (float)32) + 7.5f);
			}
			
			/// <summary>
			/// Removes the 7.5 freezing offset first, then scales, so 60 gives 52.5 * 40/21 = 100.
			/// </summary>
			public static float RomerToCelsius(float romer) {
				return (romer - 7.5f) * ((float)40 / (float)21);
			}
			public static float RomerToFahrenheit(float romer) {
				return (romer - 7.5f) * ((float)24 / (float)7) + 32;
			}
			public static float RomerToNewton(float romer) {
				return (romer - 7.5f) * ((float)22 / (float)35);
			}
			public static float RomerToKelvin(float romer) {
				return (romer - 7.5f) * ((float)40 / (float)21) + 273.15f;
			}
			public static float RomerToRankine(float romer) {
				return (romer - 7.5f) * ((float)24 / (float)7) + 491.67f;
			}
			public static float RomerToDelisle(float romer) {
				return (60 - romer) * ((float)20 / (float)7);
			}
			public static float RomerToReaumur(float romer) {
				return (romer - 7.5f) * ((float)32 / (float)21);
			}
		}
	}
}
