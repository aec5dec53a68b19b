/*
 * Resets and refreshes the cart experiment's scene state when a cart run is shown or hidden, and
 * derives values tied to the cart. CarEndMove(true) clears the recorded dots, restores springs or
 * weights depending on the measuring mode flag MethordIsChange, stops the cart and remounts the
 * paper tape on it. CarEndMove(false) instead drops the tape onto the table as a free object.
 * ResetCarBalance picks a new random cart mass through RandomCarMass, which also rebuilds the
 * speed table. The list-based helpers share PointList, ClickPointList and the Instance021
 * singleton's object lists.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;


public partial class phy_gao_021 : MonoBehaviour {

    void CarEndMove(bool boo)
    {
        // boo switches the guide rail, spline line and socket together; true means the apparatus
        // is being restored for another run.
        GuiDao.SetActive(boo);
        CurvySplineBlackLine.SetActive(boo);
        chaZuo.SetActive(boo);

        if (boo)
        {
            // The mesh refresh waits one frame inside the coroutine, so renderer changes land
            // after this call returns.
            StartCoroutine(RefershMesh());
        }

        CS.SetActive(boo);
        TheCarMove = false;

        for (int i = 0; i < Instance021.instance.ListGouMa.Count; i++)
        {
            Instance021.instance.ListGouMa[i].SetActive(boo);
        }

        // Hiding path: the tape is detached and laid flat on the table, and the method returns
        // before any dot or spring cleanup.
        if (!boo)
        {
            for (int j = 0; j < ListCiTieKuai.Count; j++)
            {
                ListCiTieKuai[j].SetActive(boo);
            }

            PaperTape.transform.parent = null;
            PaperTape.transform.localEulerAngles = new Vector3(0, 180, 0);
            PaperTape.GetComponent<BoxCollider>().enabled = true;
            // Only y changes, so the tape keeps its current x and z and sits at height 0.
            PaperTape.transform.position = new Vector3(PaperTape.transform.position.x, 0, PaperTape.transform.position.z);
            PaperTape.tag = Instance021.instance._DataCtrl021.UnTagvPQ8TBlN9nW;

            // Limits the tape's TCControler to x from -3 to 3; Refresh is called after both bounds
            // are set.
            PaperTape.GetComponent<TCControler>().min = new Vector3(-3, 0, 0);
            PaperTape.GetComponent<TCControler>().max = new Vector3(3, 0, 0);

            PaperTape.GetComponent<TCControler>().Refresh();

            Lab3D.UpdatePlayerAndPlayerControl();
            return;
        }

        // Each recorded dot object is destroyed before the list is cleared, so no stale dots
        // remain for the next run.
        for (int i = 0; i < PointList.Count; i++)
        {
            Destroy(PointList[i]);
        }

        PointList.Clear();


        for (int i = 0; i < ClickPointList.Count; i++)
        {
            Destroy(ClickPointList[i]);
        }
        ClickPointList.Clear();

        // In this mode the blocks are shown again (boo is true here) and the settings panel and
        // data buttons are cleared.
        if (MethordIsChange)
        {
            for (int j = 0; j < ListCiTieKuai.Count; j++)
            {
                ListCiTieKuai[j].SetActive(boo);
            }

            Instance021.instance._DataCtrl021.panelSetting.OnButtonClearClick();
            Instance021.instance._DataCtrl021.ClearBtn();
            Instance021.instance.ShowBothPointObjActive(!boo);
        }
        else
        {
            // With SpringNum at 0 every spring is reset. Otherwise each spring is shown or hidden
            // by whether it is in the cart, with its mover's renderer set the opposite way.
            // ListSpringMoveObj is indexed by the ListSpring index, so it needs at least as many
            // items.
            if (SpringNum == 0)
            {
                for (int i = 0; i < Instance021.instance.ListSpring.Count; i++)
                {
                    Instance021.instance.ListSpring[i].GetComponent<SpringMoveObjCtrl>().ResetSpring();
                }
            }
            else
            {
                for (int i = 0; i < Instance021.instance.ListSpring.Count; i++)
                {
                    if (Instance021.instance.ListSpringMoveObj[i].GetComponent<SpringMoveObjCtrl>().IsSpringInTheCar)
                    {
                        Instance021.instance.ListSpringMoveObj[i].GetComponent<MeshRenderer>().enabled = false;
                    }
                    else
                    {
                        Instance021.instance.ListSpringMoveObj[i].GetComponent<MeshRenderer>().enabled = true;
                    }

                    if (Instance021.instance.ListSpring[i].GetComponent<SpringMoveCtrl>().IsSpringInTheCar)
                    {
                        Instance021.instance.ListSpring[i].SetActive(true);
                        Instance021.instance.ListSpring[i].GetComponent<SpringMoveCtrl>().RefershSpring();
                    }
                    else
                    {
                        Instance021.instance.ListSpring[i].SetActive(false);
                    }
                }
            }

            StartCoroutine(RefershReleaseCarObj());

            Instance021.instance.ShowBothPointObjActive(!boo);
            Instance021.instance._DataCtrl021.TableOneClear();
        }


        // Zeroing velocity and carMoveTime stops the cart before the tape is parented back to it
        // at a fixed local pose.
        CarRigid.velocity = Vector3.zero;//小车锁定
        carMoveTime = 0;
        PaperTape.transform.parent = Car.transform;
        PaperTape.transform.localPosition = new Vector3(0.385511f, -0.0075f, -0.0065f);
        PaperTape.transform.localEulerAngles = new Vector3(270, 180, 0);

        if (MethordIsChange)
        {
            // Places the lower control point from the upper one, for example LineUpCP000 x 0.1,
            // CS_LineUp scale x 1 and CS_LineDown scale y 2 give y = (-0.125 - 0.1) / 2 = -0.1125.
            LineDownCP001.transform.localPosition = new Vector3(0, (-0.125f - LineUpCP000.transform.localPosition.x * CS_LineUp.transform.localScale.x) / CS_LineDown.transform.localScale.y, 0);
            CS_LineDown.SetActive(true);
            CS_LineMid.SetActive(true);
            CS_LineUp.SetActive(true);
            GoMa_20.SetActive(true);

            StartCoroutine(RefershCurvySplineBlackLine());
        }
    }
    public void RefreshPointMinAndMax()
    {
        // Gives each dot an x window [Min, Max]. The window is ±0.02 around the dot, or it is
        // narrowed to the midpoint with a neighbour closer than 0.04. An empty list leaves
        // everything unchanged.
        int i = 0;
        if (PointList.Count == 0)
        {
            return;
        }

        PointList[0].transform.GetComponent<PointIndexCtrl021>().Min = PointList[0].transform.position.x - 0.02f;
        if (PointList.Count > 1)
        {
            // The first dot's Max is always the midpoint with the second dot, whatever the gap;
            // dots at x 0 and 0.1 give Max 0.05.
            PointList[0].transform.GetComponent<PointIndexCtrl021>().Max = PointList[0].transform.position.x + 0.5f * (PointList[1].transform.position.x - PointList[0].transform.position.x);
        }
        else
        {
            PointList[0].transform.GetComponent<PointIndexCtrl021>().Max = PointList[0].transform.position.x + 0.02f;
        }

        for (i = 1; i < PointList.Count; i++)
        {
            // Dots after index 10 always get the fixed ±0.02 window without looking at their
            // neighbours.
            if (i > 10)
            {
                PointList[i].transform.GetComponent<PointIndexCtrl021>().Min = PointList[i].transform.position.x - 0.02f;
                PointList[i].transform.GetComponent<PointIndexCtrl021>().Max = PointList[i].transform.position.x + 0.02f;
            }
            else
            {
                if (PointList[i].transform.position.x - PointList[i - 1].transform.position.x >= 0.04)
                {
                    PointList[i].transform.GetComponent<PointIndexCtrl021>().Min = PointList[i].transform.position.x - 0.02f;
                }
                else
                {
                    // Close neighbours share the midpoint, so with dots at 0 and 0.03 this dot's
                    // Min is 0.03 - 0.015 = 0.015.
                    PointList[i].transform.GetComponent<PointIndexCtrl021>().Min = PointList[i].transform.position.x - 0.5f * (PointList[i].transform.position.x - PointList[i - 1].transform.position.x);
                }

                // The last dot has no next neighbour, so its Max falls back to +0.02.
                if (i + 1 >= PointList.Count || PointList[i + 1].transform.position.x - PointList[i].transform.position.x >= 0.04)
                {
                    PointList[i].transform.GetComponent<PointIndexCtrl021>().Max = PointList[i].transform.position.x + 0.02f;
                }
                else
                {
                    // The half-gap used here is measured to the next dot, so this Max is the
                    // midpoint with that dot.
                    PointList[i].transform.GetComponent<PointIndexCtrl021>().Max = PointList[i].transform.position.x + 0.5f * (PointList[i + 1].transform.position.x - PointList[i].transform.position.x);
                }
            }
        }
    }
    //显示游戏结结果按钮
    public void ShowBtn()
    {
        // The label shows PENGZHUANG_TABLE21 while results are visible and PENGZHUANG_TABLE22
        // while hidden, on both the normal and VR texts.
        int i = 0, j = 0;

        // In this mode the toggle acts on the "ProjectileText" child of every click point, and the
        // method returns here.
        if (MethordIsChange)
        {
            if (ShowText)
            {
                for (i = 0; i < ClickPointList.Count; i++)
                {
                    ClickPointList[i].transform.Find("ProjectileText").gameObject.SetActive(false);
                }

                ShowText = false;
                ShowBtnText.text = Lab3D.languagesDic["PENGZHUANG_TABLE22"];
                ShowBtnTextVR.text = Lab3D.languagesDic["PENGZHUANG_TABLE22"];
            }
            else
            {
                for (j = 0; j < ClickPointList.Count; j++)
                {
                    ClickPointList[j].transform.Find("ProjectileText").gameObject.SetActive(true);
                }

                ShowText = true;
                ShowBtnText.text = Lab3D.languagesDic["PENGZHUANG_TABLE21"];
                ShowBtnTextVR.text = Lab3D.languagesDic["PENGZHUANG_TABLE21"];
            }
            return;
        }

        ShowText = !ShowText;

        // t and tt swap only if one of them is already active; otherwise only ShowText and the
        // label change.
        if (Instance021.instance.t.activeSelf || Instance021.instance.tt.activeSelf)
        {
            Instance021.instance.t.SetActive(!ShowText);
            Instance021.instance.tt.SetActive(ShowText);
        }

        if (ShowText)
        {
            ShowBtnText.text = Lab3D.languagesDic["PENGZHUANG_TABLE21"];
            ShowBtnTextVR.text = Lab3D.languagesDic["PENGZHUANG_TABLE21"];
        }
        else
        {
            ShowBtnText.text = Lab3D.languagesDic["PENGZHUANG_TABLE22"];
            ShowBtnTextVR.text = Lab3D.languagesDic["PENGZHUANG_TABLE22"];
        }
    }
    void RandomCarMass()
    {
        // The int overload returns 0 to 10, so the base mass is 0.20 to 0.30 kg; rd 4 gives 0.24.
        float rd = UnityEngine.Random.Range(0, 11);
        TheCarMass = 0.2f + 0.01f * rd;
        ForTheCarMessChange();
    }
    public void ForTheCarMessChange()
    {
        // Each hook weight in the cart adds 0.05 kg. The total is recomputed from zero on each
        // call, so repeated calls don't stack.
        AddCarMass = 0;

        for (int i = 0; i < Instance021.instance.ListGouMa.Count; i++)
        {
            if (Instance021.instance.ListGouMa[i].GetComponent<GouMaMoveCtrl021>().GouMaInTheCar)
            {
                AddCarMass += 0.05f;

            }
        }
        CarRigid.mass = TheCarMass + AddCarMass;
        // The shown value is in grams with no decimals; 0.24 kg plus two weights gives "340g".
        TheCarMassText.text = ((TheCarMass + AddCarMass) * 1000).ToString("F0")+"g";
        MidTextTheCarMass.text = Lab3D.languagesDic["PENGZHUANG_TIP29"] + TheCarMassText.text;

        // The speed table is only rebuilt outside MethordIsChange mode.
        if (MethordIsChange)
        {
            return;
        }

        ListTheCarLastSpeed.Clear();
        ListTheCarLastSpeed.Add(0.505f);
        ListTheCarLastSpeed.Add(0.714f);
        ListTheCarLastSpeed.Add(0.875f);
        ListTheCarLastSpeed.Add(1.01f);
        ListTheCarLastSpeed.Add(1.129f);

        // Each base speed is scaled by sqrt(1.1 - mass / 2000); at 0.25 kg the factor is about
        // 1.0488, so 0.505 becomes about 0.530.
        for (int j = 0; j < ListTheCarLastSpeed.Count; j++)
        {
            var i = j;
            ListTheCarLastSpeed[i] = ListTheCarLastSpeed[i] * Mathf.Sqrt(1.1f - (TheCarMass + AddCarMass) / 2000);

        }
    }
    public void ResetCarBalance()
    {
        // Puts LeftDir at its own TCControler min before Roll is turned toward it, so the roll
        // faces the reset direction.
        LeftDir.transform.localPosition = LeftDir.GetComponent<TCControler>().min;
        PaperTape.GetComponent<BoxCollider>().enabled = false;
        Car.transform.localPosition = carResetLocalPos;
        CarRigid.velocity = Vector3.zero;
        Roll.transform.LookAt(LeftDir.transform.position, Vector3.forward);

        hand.SetActive(true);
        hand.transform.localPosition = handResetPostion;
        // The hand target changes only x to 0.068 and keeps the hand's current world y and z.
        handDestPostion = new Vector3(0.068f, hand.transform.position.y, hand.transform.position.z);

        Lab3D.UpdatePlayerAndPlayerControl();
        TiShiCtrl.instance.TiShiMess("", 0);

        // Clearing isBalance and picking a new mass last means the speed table matches the new
        // cart.
        isBalance = false;
        RandomCarMass();
    }
    IEnumerator RefershMesh()
    {
        // Waits one frame, then hides the mover of each spring that is in the cart and shows the
        // others.
        yield return null;
        for (int i = 0; i < Instance021.instance.ListSpring.Count; i++)
        {
            if (Instance021.instance.ListSpringMoveObj[i].GetComponent<SpringMoveObjCtrl>().IsSpringInTheCar)
            {
                Instance021.instance.ListSpringMoveObj[i].GetComponent<MeshRenderer>().enabled = false;
            }

            else
            {
                Instance021.instance.ListSpringMoveObj[i].GetComponent<MeshRenderer>().enabled = true;
            }
        }
    }
    IEnumerator RefershSpring()
    {
        // The whole loop runs on the first step of the coroutine; yield break only ends it.
        for (int i = 0; i < Instance021.instance.ListSpring.Count; i++)
        {
            if (Instance021.instance.ListSpring[i].GetComponent<SpringMoveCtrl>().IsSpringInTheCar)
            {
                Instance021.instance.ListSpring[i].SetActive(true);
            }

            else
            {
                Instance021.instance.ListSpring[i].SetActive(false);
            }
        }
        yield break;
    }
    IEnumerator RefershCurvySplineBlackLine()
    {

        // Waits one frame so the spline refresh comes after the control point moves and line
        // activations made in CarEndMove.
        yield return null;

        NewSpline.RefreshPoints();
    }
    IEnumerator RefershReleaseCarObj()
    {
        yield return null;
    }
}
