/*
 * Activates a pole when the player arrives holding the matching token. It checks Game.lpState at
 * the index of wxType, shows the effect, and adds one to the count that CszDoor needs to reach
 * five.
 */
using UnityEngine;

/// <summary>
/// 龙柱类
/// </summary>
public class PoleTrigger : MonoBehaviour
{
    //龙柱类型
    public WxType wxType;
    //龙柱激活效果
    public GameObject activeEffect;
    //龙柱激活声音
    public AudioClip activeSound;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            //如果已收集该五行令牌
            if (Game.lpState[(int)wxType])
            {
                activeEffect.SetActive(true);
                // The sphere collider is destroyed just below, so later entries do not count this
                // pole again.
                Csz.activePoleCount++;
                Game.ShowMessage(Game.Han(wxType) + "龙柱已经激活...");
                AudioSource.PlayClipAtPoint(activeSound, other.transform.position);

                //龙柱激活结束后，禁止再次触发
                Destroy(GetComponent<SphereCollider>());
            }
            else
            {
                Game.ShowMessage("需要得到" + Game.Han(wxType) + "令牌，才能激活...");
            }
        }
    }
}
