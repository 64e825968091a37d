using UnityEngine;

/// <summary>
/// Something that blows up when shot: it kills the characters and destroys the vehicles within its
/// radius. A drone's own explosive raises OnDroneDestroyed; any other raises OnDestroyAllVehicles when
/// it took vehicles with it.
/// </summary>
public class ExplosiveObject : MonoBehaviour
{
    public delegate void DestroyAllVehicles();
    public static event DestroyAllVehicles OnDestroyAllVehicles;

    public delegate void DroneDestroyed();
    public static event DroneDestroyed OnDroneDestroyed;

    public float radius = 8f;
    public float damage = 500f;

    public void Explode()
    {
        bool vehiclesDestroyed = false;
        foreach (Collider hitCollider in Physics.OverlapSphere(transform.position, radius))
        {
            S3DCharacterDamage character = hitCollider.GetComponentInParent<S3DCharacterDamage>();
            if (character) character.ApplyDamage(damage, Vector3.zero, transform.position, transform, false, true);
            SimpleVehicle vehicle = hitCollider.GetComponentInParent<SimpleVehicle>();
            if (vehicle)
            {
                Destroy(vehicle.gameObject);
                vehiclesDestroyed = true;
            }
        }
        Destroy(gameObject);

        if (GetComponent<Drone>())
        {
            if (OnDroneDestroyed != null) OnDroneDestroyed();
        }
        else if (vehiclesDestroyed && OnDestroyAllVehicles != null)
        {
            OnDestroyAllVehicles();
        }
    }
}
