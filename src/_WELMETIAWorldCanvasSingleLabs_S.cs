/*
 * In Awake, builds one popup per inspector entry. It loads the lab canvas prefab from Resources,
 * parents it under the entry's model and sizes it for its button count. It then passes the entry's
 * offset to the prefab's _WELMETIAWorldCanvasMgr_S and fills each button with its label and click
 * handler. This happens before that component's Start.
 */
using UnityEngine;
using UnityEngine.UI;

//单例Canvas上面挂载该脚本
//为Model创建UIWorldCanvas
public partial class _WELMETIAWorldCanvasSingleLabs_S : MonoBehaviour
{
    //将Model的位置偏移，各个Button，依次放入Inspector面板
    public UIWorldCanvasObj[] worldCanvasObj;

    //创建UIWorldCanvas
    void Awake()
    {
        //依次创建UIWorldCanvas
        for (int i = 0; i < worldCanvasObj.Length; i++)
        {
            //总共1层，有1个子节点，为背景图
            Transform t = Instantiate(Resources.Load<GameObject>("Prefab/_WELMETIA_Cursor/_WELMETIAWorldCanvas_Lab")).transform;

            //把UIWorldCanvas放在worldCanvasParent的下面
            t.parent = worldCanvasObj[i].worldCanvasParent.transform;

            t.name = "_WELMETIAWorldCanvas_Lab";
            // The panel height set below is 30 plus (30 + layout spacing) for each extra button; 3
            // buttons with spacing 5 give 90 by 100.
            GameObject bg = t.GetChild(0).gameObject; //背景图

            //改变背景图的宽和高
            t.GetComponent<RectTransform>().sizeDelta = new Vector2(90, 30 + (30 + t.GetComponent<VerticalLayoutGroup>().spacing) * (worldCanvasObj[i].buttonEvents.Length - 1));

            //把_WELMETIAWorldCanvas_Lab设置用新架构,就是距离 鼠标 和右手的距离不一样了
            t.GetComponent<_WELMETIAWorldCanvasMgr_S>().offsetWorld =worldCanvasObj[i].offsetWorldCanvas;

            //依次创建出各个Button，第一个Button使用bg本身
            for (int j = 0; j < worldCanvasObj[i].buttonEvents.Length; j++)
            {
                // Button 0 reuses the prefab's own child; each later one clones it and is
                // appended, so child index j matches buttonEvents[j].
                if (j != 0)
                {
                    Transform temp = Instantiate(bg.gameObject).transform; //1.创建bg = t.getChild(0)
                    temp.parent = t;//2.把bg放在UIWorldCanvas的父节点
                    temp.name = "_WELMETIAWorldCanvas_Button" + j;//3.命名，用于区别第几个Button
                    // Setting parent keeps world scale, so the clone's local scale is reset to
                    // match the original.
                    temp.localScale = bg.transform.localScale;//4.设置Button背景的大小
                }

                //5.将Button的名字赋给Button下面的Text
                t.GetChild(j).GetChild(0).GetComponent<Text>().text = worldCanvasObj[i].buttonEvents[j].buttonName;

                //6.最后将Button的事件方法赋给Button组件中
                t.GetChild(j).GetComponent<Button>().onClick = worldCanvasObj[i].buttonEvents[j].onClick;
            }
        }
    }


    void Update()
    {
        
    }

    //Model里面的worldCanvas的名字，位置偏移，各个Button整理到这个类中
    [System.Serializable]
    public partial class UIWorldCanvasObj
    {
        [Header("该UIWorldCanvas的一级父节点")]
        public GameObject worldCanvasParent; //worldCanvas的父级模型

        [Header("该UIWorldCanvas中的按钮信息")]
        public ButtonEvent[] buttonEvents; //需要创建的各个Button

        /// <summary>
        /// Its length sets how far the canvas sits to the camera's right of the parent.
        /// </summary>
        public Vector3 offsetWorldCanvas;
    }

    [System.Serializable]
    public class ButtonEvent
    {
        [Header("该按钮显示的名字")]
        public string buttonName; //Button下面Text名字

        [Header("该按钮点击后的方法调用")]
        public Button.ButtonClickedEvent onClick; // Button事件方法
    }
}
