/*
 * Stores a string in the first null slot of an array, or resets the first slot equal to it; a full
 * array drops the string.
 */
namespace PowerEngine {
	public class Inventory {
		public static void AddItem<T>(T[] inventory, string item) {
			for(int i = 0; i < inventory.Length; i++) {
				if(inventory[i] == null) {
					inventory[i] = (T)(object)item;
					break;
				}
			} 
		}
		public static void RemoveItem<T>(T[] inventory, string item) {
			for(int i = 0; i < inventory.Length; i++) {
				if(item.Equals(inventory[i])) {
					inventory[i] = default(T);
					break;
				}
			}
		}
	}
}
