// Stand-in for the Invector character asset: only what the scripts call.
using UnityEngine;

namespace Invector
{
    public class vDamage
    {
        public int damageValue, staminaBlockCost;
        public bool ignoreDefense;
        public Transform sender, receiver;
        public Vector3 hitPosition;

        public vDamage(int value) => damageValue = value;
    }
}

namespace Invector.EventSystems
{
}

namespace Invector.CharacterController
{
    public class v_AIController : MonoBehaviour
    {
        public float distanceToLostTarget;
    }
}

namespace Invector.vCharacterController
{
    public class vThirdPersonController : MonoBehaviour
    {
        public float currentHealth = 100;

        public void TakeDamage(vDamage damage, bool hitReaction)
        {
            currentHealth -= damage.damageValue;
            print(name + " health " + currentHealth);
        }
    }
}
