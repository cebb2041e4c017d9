// Example of the PowerEngine modules (001_Engine): dotnet run --project Example -- NUMBER DELISLE VALUE ITEM
using System;
using PowerEngine;

public static class Example
{
	/// <summary>
	/// Needs four arguments in order: number, Delisle temperature, value, item; fewer throw
	/// IndexOutOfRangeException and unparsable numbers a FormatException.
	/// </summary>
	public static void Main(string[] args)
	{
		float delisle = float.Parse(args[1]);
		float value = float.Parse(args[2]);
		Console.WriteLine("RomanNumeral(" + args[0] + ") = " + PowerEngine.Convert.RomanNumeral(int.Parse(args[0])));
		Console.WriteLine("DelisleToCelsius(" + args[1] + ") = " + PowerEngine.Convert.Temperature.DelisleToCelsius(delisle).ToString("0.###"));
		Console.WriteLine("SquareRoot(" + args[2] + ") = " + Trigonometry.SquareRoot(ref value).ToString("0.###"));
		// Three empty slots; string.Join prints null slots as empty text, so an empty inventory
		// shows as "[, , ]".
		string[] inventory = new string[3];
		Inventory.AddItem(inventory, args[3]);
		Console.WriteLine("AddItem(" + args[3] + ") = [" + string.Join(", ", inventory) + "]");
		Inventory.RemoveItem(inventory, args[3]);
		Console.WriteLine("RemoveItem(" + args[3] + ") = [" + string.Join(", ", inventory) + "]");
	}
}
