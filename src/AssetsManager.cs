public class AssetsManager {
	// Filled by GameConfig.getLocalConfig at indexes 1 to 4.
	public static CarModel[] carData;
}
