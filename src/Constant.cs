/*
 * Shared static values: the player tag, game-state codes compared against Player.gameState, speed
 * figures, and language path prefixes, with English as the default.
 */
using UnityEngine;

public class Constant {
	public static string Player = "Player";
	
	public static int State_Pause = 0;
	public static int State_Normal = 1;
	public static int State_Gameover = 2;
	public static int State_Ready = 3;
	
	public static int MaxSpeed = 250;
	public static int PLAYR_SPEED = 150;

	public static string ENGLISH = "en/";
	public static string CHINESE = "zh/";

	public static string CUR_LANGUAGE = ENGLISH;
}
