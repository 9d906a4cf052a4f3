using UnityEngine;

/// <summary>
/// The bar with the player's coins, cash and XP level, kept current each frame.
/// </summary>
public class TopBarScript : MonoBehaviour
{
	public TextMesh coinsText;
	public TextMesh cashText;
	public TextMesh xpLevelText;

	void Update()
	{
		updateBars();
	}

	public void updateBars()
	{
		coinsText.text = PreferenceManager.getPlayerCoins().ToString();
		cashText.text = PreferenceManager.getPlayerCash().ToString();
		xpLevelText.text = PreferenceManager.getXpLevel().ToString();
	}
}
