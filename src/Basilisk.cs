/*
 * Drives a boss that faces and reacts to the player inside its trigger area by playing fixed time
 * ranges of one PlayableDirector timeline. Trigger enter and exit set playerInArea and show or
 * hide the health bar. Update picks a range by distance whenever the director is idle, and stops
 * the director once its end time has passed. Hits arrive through IsShot, which lowers health,
 * shrinks the bar and plays a hit or death range. ThrowKuLou and DeadToLp are public entry points
 * for spawning a projectile and ending the fight.
 */
using UnityEngine;
using UnityEngine.Playables;

public class Basilisk : MonoBehaviour
{
    private bool playerInArea;
    private Transform playerTrans;
    public Rigidbody kuLouPrefab;
    public Transform kuLouTrans;

    private int _healthPoint = 3;
    /// <summary>
    /// The setter keeps the bar in step with health: its x scale equals health, so three hits take
    /// it from width 3 to 0.
    /// </summary>
    private int healthPoint
    {
        get { return _healthPoint; }
        set
        {
            _healthPoint = value;
            hpUi.localScale = new Vector3(value, 1, 1);
        }
    }

    public GameObject hlp;
    public RectTransform hpUi;
    PlayableDirector pd;
    float stopTime;

    void Start()
    {
        pd = GetComponent<PlayableDirector>();
    }

    void Update()
    {
        if (playerInArea)
        {//有人
         //朝向角色
            transform.LookAt(playerTrans, Vector3.up);
            float distance = (playerTrans.position - transform.position).magnitude;

            // A new range starts only while the director is idle, so a hit or death range started
            // by IsShot is not replaced. Beyond 10 units it plays 0–2 s; otherwise it plays 3–6 s.
            if (pd.state != PlayState.Playing)
            {
                if (distance > 10)
                {
                    PlayTimeLine(0);
                }
                else
                {
                    PlayTimeLine(1);
                }
            }
        }
        // This runs even with no player in the area, so a range that has started still ends at its
        // stop time instead of playing on.
        if (pd.time>stopTime)
        {
            pd.Stop();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            hpUi.parent.gameObject.SetActive(true);
            playerInArea = true;
            playerTrans = other.transform;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            hpUi.parent.gameObject.SetActive(false);
            playerInArea = false;
        }
    }

    public void IsShot()
    {
        // Shots only count while the player is inside the area and the boss is alive.
        if (!playerInArea || healthPoint <= 0) { return; }
        // From 3 health, the first two hits play the 7–8 s range. The third hit reaches 0 and
        // plays 7–12 s instead.
        healthPoint --;
        if (healthPoint == 0) 
        {
            PlayTimeLine(3);
            return;
        }
        PlayTimeLine(2);
    }

    public void ThrowKuLou()
    {
        // This needs playerTrans, which is set on trigger entry. Speed equals distance: a player 8
        // units away gives a body moving at 8 units/s along the boss's forward.
        float dis = (playerTrans.position - kuLouTrans.position).magnitude;
        Rigidbody kuLou = Instantiate(kuLouPrefab, kuLouTrans.position, transform.rotation);
        kuLou.velocity = dis * transform.forward;

    }

    public void DeadToLp()
    {
        hlp.SetActive(true);
        Destroy(gameObject);
        Destroy(hpUi.parent.gameObject);
    }

    void PlayTimeLine(int index)
    {
        int[,] timeSegment = new int[,]
        {
            { 0,2 },
            { 3,6 },
            { 7,8 },
            {7,12 }
        };
        // Each row is a start and stop time in seconds, so index must be 0–3.
        pd.time = timeSegment[index, 0];
        stopTime = timeSegment[index, 1];
        pd.Play();
    }

}
