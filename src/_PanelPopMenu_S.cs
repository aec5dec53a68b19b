/*
 * Rebuilds a pop-up menu panel from the menu data in labObj. ReSetRect destroys the panel's
 * current children, instantiates one Resources prefab under the panel for each entry that passes
 * the filter, and then sizes the panel's RectTransform from the number of items created. Entries
 * appear only while Lab3D.mouseState is 1, and which entries show depends on iShowType and each
 * entry's iMenuState.
 */
using UnityEngine;
using UnityEngine.UI;
public class _PanelPopMenu_S : MonoBehaviour
{
    public LabObject labObj;
    //高度和宽度
    RectTransform RT;
    public void ReSetRect()
    {
        //删除菜单
        for (int j = 0; j < base.gameObject.transform.childCount; j++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed during this
            // loop and every old child is visited; the new items sit beside them until then.
            Destroy(base.gameObject.transform.GetChild(j).gameObject);
        }

        int iNum = 0;  //菜单项的数量
        if (labObj != null)
        {
            //加载菜单
            //提供两种菜单显示方式
            for (int i = 0; i < labObj.labMenu.iCount; i++)
            {
                // Type 1 shows entries whose state is 1 or 3 and type 2 shows state 1 or 2; any
                // other type shows nothing and leaves iNum at 0.
                if (labObj.labMenu.iShowType == 1)
                {
                    if (Lab3D.mouseState == 1)
                    {
                        if (labObj.labMenu.iMenuState[i] == 1 || labObj.labMenu.iMenuState[i] == 3)
                        {
                            GameObject go1 = Instantiate(Resources.Load(labObj.labMenu.strMenu[i]), Vector3.zero, Quaternion.identity) as GameObject;
                            go1.transform.SetParent(this.transform);
                            go1.transform.localEulerAngles = Vector3.zero;
                            go1.transform.localScale = new Vector3(1, 1, 1);
                            go1.transform.localPosition = new Vector3(go1.transform.localPosition.x, go1.transform.localPosition.y, 0);
                            iNum++;
                        }
                    }
                }
                else if (labObj.labMenu.iShowType == 2)
                {
                    if (Lab3D.mouseState == 1)
                    {
                        if (labObj.labMenu.iMenuState[i] == 1 || labObj.labMenu.iMenuState[i] == 2)
                        {
                            GameObject go2 = Instantiate(Resources.Load(labObj.labMenu.strMenu[i]), Vector3.zero, Quaternion.identity) as GameObject;
                            go2.transform.SetParent(this.transform);
                            go2.transform.localScale = new Vector3(1, 1, 1);
                            go2.transform.localPosition = new Vector3(go2.transform.localPosition.x, go2.transform.localPosition.y, 0.0f);
                            iNum++;
                        }
                    }
                }
            }
        }

        //高度和宽度
        RT = base.gameObject.GetComponent<RectTransform>();
        // Four or fewer items give a strip 30 wide per item, e.g. 3 items make 90 by 30 and none
        // makes 0 by 30; 5 to 8 and 9 to 12 items use fixed sizes, and above 12 the size is left
        // as it was.
        if (iNum <= 4)
        {
            RT.sizeDelta = new Vector2(30 * iNum, 30);
        }
        else if (iNum <= 8)
        {
            RT.sizeDelta = new Vector2(200, 100);
        }
        else if (iNum <= 12)
        {
            RT.sizeDelta = new Vector2(200, 150);
        }
    }
}
