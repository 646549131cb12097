public class CarShower {
	// 1-based; the first car is unlocked from the start.
	public static int selecetIndex = 1;
}
