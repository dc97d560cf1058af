/*
 * Opens the tower doors once all five poles are active. When the player enters and
 * Csz.activePoleCount is 5, it plays the door sound, slides the two doors apart over 1.6 seconds,
 * turns both totems half a turn and shows the teleport effect. Any other count only shows a hint.
 */
using UnityEngine;

/// <summary>
/// 传送塔大门控制
/// </summary>
public class CszDoor : MonoBehaviour
{
    //两扇大门
    public GameObject door1;
    public GameObject door2;
    //雕像图腾
    public GameObject tjt1;
    public GameObject tjt2;

    //传送阵效果
    public GameObject cszEffect;
    //大门开启音效
    public AudioClip doorSound;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            //是否已经激活所有的五行龙柱
            if (Csz.activePoleCount == 5)
            {
                AudioSource.PlayClipAtPoint(doorSound, door1.transform.position);

                iTween.MoveAdd(door1, new Vector3(-0.6f, 0, 0), 1.6f);
                iTween.MoveAdd(door2, new Vector3(0.6f, 0, 0), 1.6f);
                //大门开启过程中，雕像图腾旋转
                iTween.RotateAdd(tjt1, new Vector3(0, 180f, 0), 1.6f);
                iTween.RotateAdd(tjt2, new Vector3(0, 180f, 0), 1.6f);
                cszEffect.SetActive(true);

                // Only this component is removed, so later entries leave the doors where they are
                // instead of moving them further.
                Destroy(this); //防止再次执行
            }
            else
            {
                Game.ShowMessage("需要激活所有五行龙柱，才能进入传送塔...");
            }
        }
    }


}
