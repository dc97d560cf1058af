/*
 * Holds scene-wide UI. Escape and the pause buttons switch between play and a pause window, and
 * static ShowMessage lets any script flash a three-second message. Both rely on the single
 * instance set in Start, so ShowMessage cannot work before Start has run. lpState is reset to five
 * false entries each time Start runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;

public class Game : MonoBehaviour
{
    public GameObject pauseWin;
    public Text Messagetext;
    private bool isPaused;
    public FirstPersonController fpc;
    public AudioClip MessageAudio;
    private static Game instance;
    public static bool[] lpState;

    // Use this for initialization
    void Start()
    {
        lpState = new bool[5];
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        //按下键盘esc键控制暂停菜单的打开和关闭
        if (Input.GetKeyDown(KeyCode.Escape) && !NpcDialogue.isActive)
        {
            // Escape is ignored while an NPC dialogue is open. Pausing disables the controller and
            // frees the cursor, and resuming reverses both.
            if (isPaused == true)
            {
                pauseWin.SetActive(false);
                isPaused = false;
                fpc.enabled = true;
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
            else
            {
                pauseWin.SetActive(true);
                isPaused = true;
                fpc.enabled = false;
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }
        }
    }

    //继续游戏
    public void BtnContinue()
    {
        pauseWin.SetActive(false);
        isPaused = false;
        fpc.enabled = true;
        //游戏画面锁定在中心，不显示鼠标
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    //返回主菜单
    public void BtnReturn()
    {
        //返回到主菜单
        SceneManager.LoadScene("Scenes/MainMenu");
    }


    public static void ShowMessage(string s)
    {
        // Each call starts its own coroutine, so a message shown within 3 seconds of another is
        // hidden when the earlier timer ends.
        instance.StartCoroutine(instance.ShowHideText(s));
    }

    IEnumerator ShowHideText(string s)
    {
        AudioSource.PlayClipAtPoint(MessageAudio
            , fpc.transform.position);
        Messagetext.transform.parent.gameObject.SetActive(true);
        instance.Messagetext.text = s;
        yield return new WaitForSeconds(3);
        Messagetext.transform.parent.gameObject.SetActive(false);
    }

    public static string Han(WxType wxType)
    {
        string[] name = { "金", "木", "水", "火", "土" };
        // wxType must map to 0–4, the indices of the five names.
        return name[(int)wxType];
    }
}
