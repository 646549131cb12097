/*
 * Each time this object is enabled, it fills the game-over labels from the static Player state:
 * current score, high score, distance, time rounded to whole seconds, and coins.
 */
using UnityEngine;

public class GameOverUI : MonoBehaviour
{
	public UILabel score_label;

	public UILabel hScore_label;

	public UILabel dis_label;

	public UILabel time_label;

	public UILabel coin_label;

	private void OnEnable()
	{
		this.score_label.text = Player.getCurScore().ToString();
		this.hScore_label.text = Player.getHighScore().ToString();
		this.dis_label.text = Player.distance.ToString();
		this.time_label.text = Mathf.Round(Player.time).ToString();
		this.coin_label.text = Player.coins.ToString();
	}
}
