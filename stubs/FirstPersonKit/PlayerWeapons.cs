// Stand-in for the first-person kit's weapon list: firstWeapon (1 to 4) picks the weapon carried.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
    public int firstWeapon = 1;
    public GameObject[] weaponOrder;
    [HideInInspector] public WeaponBehavior CurrentWeaponBehaviorComponent;

    void Start()
    {
        for (int i = 0; i < weaponOrder.Length; i++)
            weaponOrder[i].SetActive(i == firstWeapon - 1);
        CurrentWeaponBehaviorComponent = weaponOrder[firstWeapon - 1].GetComponent<WeaponBehavior>();
    }
}
