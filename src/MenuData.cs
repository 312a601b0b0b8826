/*
 * Static catalog read by the menu: screen and map enums, the chosen map, item counts, and switch
 * tables that turn an item index into display info or a price. Menu calls these on every selection
 * change and every frame's price refresh, and play reads selected_map to pick a scene. Any index
 * outside a table's listed cases falls to that table's default.
 */
using UnityEngine;

public class MenuData
{
    public enum SHOP_PANEL
    {

        /// <summary>
        /// The first four values are the shop tabs that next/prev cycle. OPTION, POWER_UP and
        /// CHOOSE_MAP are full-screen steps, and Menu handles any other value through its default
        /// branches.
        /// </summary>
        MISSILE, GUN, ARMOR, CAR, OPTION, POWER_UP, CHOOSE_MAP, NOT_SELECTED
    };

    public enum MAP
    {

        CHAPTER_1, CHAPTER_2, CHAPTER_3
    }

    public enum POWER_UP
    {

        MISSILE_BOX, HEALTH_POTION, HEAD_START, DOUBLE_REWARD
    }

    /// <summary>
    /// Static, so the choice survives scene loads. It starts as CHAPTER_1, the first member.
    /// </summary>
    public static MAP selected_map;

    public const bool IS_FULL_VERSION = true;


    /// <summary>
    /// Logs, then opens a store page in the system browser with Application.OpenURL. Nothing here
    /// changes the profile's version flag.
    /// </summary>
    public static void buyFullVersion()
    {
        Debug.Log("Buy Full Version");

        Application.OpenURL("http://game-shop.example/d/index.php");

    }

    /// <summary>
    /// These counts match the switch tables below: 9 cars (0–8), 4 armors, 7 missiles and 8 guns.
    /// </summary>
    public const int NUMBER_CAR = 9;
	
	/// <summary>
	/// Starts at 300; Menu.Awake overwrites it with 300 or 900 depending on the profile's
	/// full-version flag.
	/// </summary>
	public static int FUEL_REGEN_DELTA = 5 * 60;
    
    public const int NUMBER_ARMOR = 4;

    public const int NUMBER_MISSILES = 7;

    public const int NUMBER_GUNS = 8;


    /// <summary>
    /// Stats are on the 0–10 scale that Menu divides by 10 for its bars. The default case returns
    /// higher values than index 0 does.
    /// </summary>
    public static GunInfo getGunInfo(int selectedGun)
    {
        switch (selectedGun)
            {
                case 0:
                    return new GunInfo("Mekanika Uirapuru", 1.0f, 2.0f);
                case 1:
                    return new GunInfo("M60", 1.25f, 2.0f);
                case 2:
                    return new GunInfo("M1917 Browning", 1.75f, 3.0f);
                case 3:
                    return new GunInfo("GShG-7.62", 2.25f, 3.25f);
                case 4:
                    return new GunInfo("M1909 Benet-Mercie", 3f, 3.25f);
                case 5:
                    return new GunInfo("MG81", 3.5f, 3.5f);
                case 6:
                    return new GunInfo("M312 gun", 4.2f, 3.75f);
                case 7:
                    return new GunInfo("Dark dragon", 4.4f, 3.75f);
                default:
                    return new GunInfo("Mekanika Uirapuru", 3.0f, 7.0f);
            }

    }

    /// <summary>
    /// Prices rise with the index, from 300 for gun 0 to 19500 for gun 7. Unknown indices cost
    /// 1000.
    /// </summary>
    public static int getGunPrice(int selectedGun)
    {
        switch (selectedGun)
            {
                case 0:
                    return 300;
                case 1:
                    return 650;
                case 2:
                    return 1000;
                case 3:
                    return 2000;
                case 4:
                    return 5000;
                case 5:
                    return 7500;
                case 6:
                    return 12500;
                case 7:
                    return 19500;
                default:
                    return 1000;
            }
    }

    /// <summary>
    /// Out-of-range indices return the same info as index 0.
    /// </summary>
    public static MissileInfo getMissileInfo(int selectedMissile)
    {

        switch (selectedMissile)
        {
            case 0:
                return new MissileInfo("AA-13 Arrow", 1.0f, 2.0f);
            case 1:
                return new MissileInfo("BGM-109 Tomahawk", 1.3f, 3.0f);
            case 2:
                return new MissileInfo("CQM-121 Pave Tiger", 2.0f, 4.0f);
            case 3:
                return new MissileInfo("DF-15", 2.6f, 4.0f);
            case 4:
                return new MissileInfo("Euromissile HOT", 3f, 3.0f);
            case 5:
                return new MissileInfo("FQM-117 RCMAT", 3.4f, 4.0f);
            case 6:
                return new MissileInfo("IRIS-T", 3.8f, 5.0f);
            default:
                return new MissileInfo("AA-13 Arrow", 1.0f, 2.0f);
        }

    }

    /// <summary>
    /// Missile prices are small because each buy adds a single unit. Unknown indices cost 1000.
    /// </summary>
    public static int getMissilePrice(int selectedMissile)
    {
        switch (selectedMissile)
        {
            case 0:
                return 5;
            case 1:
                return 8;
            case 2:
                return 12;
            case 3:
                return 15;
            case 4:
                return 18;
            case 5:
                return 22;
            case 6:
                return 25;

            default:
                return 1000;
        }
    }

    public static ArmorInfo getArmorInfo(int selectedArmor)
    {
        switch (selectedArmor)          
            {
                case 0:
                    return new ArmorInfo("Basic shield", "+10% health point");
                case 1:
                    return new ArmorInfo("Advance shield", "+20% health point");
                case 2:
                    return new ArmorInfo("Chainsaw machine", "+30% health point");
                case 3:
                    return new ArmorInfo("Crush machine", "+40% health point");
                default:
                    return new ArmorInfo("Basic shield", "+10% health point");
            }
    }

    /// <summary>
    /// Unlike the other price tables, unknown armor indices return 0.
    /// </summary>
    public static int getArmorPrice(int selectedArmor)
    {
        switch (selectedArmor)
            {
                case 0:
                    return 1000;
                case 1:
                    return 4000;
                case 2:
                    return 9000;
                case 3:
                    return 15000;
                default:
                    return 0;
            }
    }

    /// <summary>
    /// Cars 6–8 share identical stats, and unknown indices mirror car 0.
    /// </summary>
    public static CarInfo getCarInfo(int selectedCar)
    {
        switch (selectedCar)
        {
            case 0:
                return new CarInfo("Jaguar IV", 3.5f, 2.0f, 2.0f, 0.5f);
            case 1:
                return new CarInfo("Great white shark", 4.0f, 4.0f, 3.0f, 1.0f);
            case 2:
                return new CarInfo("African wild Boar", 4.5f, 3.5f, 4.0f, 1.5f);
            case 3:
                return new CarInfo("Foot eagle white V2", 3.5f, 2.0f, 2.0f, 2.0f);
            case 4:
                return new CarInfo("Ant Heracles", 5.0f, 4.5f, 5.5f, 2.5f);
            case 5:
                return new CarInfo("Goblin machine", 4.5f, 6.0f, 5.0f, 3.0f);
            case 6:
                return new CarInfo("Experiment XXX", 5.0f, 7.0f, 7.5f, 3.5f);
            case 7:
                return new CarInfo("Dark Galaxy", 5.0f, 7.0f, 7.5f, 3.5f);
            case 8:
                return new CarInfo("Destroyer", 5.0f, 7.0f, 7.5f, 3.5f);
            default:
                return new CarInfo("Jaguar IV", 3.5f, 2.0f, 2.0f, 0.5f);
        }
    }

    /// <summary>
    /// There is no case for 0, so car 0 and any unknown index return the default of 1000.
    /// </summary>
    public static int getCarPrice(int selectedCar)
    {
        switch (selectedCar)
        {
            case 1:
                return 700;
            case 2:
                return 2000;
            case 3:
                return 5000;
            case 4:
                return 12000;
            case 5:
                return 18000;
            case 6:
                return 25000;
            case 7:
                return 30000;
            case 8:
                return 40000;
            default:
                return 1000;
        }
    }
}
