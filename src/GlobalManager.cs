/*
 * Keeps saved game data in PlayerPrefs, along with the upgrade and level tables. Keys are small
 * ints that index RS_KEY_NAME. System options are stored as ints under the bare name, and profile
 * values as floats under the name plus the profile number. Splash calls Init, InitRecordStore,
 * SetProfileIndex(0) and InitGlobalSetting in that order. The table getters need Init to have run
 * first, and the one-argument profile calls use the index set by SetProfileIndex.
 */
using UnityEngine;

public class GlobalManager
{
    // Define save file key
    public const int RS_KEY_VERSION = 0;
    /// <summary>
    /// Each key constant is an index into RS_KEY_NAME, whose 21 names run in the same order from 0
    /// (VERSION) to 20 (GAME_HELPPER).
    /// </summary>
    public const int RS_OPTION_KEY_BUTTON_CONTROL = 1;
    public const int RS_PROFILE_KEY_ENERGY_LV = 2;
    public const int RS_PROFILE_KEY_ACC_ADD_TIME_ALL = 3;
    public const int RS_PROFILE_KEY_ENERGY_REDUCE_DIR = 4;
    public const int RS_PROFILE_KEY_VELOCITY_ADD_START = 5;
    public const int RS_PROFILE_KEY_ACC_ADD_TIME_BIRD = 6;
    public const int RS_PROFILE_KEY_STAR_COLLECTOR = 7;
    public const int RS_PROFILE_KEY_STAR_ADD_SCORE = 8;
    public const int RS_PROFILE_KEY_ENERGY_REDUCE_ALL = 9;
    public const int RS_PROFILE_KEY_WINDMILL_ADD_POWER = 10;
    public const int RS_PROFILE_KEY_RISISRANCE_REDUCE = 11;
    public const int RS_PROFILE_KEY_ENERGY_ADDITION_LV= 12;
    public const int RS_PROFILE_KEY_LEVEL = 13;
    public const int RS_PROFILE_KEY_DISTANCE = 14;
    public const int RS_PROFILE_KEY_SCORE = 15;
    public const int RS_PROFILE_KEY_TIME = 16;
    public const int RS_PROFILE_KEY_MUTE = 17;
    public const int RS_PROFILE_KEY_TEACH_ALL = 18;
    public const int RS_PROFILE_KEY_MENU_HELPPER = 19;
    public const int RS_PROFILE_KEY_GAME_HELPPER = 20;

    /// <summary>
    /// RS_PROFILE_KEY_NUM is the last key ResetProfile clears (18, teach-all), not a count of keys.
    /// RS_PROFILE_NUM is the number of profiles, 0 to 2, that ResetRS clears.
    /// </summary>
    public const int RS_PROFILE_KEY_NUM = 18;
    public const int RS_PROFILE_NUM = 3;

    /* Save data Define END */

    private const int RS_KEY_NUM = 56;

    /// <summary>
    /// Changing RS_VERSION makes InitRecordStore reset every stored value on the next start.
    /// </summary>
    private const int RS_VERSION = 13;

    /// <summary>
    /// Set only by Init. The upgrade and level getters dereference it.
    /// </summary>
    private static GlobalManager myInstance;

    /// <summary>
    /// A flat table read as rows of four levels per upgrade key, starting at key 2. GetUpgradeValue
    /// reads index (key - 2) * 4 + lv.
    /// </summary>
    public float[] UPGRADE_VALUE = {
			1, 2, 3, 4,
			//UPGRADE_TYPE_ENERGY_LV
			0.0f, 0.1f, 0.3f, 0.6f,
			//UPGRADE_TYPE_ACC_ADD_TIME_ALL
			0.0f, 0.2f, 0.45f, 0.6f,
			//UPGRADE_TYPE_ENERGY_REDUCE_DIR
			0.0f, 0.1f ,0.15f, 0.3f,
			//UPGRADE_ADD_VOLICITY_START
			0.0f, 0.1f, 0.15f, 0.3f,
			//UPGRADE_TYPE_ACC_ADD_TIME_BIRD
			0.0f, 0.3f, 0.5f, 1.0f,
			//UPGRADE_TYPE_STAR_COLLECTOR
			0.0f, 5f, 20f, 60.0f,
			//UPGRADE_TYPE_STAR_ADD_SCORE
			0.0f, 0.1f, 0.15f, 0.2f,
			//UPGRADE_TYPE_ENERGY_REDUCE_ALL
			0.0f, 0.1f ,0.3f, 0.6f,
			//UPGRADE_TYPE_WINDMILL_ADD_POWER
			0.0f, 0.1f, 0.15f, 0.2f,
			//UPGRADE_TYPE_RISISRANCE_REDUCE
			0.0f, 0.2f, 0.4f, 1.0f,
    };
    /// <summary>
    /// Same layout as UPGRADE_VALUE. Each entry is the score cost of reaching that level, and every
    /// row starts with 0 for level 0.
    /// </summary>
    public float[] UPGRADE_POINT = {
			//UPGRADE_TYPE_ENERGY_LV
			0f, 500f, 800f, 2000f, 
			//UPGRADE_TYPE_ACC_ADD_TIME_ALL
			0f, 1000f, 3000f, 5000f, 
			//UPGRADE_TYPE_ENERGY_REDUCE_DIR
			0f, 600f, 1000f, 2300f, 
			//UPGRADE_ADD_VOLICITY_START
			0f, 500f, 1000f, 4000f, 
			//UPGRADE_TYPE_ACC_ADD_TIME_BIRD
			0f, 600f, 1000f, 2300f, 
			//UPGRADE_TYPE_STAR_COLLECTOR
			0f, 4000f, 7000f, 12000f, 
			//UPGRADE_TYPE_STAR_ADD_SCORE
			0f, 1000f, 3000f, 4000f, 
			//UPGRADE_TYPE_ENERGY_REDUCE_ALL
			0f, 600f, 1000f, 2300f, 
			//UPGRADE_TYPE_ENERGY_REDUCE_ALL
			0f, 600f, 1000f, 2300f, 
			//UPGRADE_TYPE_WINDMILL_ADD_POWER
			0f, 600f, 1000f, 2300f, 
			//UPGRADE_TYPE_WINDMILL_ADD_POWER
			0f, 600f, 1000f, 2300f 
    };
    /// <summary>
    /// Indexed by level 0 to 2, in step with LEVEL_NAME, whose entries are the scene names PlayBt
    /// loads.
    /// </summary>
    public int[] LEVEL_LENGTH = {
			 2000 ,8000 ,32000
    };
    public string[] LEVEL_NAME = {
        "1Island", "2Desert", "3Snow"        
    };
    public static void Init()
    {
        myInstance = new GlobalManager();
    }

    public static bool IsInit()
    {
        return myInstance != null;
    }

    public static void InitRecordStore()
    {
        // A missing version reads as -1, meaning the store was never written.
        int version = PlayerPrefs.GetInt(RS_KEY_NAME[RS_KEY_VERSION], -1);

        // check the record store is created or not.
        if (version == -1)
        {
            Debug.Log("--- RecordStore is created. ---");
            ResetRS();
        }
        else if (version != RS_VERSION)
        {
            Debug.Log("--- RecordStore version was not matched, and be reset. ---");
            ResetRS();
        }
        else
        {
            Debug.Log("--- RecordStore is actived. ---");
        }
    }

    // RS setting system RS value
    //**********************************************************
    // Get one RS slot with specific key
    public static int GetSysOption(int keyIndex)
    {
        // Returns -1 when the option was never set.
        return PlayerPrefs.GetInt(RS_KEY_NAME[keyIndex], -1);
    }

    // Set one RS slot with specific key
    public static void SetSysOption(int keyIndex, int value)
    {
        PlayerPrefs.SetInt(RS_KEY_NAME[keyIndex], value);
    }

    // Load one profile slot with specific key
    public static float LoadProfile(int keyIndex)
    {
        // Uses the current profileIndex, which is -1 until SetProfileIndex runs, so earlier calls
        // read keys ending in "-1".
        return LoadProfile(keyIndex, profileIndex);
    }

    public static void SaveProfile(int keyIndex, float value)
    {
        SaveProfile(keyIndex, profileIndex, value);
    }

    public static void ResetProfile(int index)
    {
        int i;
        // Clears keys 2 through 18 inclusive for one profile. Keys 19 and 20, the menu and game
        // helper flags, keep their values.
        for (i=RS_PROFILE_KEY_ENERGY_LV; i<=RS_PROFILE_KEY_NUM; i++) {
            SaveProfile (i, index, 0);
		}
    }

    //**********************************************************

    /**********************************************************/
    // PlayerPreference 系統工具
    /**********************************************************/
    // Init record store
    static string[] RS_KEY_NAME = {
        "VERSION", 
        "ACC_CONTROL",
        "ENERGY_LV",
        "ACC_ADD_TIME_ALL",
        "ENERGY_REDUCE_DIR",
        "VELOCITY_ADD_START",
        "ACC_ADD_TIME_BIRD",
        "STAR_COLLECTOR",
        "STAR_ADD_SCORE",
        "ENERGY_REDUCE_ALL",
        "WINDMILL_ADD_POWER",
        "RISISRANCE_REDUCE",
        "ENERGY_ADD_LV",
        "LEVEL",
        "DISTANCE",
        "SCORE",
        "TIME",
        "MUTE",    
        "ALL_TEACH",   
        "MENU_HELPPER",
        "GAME_HELPPER"
    };

    // handle multi-profile
    static int profileIndex = -1;

    /**********************************************************/
    // Static function


    private static void ResetRS()
    {
        // set version
        SetSysOption(RS_KEY_VERSION, RS_VERSION);

        // set other setting value
        SetSysOption(RS_OPTION_KEY_BUTTON_CONTROL, 0);
 

        for (int i = 0; i < RS_PROFILE_NUM; i++)
        {
            ResetProfile(i);
        }
    }

    private static float LoadProfile(int keyIndex, int index)
    {
        // The stored key is the name plus the profile number, so SCORE in profile 0 is "SCORE0".
        // Unset values read as 0.
        return PlayerPrefs.GetFloat(RS_KEY_NAME[keyIndex] + index, 0);
    }

    // 儲存單一profile的設定
    private static void SaveProfile(int keyIndex, int index, float value)
    {
        PlayerPrefs.SetFloat(RS_KEY_NAME[keyIndex] + index, value);

            Debug.Log("Save RS key==" + RS_KEY_NAME[keyIndex] + "  " + index + "  value==" + value);
    }

    // 設定目前profile的號碼
    public static void SetProfileIndex(int index)
    {
        // Affects every later one-argument LoadProfile and SaveProfile call.
        profileIndex = index;
    }

    public static int GetProfileIndex()
    {
        return profileIndex;
    }

    public static float GetUpgradeValue(int index, int lv)
    {
        // Only keys 2 to 12 map into the table (i from 0 to 10); any other key returns -1. For
        // example, key 3 at lv 2 reads index 6, which holds 0.3.
        int i = index - RS_PROFILE_KEY_ENERGY_LV;
        if (i >= 0 && i < RS_PROFILE_KEY_RISISRANCE_REDUCE)
        {
            return myInstance.UPGRADE_VALUE[i * 4 + lv];
        }
        else
        {
            return -1;
        }
    }
    public static float GetUpgradePoint(int index, int lv)
    {
        int i = index - RS_PROFILE_KEY_ENERGY_LV;
		Debug.Log ("GetUpgradePoint params = "+ i+" , " + lv);
        // Same mapping as GetUpgradeValue. For example, key 2 at lv 1 reads UPGRADE_POINT[1],
        // which is 500.
        if (i >= 0 && i < RS_PROFILE_KEY_RISISRANCE_REDUCE)
        {
            return myInstance.UPGRADE_POINT[i * 4 + lv];
        }
        else
        {
            return -1;
        }
    }
    //get level name
    public static string GetLevelName(int index)
    {
        return myInstance.LEVEL_NAME[index];
    }
    public static int GetLevelLength(int index)
    {
        return myInstance.LEVEL_LENGTH[index];
    }
    public static void InitGlobalSetting()
    {
        // A stored 0 means muted, since SoundController.SetMute saves the volume, either 1 or 0.
        float volume = GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_MUTE);
        //load sound profile
        if (volume == 0)
        {
            AudioListener.pause = true;
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.pause = false;
            AudioListener.volume = 1;
        }
		// The billing plugin's music flag then sets both audio fields again, so it alone decides
		// the final audio state.
		if(CmBillingAndroid.Instance.IsMusicEnabled ()){
			AudioListener.pause = false;
            AudioListener.volume = 1;
		}else{
			AudioListener.pause = true;
            AudioListener.volume = 0;
		}
    }
}
