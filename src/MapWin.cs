using UnityEngine;

public class MapWin : MonoBehaviour
{
    public GameObject mapWin; //小地图界面|
    public Camera mapCam; //小地图摄像机|
    bool isActive; //激活|
    public static bool isUnlocked; //激活|
    // Use this for initialization
    void Start()
    {
        // Viewport is a fixed 180x163 pixel box whose top edge sits 263 px below the screen top,
        // 30 px from the left, converted to 0..1 fractions; e.g. at 1920 wide x is 0.09375.
        float startX = 30f / Screen.width;
        float startY = 1 - 263f / Screen.height;
        float x = 180f / Screen.width;
        float y = 163f / Screen.height;
        mapCam.rect = new Rect(startX, startY, x, y);
    }

    // Update is called once per frame
    void Update()
    {
        // Toggling is ignored until the static isUnlocked flag is set elsewhere.
        if (Input.GetKeyDown(KeyCode.M)&&isUnlocked)
        {
            isActive = !isActive;
            mapWin.SetActive(isActive); //把小地图界面物体激活 |
            mapCam.gameObject.SetActive(isActive);  //把小地图摄像机激活|
        }

        if (isActive)
        {
            //放大效果|
            if (Input.GetKey(KeyCode.Equals))
            {
                // Held keys step 10 per frame; size stays between 30 and 240, since each step
                // starts inside that range and moves by exactly 10.
                if (mapCam.orthographicSize > 30)
                {
                    mapCam.orthographicSize -= 10f;
                }
            }
            //缩小效果|
            if (Input.GetKey(KeyCode.Minus))
            {
                if (mapCam.orthographicSize < 240)
                {
                    mapCam.orthographicSize += 10f;
                }
            }
        }
    }
}
