/*
 * Holds unlock flags as static ints, where 1 means unlocked, and copies some of them to and from
 * PlayerPrefs. Reset restores the defaults, with the teeth and bone doors unlocked.
 */
using UnityEngine;

public class IAPList : MonoBehaviour 
{
	public static int isTeethDoorUnlocked = 1;
	public static int isBoneDoorUnlocked = 1;
	public static int isFluDoorUnlocked = 0;
	public static int isEarDoorUnlocked = 0;
	public static int isStomachDoorUnlocked = 0;
	public static int isPainDoorUnlocked = 0;
	public static int isRobotUnlocked = 0;

	public static void Reset()
	{
		isTeethDoorUnlocked = 1;
		isBoneDoorUnlocked = 1;
		isFluDoorUnlocked = 0;
		isEarDoorUnlocked = 0;
		isStomachDoorUnlocked = 0;
		isPainDoorUnlocked = 0;
		isRobotUnlocked = 0;
	}
	
	public static void LoadIAPs()
	{
		// The current values are the fallbacks, so a key that was never saved keeps whatever Reset
		// or earlier code set. The teeth and bone flags are neither loaded nor saved.
		isFluDoorUnlocked = PlayerPrefs.GetInt("Flu Door",isFluDoorUnlocked);
		isEarDoorUnlocked = PlayerPrefs.GetInt("Ear Door",isEarDoorUnlocked);
		isStomachDoorUnlocked = PlayerPrefs.GetInt("Stomach Door",isStomachDoorUnlocked);
		isPainDoorUnlocked = PlayerPrefs.GetInt("Pain Door",isPainDoorUnlocked);
		isRobotUnlocked =  PlayerPrefs.GetInt("Robot",isRobotUnlocked);
	}
	
	
	public static void SaveIAPs()
	{
		PlayerPrefs.SetInt("Flu Door" , isFluDoorUnlocked );
		PlayerPrefs.SetInt("Ear Door" , isEarDoorUnlocked );
		PlayerPrefs.SetInt("Stomach Door" , isStomachDoorUnlocked );
		PlayerPrefs.SetInt("Pain Door" , isPainDoorUnlocked );
		PlayerPrefs.SetInt("Robot" , isRobotUnlocked );
	}
}
