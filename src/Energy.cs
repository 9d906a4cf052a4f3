/*
 * Keeps one shared energy value and its tick timestamp, reading them from PlayerPrefs in Load
 * (seeding 100 and the current time on first run) and writing them back in Save.
 */
using UnityEngine;

public class Energy {
    private static Energy INSTANCE;

    //デフォルトコンストラクタを隠ぺい
    private Energy() {
    }


    // ----- Property -----
    public int CurrentEnergy { get; set; }
    public long LastTimeStampTicks { get; set; }

    public static Energy GetInstance() {
        if (INSTANCE == null) {
            INSTANCE = new Energy();
        }
        return INSTANCE;
    }

    public static void Load() {
        if (PlayerPrefs.HasKey("Energy_CurrentEnergy")) {
            GetInstance().CurrentEnergy = PlayerPrefs.GetInt("Energy_CurrentEnergy");
            // Ticks are stored as a decimal string because PlayerPrefs has no long setter.
            GetInstance().LastTimeStampTicks = long.Parse(PlayerPrefs.GetString("Energy_LastTimeStampTicks"));

        } else {
            // On first run the energy starts at 100, and the defaults are written so the keys
            // exist on the next Load.
            GetInstance().CurrentEnergy = 100;
            GetInstance().LastTimeStampTicks = System.DateTime.Now.Ticks;
            PlayerPrefs.SetInt("Energy_CurrentEnergy", 100);
            PlayerPrefs.SetString("Energy_LastTimeStampTicks", System.DateTime.Now.Ticks.ToString());
        }
    }

    public static void Save() {
        PlayerPrefs.SetInt("Energy_CurrentEnergy", GetInstance().CurrentEnergy);
        PlayerPrefs.SetString("Energy_LastTimeStampTicks", GetInstance().LastTimeStampTicks.ToString());
    }

}
