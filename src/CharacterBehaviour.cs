using UnityEngine;

/// <summary>
/// A character of a level. Enabled when the level starts, it walks to its exit point, if it has one,
/// and runs once alerted; reaching the exit raises OnCharacterEscaped. An alerted enemy sniper starts
/// its laser.
/// </summary>
public class CharacterBehaviour : MonoBehaviour
{
    public delegate void CharacterEscaped(GameObject character);
    public static event CharacterEscaped OnCharacterEscaped;

    public CharacterTypeEnum type;
    public bool HeadshotKill;
    public Transform exitPoint;
    public float walkSpeed = 1f;
    public float runSpeed = 4f;
    public StartFiring sniper;
    [HideInInspector] public bool isExploded;
    [HideInInspector] public bool isAlerted;
    [HideInInspector] public bool isDead;

    public void Alert()
    {
        if (isAlerted || isDead) return;
        isAlerted = true;
        if (sniper) sniper.StartLaser();
    }

    void Update()
    {
        if (isDead || !exitPoint) return;
        transform.position = Vector3.MoveTowards(transform.position, exitPoint.position, (isAlerted ? runSpeed : walkSpeed) * Time.deltaTime);
        if (Vector3.Distance(transform.position, exitPoint.position) < 0.01f)
        {
            enabled = false;
            if (OnCharacterEscaped != null) OnCharacterEscaped(gameObject);
        }
    }
}
