/*
 * Runs a three-step bow cycle from input: B shows or hides the bow, right click nocks an arrow,
 * pressing left draws, and releasing left fires. Three flags record which step has been reached,
 * and each step checks the one before it.
 */
using UnityEngine;

public class BowArrow : MonoBehaviour
{
    //Bow弓
    //开关弓
    public GameObject shutBow;
    public GameObject openBow;
    //搭箭
    public GameObject setArrow;
    //弓箭的音效
    public AudioClip setArrowSound;//搭箭的音效
    public AudioClip openBowSound;//开弓的音效
    public AudioClip shootArrowSound;//射箭的音效
    //Bow射箭
    public Rigidbody flyArrow;
    //判断是否获得弓箭
    public static bool getBow;

    private bool isActive;
    private bool isSetArrow;
    private bool isOpenBow;

    void Start()
    {
        // getBow is static, so this enables the bow for every instance from the start.
        getBow = true;
    }



    // Update is called once per frame
    void Update()
    {
        if (getBow == false) { return; }
        if (Input.GetKeyDown(KeyCode.B))
        {
            // Toggling always resets to the idle bow with no arrow, whatever step had been
            // reached.
            isActive = !isActive;
            shutBow.SetActive(isActive);
            openBow.SetActive(false);
            setArrow.SetActive(false);
            isOpenBow = false;
            isSetArrow = false;
        }

        //按下右键搭箭
        if (isActive == false) { return; }

        if (Input.GetMouseButtonDown(1) && isSetArrow == false)
        {
            AudioSource.PlayClipAtPoint(setArrowSound, transform.position);
            setArrow.SetActive(true);
            isSetArrow = true;

        }
        //按左键开弓
        if (Input.GetMouseButtonDown(0) && isSetArrow == true)
        {
            AudioSource.PlayClipAtPoint(openBowSound, transform.position);
            openBow.SetActive(true);
            shutBow.SetActive(false);
            setArrow.SetActive(false);
            isOpenBow = true;
        }
        //射箭，按下左键后抬起
        if (Input.GetMouseButtonUp(0) && isOpenBow == true)
        {
            AudioSource.PlayClipAtPoint(shootArrowSound, transform.position);
            openBow.SetActive(false);
            shutBow.SetActive(true);
            isOpenBow = false;
            isSetArrow = false;
            // The arrow leaves from the nocked arrow's position and rotation, at 30 units/s along
            // its forward.
            Rigidbody flyArrow = Instantiate(this.flyArrow, setArrow.transform.position, setArrow.transform.rotation);
            flyArrow.velocity = setArrow.transform.forward * 30;
        }
    }

}
