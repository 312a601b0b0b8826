/*
 * Holds the shop's choices and the run flags as static fields, kept across scene loads because
 * nothing here resets them. GameController casts car to an int to index its cars array, so the
 * enum order must match the order of the cars.
 */
using UnityEngine;

/// <summary>
/// What the shop hands to the play scene; enum values are the shop indices.
/// </summary>
public class GameData
{
	public enum CarType
	{
		JAGUAR_IV, GREAT_WHITE_SHARK, AFRICAN_WILD_BOAR, FOOT_EAGLE_WHITE_V2, ANT_HERACLES, GOBLIN_MACHINE, EXPERIMENT_XXX, DARK_GALAXY, DESTROYER
	}

	public enum ArmorType
	{
		BASIC_SHIELD, ADVANCE_SHIELD, CHAINSAW_MACHINE, CRUSH_MACHINE
	}

	public enum GunType
	{
		MEKANIKA_UIRAPURU, M60, M1917_BROWNING, GSHG_7_62, M1909_BENET_MERCIE, MG81, M312, DARK_DRAGON
	}

	public enum MissileType
	{
		AA_13_ARROW, BGM_109_TOMAHAWK, CQM_121_PAVE_TIGER, DF_15, EUROMISSILE_HOT, FQM_117_RCMAT, IRIS_T
	}

	/// <summary>
	/// Until something sets it, the field holds the default 0, which is JAGUAR_IV.
	/// </summary>
	public static CarType car;
	public static ArmorType armor;
	public static GunType gun;
	public static MissileType missile;
	public static bool isDoubleReward;
	public static bool isHeadStartEnable;
	public static bool isNightMode;
}
