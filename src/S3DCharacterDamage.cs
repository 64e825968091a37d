using UnityEngine;

/// <summary>
/// A level character's health. At 0 hit points the character is dead, exploded if an explosion did
/// it, a sniper's laser goes off, its colliders take no more hits, and onDie is raised.
/// </summary>
public class S3DCharacterDamage : MonoBehaviour
{
    public delegate void Die(GameObject character);
    public static event Die onDie;

    public float hitPoints = 100f;
    [HideInInspector] public bool hitHeadShot;

    public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool isPlayer_, bool isExplosion_)
    {
        if (hitPoints <= 0f) return;
        hitPoints -= damage;
        if (hitPoints > 0f) return;

        CharacterBehaviour character = GetComponent<CharacterBehaviour>();
        character.isDead = true;
        character.isExploded = isExplosion_;
        if (character.sniper) character.sniper.TurnOffLaser();
        // Disabled colliders on Default layer 0 stop further hits from registering on the body.
        foreach (CapsuleCollider part in GetComponentsInChildren<CapsuleCollider>())
        {
            part.gameObject.layer = 0;
            part.enabled = false;
        }
        if (onDie != null) onDie(gameObject);
    }
}
