using UnityEngine;

/// <summary>
/// A tyre of an enemy car: shot, it stops the car and raises OnEnemyCarAccident.
/// </summary>
public class BurstTire : MonoBehaviour
{
    public delegate void EnemyCarAccident();
    public static event EnemyCarAccident OnEnemyCarAccident;

    public SimpleVehicle vehicle;

    public void Burst()
    {
        vehicle.enabled = false;
        if (OnEnemyCarAccident != null) OnEnemyCarAccident();
    }
}
