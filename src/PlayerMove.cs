/*
 * Reads keyboard input each frame to move and turn the character in world space, drive its
 * walking, jump and bow animations, and start actions. Jumping is allowed only after touching a
 * Ground-tagged object, and each jump uses that up. Sword, shield and armor gain 5 damage per use
 * or hit, and once a piece passes 99 its reference is set to null so later calls skip it. An arrow
 * is spawned 0.8 seconds after the bow animation is triggered.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{

    private float x;
    private float z;
    public float speed;
    public float jumpForce;
    private Rigidbody rb;
    public Transform arrow_spawn;
    public GameObject arrow;
    public Weap_Equip sword;
    public Weap_Equip shield;
    public Weap_Equip armor;
    public Weap_Equip bow;

    public bool deffending;
    private Animator animator;

   
    public Transform maoArco;
    public Transform spine;

    private bool canJump = false;

    void Start()
    {
        animator = GetComponent<Animator>();
    }
    public void Update()
    {
        x = Input.GetAxisRaw("Horizontal") * speed * Time.deltaTime;
        // Forward and back movement runs at two thirds of sideways speed; with speed 6 that is 6
        // and 4 units per second.
        z = Input.GetAxisRaw("Vertical") * (speed / 1.5f) * Time.deltaTime;

        Vector3 dir = new Vector3(x, 0, z);

        transform.Translate(dir, Space.World);
        // The threshold keeps LookRotation from getting a zero vector when there is no input, so
        // the character keeps its last facing while idle.
        if (dir.magnitude > 0.01f)
        {
            transform.rotation = Quaternion.LookRotation(dir);
            animator.SetBool("walking", true);
        }
        else
        {
            animator.SetBool("walking", false);
        }


        if (Input.GetKeyDown(KeyCode.Space))
        {
            Jump();
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            Atack();
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            Shot_arrow(dir);
        }      
        // Holding Z keeps deffending true, and Take_Damage reads it to choose between shield and
        // armor.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            deffending = true;
        }
        if (Input.GetKeyUp(KeyCode.Z))
        {
            deffending = false;
        }

        if (Input.GetKeyDown(KeyCode.T))
        {
            bow.transform.parent = maoArco;
            // The T key puts the bow in maoArco at a fixed local offset and rotation, while Y
            // returns it to spine's origin but keeps its current local rotation.
            bow.transform.localPosition = new Vector3(0.0019f, 0.00316f, -0.00115f);
            bow.transform.localRotation = Quaternion.Euler(-150, 15, 8);
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            bow.transform.parent = spine;
            bow.transform.localPosition = Vector3.zero;
        }
    }
    void Awake()

    {
        // Awake runs before Start and Update, so rb is set before any jump can use it.
        rb = GetComponent<Rigidbody>();
    }

    public void Jump()
    {
        if (canJump)
        {
            rb.AddForce(new Vector3(0, jumpForce, 0), ForceMode.Impulse);
            canJump = false;
            animator.SetTrigger("pulou");
        }
    }
    public void Atack()
    {
        print("atack");
        if (sword == null)
        {
            return;
        }
        // Starting from 0, the twentieth attack brings damage to 100 and clears sword.
        sword.damage += 5;
        if (sword.damage > 99)
        {
            sword = null;
            
        }

    }
    public void Shot_arrow(Vector3 dir)
    {
        if (!bow.breaked)
        {
            animator.SetTrigger("bowattack");
            // The string must match AtiraFlecha's method name exactly for Invoke to find it.
            Invoke("AtiraFlecha", 0.8f);
        }

    }
    void AtiraFlecha()
    {
        GameObject a = Instantiate(arrow, arrow_spawn.position, Quaternion.identity);
        // The force follows arrow_spawn's forward direction, not the movement direction, and the
        // later Rotate only changes how the arrow looks.
        a.GetComponent<Rigidbody>().AddForce(arrow_spawn.forward * 50f, ForceMode.Impulse);
        a.transform.Rotate(0, 90, 0);
        Destroy(a, 3f);

        bow.OnDamaged();
    }

    public void Take_Damage()
    {
        // A hit whose chosen piece is already null is ignored.
        if (deffending && shield != null)
        {
            shield.damage += 5;
            if (shield.damage > 99)
            {
               
                shield = null;
            }
        }
        else if (!deffending && armor != null)
        {
            armor.damage += 5;
            if (armor.damage > 99)
            {
               
                armor = null;
            }
        }

    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Ground"))
        {
            // Any contact with Ground turns jumping back on, including a landing.
            canJump = true;
        }
    }

}
