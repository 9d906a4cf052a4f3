/// <summary>
/// Experience: 10 XP a kill, 5 a headshot, and a new XP level every 100 XP.
/// </summary>
public static class STATCONSTANTS
{
	const int XP_PER_KILL = 10;
	const int XP_PER_HEADSHOT = 5;
	const int XP_PER_LEVEL = 100;

	public static void calculateAndSaveXp(int kills, int headshots)
	{
		PreferenceManager.setPlayerXp(PreferenceManager.getPlayerXp() + kills * XP_PER_KILL + headshots * XP_PER_HEADSHOT);
	}

	public static void updateXpLevel()
	{
		PreferenceManager.setXpLevel(1 + PreferenceManager.getPlayerXp() / XP_PER_LEVEL);
	}
}
