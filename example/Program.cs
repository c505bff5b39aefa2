// The example level, played through as Unity would host it.
using System.Linq;
using Invector.CharacterController;
using Invector.vCharacterController;
using UnityEngine;

public class Level
{
    /// <summary>
    /// Field initializers run before the constructor, so every object below exists when the
    /// constructor wires it; each comes from Make and carries a tag equal to its name.
    /// </summary>
    public GameManager manager = Make<GameManager>("GameManager");
    public Collider player = Make<Collider>("Player"), task = Make<Collider>("Task"), water = Make<Collider>("Water");
    public Rigidbody bullet = Make<Rigidbody>("Bullet");
    public BulletShooter turret = Make<BulletShooter>("Turret"), guns = Make<BulletShooter>("Guns");
    public MechanicsHandler door = Make<MechanicsHandler>("Door"), detector = Make<MechanicsHandler>("Detector"), lamps = Make<MechanicsHandler>("Lamps");
    public vThirdPersonController character;

    public Level()
    {
        character = player.gameObject.AddComponent<vThirdPersonController>();
        player.gameObject.AddComponent<PlayerInteractionController>();
        // With either side a trigger, Contact delivers OnTriggerEnter with the other Collider
        // instead of OnCollisionEnter.
        task.isTrigger = water.isTrigger = true;
        task.gameObject.AddComponent<bl_MiniMapItem>();
        // Contact reads a Collider from both sides, so the bullet, door and detector each get one;
        // without it GetComponent returns null and Contact throws.
        bullet.gameObject.AddComponent<Collider>();
        bullet.gameObject.AddComponent<BulletMove>();
        (turret.isAutoShot, turret.isEnemyCope, turret.bulletRb, turret.lifeTime) = (true, true, bullet, 2.5f);
        (turret.spawnPoint, turret.bulletSound) = (turret.transform, new AudioClip { name = "shot" });
        turret.gameObject.AddComponent<AudioSource>();
        door.gameObject.AddComponent<Collider>();
        (door.isDoorHandler, door.targetTag, door.doorAnim) = (true, "Player", door.gameObject.AddComponent<Animator>());
        door.tagChangeObjects = new[] { Make<v_AIController>("Guard"), Make<v_AIController>("Guard") };
        detector.gameObject.AddComponent<Collider>().isTrigger = true;
        (detector.isDetectorHandler, detector.targetTag, detector.transform.parent) = (true, "Player", guns.transform);
        (guns.bulletRb, guns.lifeTime, guns.shootPoints) = (bullet, 5, new[] { guns.transform, detector.transform });
        // The guns stay at the origin, so the two shoot points sit at x 0 and x 2.
        detector.transform.position = new(2, 0, 0);
        (lamps.isForDetectors, lamps.anims) = (true, new[] { Make<Animator>("Lamp"), Make<Animator>("Lamp") });
        lamps.anims[0].enabled = lamps.anims[1].enabled = false;
    }

    /// <summary>
    /// Counts shots as every Rigidbody still in the scene's component lists other than the template
    /// bullet.
    /// </summary>
    public Rigidbody[] Shots() => Object.FindObjectsOfType<Rigidbody>().Where(r => r != bullet).ToArray();

    static T Make<T>(string name) where T : Component, new() => new GameObject(name) { tag = name }.AddComponent<T>();

    // What Unity's physics sends when two colliders meet.
    public static void Contact(Component a, Component b)
    {
        // Example: Contact(player, water) finds water a trigger, so the player receives
        // OnTriggerEnter with water's Collider, then water receives it with the player's; a is
        // always told first.
        Collider x = a.GetComponent<Collider>(), y = b.GetComponent<Collider>();
        bool trigger = x.isTrigger || y.isTrigger;
        // For a solid contact each side gets a new Collision pointing at the other's GameObject.
        object Hit(Collider other) => trigger ? other : new Collision { gameObject = other.gameObject };
        a.gameObject.SendMessage(trigger ? "OnTriggerEnter" : "OnCollisionEnter", Hit(y));
        b.gameObject.SendMessage(trigger ? "OnTriggerEnter" : "OnCollisionEnter", Hit(x));
    }

    public static void Main() => new Level().Play();

    void Play()
    {
        // Runs 10.5 seconds of timers; Shots()[0] then needs at least one shot to exist, or it
        // throws.
        Time.Frame(10.5f);
        Contact(Shots()[0], player);
        Contact(player, door);
        Contact(player, detector);
        Time.Frame(2);
        Contact(player, task);
        Contact(player, water);
        MonoBehaviour.print($"Health {character.currentHealth}, tasks {manager.tasksCompleted}, shots {Shots().Length}, lamps on {lamps.anims.Count(a => a.enabled)}");
    }
}
