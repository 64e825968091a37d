// Stand-in for the first-person kit's weapon, as this game changed it: one shot per trigger press, raycast
// from the main camera, and the game's events for the bullets left, each shot, a first miss and bullet time.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public delegate void BulletsUpdate(int totalBullets, int bulletsLeft);
    public static event BulletsUpdate onBulletsUpdate;
    public delegate void FireOneShot();
    public static event FireOneShot onFireOneShot;
    public delegate void FirstShotMissed();
    public static event FirstShotMissed OnFirstShotMissed;
    // A handler that returns true takes the shot over, and no damage is done here.
    public delegate bool BulletTime(WeaponEffects weaponEffectsComponent, WeaponBehavior weaponBehaviour, RaycastHit hit, GameObject BulletPrefab, float damageAmt, Vector3 directionArg, Vector3 playerPos, Transform myTransform, bool isPlayer, bool isExplosion);
    public static event BulletTime BulletTimeEffect;

    public int bulletsPerClip = 5;
    public int bulletsLeft = 5;
    public float damage = 100f;
    public GameObject weaponMesh;
    public Transform muzzleFlash;
    public GameObject bulletPrefab;
    public InputControl inputControl;
    public WeaponEffects weaponEffects;
    bool triggerHeld;
    bool firstShotFired;

    void Update()
    {
        if (inputControl.firePress && !triggerHeld && bulletsLeft > 0)
        {
            Fire();
        }
        triggerHeld = inputControl.firePress;
    }

    void Fire()
    {
        bulletsLeft--;
        muzzleFlash.gameObject.SetActive(true);
        if (onBulletsUpdate != null) onBulletsUpdate(bulletsPerClip, bulletsLeft);
        if (onFireOneShot != null) onFireOneShot();

        Transform cam = Camera.main.transform;
        RaycastHit hit;
        bool hitTarget = false;
        if (Physics.Raycast(new Ray(cam.position, cam.forward), out hit))
        {
            CharacterDamage npc = hit.collider.GetComponentInParent<CharacterDamage>();
            S3DCharacterDamage character = hit.collider.GetComponentInParent<S3DCharacterDamage>();
            hitTarget = npc || character || hit.collider.GetComponent<BurstTire>() || hit.collider.GetComponentInParent<ExplosiveObject>()
                || hit.collider.GetComponentInParent<Drone>();
            if (BulletTimeEffect == null || !BulletTimeEffect(weaponEffects, this, hit, bulletPrefab, damage, cam.forward, cam.position, transform, true, false))
            {
                weaponEffects.ImpactEffects(hit.collider, hit.point, false, false, hit.normal);
                if (npc)
                {
                    npc.ApplyDamage(damage, cam.forward, cam.position, transform, true, false);
                }
                else if (character)
                {
                    character.hitHeadShot = hit.collider.CompareTag("Head");
                    character.ApplyDamage(damage, cam.forward, cam.position, transform, true, false);
                }
                else if (hit.collider.GetComponent<BurstTire>())
                {
                    hit.collider.GetComponent<BurstTire>().Burst();
                }
                else if (hit.collider.GetComponentInParent<ExplosiveObject>())
                {
                    hit.collider.GetComponentInParent<ExplosiveObject>().Explode();
                }
            }
        }

        if (!firstShotFired)
        {
            firstShotFired = true;
            if (!hitTarget && OnFirstShotMissed != null) OnFirstShotMissed();
        }
    }
}
