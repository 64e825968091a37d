// Stand-in for the first-person kit's NPC damage, as this game changed it: at 0 hit points it raises OnCharacterDied.
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
    public delegate void CharacterDied();
    public static event CharacterDied OnCharacterDied;

    public float hitPoints = 100f;

    public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool isPlayer_, bool isExplosion_)
    {
        if (hitPoints <= 0f) return;
        hitPoints -= damage;
        if (hitPoints > 0f) return;
        if (OnCharacterDied != null) OnCharacterDied();
        Destroy(gameObject);
    }
}
