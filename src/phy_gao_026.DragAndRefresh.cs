/*
 * Decides whether a drag ends in a valid drop and, if so, rebuilds the scene around the newly
 * chosen showObj. OnEndDrag tests the drag position and either calls OnEndDragToDo or restores
 * showObj from oldshowObj. OnEndDragToDo resets the clips through ResetJiaZi and the probe dots
 * through ResetDot, then either reparents the dot group under showObj or parks it below the scene.
 * The dots rely on dotTra and resetDotTra children matching by index. The coroutines delay work by
 * frames or rebuild spline meshes under fixed roots.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_026 : MonoBehaviour
{
    /// <summary>
    /// Each yield return 0 resumes on the next frame, so moveCube is moved back only after ten
    /// frames.
    /// </summary>
    IEnumerator WaitResetMoveCube()
    {
        for (int i = 0; i < 10; i++)
        {
            yield return 0;
        }
        moveCube.transform.position = new Vector3(0.2f, 2f, 0f);
    }

    /// <summary>
    /// Flips isShowLine and puts the same "jie_shi02" text (on) or "jie_shi01" text (off) into both
    /// the screen label and the VR label.
    /// </summary>
    public void ShowLineButton()
    {
        isShowLine = !isShowLine;
        if (isShowLine)
        {
            showLineText.text = Lab3D.languagesDic["jie_shi02"];
            vrshowLineText.text = Lab3D.languagesDic["jie_shi02"];

        }
        else
        {
            showLineText.text = Lab3D.languagesDic["jie_shi01"];
            vrshowLineText.text = Lab3D.languagesDic["jie_shi01"];
        }
    }

    /// <summary>
    /// Clears the countdown flag, the count and the lock on each dot, then moves dot i to child i
    /// of resetDotTra. Every dotTra child needs a phy_gao_026_Dot, and resetDotTra needs at least
    /// as many children, or GetChild throws.
    /// </summary>
    void ResetDot()
    {
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra.GetChild(i).GetComponent<phy_gao_026_Dot>().isCountDown = false;
        }
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra.GetChild(i).GetComponent<phy_gao_026_Dot>().countDown = 0;
        }

        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra.GetChild(i).GetComponent<phy_gao_026_Dot>().isLock = false;
        }

        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra.GetChild(i).position = resetDotTra.GetChild(i).position;
        }
    }

    /// <summary>
    /// Does the same unlocking as ResetDot but leaves each dot where it is.
    /// </summary>
    public void ResetDotLock()
    {
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra.GetChild(i).GetComponent<phy_gao_026_Dot>().isCountDown = false;
        }
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra.GetChild(i).GetComponent<phy_gao_026_Dot>().countDown = 0;
        }

        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra.GetChild(i).GetComponent<phy_gao_026_Dot>().isLock = false;
        }
    }

    /// <summary>
    /// Delays ResetDotLock by ten frames.
    /// </summary>
    IEnumerator WaitResetDotLock()
    {
        for (int i = 0; i < 10; i++)
        {
            yield return 0;
        }
        ResetDotLock();
    }

    /// <summary>
    /// When CameraMain_S.IsChange is set, the drop counts if moveCube's world x is outside ±0.5 or
    /// its y is below 1.2. Example: (0.3, 1.0) passes on y, while (0.3, 1.5) fails every test and
    /// reverts. Otherwise moveInmage's local position must have x outside ±140 or y below -40.
    /// </summary>
    public void OnEndDrag()
    {
        if (CameraMain_S.IsChange)
        {
            if (moveCube.position.x < -0.5f)
            {
                OnEndDragToDo();
                // Only the IsChange branch also clears ShowLine.UseObj.
                ShowLine.UseObj = null;
                return;
            }
            if (moveCube.position.x > 0.5f)
            {
                OnEndDragToDo();
                ShowLine.UseObj = null;
                return;
            }

            if (moveCube.position.y < 1.2f)
            {
                OnEndDragToDo();
                ShowLine.UseObj = null;
                return;
            }

            // A drop that passes no test undoes the selection by restoring oldshowObj.
            showObj = oldshowObj;
            return;
        }

        if (moveInmage.localPosition.x < -140f)
        {
            OnEndDragToDo();
            return;
        }

        if (moveInmage.localPosition.x > 140f)
        {
            OnEndDragToDo();
            return;
        }

        if (moveInmage.localPosition.y < -40f)
        {
            OnEndDragToDo();
            return;
        }



        showObj = oldshowObj;
    }

    /// <summary>
    /// Applies the selection held in showObj: it unlocks two clips, zeroes the speed slider, resets
    /// the clips and lays out the dots and children for the chosen object.
    /// </summary>
    void OnEndDragToDo()
    {
        SetObjectAllFalse();
        jiaZiZheng.GetComponent<phy_gao_026_JiaZi>().isLock = false;
        jiaZiFu.GetComponent<phy_gao_026_JiaZi>().isLock = false;
        showObj.gameObject.SetActive(true);
        speedSlider.value = 0;
        ResetJiaZi();

        // For every object except these two names, the dots and the two dontMove markers sit just
        // above or below the origin, are reset, and are parented to showObj so they follow it.
        if (showObj.name != "jiaZiZhengFuDi" && showObj.name != "qiuXingDaoTi")
        {
            dotTra.position = new Vector3(0, 0.00172f, 0);
            dontMoveUp.position = new Vector3(0f, -0.002f, 0f);
            dontMoveDown.position = new Vector3(0f, -0.002f, 0f);
            ResetDot();
            dotTra.SetParent(showObj);
            dontMoveUp.SetParent(showObj);
            dontMoveDown.SetParent(showObj);
            // The charge state is cleared before OnClickChangeDianHeButton is called.
            isYiZhongDianHe = false;
            OnClickChangeDianHeButton();

            if (showObj.name == "huanXingDaoTi")
            {
                jiaZiDi.gameObject.SetActive(true);
                huanXingDaoTiLineTra.gameObject.SetActive(true);
                huanXingDaoTiLine.gameObject.SetActive(true);
                // A coroutine started by string is looked up by name at run time, so a rename only
                // surfaces as a runtime error.
                StartCoroutine("refreshHuanDaoTiLine");
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            else
            {
                jiaZiDi.gameObject.SetActive(false);
                huanXingDaoTiLine.gameObject.SetActive(false);
                huanXingDaoTiLineTra.gameObject.SetActive(false);
            }
        }
        else
        {
            jiaZiDi.gameObject.SetActive(false);
            huanXingDaoTiLine.gameObject.SetActive(false);
            huanXingDaoTiLineTra.gameObject.SetActive(false);
            // For the two excluded objects, the dot group is moved down to y -0.1 and keeps its
            // current parent.
            dotTra.position = new Vector3(0, -0.1f, 0);
            dontMoveUp.position = new Vector3(0f, -0.1f, 0f);
            dontMoveDown.position = new Vector3(0f, -0.1f, 0f);
        }

        // For most objects, every child of showObj's first child is hidden; qiuXingDaoTi instead
        // hides child 0 and shows child 1.
        if (showObj.name != "qiuXingDaoTi")
        {
            for (int i = 0; i < showObj.GetChild(0).childCount; i++)
            {
                showObj.GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
        }
        else
        {
            showObj.GetChild(0).gameObject.SetActive(false);
            showObj.GetChild(1).gameObject.SetActive(true);
            isYiZhongDianHe = false;
            OnClickChangeDianHeButton();
        }

        shiYiTu.position = new Vector3(-0.55f, 0.3f, 0f);
        shiYiTu.rotation = Quaternion.identity;
        Lab3D.UpdatePlayerAndPlayerControl();
    }



    /// <summary>
    /// Turns on the line holder and the line on successive frames.
    /// </summary>
    IEnumerator RefreshHuanXingDaoTiLineTra()
    {
        yield return 0;
        huanXingDaoTiLineTra.gameObject.SetActive(true);
        yield return 0;
        huanXingDaoTiLine.gameObject.SetActive(true);
    }

    /// <summary>
    /// Unlocks all three clips, restores their saved positions and zeroes the local rotation of
    /// their first two children.
    /// </summary>
    void ResetJiaZi()
    {
        jiaZiZheng.GetComponent<phy_gao_026_JiaZi>().isLock = false;
        jiaZiFu.GetComponent<phy_gao_026_JiaZi>().isLock = false;
        jiaZiDi.GetComponent<phy_gao_026_JiaZi>().isLock = false;


        jiaZiZheng.position = jiaZiZhengResetPos;
        jiaZiZheng.GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiZheng.GetChild(1).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiZheng.rotation = jiaZiZhengResetRotation;
        // This overwrites the saved rotation just assigned, so jiaZiZheng (and jiaZiFu below) end
        // at Euler(0, -90, 0).
        jiaZiZheng.rotation = Quaternion.Euler(0, -90, 0);


        jiaZiFu.position = jiaZiFuResetPos;
        jiaZiFu.GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiFu.GetChild(1).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiFu.rotation = jiaZiFuResetRotation;
        jiaZiFu.rotation = Quaternion.Euler(0, -90, 0);

        jiaZiDi.position = jiaZiDiResetPos;
        jiaZiDi.GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiDi.GetChild(1).localRotation = Quaternion.Euler(0, 0, 0);
        // jiaZiDi, unlike the other two, keeps its saved rotation.
        jiaZiDi.rotation = jiaZiDiResetRotation;



        zhengCp003.localPosition = zhengCp003LocalPos;
        zhengCp004.localPosition = zhengCp004LocalPos;
        zhengCp005.localPosition = zhengCp005LocalPos;
        zhengCp006.localPosition = zhengCp006LocalPos;
        // cp008 is snapped to the clip's world position first, so cp007 then copies that new local
        // position.
        zhengCp008.position = jiaZiZheng.position;
        zhengCp007.localPosition = zhengCp008.localPosition;

        fuCp003.localPosition = fuCp003LocalPos;
        fuCp004.localPosition = fuCp004LocalPos;
        fuCp005.localPosition = fuCp005LocalPos;
        fuCp006.localPosition = fuCp006LocalPos;
        fuCp008.position = jiaZiFu.position;
        fuCp007.localPosition = fuCp008.localPosition;

        diCp004.localPosition = diCp004LocalPos;
        diCp005.localPosition = diCp005LocalPos;

    }

    /// <summary>
    /// All the work runs on the first step, before the single yield, so it completes in the same
    /// frame StartCoroutine is called; it shows child 1, hides child 0 and resets the dots under
    /// showObj.
    /// </summary>
    IEnumerator RefreshA0B0()
    {
        showObj.GetChild(1).gameObject.SetActive(true);
        showObj.GetChild(0).gameObject.SetActive(false);
        dotTra.SetParent(showObj);
        ResetDot();
        yield return 0;
    }

    IEnumerator RefreshA0B1()
    {
        yield return 0;
    }

    IEnumerator RefreshA1B0()
    {

        showObj.GetChild(1).gameObject.SetActive(true);
        showObj.GetChild(0).gameObject.SetActive(false);
        dotTra.SetParent(showObj);
        ResetDot();
        yield return 0;


    }

    IEnumerator RefreshA2B2()
    {
        showObj.GetChild(1).gameObject.SetActive(true);
        showObj.GetChild(0).gameObject.SetActive(false);
        dotTra.SetParent(showObj);
        ResetDot();

        yield return 0;
        

    }

    IEnumerator RefreshA3B3()
    {
        showObj.GetChild(1).gameObject.SetActive(true);
        showObj.GetChild(0).gameObject.SetActive(false);
        dotTra.SetParent(showObj);
        ResetDot();

        yield return 0;
        
    }

    /// <summary>
    /// Calls BuildMesh on every splinebg found anywhere under suoFang, suoFang2 and suoFang3.
    /// </summary>
    IEnumerator Refresh()
    {

        foreach (var v in suoFang.GetComponentsInChildren<splinebg>())
        {
            v.BuildMesh();
        }
        foreach (var v in suoFang2.GetComponentsInChildren<splinebg>())
        {
            v.BuildMesh();
        }
        foreach (var v in suoFang3.GetComponentsInChildren<splinebg>())
        {
            v.BuildMesh();
        }

        yield return 0;
    }

    IEnumerator RefreshBuGuiZe()
    {
        yield return 0;
    }

    /// <summary>
    /// i picks a child of qiuXingDaoTiA; each grandchild under its first two children must carry a
    /// SplinePathMeshBuilder, and an out-of-range i throws.
    /// </summary>
    public void RefreshQiuXingDaoTiA(int i)
    {
        for (int a = 0; a < qiuXingDaoTiA.GetChild(i).GetChild(0).childCount; a++)
        {
            qiuXingDaoTiA.GetChild(i).GetChild(0).GetChild(a).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
        for (int a = 0; a < qiuXingDaoTiA.GetChild(i).GetChild(1).childCount; a++)
        {
            qiuXingDaoTiA.GetChild(i).GetChild(1).GetChild(a).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    /// <summary>
    /// Mirrors RefreshQiuXingDaoTiA for qiuXingDaoTiB.
    /// </summary>
    public void RefreshQiuXingDaoTiB(int i)
    {
        for (int a = 0; a < qiuXingDaoTiB.GetChild(i).GetChild(0).childCount; a++)
        {
            qiuXingDaoTiB.GetChild(i).GetChild(0).GetChild(a).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
        for (int a = 0; a < qiuXingDaoTiB.GetChild(i).GetChild(1).childCount; a++)
        {
            qiuXingDaoTiB.GetChild(i).GetChild(1).GetChild(a).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }
}
