/*
 * Declares an empty Info class in the PowerEngine namespace.
 */
namespace PowerEngine {
	public class Info {
	}
}
