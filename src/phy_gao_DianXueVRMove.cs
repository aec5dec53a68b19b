/*
 * Keeps a set of devices and their attached Cp transforms in step while CameraMain_S.IsChange is
 * true, and returns the devices to rest when that mode ends. Start records each device's rest
 * position and rotation. Update swaps the device tags between two values on entering and leaving
 * the mode, eases devices back after a selection, and copies each follow transform's position onto
 * its Cp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class phy_gao_DianXueVRMove : MonoBehaviour {

    [Serializable]
    public class MoveObjects
    {
        [Header("需要移动物体的Tra")]
        public Transform moveTra;//需要移动物体的Tra
        Quaternion resetRot;//需要移动物体的起始Rot
        [Header("需要移动物体上连着的需要移动的Cp")]
        public Transform[] moveCp;//需要移动物体上连着的需要移动的Cp
        [Header("需要移动物体上Cp需要跟着动的Tra")]
        public Transform[] moveFollow;//需要移动物体上Cp需要跟着动的Tra
    }
    [Header("需要移动的所有器件")]
    public MoveObjects[] moveObjs;//所有的移动物体
    /// <summary>
    /// Entry i holds the rest position of moveObjs[i]; Start fills it in array order, so the list
    /// and the array must stay aligned.
    /// </summary>
    public List<Vector3> resetPosList;

   public  List<Quaternion> resetRotList;//所有移动物体的静止时的Rot存储

    public bool isSelectLookMove;//选取移动之后的场景查看到的是那个位置，肯定为true，用于停止before该脚本中的其他功能
                                     
    private float moveSpeed;//设置器件拖动的速度

    void Start () {
        resetPosList = new List<Vector3>();
        resetRotList = new List<Quaternion>();
        //先记录器件静止时的Pos与Rot
        for (int i = 0; i < moveObjs.Length; i++)
        {
            resetPosList.Add(moveObjs[i].moveTra.position);
            resetRotList.Add(moveObjs[i].moveTra.rotation);
        }
    }

    void Update () {
        //如果是从选定查看场景移动过来的
        if (CameraMain_S.IsChange)
        {
            // Only the first device's tag is checked, so the tag swap and player refresh run once
            // per entry into IsChange mode, not every frame.
            if (moveObjs[0].moveTra.tag == "phy_gao_DianXueVRMove_Update_6S9BofJajp")
            {
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    moveObjs[i].moveTra.tag = "phy_gao_DianXueVRMove_Update_SelectableByLasers";
                }
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // After a selection, while the mouse state is not 1, each device eases toward its rest
            // pose by moveSpeed * Time.deltaTime of the remaining gap per frame.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    //随速度将自身位置返回到之前归位的位置
                    moveObjs[i].moveTra.position = Vector3.Lerp(moveObjs[i].moveTra.position, resetPosList[i], moveSpeed * Time.deltaTime);

                    //将自身的rot返回到本身之前的rot
                    moveObjs[i].moveTra.rotation = Quaternion.Lerp(moveObjs[i].moveTra.rotation, resetRotList[i], moveSpeed * Time.deltaTime);
                }

                // The loop breaks at the first device still more than 0.001 from rest, and
                // reaching the last index means all are close, so every pose is snapped exactly
                // and the flag is cleared. With gaps of 0.0005, 0.0002 and 0.0008 for three
                // devices, i reaches 2 and the snap runs.
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    Vector3 vec = moveObjs[i].moveTra.position - resetPosList[i];
                    if (vec.magnitude > 0.001f)//如果距离大于0.001
                        break;

                    //所有器件都已回到原处时，直接归位
                    if (i == moveObjs.Length - 1)
                    {
                        for (int j = 0; j < moveObjs.Length; j++)
                        {
                            moveObjs[j].moveTra.position = resetPosList[j];
                            moveObjs[j].moveTra.rotation = resetRotList[j];
                            for (int k = 0; k < moveObjs[j].moveCp.Length; k++)
                            {
                                // moveCp[k] is paired with moveFollow[k], so moveFollow needs at
                                // least as many entries as moveCp.
                                moveObjs[j].moveCp[k].position = moveObjs[j].moveFollow[k].position;
                            }
                            isSelectLookMove = false;
                        }
                    }
                }
            }

            if (Lab3D.mouseState == 1)
            {
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    // While the mouse state is 1, any device on layer 8 sets the flag, so the
                    // return starts once the mouse state changes.
                    if (moveObjs[i].moveTra.gameObject.layer == 8)
                    {
                        isSelectLookMove = true;
                        break;
                    }
                }
            }

            //让器件上的Cp也同样一起移动
            for (int i = 0; i < moveObjs.Length; i++)
            {
                for (int j = 0; j < moveObjs[i].moveCp.Length; j++)
                {
                    moveObjs[i].moveCp[j].position = moveObjs[i].moveFollow[j].position;
                }
            }
        }
        else if (moveObjs[0].moveTra.tag == "phy_gao_DianXueVRMove_Update_SelectableByLasers")
        {
            // Leaving IsChange mode restores the original tag on all devices and snaps them to
            // rest at once; the first-device tag check limits this to the first such frame.
            for (int i = 0; i < moveObjs.Length; i++)
            {
                moveObjs[i].moveTra.tag = "phy_gao_DianXueVRMove_Update_6S9BofJajp";
                moveObjs[i].moveTra.position = resetPosList[i];
                moveObjs[i].moveTra.rotation = resetRotList[i];
                for (int j = 0; j < moveObjs[i].moveCp.Length; j++)
                {
                    moveObjs[i].moveCp[j].position = moveObjs[i].moveFollow[j].position;
                }
                isSelectLookMove = false;
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
}
