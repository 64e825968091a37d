/*
 * A slow-motion bullet that receives its raycast hit data through SetAttributes, tweens part of
 * the way toward the hit object, and detaches the following camera once it gets within
 * camStopDistance of that object. Physics contacts with colliders tagged Flesh, or trigger
 * contacts tagged Flesh, Head or Drone, funnel into TargetHit. TargetHit marks the bullet as spent
 * and either notifies a Drone or applies damage to the character found above the raycast target.
 * It then plays sounds, unlocks achievements, disables the hit colliders and schedules its own
 * visual parts for destruction. OnDestroy reruns TargetHit on the last touched collider if no hit
 * was registered, so a recorded contact still resolves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using SingleSceneTemplate;

public class Bullet : MonoBehaviour
{
    public Camera cam;
    public GameObject targetEnemy;
    /// <summary>
    /// Set first thing in TargetHit; FixedUpdate and both contact callbacks return early once it is
    /// true, so a hit is processed only once.
    /// </summary>
    bool isDestroyMe=false;
    public float camStopDistance;
    public GameObject bulletMesh;
    public GameObject bulletTailObject;
    /// <summary>
    /// Raycast result supplied by SetAttributes; TargetHit reuses its collider, point and normal
    /// for impact effects, whatever collider is actually touched.
    /// </summary>
    RaycastHit hit;
    [HideInInspector]
    public WeaponEffects weaponEffectsComponent;
    [HideInInspector]
    public float damageAmt;
    [HideInInspector]
    public Vector3 directionArg;
    [HideInInspector]
    public Vector3 playerPos;
    [HideInInspector]
    public Transform myTransform;
    [HideInInspector]
    public bool isPlayer;
    [HideInInspector]
    public bool isExplosion;
    bool isTargetHit=false;
    Collider target;
    float distance;
    /// <summary>
    /// Makes the camera detach at most once per bullet.
    /// </summary>
    bool isCamSeparated = false;

    public event System.Action OnBulletCollision_Event;
    public event System.Action OnBulletDestroy_Event;

    void Start ()
    {
        
        StartCoroutine(EnableBullet());
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so under a low time scale the mesh appears later in real
    /// time.
    /// </summary>
    IEnumerator EnableBullet()
    {
        yield return new WaitForSeconds(0.2f);
        bulletMesh.SetActive(true);
    }

    /// <summary>
    /// Sets the global time scale, which affects every object in the game and not just this bullet.
    /// </summary>
    public void SetTimeScale(float t)
    {
        Time.timeScale= t;
    }

    void FixedUpdate ()
    {
        if (isDestroyMe == false)
        {
            // The look point is the hit point mirrored through the bullet, so the forward axis
            // points away from the hit point.
            if (hit.collider != null)
                transform.LookAt(2 * transform.position - hit.point);


            // targetEnemy must already be assigned, as SetAttributes does, or this line throws on
            // the first physics step.
            distance = Vector3.Distance(this.transform.position, targetEnemy.transform.position);
            if (isCamSeparated == false && distance < camStopDistance)
            {
                Debug.Log(distance);
                Debug.Log(transform.position+" "+transform.localPosition);
                isCamSeparated = true;
                // Stops this object's Animation and unparents the camera at the bullet's current
                // position, leaving it behind as the bullet continues.
                GetComponent<Animation>().Stop();
                cam.transform.parent = null;
                cam.transform.position = transform.position;
            }
        }
    }
    void ActiveTrail()
    {
        if(bulletTailObject) bulletTailObject.SetActive(true);
        SoundManager.PlayFX(SoundManager.FX.SlowMo);
    }
    public GameObject endPart_Particle;
    public GameObject middlePart_Particle;
    /// <summary>
    /// Zero enables the end-part particle; any other value enables the middle-part particle.
    /// </summary>
    void DropBulletPart(int no)
    {
        if(no == 0) endPart_Particle.SetActive(true);
        else middlePart_Particle.SetActive(true);
    }

    CharacterDamage targetCharacter_npc;
    S3DCharacterDamage targetCharacter;
    GameObject head;
    GameObject body;

    /// <summary>
    /// Requires hit_.collider to be non-null, since targetEnemy is taken from it. The tween covers
    /// distance minus distance/1.1, about 9% of the gap, over 3 seconds. For a distance of 11 that
    /// is 11 − 10 = 1 unit.
    /// </summary>
    public void SetAttributes(WeaponEffects weaponEffectsComponent_, RaycastHit hit_, float damageAmt_, Vector3 directionArg_, Vector3 playerPos_,
                              Transform myTransform_, bool isPlayer_, bool isExplosion_)
    {
        weaponEffectsComponent = weaponEffectsComponent_;
        hit = hit_;
        damageAmt = damageAmt_;
        directionArg = directionArg_;
        playerPos = playerPos_;
        myTransform = myTransform_;
        isPlayer = isPlayer_;
        isExplosion = isExplosion_;
        targetEnemy = hit.collider.gameObject;

        Vector3 dir = targetEnemy.transform.position - transform.position;
        dir = dir/dir.magnitude;
        float distance = Vector3.Distance(targetEnemy.transform.position, transform.position);
        Vector3 target = transform.position + dir*(distance- distance/1.1f);

        iTween.MoveTo(transform.gameObject, iTween.Hash("position", target, "delay", 0, "time", 3, "easetype", iTween.EaseType.linear));
    }

    void TravelTowardsEnemy()
    {
        // Starts after a 2.5 s delay and reaches the exact hit point 1 s later.
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", hit.point, "delay", 2.5f, "time", 1, "easetype", iTween.EaseType.linear));
    }

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Bullet => OnCollisionEnter ()");
        // Recorded before the early return so OnDestroy can still resolve the most recent contact.
        target = collision.collider;
        if (isDestroyMe == true) return;

        // Physics collisions count only Flesh, whereas triggers also accept Head and Drone.
        if (collision.collider.transform.tag == "Flesh")
            TargetHit(collision.collider);
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Bullet => OnTriggerEnter ()");
        target = other;
        if (isDestroyMe == true) return;
        
        if(other.transform.tag == "Flesh" || other.transform.tag == "Head" || other.transform.tag =="Drone")
            TargetHit(other);
    }

    public void TargetHit(Collider collider)
    {
        Debug.Log("Bullet => TargetHit () "+ collider.name);
        isTargetHit = true;
        isDestroyMe = true;

        // Making the body kinematic halts physics-driven motion at the impact point.
        transform.GetComponent<Rigidbody>().isKinematic = true;
        bulletMesh.SetActive(false);
        if(bulletTailObject!= null) bulletTailObject.SetActive(false);

        // The Drone branch takes precedence; in that case no damage is applied, and no sound,
        // achievement or collision event fires here.
        if(collider.gameObject.GetComponent<Drone>())
        {
            collider.gameObject.GetComponent<Drone>().AfterSlowMotionBulletHit();
        }
        else if (targetEnemy)
        {
            // GetComponentInParent also checks targetEnemy itself. Damage goes to the raycast
            // target's character, not necessarily to the collider passed in.
            if (targetEnemy.transform.GetComponentInParent<CharacterDamage>())         // when target is enemy
            {
                targetCharacter_npc = targetEnemy.transform.GetComponentInParent<CharacterDamage>();
                targetCharacter_npc.ApplyDamage(damageAmt, directionArg, playerPos, myTransform,
                                            isPlayer_: isPlayer,
                                            isExplosion_: isExplosion);
            }
            else if (targetEnemy.transform.GetComponentInParent<S3DCharacterDamage>())        //when target is player
            {
                targetCharacter = targetEnemy.transform.GetComponentInParent<S3DCharacterDamage>();
                // On a head hit, the body is the first CapsuleCollider found from the head's
                // parent upward. On a body hit, the head is the first CapsuleCollider under the
                // body's first child, which requires at least one child.
                if (targetEnemy.CompareTag("Head")) // when head is hit
                {
                    targetCharacter.hitHeadShot = true;
                    head = targetEnemy;
                    if (targetEnemy.transform.parent.GetComponentInParent<CapsuleCollider>()) body = targetEnemy.transform.parent.GetComponentInParent<CapsuleCollider>().gameObject;
                }
                else
                {
                    if (targetEnemy.transform.GetChild(0).GetComponentInChildren<CapsuleCollider>()) head = targetEnemy.transform.GetChild(0).GetComponentInChildren<CapsuleCollider>().gameObject;
                    body = targetEnemy;
                }
                targetCharacter.ApplyDamage(damageAmt, directionArg, playerPos, myTransform,
                                            isPlayer_: isPlayer,
                                            isExplosion_: isExplosion);
            }

            //Headshot or bodyshot sound
            if (targetEnemy.CompareTag("Head"))
            {
                SoundManager.PlayFX(SoundManager.FX.HeadShot);
                // Unlocks only while the stored flag is still 0; this method never writes that
                // flag.
                if (PlayerPrefs.GetInt(Constants.firstHeadshot, 0) == 0)
                {
                    PELDERIXAdSdkHelper.UnlockAchievement(Constants.GetAchievementID(Constants.AchievementID.FirstHeadShot));
                }
            }
            else
            {
                SoundManager.PlayFX(SoundManager.FX.BodyShot);
            }

            //First kill achievement
            if (PlayerPrefs.GetInt(Constants.firstKill, 0) == 0)
            {
                PELDERIXAdSdkHelper.UnlockAchievement(Constants.GetAchievementID(Constants.AchievementID.FirstKill));
            }

            if (head)
            {
                // Moving the head and body to layer 0 and disabling their capsules keeps later
                // raycasts and bullets from hitting the same parts again.
                head.layer = 0;
                head.GetComponent<CapsuleCollider>().enabled = false;
            }
            if (body)
            {
                body.layer = 0;
                body.GetComponent<CapsuleCollider>().enabled = false;
            }

            // Subscribers are notified before the impact effects are spawned at the original
            // raycast point and normal.
            if (OnBulletCollision_Event != null) OnBulletCollision_Event();
            weaponEffectsComponent.ImpactEffects(hit.collider, hit.point, false, false, hit.normal);
        }

        if (transform.GetComponent<MeshRenderer>())
            transform.GetComponent<MeshRenderer>().enabled = false;
        // GetComponentsInChildren also returns a MeshRenderer on this object itself, so in that
        // case the bullet's own object is destroyed after 3 seconds as well.
        MeshRenderer[] particles = transform.GetComponentsInChildren<MeshRenderer>();

        for (int i = 0; i < particles.Length; i++)
        {
            Destroy(particles[i].gameObject, 3f);
        }
    }

    void OnDestroy()
    {
        Debug.Log("Bullet Destroyed " + isTargetHit);
        // Covers a bullet destroyed before any accepted hit; target holds the last collider
        // touched, even one with a non-matching tag.
        if (isTargetHit == false && target)
        {
            TargetHit(target);
        }
        
        if (OnBulletDestroy_Event != null) OnBulletDestroy_Event();
    }

}
