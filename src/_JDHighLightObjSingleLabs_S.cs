/*
 * On its first Update, makes sure the chosen scene objects carry a Highlighter, adding any missing
 * one disabled so nothing glows until the manager enables it. With the auto flag set it covers
 * objects found by tag; otherwise it uses goBlue and gives each one a blue tween gradient.
 * goYellow is handled in both modes and tinted yellow. Start sets the flag that lets this setup
 * run exactly once.
 */
using UnityEngine;
using HighlightingSystem;

public class _JDHighLightObjSingleLabs_S : MonoBehaviour
{
    [Header("是否自动给所有的Player和PlayerController添加蓝色高亮")]
    public bool isAutoAddBlueHighLight;
    [Header("所有需要添加蓝色高亮的对象")]
    public GameObject[] goBlue;
    [Header("所有需要添加黄色高亮的对象")]
    public GameObject[] goYellow;
    private bool isFirstUpdate;
    private Color colorBlue = Color.blue;
    private Color colorYellow = Color.yellow;

    private void Start()
    {
        isFirstUpdate = true;
    }

    private void Update()
    {
        GameObject[] playerBlue;
        GameObject[] playerBlue2;
        if (isFirstUpdate)
        {
            // Clearing the flag first makes every later frame skip the whole block.
            isFirstUpdate = false;
            //给所有的Player和PlayerController添加蓝色高亮
            if (isAutoAddBlueHighLight)
            {
                // FindGameObjectsWithTag returns only active objects, so inactive ones get no
                // Highlighter here.
                playerBlue = GameObject.FindGameObjectsWithTag(_JDTagUtil_S.player);
                // An existing Highlighter is left as it is; only missing ones are added, disabled.
                for (int i = 0; i < playerBlue.Length; i++)
                    if (!playerBlue[i].GetComponent<Highlighter>())
                        playerBlue[i].AddComponent<Highlighter>().enabled = false;
                // The second pass takes the player controllers, the objects that
                // Lab3D.UpdatePlayerAndPlayerControl finds by the "LabObject" tag.
                playerBlue2 = GameObject.FindGameObjectsWithTag("LabObject");
                for (int i = 0; i < playerBlue2.Length; i++)
                    if (!playerBlue2[i].GetComponent<Highlighter>())
                        playerBlue2[i].AddComponent<Highlighter>().enabled = false;
            }
            else
            {
                //给所有的高亮设置周期颜色
                for (int i = 0; i < goBlue.Length; i++)
                {
                    // In auto mode goBlue is skipped entirely, so its gradient is not set.
                    if (!goBlue[i].GetComponent<Highlighter>())
                        goBlue[i].AddComponent<Highlighter>().enabled = false;
                    // The gradient gets a single key at time 0, so the tween holds one colour;
                    // colorBlue and colorYellow take their values from their field declarations.
                    goBlue[i].GetComponent<Highlighter>().tweenGradient.colorKeys = new GradientColorKey[1] { new GradientColorKey(colorBlue, 0) };
                }
            }
            // Runs whether or not the auto flag is set.
            for (int i = 0; i < goYellow.Length; i++)
            {
                if (!goYellow[i].GetComponent<Highlighter>())
                    goYellow[i].AddComponent<Highlighter>().enabled = false;
                goYellow[i].GetComponent<Highlighter>().tweenGradient.colorKeys = new GradientColorKey[1] { new GradientColorKey(colorYellow, 0) };
            }
        }
    }
}
