using UnityEngine;

/// <summary>
/// A level character's health. At 0 hit points the character is dead, exploded if an explosion did
/// it, a sniper's laser goes off, and onDie is raised.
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
        if (onDie != null) onDie(gameObject);
    }
}
