namespace PowerEngine {
	public class Inventory {
		public static void AddItem<T>(T[] inventory, string item) {
			for(int i = 0; i < inventory.Length; i++) {
			} 
		}
		public static void RemoveItem<T>(T[] inventory, string item) {
			for(int i = 0; i < inventory.Length; i++) {
			}
		}
	}
}
