/// <summary>
/// One car's settings, as strings the way GameConfig reads them from preferences and Player parses
/// them. A struct, so unlockCar copies it out of AssetsManager.carData and stores it back.
/// </summary>
public struct CarModel {
	public string carName;
	public string life;
	public string aSpeed;
	public string maxSpeed;
	public string control;
	public string price;
	public bool unLock;
}
