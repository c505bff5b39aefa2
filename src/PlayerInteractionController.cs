/*
 * Entering a "Task" trigger marks the task done and removes its minimap item if it has one;
 * entering "Water" ends the game through GameLoose(0).
 */
using UnityEngine;

public class PlayerInteractionController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider collision)
    {
       print(collision.gameObject.name);
        if (collision.gameObject.CompareTag("Task"))
        {
            // After this retag, checks for the "Player" tag, such as the one in BulletMove, no
            // longer match this object.
            gameObject.tag = "OtherTag";
            if (collision.gameObject.GetComponent<bl_MiniMapItem>())
            {
               collision.gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            }
         
            GameManager.Instance.TaskComplete();
        }

        if (collision.gameObject.CompareTag("Water"))
        {
            gameObject.tag = "OtherTag";

            GameManager.Instance.GameLoose(0);
        }
    }
}
