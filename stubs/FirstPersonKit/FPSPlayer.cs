// Stand-in for the first-person kit's player, as this game changed it: hit points, OnHit and death.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public delegate void Hit(float hitPoints);
    public static event Hit OnHit;

    public float hitPoints = 100f;
    public bool invulnerable;
    public GameObject weaponCameraObj;
    public WeaponBehaviourExtention WeaponBehaviourExtentionComponent;
    public PlayerWeapons PlayerWeaponsComponent;
    public GamePlayManager gamePlayManager;

    // Raises OnHit with the hit points left; at 0 the player dies.
    public void ApplyDamage(float damage, Transform attacker, bool isMeleeAttack)
    {
        if (invulnerable) return;
        hitPoints = hitPoints > damage ? hitPoints - damage : 0f;
        if (OnHit != null) OnHit(hitPoints);
        if (hitPoints <= 0f) gamePlayManager.OnPlayerDeath_AK();
    }
}
