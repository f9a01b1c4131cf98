/*
 * Keeps the game's persistent state in Unity PlayerPrefs and moves it between the saved keys, flat
 * per-class fields on this component and the hero Actor components. There are two paths.
 * SetAllInfo and SaveAllInfo load and save every hero in heroActors plus the quest flags on qa.
 * UpdateStats, SetActorStats and SaveStats work on one class at a time, chosen by playerClass and
 * staged through the flat fields. The tavern health bonus from TavernHealth is added to health on
 * every path into an actor and subtracted again on save, so the stored health stays the base
 * value. Awake must run first, because it sets up the window manager and that bonus.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveLoad : MonoBehaviour {
    /// <summary>
    /// level through skill mirror the stats of the class picked by playerClass; UpdateStats fills
    /// them and SaveStats writes them back, with health stored without the tavern bonus.
    /// </summary>
    public int   level;
    public int   attack;
    public int   health;
    public int   maxHealth;
    public int   magic;
    public int   maxMagic;
    public int   points;
    public int   exp;
    public int   skill;
    /// <summary>
    /// The values from here to gameActive are the shared, class-independent saved values;
    /// gameActive gates writes of them in both SaveAllInfo and SaveStats.
    /// </summary>
    public int   goldStorage;
    /// <summary>
    /// Only 0 to 3 select a hero in the per-class branches; any other value makes SetActorStats,
    /// UpdateStats and SaveStats skip their class work.
    /// </summary>
    public int   playerClass;
    public int   campaign;
    public int   totalLevels;
    public int   upDeco;
    public int   upMage;
    public int   upSmith;
    public int   upScout;
    public int   upTavern;
    /// <summary>
    /// When false, SaveAllInfo, and so the save on quit, writes nothing, and SaveStats skips the
    /// shared values.
    /// </summary>
    public bool  gameActive;

    [Space, Header ("Build")]
    public GameObject main;
    public int   orientation;

    /// <summary>
    /// Fetched from main in Awake; LocalMessage depends on it, so it must be set before the first
    /// message.
    /// </summary>
    WindowManager manager;

    [Space, Header ("Actors")]
    public Actor[] heroActors;

    /// <summary>
    /// ka, aa, ja and na are the actors that SetActorStats fills for playerClass 0, 1, 2 and 3
    /// respectively.
    /// </summary>
    public Actor    ka;
    public Actor    aa;
    public Actor    ja;
    public Actor    na;
    /// <summary>
    /// Holds questArray, the bool flags saved as keys "q0", "q1", and so on.
    /// </summary>
    public Actor    qa;

    [HideInInspector]
    public int      weapon0;
    [HideInInspector]
    public int      weapon1;
    [HideInInspector]
    public int      weapon2;
    [HideInInspector]
    public int      weapon3;

    /// <summary>
    /// Extra health added on top of the saved health values; it is set only by TavernHealth.
    /// </summary>
    int             tavernHealth;
    public int      necroSkull;

    public int      totalKills;
    public int      totalDeaths;
    public int      totalGold;

    public int      stepsTaken;
    public int      dungeonsEntered;
    public int      villageFound;
    public int      forgeWeapon;

    public int      upSkill;
    public int      legendary;
    public int      maxSkill;
    //***** game callbacks *****

    void Awake() {
        // Keeps the device screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Starts at 5, outside 0 to 3, so the per-class methods do nothing until playerClass is
        // loaded from "Class".
        playerClass     = 5;
        // Must come before LocalMessage below, which opens its window through manager.
        manager = main.GetComponent<WindowManager>();
        // Sets tavernHealth before any load or save adds or subtracts it.
        TavernHealth(); // just to setup some things
        LocalMessage("Welcome!");
    }

    void Update () {
        
    }

    public void TavernHealth() {
        // Reads the saved "UpTavern" key rather than the upTavern field; a missing key gives 0.
        int   upkeep           = PlayerPrefs.GetInt("UpTavern");
        // Maps tier 1 to 4 onto a bonus of 5, 10, 15 or 20; any other value, including 0, negative
        // or above 4, gives 0.
        tavernHealth           = (upkeep == 1 ? 5 : upkeep == 2 ? 10 : upkeep == 3 ? 15 : upkeep == 4 ? 20 : 0);
    }

    /// <summary>
    /// Copies the flat fields onto the actor for the current class, adding the tavern bonus to
    /// health; skill, weapon and active are not touched.
    /// </summary>
    public void SetActorStats() {
        if (playerClass == 0) {
            ka.level               = level;
            // The attack range spans the two values below the stored attack, for example attack 6
            // gives (4, 6).
            ka.attackRange         = new Vector2(attack-2, attack);
            // The flat fields hold base health, so the bonus is added here; with health 10 and
            // tier 2 the actor gets 15.
            ka.health              = health + tavernHealth;
            ka.maxHealth           = maxHealth + tavernHealth;
            ka.magic               = magic;
            ka.maxMagic            = maxMagic;
            ka.exp                 = exp;
            ka.points              = points;
        }   else if (playerClass == 1) {
            aa.level               = level;
            aa.attackRange         = new Vector2(attack-2, attack);
            aa.health              = health + tavernHealth;
            aa.maxHealth           = maxHealth + tavernHealth;
            aa.magic               = magic;
            aa.maxMagic            = maxMagic;
            aa.exp                 = exp;
            aa.points              = points;
        }    else if (playerClass == 2) {
            ja.level               = level;
            ja.attackRange         = new Vector2(attack-2, attack);
            ja.health              = health + tavernHealth;
            ja.maxHealth           = maxHealth + tavernHealth;
            ja.magic               = magic;
            ja.maxMagic            = maxMagic;
            ja.exp                 = exp;
            ja.points              = points;
        }   else if (playerClass == 3) {
            na.level               = level;
            na.attackRange         = new Vector2(attack-2, attack);
            na.health              = health + tavernHealth;
            na.maxHealth           = maxHealth + tavernHealth;
            na.magic               = magic;
            na.maxMagic            = maxMagic;
            na.exp                 = exp;
            na.points              = points;
        }
    }    

    /// <summary>
    /// Puts the four hero actors back to fixed starting values in memory only; PlayerPrefs and qa
    /// are left alone.
    /// </summary>
    public void ResetActorStats() {
        // ka alone starts at level 1; aa, ja and na start at level 0.
        ka.level               = 1;
        ka.attackRange         = new Vector2(2, 4);
        ka.health              = 10;
        ka.maxHealth           = 10;
        ka.magic               = 1;
        ka.maxMagic            = 1;
        ka.exp                 = 0;
        ka.points              = 1;
        ka.skill               = 0;
        ka.weapon              = 0;
        ka.active              = 0;

        aa.level               = 0;
        aa.attackRange         = new Vector2(4, 6);
        aa.health              = 7;
        aa.maxHealth           = 7;
        aa.magic               = 5;
        aa.maxMagic            = 5;
        aa.exp                 = 0;
        aa.points              = 1;
        aa.skill               = 0;
        aa.weapon              = 0;
        aa.active              = 0;

        ja.level               = 0;
        ja.attackRange         = new Vector2(1, 3);
        ja.health              = 10;
        ja.maxHealth           = 10;
        ja.magic               = 8;
        ja.maxMagic            = 8;
        ja.exp                 = 0;
        ja.points              = 1;
        ja.skill               = 0;
        ja.weapon              = 0;
        ja.active              = 0;

        na.level               = 0;
        na.attackRange         = new Vector2(2, 4);
        na.health              = 8;
        na.maxHealth           = 8;
        na.magic               = 3;
        na.maxMagic            = 3;
        na.exp                 = 0;
        na.points              = 1;
        na.skill               = 0;
        na.weapon              = 0;
        na.active              = 0;        
    }

    /// <summary>
    /// Loads every saved value into the fields and the hero actors, then restores the quest flags.
    /// Missing keys read as 0.
    /// </summary>
    public void SetAllInfo() {            
        goldStorage             = PlayerPrefs.GetInt("Gold");        
        playerClass             = PlayerPrefs.GetInt("Class");
        campaign                = PlayerPrefs.GetInt("Campaign");
        // necroSkull is loaded and saved only by SetAllInfo and SaveAllInfo; UpdateStats and
        // SaveStats do not touch it.
        necroSkull              = PlayerPrefs.GetInt("NecroSkull");
        
        upDeco                  = PlayerPrefs.GetInt("UpDeco");
        upMage                  = PlayerPrefs.GetInt("UpMage");
        upSmith                 = PlayerPrefs.GetInt("UpSmith");
        upScout                 = PlayerPrefs.GetInt("UpScout");
        upTavern                = PlayerPrefs.GetInt("UpTavern");

        weapon0                 = PlayerPrefs.GetInt("Weapon0");
        weapon1                 = PlayerPrefs.GetInt("Weapon1");
        weapon2                 = PlayerPrefs.GetInt("Weapon2");
        weapon3                 = PlayerPrefs.GetInt("Weapon3");
        
        totalDeaths             = PlayerPrefs.GetInt("TotalDeaths");
        totalKills              = PlayerPrefs.GetInt("TotalKills");
        totalGold               = PlayerPrefs.GetInt("TotalGold");

        stepsTaken              = PlayerPrefs.GetInt("Steps");
        dungeonsEntered         = PlayerPrefs.GetInt("Dungeons");
        villageFound            = PlayerPrefs.GetInt("Village");
        forgeWeapon             = PlayerPrefs.GetInt("ForgeWeapon");

        upSkill                 = PlayerPrefs.GetInt("UpSkill");
        legendary               = PlayerPrefs.GetInt("Legendary");
        maxSkill                = PlayerPrefs.GetInt("MaxSkill");
        
        // Health here uses the tavernHealth from the last TavernHealth call, which reads
        // "UpTavern" itself rather than the upTavern value loaded just above.
        for (int i = 0; i < heroActors.Length; i++) {
            heroActors[i].level      = PlayerPrefs.GetInt("Level"+i);            
            // Only the upper attack value is stored; the lower end is rebuilt as attack minus 2,
            // so an unsaved hero gets (-2, 0).
            heroActors[i].attackRange = new Vector2(PlayerPrefs.GetInt("Attack"+i)-2, PlayerPrefs.GetInt("Attack"+i));
            // The saved base plus the current bonus; for example 8 saved with tier 1 gives 13.
            heroActors[i].health     = PlayerPrefs.GetInt("Health"+i)+tavernHealth;
            heroActors[i].maxHealth  = PlayerPrefs.GetInt("MaxHealth"+i)+tavernHealth;
            heroActors[i].magic      = PlayerPrefs.GetInt("Magic"+i);
            heroActors[i].maxMagic   = PlayerPrefs.GetInt("MaxMagic"+i);
            heroActors[i].points     = PlayerPrefs.GetInt("Points"+i);
            heroActors[i].exp        = PlayerPrefs.GetInt("Exp"+i);
            heroActors[i].skill      = PlayerPrefs.GetInt("Skill"+i);
            heroActors[i].weapon     = PlayerPrefs.GetInt("Weapon"+i);
            // active is stored under the "Continue" key.
            heroActors[i].active     = PlayerPrefs.GetInt("Continue"+i);
        }

        // Runs after the hero loop, so it sees the actors already loaded.
        LoadQuestActor();
    }

    /// <summary>
    /// Writes everything SetAllInfo reads, in the same key scheme, but only while gameActive is
    /// true.
    /// </summary>
    public void SaveAllInfo() {
        if (gameActive) {
            PlayerPrefs.SetInt("Gold", goldStorage);
            PlayerPrefs.SetInt("Class", playerClass);
            PlayerPrefs.SetInt("Campaign", campaign);
            PlayerPrefs.SetInt("NecroSkull", necroSkull);
            PlayerPrefs.SetInt("UpDeco", upDeco);
            PlayerPrefs.SetInt("UpMage", upMage);
            PlayerPrefs.SetInt("UpSmith", upSmith);
            PlayerPrefs.SetInt("UpTavern", upTavern);
            PlayerPrefs.SetInt("UpScout", upScout);
            PlayerPrefs.SetInt("TotalDeaths", totalDeaths);
            PlayerPrefs.SetInt("TotalKills", totalKills);
            PlayerPrefs.SetInt("TotalGold", totalGold);
            PlayerPrefs.SetInt("Steps", stepsTaken);
            PlayerPrefs.SetInt("Dungeons", dungeonsEntered);
            PlayerPrefs.SetInt("Village", villageFound);
            PlayerPrefs.SetInt("ForgeWeapon", forgeWeapon);
            PlayerPrefs.SetInt("UpSkill", upSkill);
            PlayerPrefs.SetInt("Legendary", legendary);
            PlayerPrefs.SetInt("MaxSkill", maxSkill);

            for (int i = 0; i < heroActors.Length; i++) {
                PlayerPrefs.SetInt("Level"+i, heroActors[i].level);
                // Only attackRange.y is saved, so a lower bound that is not y minus 2 is lost on
                // the next load.
                PlayerPrefs.SetInt("Attack"+i, (int)heroActors[i].attackRange.y);
                // Removes the bonus added on load, so the stored value stays the base; an actor at
                // 15 with bonus 5 saves 10. This assumes tavernHealth has not changed since the
                // load.
                PlayerPrefs.SetInt("Health"+i, (heroActors[i].health - tavernHealth));
                PlayerPrefs.SetInt("MaxHealth"+i, heroActors[i].maxHealth - tavernHealth);
                PlayerPrefs.SetInt("Magic"+i, heroActors[i].magic);
                PlayerPrefs.SetInt("MaxMagic"+i, heroActors[i].maxMagic);
                PlayerPrefs.SetInt("Points"+i, heroActors[i].points);
                PlayerPrefs.SetInt("Exp"+i, heroActors[i].exp);
                PlayerPrefs.SetInt("Skill"+i, heroActors[i].skill);
                PlayerPrefs.SetInt("Weapon"+i, heroActors[i].weapon);
                PlayerPrefs.SetInt("Continue"+i, heroActors[i].active);
            }

            // The quest flags are saved only inside the gameActive check, together with the rest.
            SaveQuestActor();
        }
    }

    /// <summary>
    /// Stores each quest flag as 1 for true and 0 for false, under "q" followed by its index.
    /// </summary>
    void SaveQuestActor() {
        for (int i = 0; i < qa.questArray.Length; i++) {
            if (qa.questArray[i]) {
                PlayerPrefs.SetInt("q"+i, 1);
            }   else    {
                PlayerPrefs.SetInt("q"+i, 0);
            }
        }
    }

    /// <summary>
    /// Restores each quest flag by index; only a stored 1 gives true, so a missing key or any other
    /// value gives false.
    /// </summary>
    void LoadQuestActor() {
        // The number of flags read comes from the current questArray length, not from the number
        // saved.
        for (int i = 0; i < qa.questArray.Length; i++) {
            if (PlayerPrefs.GetInt("q"+i) == 1) {
                qa.questArray[i] = true;
            }   else    {
                qa.questArray[i] = false;
            }
        }
    }

    /// <summary>
    /// The save on quit still goes through the gameActive check in SaveAllInfo.
    /// </summary>
    void OnApplicationQuit() {        
        SaveAllInfo();
    }

    /// <summary>
    /// Loads the shared values and the current class's base stats into the flat fields without the
    /// tavern bonus; SetActorStats adds the bonus when it copies them to an actor.
    /// </summary>
    public void UpdateStats() {            
        goldStorage            = PlayerPrefs.GetInt("Gold");        
        playerClass            = PlayerPrefs.GetInt("Class");
        campaign               = PlayerPrefs.GetInt("Campaign");
        
        upDeco                 = PlayerPrefs.GetInt("UpDeco");
        upMage                 = PlayerPrefs.GetInt("UpMage");
        upSmith                = PlayerPrefs.GetInt("UpSmith");
        upScout                = PlayerPrefs.GetInt("UpScout");
        upTavern               = PlayerPrefs.GetInt("UpTavern");

        weapon0                = PlayerPrefs.GetInt("Weapon0");
        weapon1                = PlayerPrefs.GetInt("Weapon1");
        weapon2                = PlayerPrefs.GetInt("Weapon2");
        weapon3                = PlayerPrefs.GetInt("Weapon3");
        
        // playerClass was just reloaded from "Class", so the branch follows the saved class; a
        // value outside 0 to 3 leaves the stat fields as they were.
        if (playerClass        == 0) {
            level              = PlayerPrefs.GetInt("Level0");
            attack             = PlayerPrefs.GetInt("Attack0");
            health             = PlayerPrefs.GetInt("Health0");
            maxHealth          = PlayerPrefs.GetInt("MaxHealth0");
            magic              = PlayerPrefs.GetInt("Magic0");
            maxMagic           = PlayerPrefs.GetInt("MaxMagic0");
            points             = PlayerPrefs.GetInt("Points0");
            exp                = PlayerPrefs.GetInt("Exp0");
            skill              = PlayerPrefs.GetInt("Skill0");
        }   else if (playerClass   == 1) {
            level              = PlayerPrefs.GetInt("Level1");
            attack             = PlayerPrefs.GetInt("Attack1");
            health             = PlayerPrefs.GetInt("Health1");
            maxHealth          = PlayerPrefs.GetInt("MaxHealth1");
            magic              = PlayerPrefs.GetInt("Magic1");
            maxMagic           = PlayerPrefs.GetInt("MaxMagic1");
            points             = PlayerPrefs.GetInt("Points1");
            exp                = PlayerPrefs.GetInt("Exp1");
            skill              = PlayerPrefs.GetInt("Skill1");            
        }   else if (playerClass   == 2) {
            level              = PlayerPrefs.GetInt("Level2");
            attack             = PlayerPrefs.GetInt("Attack2");
            health             = PlayerPrefs.GetInt("Health2");
            maxHealth          = PlayerPrefs.GetInt("MaxHealth2");
            magic              = PlayerPrefs.GetInt("Magic2");
            maxMagic           = PlayerPrefs.GetInt("MaxMagic2");
            points             = PlayerPrefs.GetInt("Points2");
            exp                = PlayerPrefs.GetInt("Exp2");
            skill              = PlayerPrefs.GetInt("Skill2");            
        }   else if (playerClass   == 3) {
            level              = PlayerPrefs.GetInt("Level3");
            attack             = PlayerPrefs.GetInt("Attack3");
            health             = PlayerPrefs.GetInt("Health3");
            maxHealth          = PlayerPrefs.GetInt("MaxHealth3");
            magic              = PlayerPrefs.GetInt("Magic3");
            maxMagic           = PlayerPrefs.GetInt("MaxMagic3");
            points             = PlayerPrefs.GetInt("Points3");
            exp                = PlayerPrefs.GetInt("Exp3");
            skill              = PlayerPrefs.GetInt("Skill3");

        }

        // Sums the four saved levels no matter which class is active; missing keys count as 0.
        totalLevels            = PlayerPrefs.GetInt("Level0") + PlayerPrefs.GetInt("Level1") + PlayerPrefs.GetInt("Level2") + PlayerPrefs.GetInt("Level3");
    }
    /// <summary>
    /// Writes the flat fields back under the current class's keys. The gameActive check covers only
    /// the shared values, so the per-class stats are written even when it is false.
    /// </summary>
    public void SaveStats() {
        if (gameActive) {
            PlayerPrefs.SetInt("Gold", goldStorage);
            PlayerPrefs.SetInt("Class", playerClass);
            PlayerPrefs.SetInt("Campaign", campaign);
            PlayerPrefs.SetInt("UpDeco", upDeco);
            PlayerPrefs.SetInt("UpMage", upMage);
            PlayerPrefs.SetInt("UpSmith", upSmith);
            PlayerPrefs.SetInt("UpTavern", upTavern);
            PlayerPrefs.SetInt("UpScout", upScout);
        }
        if (playerClass == 0) {
            PlayerPrefs.SetInt("Level0", level);
            PlayerPrefs.SetInt("Attack0", attack);
            PlayerPrefs.SetInt("Health0", health);
            PlayerPrefs.SetInt("MaxHealth0", maxHealth);
            PlayerPrefs.SetInt("Magic0", magic);
            PlayerPrefs.SetInt("MaxMagic0", maxMagic);
            PlayerPrefs.SetInt("Points0", points);
            PlayerPrefs.SetInt("Exp0", exp);
            // Each class branch also saves its own weaponN field to the matching "WeaponN" key.
            PlayerPrefs.SetInt("Weapon0", weapon0);
            PlayerPrefs.SetInt("Skill0", skill);
        }   else if (playerClass == 1) {
            PlayerPrefs.SetInt("Level1", level);
            PlayerPrefs.SetInt("Attack1", attack);
            PlayerPrefs.SetInt("Health1", health);
            PlayerPrefs.SetInt("MaxHealth1", maxHealth);
            PlayerPrefs.SetInt("Magic1", magic);
            PlayerPrefs.SetInt("MaxMagic1", maxMagic);
            PlayerPrefs.SetInt("Points1", points);
            PlayerPrefs.SetInt("Exp1", exp);
            PlayerPrefs.SetInt("Weapon1", weapon1);
            PlayerPrefs.SetInt("Skill1", skill);
        }   else if (playerClass == 2) {
            PlayerPrefs.SetInt("Level2", level);
            PlayerPrefs.SetInt("Attack2", attack);
            PlayerPrefs.SetInt("Health2", health);
            PlayerPrefs.SetInt("MaxHealth2", maxHealth);
            PlayerPrefs.SetInt("Magic2", magic);
            PlayerPrefs.SetInt("MaxMagic2", maxMagic);
            PlayerPrefs.SetInt("Points2", points);
            PlayerPrefs.SetInt("Exp2", exp);
            PlayerPrefs.SetInt("Weapon2", weapon2);
            PlayerPrefs.SetInt("Skill2", skill);
        }   else if (playerClass == 3) {
            PlayerPrefs.SetInt("Level3", level);
            PlayerPrefs.SetInt("Attack3", attack);
            PlayerPrefs.SetInt("Health3", health);
            PlayerPrefs.SetInt("MaxHealth3", maxHealth);
            PlayerPrefs.SetInt("Magic3", magic);
            PlayerPrefs.SetInt("MaxMagic3", maxMagic);
            PlayerPrefs.SetInt("Points3", points);
            PlayerPrefs.SetInt("Exp3", exp);
            PlayerPrefs.SetInt("Weapon3", weapon3);
            PlayerPrefs.SetInt("Skill3", skill);
        }  
    }
    /// <summary>
    /// Writes the starting stats for the class given by choice straight to PlayerPrefs; it does not
    /// change the flat fields or the actors, and a choice outside 0 to 3 writes nothing.
    /// </summary>
    public void SetNewStats(int choice) {
        // playerClass is refreshed from "Class" here, but the branches below follow choice rather
        // than playerClass.
        playerClass = PlayerPrefs.GetInt("Class");
        if (choice == 0) {
            // Skill and weapon keys are left as they were; UpdateStats reads a missing "Skill" key
            // as 0.
            PlayerPrefs.SetInt("Level0",    1);
            PlayerPrefs.SetInt("Attack0",   4);
            PlayerPrefs.SetInt("Health0",   8);
            PlayerPrefs.SetInt("MaxHealth0",8);
            PlayerPrefs.SetInt("Magic0",    1);
            PlayerPrefs.SetInt("MaxMagic0", 1);
            PlayerPrefs.SetInt("Points0",   1);
            PlayerPrefs.SetInt("Exp0",      0);
        }   else if (choice == 1) {
            PlayerPrefs.SetInt("Level1",    1);
            PlayerPrefs.SetInt("Attack1",   5);
            PlayerPrefs.SetInt("Health1",   5);
            PlayerPrefs.SetInt("MaxHealth1",5);
            PlayerPrefs.SetInt("Magic1",    2);
            PlayerPrefs.SetInt("MaxMagic1", 2);
            PlayerPrefs.SetInt("Points1",   1);
            PlayerPrefs.SetInt("Exp1",      0);
        }   else if (choice == 2) {
            PlayerPrefs.SetInt("Level2",    1);
            PlayerPrefs.SetInt("Attack2",   3);
            PlayerPrefs.SetInt("Health2",   4);
            PlayerPrefs.SetInt("MaxHealth2",4);
            PlayerPrefs.SetInt("Magic2",    4);
            PlayerPrefs.SetInt("MaxMagic2", 4);
            PlayerPrefs.SetInt("Points2",   1);
            PlayerPrefs.SetInt("Exp2",      0);
        }   else if (choice == 3) {
            PlayerPrefs.SetInt("Level3",    1);
            PlayerPrefs.SetInt("Attack3",   4);
            PlayerPrefs.SetInt("Health3",   6);
            PlayerPrefs.SetInt("MaxHealth3",6);
            PlayerPrefs.SetInt("Magic3",    2);
            PlayerPrefs.SetInt("MaxMagic3", 2);
            PlayerPrefs.SetInt("Points3",   1);
            PlayerPrefs.SetInt("Exp3",      0);
        }
    }    

    /// <summary>
    /// Sets any negative hero health to 0; health that is already 0 or more is left unchanged.
    /// </summary>
    public void PlayerDeath() {
        for (int i = 0; i < heroActors.Length; i++) {
            if (heroActors[i].health < 0) {
                heroActors[i].health = 0;
            }
        }
    }

    /// <summary>
    /// Opens the text display window through manager and puts the message into it.
    /// </summary>
    public void LocalMessage(string message) {
        // The as cast gives null if the opened window is not a DisplayWindow.
        DisplayWindow window = manager.Open((int)Windows.DisplayText, false) as DisplayWindow;
        window.text = message;
    }

}
