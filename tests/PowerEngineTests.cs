/*
 * Checks the static helpers in PowerEngine with fixed inputs: Roman numerals, temperature and
 * length conversions, a square root and sine that write through ref parameters, array inventory
 * slots, and the touch raycast that fills TouchController.hit.
 */
using PowerEngine;
using UnityEngine;
using Xunit;

public class PowerEngineTests
{
	[Fact]
	public void RomanNumeralWritesRepeatsAndSubtractivePairs()
	{
		Assert.Equal("III", PowerEngine.Convert.RomanNumeral(3));
		Assert.Equal("IV", PowerEngine.Convert.RomanNumeral(4));
		// 1994 becomes M + CM + XC + IV.
		Assert.Equal("MCMXCIV", PowerEngine.Convert.RomanNumeral(1994));
		Assert.Equal("MMMCMXCIX", PowerEngine.Convert.RomanNumeral(3999));
		// Zero has no numeral, so the method returns the digit "0".
		Assert.Equal("0", PowerEngine.Convert.RomanNumeral(0));
	}

	[Fact]
	public void DelisleConvertsBothWays()
	{
		// water boils at 0 °De and freezes at 150 °De
		float[] boiling = { 100, 212, 33, 373.15f, 671.67f, 80, 60 };
		float[] freezing = { 0, 32, 0, 273.15f, 491.67f, 0, 7.5f };
		for(int i = 0; i < 7; i++)
		{
			// The delegates are listed in the same order as the two arrays, so index i pairs each
			// conversion with its expected values.
			System.Func<float, float>[] fromDelisle = { Convert.Temperature.DelisleToCelsius, Convert.Temperature.DelisleToFahrenheit, Convert.Temperature.DelisleToNewton,
				Convert.Temperature.DelisleToKelvin, Convert.Temperature.DelisleToRankine, Convert.Temperature.DelisleToReaumur, Convert.Temperature.DelisleToRomer };
			Assert.Equal(boiling[i], fromDelisle[i](0), 3);
			// Each check passes at 3 decimal places. For example, 150 °De gives 100 − 150 × 2/3 =
			// 0 °C.
			Assert.Equal(freezing[i], fromDelisle[i](150), 3);
		}
		Assert.Equal(150, Convert.Temperature.CelsiusToDelisle(0), 3);
		Assert.Equal(212, Convert.Temperature.CelsiusToFahrenheit(100), 3);
		Assert.Equal(100, Convert.Temperature.FahrenheitToCelsius(212), 3);
	}

	[Fact]
	public void LengthConverts()
	{
		Assert.Equal(1.5f, Convert.Length.MillimeterToCentimeter(15));
		Assert.Equal(0.25f, Convert.Length.MillimeterToMeter(250));
		Assert.Equal(2, Convert.Length.CentimeterToMeter(200));
		Assert.Equal(0.5f, Convert.Length.CentimeterToKilometer(50000));
		Assert.Equal(1.5f, Convert.Length.MeterToKilometer(1500));
	}

	[Fact]
	public void SquareRootReachesTheRootAndSinIsOppositeOverHypotenuse()
	{
		float[] values = { 2, 0.25f, 0, 1e6f };
		float[] roots = { 1.4142135f, 0.5f, 0, 1000 };
		for(int i = 0; i < values.Length; i++)
		{
			Assert.Equal(roots[i], Trigonometry.SquareRoot(ref values[i]), 5);
			// SquareRoot also writes the root back through the ref parameter, so the array element
			// itself now holds the root.
			Assert.Equal(roots[i], values[i], 5);
		}
		float opposite = 3, hypotenuse = 5, total = 0;
		Trigonometry.Sin(ref opposite, ref hypotenuse, ref total);
		// total receives opposite / hypotenuse, 3 / 5 = 0.6.
		Assert.Equal(0.6f, total);
	}

	[Fact]
	public void InventoryAddsIntoTheFirstEmptySlotAndRemovesThatItem()
	{
		string[] inventory = { "Axe", null, null };
		// "Sword" goes into index 1, the first null slot. Removing it sets that slot back to null.
		Inventory.AddItem(inventory, "Sword");
		Assert.Equal(new[] { "Axe", "Sword", null }, inventory);
		Inventory.RemoveItem(inventory, "Sword");
		Assert.Equal(new[] { "Axe", null, null }, inventory);
	}

	[Fact]
	public void MultiTouchStoresWhereTheTouchMeetsTheWorldForTouchController()
	{
		// Clearing the objects leaves only this camera and this pitch for the ray to hit.
		Engine.objects.Clear();
		GameObject camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.localPosition = new Vector3(0, 0, -10);
		// An orthographic size of half the screen height makes 1 world unit equal 1 pixel.
		camera.GetComponent<Camera>().orthographicSize = Screen.height / 2f;
		new GameObject("Pitch", typeof(Collider)).transform.localScale = new Vector3(100, 100, 2);
		Input.mousePosition = new Vector3(Screen.width / 2 + 20, Screen.height / 2 + 10, 0);
		PowerEngine.Touch.MultiTouch();
		// A touch 20 px right of centre and 10 px above centre hits at (20, 10). The pitch is 2
		// deep and centred on z 0, so its front face is at z −1.
		Assert.Equal(new Vector3(20, 10, -1), TouchController.hit.point);
		Assert.Equal("Pitch", TouchController.hit.transform.gameObject.name);
	}
}
