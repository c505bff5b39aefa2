/*
 * Reacts once, to the first object with targetTag that enters its trigger or collides with it. In
 * door mode it plays the door animation, sets the first two AI controllers' distanceToLostTarget
 * to 20 and reports a finished task to GameManager. In detector mode it starts the repeating fire
 * of a nearby BulletShooter. When isForDetectors is set, Start separately enables the animators in
 * anims one by one.
 */
using Invector;
using Invector.CharacterController;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MechanicsHandler : MonoBehaviour
{
    public bool isDoorHandler;
    public bool isForDetectors;
    public bool isDetectorHandler;
    public Animator doorAnim;
    public string targetTag;
    /// <summary>
    /// Set on the first match, so every later contact does nothing.
    /// </summary>
    bool isUsed;
    public Animator[] anims;
    public v_AIController[] tagChangeObjects;
    // Start is called before the first frame update
    void Start()
    {
        if (isForDetectors)
        {
            StartCoroutine("DetectorsActivators");
        }
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag(targetTag) && !isUsed)
        {
            print(" NAME OF OBJECT IS "+other.gameObject.name);
            isUsed = true;
            // Door mode wins when both flags are set; with neither flag set, the handler is still
            // used up.
            if (isDoorHandler)
            {
                DoorFunctionality();
            }
            else if (isDetectorHandler)
            {
                DetectorFunctionality();
            }
        }
    }


    private void OnCollisionEnter(Collision collision)
    {
        print("Collision with" + collision.gameObject.name);
        if (collision.gameObject.CompareTag(targetTag) && !isUsed)
        {
            isUsed = true;
            if (isDoorHandler)
            {
                DoorFunctionality();
            }
            else if (isDetectorHandler)
            {
                DetectorFunctionality();
            }
        }
    }

    public void DoorFunctionality()
    {
        doorAnim.SetTrigger("Move");
        tagChangeObjects[0].distanceToLostTarget = 20;
        tagChangeObjects[1].distanceToLostTarget = 20;
        GameManager.Instance.TaskComplete();
  }

    public void DetectorFunctionality()
    {
        // The search covers the parent and all its children, so the shooter can sit beside this
        // object.
        transform.parent.GetComponentInChildren<BulletShooter>().CallFireCoroutine();

    }

    IEnumerator DetectorsActivators()
    {
        for (int i = 0; i < anims.Length; i++)
        {
            // The wait comes before each enable, so three animators start at 0.5, 1.0 and 1.5
            // seconds.
            yield return new WaitForSeconds(0.5f);
            anims[i].enabled = true;
        }
    }
}
