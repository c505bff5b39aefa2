/*
 * Damages objects tagged "Player" when the bullet touches them through either a trigger or a
 * physical collision. Both handlers fill the same damage object and pass it to the player's
 * vThirdPersonController.
 */
using Invector;
using Invector.CharacterController;
using Invector.EventSystems;
using Invector.vCharacterController;
using UnityEngine;


public class BulletMove : MonoBehaviour
{
    /// <summary>
    /// Built once with 15 and reused for every hit, so its fields keep the values from the last
    /// hit.
    /// </summary>
    vDamage damage = new vDamage(15);



    void OnTriggerEnter(Collider collision)
    {

        // This is scheduled on any contact, whether or not it is the player, so the bullet stays
        // one second before it is removed.
        Destroy(gameObject, 1f);

        if (collision.gameObject.CompareTag("Player"))
        {

            damage.ignoreDefense = true;
            damage.sender = transform;
            damage.hitPosition = collision.transform.position;

            damage.receiver = collision.gameObject.transform;
            damage.staminaBlockCost = 5;

            collision.gameObject.GetComponent<vThirdPersonController>().TakeDamage(damage, true);
        }
    }



    void OnCollisionEnter(Collision collision)
    {
        Destroy(gameObject, 1f);

        if (collision.gameObject.CompareTag("Player"))
        {
            damage.ignoreDefense = true;
            damage.sender = transform;
            damage.hitPosition = collision.transform.position;

            damage.receiver = collision.gameObject.transform;
            damage.staminaBlockCost = 5;

            collision.gameObject.GetComponent<vThirdPersonController>().TakeDamage(damage, true);
        }
    }

}
