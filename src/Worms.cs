/*
 * Moves this object leftward every frame with a small random vertical jitter. While its running
 * total is below the player's count, it spawns twelve copies of the prefab ahead of its starting x
 * at random heights. Update reads player.count each frame, so spawning keeps pace with it one
 * batch at a time. Touching any trigger starts a three-second sequence that changes the player's
 * animation and may remove control. It then destroys this object and flags the player's death.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Worms : MonoBehaviour
{
    public Player player;
    public float randomSpeed;
    public float randomHeight;
    public float randomYpostion;
    /// <summary>
    /// Template for spawning. Each Instantiate call below overwrites it with the new clone, so
    /// every later copy is made from the previous clone. It hides the inherited gameObject
    /// property, which is this object itself.
    /// </summary>
    public GameObject  gameObject;//プレハブ化したぶろっくを指定　InstantiateにはGameObject型の変数を渡さないといけない
    /// <summary>
    /// Running total of spawned objects, raised by 12 per batch and compared with count to decide
    /// whether another batch is due.
    /// </summary>
    public int worms;
    public int count;

    /// <summary>
    /// Set once in Start to the starting x, so spawn positions do not follow this object as it
    /// moves.
    /// </summary>
    public float Xpostion = 1.0f;


    // Use this for initialization
    void Start()
    {
        randomSpeed = Random.Range(-0.01f, -0.03f);
        randomHeight = Random.Range(-0.005f, 0.005f);
        randomYpostion = Random.Range(-1f, 1f);
        Xpostion = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {

        count = player.count;

        randomSpeed = Random.Range(-0.01f, -0.03f);
        randomHeight = Random.Range(-0.005f, 0.005f);
        // The integer overload of Random.Range excludes the max, giving whole values -3 to 2; the
        // batch below uses -4 to 4, which gives -4 to 3.
        randomYpostion = Random.Range(-3 , 3);
     

        
        // At most one batch runs per frame. With count 30 and worms 0, batches run on three frames
        // (worms becomes 12, 24, then 36) and stop once worms reaches or passes count.
        if (worms < count)
        {
            //プレハブ生成
            //Instantiate 複製
            worms = worms + 12;
            // Offsets from Xpostion place the twelve spawns between 3 and 22 units to the right,
            // each at a fresh random height. The last rolled speed and height feed the Translate
            // below.
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 5, randomYpostion, 0), Quaternion.identity) as GameObject;//プレハブ化したブロック、位置、回転　今回は回転しない
            randomSpeed = Random.Range(-0.01f, -0.03f);
            randomHeight = Random.Range(-0.005f, 0.005f);
            randomYpostion = Random.Range(-4, 4);
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 7, randomYpostion, 0), Quaternion.identity) as GameObject;//プレハブ化したブロック、位置、回転　今回は回転しない
            randomSpeed = Random.Range(-0.01f, -0.03f);
            randomHeight = Random.Range(-0.005f, 0.005f);
            randomYpostion = Random.Range(-4, 4);
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 4, randomYpostion, 0), Quaternion.identity) as GameObject;
            randomSpeed = Random.Range(-0.01f, -0.03f);
            randomHeight = Random.Range(-0.005f, 0.005f);
            randomYpostion = Random.Range(-4, 4);
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 8, randomYpostion, 0), Quaternion.identity) as GameObject;
            randomSpeed = Random.Range(-0.01f, -0.03f);
            randomHeight = Random.Range(-0.005f, 0.005f);
            randomYpostion = Random.Range(-4, 4);
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 10, randomYpostion, 0), Quaternion.identity) as GameObject;
            randomSpeed = Random.Range(-0.01f, -0.03f);
            randomHeight = Random.Range(-0.005f, 0.005f);
            randomYpostion = Random.Range(-4, 4);
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 11, randomYpostion, 0), Quaternion.identity) as GameObject;
            randomSpeed = Random.Range(-0.01f, -0.03f);
            randomHeight = Random.Range(-0.005f, 0.005f);
            randomYpostion = Random.Range(-4, 4);
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 15, randomYpostion, 0), Quaternion.identity) as GameObject;
            randomSpeed = Random.Range(-0.01f, -0.03f);
            randomHeight = Random.Range(-0.005f, 0.005f);
            randomYpostion = Random.Range(-4, 4);
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 3, randomYpostion, 0), Quaternion.identity) as GameObject;
            randomSpeed = Random.Range(-0.01f, -0.03f);
            randomHeight = Random.Range(-0.005f, 0.005f);
            randomYpostion = Random.Range(-4, 4);
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 11, randomYpostion, 0), Quaternion.identity) as GameObject;
            randomSpeed = Random.Range(-0.01f, -0.03f);
            randomHeight = Random.Range(-0.005f, 0.005f);
            randomYpostion = Random.Range(-4, 4);
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 17, randomYpostion, 0), Quaternion.identity) as GameObject;
            randomSpeed = Random.Range(-0.01f, -0.03f);
            randomHeight = Random.Range(-0.005f, 0.005f);
            randomYpostion = Random.Range(-4, 4);
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 19, randomYpostion, 0), Quaternion.identity) as GameObject;
            randomSpeed = Random.Range(-0.01f, -0.03f);
            randomHeight = Random.Range(-0.005f, 0.005f);
            randomYpostion = Random.Range(-4, 4);
            gameObject = Instantiate(gameObject, new Vector3(Xpostion + 22, randomYpostion, 0), Quaternion.identity) as GameObject;

        }

        // The step is a fixed amount per frame, not scaled by Time.deltaTime, so speed depends on
        // frame rate. Both speed bounds are negative, so motion is always leftward in local space.
        transform.Translate(new Vector2(randomSpeed , randomHeight)); //前進移動

    }
    /// <summary>
    /// Returning IEnumerator lets Unity run this trigger handler as a coroutine, so it can wait
    /// before destroying.
    /// </summary>
    IEnumerator OnTriggerEnter2D(Collider2D enter)
    {

        
        if(enter.tag == "deadzone")
        {
            player.control = false;
        }

        // Any trigger contact, deadzone or not, sets the Bird animator parameter to 3.
        player.anim.SetInteger("Bird", 3);

        yield return new WaitForSeconds(3);
        // base is required because the gameObject field hides the inherited property. Destroy
        // takes effect later in the frame, so the next line still runs.
        Destroy(base.gameObject);
        player.death = true;

    }
}
