using UnityEngine;
using SingleSceneTemplate;
/**
 * A Wrapper class for playerPref for the game
 */
public class PlayerPrefManager
{

    //This is info about each weapon saved in playerPref
    // index  PRODUCT_ID
    //0  PURCHASE_ID_WEAPON_PISTOL_UPGRADE_TO_LIGHT_SABER
    //1  PURCHASE_ID_WEAPON_SHORT_GUN_UPGRADE_TO_ROCKET_LUNCHER
    //2  PURCHASE_ID_WEAPON_SHORT_SNIPER_UPGRADE_TO_SNIPER
    //3  nothing yet
    //4  nothing yet
    //5  nothing yet

    public static int getUpdateIndexOfWeapon(int weaponIndex)
    {
        // The key is the constant with the weapon index appended, e.g. index 2 gives the constant
        // followed by "2". Returns 0 when nothing was stored.
        return PlayerPrefs.GetInt(Constants.KEY_UPGRADE_INDEX_WEAPON + weaponIndex, 0);
    }

    public static void saveUpdateIndexOfWeapon(int weaponIndex)
    {
        // Only ever stores 1, marking the weapon upgraded; nothing here saves PlayerPrefs to disk.
        PlayerPrefs.SetInt(Constants.KEY_UPGRADE_INDEX_WEAPON + weaponIndex, 1);
    }

}
