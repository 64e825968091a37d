// Stand-in for the first-person kit's weapon effects: impact marks and particles are art, and nothing is drawn here.
using UnityEngine;

public class WeaponEffects : MonoBehaviour
{
    public void ImpactEffects(Collider hitCollider, Vector3 hitPoint, bool NpcAttack, bool isMeleeAttack, Vector3 rayNormal)
    {
    }
}
