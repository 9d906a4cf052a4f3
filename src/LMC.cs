/// <summary>
/// Level counters shared by the spawner, the enemies and the results screen.
/// </summary>
public static class LMC
{
	public static int g_enemyUnitsRemaining;
}
