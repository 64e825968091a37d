// Stand-in for the first-person kit's weapon extension: the scope overlay that GamePlayManager hides.
using UnityEngine;

public class WeaponBehaviourExtention : MonoBehaviour
{
    public GameObject zoomScopeImage;
}
