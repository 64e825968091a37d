// Stand-in for the first-person kit's NPC brain: LaserScopeCSharp only holds a field of this type.
using UnityEngine;

public class AI : MonoBehaviour
{
}
