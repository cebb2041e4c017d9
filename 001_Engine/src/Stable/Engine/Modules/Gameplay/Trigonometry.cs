namespace PowerEngine {
	public class Trigonometry {
		/*
			Square Root
		*/
		public static float SquareRoot(ref float value) {
			// This is Newton's iteration. For 9, r goes 1, 5, 3.4, 3.02, 3.0001, 3.
			float c = value;
			float r = 1f;
			float last = r;
			for(int i = 0; i < 2 || r < last && r * r > c; i++) {	// from the first step on, r comes down to the root: go on while it does
				last = r;
				r = 0.5f * (r + c / r);
			}

			// Through ref, the caller's value is replaced by the root as well as returned.
			return value = r;
		}

		/*
			Sin: opposite (y) / hypotenuse
			
			opposite is the y axis on the triangle

			Use opposite and hypotenuse if your going to calculate the y axis.
		*/
		public static float Sin(ref float opposite, ref float hypotenuse, ref float total) {
			// Also writes the ratio into total. A zero hypotenuse gives infinity or NaN rather
			// than an exception.
			return total = opposite / hypotenuse;
		}
		/*
			Cos: adjacent (x) / hypotenuse
			
			adjacent is the x axis on the triangle
			
			Use adjacent and hypotenuse if your going to calculate the x axis.
		*/
		public static float Cos(ref float adjacent, ref float hypotenuse) {
			float total = adjacent / hypotenuse;
			return total;
		}
		/*
			Tan: opposite (y) / adjacent (x)
			
			Use oppsite and adjacent if your going to calculate the y and x axis.
		*/
		public static float Tan(ref float opposite, ref float adjacent) {
			float total = opposite / adjacent;
			return total;
		}
	}
}
