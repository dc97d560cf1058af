/*
 * Holds the static count of activated poles and, three seconds after the player enters, loads the
 * main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// 传送塔
/// </summary>
public class Csz : MonoBehaviour
{
    //激活龙柱个数
    public static int activePoleCount;

    void Start()
    {
        // Static fields keep their value across scene loads, so this restarts the count at zero
        // for each load.
        activePoleCount = 0;
    }

    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Game.ShowMessage("开始传送，恭喜过关...");
            //通过关卡
            yield return new WaitForSeconds(3);
            SceneManager.LoadScene("Scenes/MainMenu");
        }
    }
}
