/*
 * Moves this object back and forth between its starting position and a target object found by
 * name, one trip per accepted click. A click is taken either from a left-button raycast that hits
 * this object, or from Lab3D.mouseState changing from 0 to 1 while ShowLine.NormalTr is this
 * object. Both paths run the same checks on Instance021.instance._phy_gao_021. Update then steps
 * the object toward MoveEndPos; on arrival the start and end are swapped, SpringNum is raised or
 * lowered, SpringPos is shifted by 0.002 in y, and the matching ListSpring entry is shown or
 * hidden. ResetSpring puts this object back at its start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public partial class SpringMoveObjCtrl : MonoBehaviour
{
   Ray ray;          //射线
   RaycastHit hit;    //射线碰撞目标

   GameObject Spring;

   GameObject SpringMoveObj;
   GameObject SpringPos;

   bool SpringMove;
   public bool IsSpringInTheCar;
   bool IsFirstFrameDown;
   /// <summary>
   /// MoveAwakePos is fixed at Start, while MoveStaPos and MoveEndPos are swapped after every
   /// finished move, so MoveEndPos == MoveAwakePos means the object sits at the target and its next
   /// move goes home.
   /// </summary>
   Vector3 MoveAwakePos, MoveStaPos, MoveEndPos;
   void Start()
   {
      SpringMoveObj = this.gameObject;
      // An object named SpringPos0212 must exist in the scene; its position is read again during
      // moves and in ResetSpring.
      SpringPos = GameObject.Find("SpringPos0212");
      MoveAwakePos = SpringMoveObj.transform.position;
      MoveStaPos = SpringMoveObj.transform.position;
      MoveEndPos = SpringPos.transform.position;
   }
   void Update()
   {
      // IsFirstFrameDown is re-armed whenever mouseState is 0 and consumed by the mouseState 1
      // branch below, so that branch acts once per change from 0 to 1 rather than on every frame.
      if (Lab3D.mouseState == 0)
      {
         if (!IsFirstFrameDown)
         {
            IsFirstFrameDown = true;
         }
      }

      if (Input.GetMouseButtonDown(0))
      {
         ray = Camera.main.ScreenPointToRay(Input.mousePosition);   //鼠标点击转射线
         if (Physics.Raycast(ray, out hit))
         {
            if (hit.collider.name == this.gameObject.name)//如果点击自己
            {
               // The checks run in this order: not balanced and a moving car each show a prompt,
               // while an inactive GuiDao ignores the click silently. Returning here also skips
               // this frame's movement step.
               if (!Instance021.instance._phy_gao_021.isBalance)
               {
                  phy_gao_021.TiShiXianPingHengHouJiaXiangPiJin();
                  return;
               }
               if (Instance021.instance._phy_gao_021.TheCarMove)
               {
                  phy_gao_021.TiShiXiaoCheTingXiaZaiTianJia();
                  return;
               }
               if (!Instance021.instance._phy_gao_021.GuiDao.activeSelf)
               {
                  return;
               }
               SpringMove = true;
               // A move home is starting, so the list entry that was shown on arrival is hidden
               // again.
               if (MoveEndPos == MoveAwakePos)
               {
                  Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1].SetActive(false);
               }
            }
         }
      }

      if (Lab3D.mouseState == 1)
      {
         if (IsFirstFrameDown)
         {
            IsFirstFrameDown = false;
            if (ShowLine.NormalTr != null)
            {
               if (ShowLine.NormalTr.name == this.gameObject.name)
               {
                  if (!Instance021.instance._phy_gao_021.isBalance)
                  {
                     phy_gao_021.TiShiXianPingHengHouJiaXiangPiJin();
                     return;
                  }
                  if (Instance021.instance._phy_gao_021.TheCarMove)
                  {
                     phy_gao_021.TiShiXiaoCheTingXiaZaiTianJia();
                     return;
                  }
                  if (!Instance021.instance._phy_gao_021.GuiDao.activeSelf)
                  {
                     return;
                  }
                  SpringMove = true;
                  if (MoveEndPos == MoveAwakePos)
                  {
                     Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1].SetActive(false);
                  }
               }
            }
         }
      }

      if (SpringMove)
      {
         // On the way to the target, MoveEndPos follows SpringPos every frame; on the way home,
         // the visible mesh and the small collider are restored.
         if (MoveEndPos != MoveAwakePos)
         {
            MoveEndPos = SpringPos.transform.position;
         }
         else
         {
            SpringMoveObj.transform.GetComponent<MeshRenderer>().enabled = true;
            SpringMoveObj.transform.GetComponent<BoxCollider>().size = new Vector3(0.046f, 0.015f, 0.0008f);
            SpringMoveObj.transform.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
         }
         // Speed is 1 unit per second; the exact equality test below works because MoveTowards
         // returns the target itself once it is within reach.
         SpringMoveObj.transform.position = Vector3.MoveTowards(SpringMoveObj.transform.position, MoveEndPos, 1 * Time.deltaTime);
         if (SpringMoveObj.transform.position == MoveEndPos)
         {
            SpringMove = false;
            Vector3 temp = MoveStaPos;
            MoveStaPos = MoveEndPos;
            MoveEndPos = temp;
            // After the swap, an end of MoveAwakePos means the object has just reached the target.
            if (MoveEndPos == MoveAwakePos)
            {
               if (Instance021.instance._phy_gao_021.BuZhouTwoX && !Instance021.instance._phy_gao_021.BuZhouThreeX)
               {
                  phy_gao_021.BuZhouSanBianLi();
                  Instance021.instance._phy_gao_021.BuZhouThreeX = true;
               }
               Instance021.instance._phy_gao_021.SpringNum++;
               // Each arrival lowers the target by 0.002, so the next item placed lands 0.002
               // lower; a return home raises it by the same amount.
               SpringPos.transform.position -= new Vector3(0, 0.002f, 0);
               SpringMoveObj.transform.GetComponent<MeshRenderer>().enabled = false;
               // While the object is parked at the target its mesh is hidden, and its collider
               // grows from 0.015 to 0.065 in y with its center moved down by 0.03.
               SpringMoveObj.transform.GetComponent<BoxCollider>().size = new Vector3(0.046f, 0.065f, 0.0008f);
               SpringMoveObj.transform.GetComponent<BoxCollider>().center = new Vector3(0, -0.03f, 0);
               Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1].SetActive(true);
               Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1].GetComponent<SpringMoveCtrl>().IsSpringInTheCar = true;
               StartCoroutine(RefershSpring());
               IsSpringInTheCar = true;
            }
            else
            {
               // The index is taken before SpringNum is lowered, so this hides the entry of the
               // item that has just come home.
               Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1].SetActive(false);
               Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1].GetComponent<SpringMoveCtrl>().IsSpringInTheCar = false;
               Instance021.instance._phy_gao_021.SpringNum--;
               SpringPos.transform.position += new Vector3(0, 0.002f, 0);
               IsSpringInTheCar = false;
            }
         }
      }
   }

   /// <summary>
   /// Waits 0.02 s after the entry is activated, then sets the local x of its CP001 and CP003 to
   /// -62, keeping y and z, before rebuilding the mesh on child 011.
   /// </summary>
   IEnumerator RefershSpring()
   {
      yield return new WaitForSeconds(0.02f);

      ((Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1]).GetComponent<SpringMoveCtrl>().CP001).transform.localPosition = new Vector3(-62, ((Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1]).GetComponent<SpringMoveCtrl>().CP001).transform.localPosition.y, ((Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1]).GetComponent<SpringMoveCtrl>().CP001).transform.localPosition.z);
      ((Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1]).GetComponent<SpringMoveCtrl>().CP003).transform.localPosition = new Vector3(-62, ((Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1]).GetComponent<SpringMoveCtrl>().CP003).transform.localPosition.y, ((Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1]).GetComponent<SpringMoveCtrl>().CP003).transform.localPosition.z);
      Instance021.instance.ListSpring[Instance021.instance._phy_gao_021.SpringNum - 1].transform.Find("011").GetComponent<SplinePathMeshBuilder>().Refresh();//刷新弹簧形状
   }


   /// <summary>
   /// Resets only this object's own position, collider, renderer and flags; SpringNum, SpringPos
   /// and the ListSpring entries stay as they are.
   /// </summary>
   public void ResetSpring()
   {
      transform.GetComponent<MeshRenderer>().enabled = true;
      transform.position = MoveAwakePos;
      MoveStaPos = MoveAwakePos;
      MoveEndPos = SpringPos.transform.position;
      SpringMove = false;
      SpringMoveObj.transform.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
      SpringMoveObj.transform.GetComponent<BoxCollider>().size = new Vector3(0.046f, 0.015f, 0.0008f);
      IsSpringInTheCar = false;
   }
}
