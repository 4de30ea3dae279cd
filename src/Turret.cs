/*
 * Each frame, turns the turret by at most 360 degrees per second toward the point where the mouse
 * ray meets the horizontal plane through it, and spawns a bullet at the gun on left click. Space
 * and Z call DestroyPooled and DestroyAll on the prefab.
 */
using UnityEngine;

public class Turret : MonoBehaviour
{
    public Bullet bulletPrefab;
    public Transform gun;

    private void Update()
    {
        var plane = new Plane(Vector3.up, transform.position);
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        float distance;
        // When the ray misses the plane, the turret neither turns nor fires.
        if (plane.Raycast(ray, out distance))
        {
            var target = Vector3.Normalize(ray.GetPoint(distance) - transform.position);
            var targetRotation = Quaternion.LookRotation(target);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, 360 * Time.deltaTime);

            if (Input.GetMouseButtonDown(0))
            {
                bulletPrefab.Spawn(gun.position, gun.rotation);
            }
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            bulletPrefab.DestroyPooled();
        }

        if (Input.GetKeyDown(KeyCode.Z))
        {
            bulletPrefab.DestroyAll();
        }
    }
}
