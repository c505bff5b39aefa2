/*
 * Spawns gravity-free bullet rigidbodies and pushes each one with an impulse along this object's
 * forward axis, then destroys it after lifeTime seconds. Fire shoots one bullet from spawnPoint,
 * and runs on a timer when isAutoShot is set. DetectorFire shoots one bullet from every shoot
 * point and is started by CallFireCoroutine.
 */
using UnityEngine;

public class BulletShooter : MonoBehaviour
{
    public bool isAutoShot;
    public bool isEnemyCope;
    public float BulletSpeed = 1000;
    public Rigidbody bulletRb;
    public Transform spawnPoint;

    public Vector3 fwd;
    public float lifeTime;

    public bool isOnDetecter;
    public Transform[] shootPoints;
    public AudioClip bulletSound;


    private void Start()
    {
        if (isAutoShot)
        {
            // The first shot comes after 10 seconds, then one every 3 seconds.
            InvokeRepeating("Fire", 10f, 3f);
        }

    }
    public void Fire()
    {
        fwd = transform.TransformDirection(Vector3.forward);
        Rigidbody newBullet = Instantiate(bulletRb, spawnPoint.position, spawnPoint.rotation);
        newBullet.useGravity = false;
        // The direction comes from this object's forward, not from the spawn point's rotation, so
        // with BulletSpeed 1000 the impulse is 1000 along that axis.
        newBullet.AddForce(fwd * BulletSpeed, ForceMode.Impulse);

        if (isEnemyCope)
        {
            GetComponent<AudioSource>().PlayOneShot(bulletSound);
        }
        Destroy(newBullet.gameObject, lifeTime);
    }

    public void DetectorFire()
    {
        for (int i = 0; i < shootPoints.Length; i++)
        {
            fwd = transform.TransformDirection(Vector3.forward);
            Rigidbody newBullet = Instantiate(bulletRb, shootPoints[i].position, shootPoints[i].rotation);
            newBullet.useGravity = false;
            newBullet.AddForce(fwd * BulletSpeed, ForceMode.Impulse);
            Destroy(newBullet.gameObject, lifeTime);
        }

    }

    public void CallFireCoroutine()
    {
        // Fires at once and then every second; nothing here cancels it, and each call adds another
        // schedule.
        InvokeRepeating("DetectorFire", 0f, 1f);
    }
}
