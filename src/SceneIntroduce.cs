/*
 * Slides two side-by-side UI panels sideways to switch between an introduction view, with Panel1
 * at Panel0's position, and a purpose view, with Panel2 there. ShiYanMuDi starts a slide to the
 * left and fills TextSYMD with text cut from a note asset. BackToIntroduce starts the slide back
 * to the right. Update re-reads Panel0's size, scale and position every frame, so the layout
 * follows resizing. It moves the pair while out0 or in0 is set and otherwise pins them by iState.
 * Load3DScene loads the scene named by Lab3D.currentSceneName.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class SceneIntroduce : MonoBehaviour
{
    GameObject gmeCanvas0;
    GameObject gmeCanvas1;
    GameObject gmeCanvas2;

    RectTransform rectTransform0;
    RectTransform rectTransform1;
    RectTransform rectTransform2;

    float width0;
    float height0;
    Vector3 scale0;
    Vector3 initPosition0;

    GameObject gmeTextSYMD;
    RectTransform rectTransformTextSYMD;

    float speed;

    /// <summary>
    /// iState is 0 when the introduction is shown, 1 when the purpose panel is shown, and -1 while
    /// a slide is running.
    /// </summary>
    bool out0;
    bool in0;

    int iState;
    
    void Start()
    {
        gmeCanvas0 = GameObject.Find("Panel0");//Panel0
        rectTransform0 = gmeCanvas0.GetComponent<RectTransform>();
        gmeCanvas1 = GameObject.Find("Panel1");
        rectTransform1 = gmeCanvas1.GetComponent<RectTransform>();
        gmeCanvas2 = GameObject.Find("Panel2");
        rectTransform2 = gmeCanvas2.GetComponent<RectTransform>();
        width0 = rectTransform0.rect.width;
        height0 = rectTransform0.rect.height;
        scale0 = rectTransform0.localScale;
        gmeTextSYMD = GameObject.Find("TextSYMD");
        rectTransformTextSYMD = gmeTextSYMD.GetComponent<RectTransform>();
        initPosition0 = rectTransform0.position;
        Debug.Log("位置:" + initPosition0);
    }
    
    void Update()
    {
        width0 = rectTransform0.rect.width;
        height0 = rectTransform0.rect.height;
        scale0 = rectTransform0.localScale;
        initPosition0 = rectTransform0.position;

        if (out0)
        {
            // The slide speeds up leftward by 500 per second until Panel1 is half a scaled width
            // away, then slows down; with width 800 and scale 1, the turn comes at -400.
            if (rectTransform1.position.x - initPosition0.x > -width0 * scale0.x / 2)
            {
                speed -= UnityEngine.Time.deltaTime * 500;
            }
            else
            {
                speed += UnityEngine.Time.deltaTime * 500;
            }
            // The clamp keeps at least 30 units of leftward movement per frame, so the slide
            // always reaches its end.
            if (speed > -30)
            {
                speed = -30;
            }
            rectTransform1.Translate(speed, 0, 0);
            rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0);
            // After Panel1 has travelled one full scaled width, both panels snap exactly into
            // place so that no overshoot is left.
            if (rectTransform1.position.x - initPosition0.x < -width0 * scale0.x)
            {
                out0 = false;
                rectTransform2.position = initPosition0;
                rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0);
                Debug.Log("-位置:");
                iState = 1;
            }
        }
        else if (in0)
        {
            // This mirrors the outward slide, moving right with a minimum speed of 30 and driving
            // Panel2 instead.
            if (rectTransform2.position.x - initPosition0.x < width0 * scale0.x / 2)
            {
                speed += UnityEngine.Time.deltaTime * 500;
            }
            else
            {
                speed -= UnityEngine.Time.deltaTime * 500;
            }
            if (speed < 30)
            {
                speed = 30;
            }
            rectTransform2.Translate(speed, 0, 0);
            rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0);
            if (rectTransform2.position.x - initPosition0.x > width0 * scale0.x)
            {
                in0 = false;
                rectTransform1.position = initPosition0;
                rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0);
                Debug.Log("-位置:");
                iState = 0;
            }
        }
        else if (iState == 0)
        {
            rectTransform1.position = initPosition0;
            rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0);
        }
        else if (iState == 1)
        {
            rectTransform2.position = initPosition0;
            rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0);
        }

        var bb = rectTransform2.rect;
        // Example: a Panel2 width of 900 gives TextSYMD a width of 700; at 1000 or more, the width
        // is fixed at 800.
        if (bb.width < 1000)
        {
            rectTransformTextSYMD.sizeDelta = new Vector2(rectTransform2.rect.width - 200, 30);
        }else{
            rectTransformTextSYMD.sizeDelta = new Vector2(800, 30);
        }
    }

    public void ShiYanMuDi()
    {
        out0 = true;
        // Speed starts from zero so the slide accelerates, and iState -1 keeps the pinning
        // branches idle afterwards.
        speed = 0;
        iState = -1;
        // The slide is already started at this point, so with no asset loaded the panel still
        // moves but its text is not updated.
        if (Lab3D.astPhy_Chu_Notes == null)
        {
            Debug.LogError("没有加载成功");
            return;
        }
        string content = @Lab3D.astPhy_Chu_Notes.LoadAsset(Lab3D.currentSceneName).ToString();

        // The text from the first marker plus a fixed 13-character offset up to the start of the
        // second marker is labelled and shown.
        int sym0 = content.IndexOf("实验目的:");
        int sym1 = content.IndexOf("实验器材");
        string gmeText = "实验目的：" + content.Substring(sym0 + 13, sym1 - sym0 - 13);
        gmeTextSYMD.GetComponent<Text>().text = gmeText;
    }

    public void BackToIntroduce()
    {
        in0 = true;
        speed = 0;
        iState = -1;
    }
    /// <summary>
    /// 加载视图
    /// </summary>
    public void Load3DScene()
    {
        Application.LoadLevel(Lab3D.currentSceneName);
    }
}
