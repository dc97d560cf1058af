/*
 * Keeps a flying arrow pointed along its motion. On its first collision it swaps itself for a
 * static copy and reports the hit to a Basilisk, if it struck one.
 */
using UnityEngine;

public class FlyArrow : MonoBehaviour
{
    public GameObject deadArrow;
    Vector3 prePos;
    private void Start()
    {
        prePos = transform.position;
    }
    void Update()
    {
        //让箭头指向速度的方向
        transform.LookAt(transform.position * 2 - prePos);
        // prePos must be updated after aiming, because position*2 - prePos is a point one frame's
        // displacement ahead of the arrow.
        prePos = transform.position;
    }

    void OnCollisionEnter(Collision collision)
    {
        Instantiate(deadArrow, transform.position, transform.rotation);
        Destroy(gameObject);
        Basilisk basilisk = collision.gameObject.GetComponent<Basilisk>();
        if (basilisk != null)
        {
            basilisk.IsShot();
        }
    }
}
