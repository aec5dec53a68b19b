/*
 * Runs a cart experiment: ReleaseCar checks the setup and primes the run state, and FixedUpdate
 * then pushes the cart on each physics tick. While the switch flag is on and the cart's z has
 * reached 0.2, FixedUpdate calls KnockAtPaper each tick to add an indexed dot to PaperTape.
 * OpenOnOff toggles that switch and keeps both sliders in step, and RefreshDaDian restores tape,
 * ruler, camera and masses for another run. Nothing happens in FixedUpdate until
 * Instance021.instance.IsStart is true.
 */
using static Lab3D;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_021 : MonoBehaviour
{
    private void FixedUpdate()
    {
        if (!Instance021.instance.IsStart)
        {
            return;
        }
        // The step is pinned at 0.02 s (50 ticks per second), so the TotalSpringForce / 50 step
        // set in ReleaseCar takes 50 reductions, about one second of slow ticks, to reach zero.
        Time.fixedDeltaTime = 0.02f;
        if (OnOffIsOpen == true)
        {
            // If the cart drops below z 0.2, TheCarKnock is cleared and stays cleared until
            // ReleaseCar sets it again, so dot marking ends for the rest of the run.
            if (Car.transform.localPosition.z >= 0.2f && TheCarKnock == true)
            {
                KnockAtPaper();
            }
            else
            {
                TheCarKnock = false;
            }
        }

        if (TheCarMove == true)
        {
            // MoveTowards moves x by at most 0.1 per tick and lands exactly on the target, so this
            // exact float comparison stops once x arrives.
            if (ReleaseCarObj.transform.localPosition.x != -0.0187f)
            {
                ReleaseCarObj.transform.localPosition = new Vector3(Mathf.MoveTowards(ReleaseCarObj.transform.localPosition.x, -0.0187f, 0.1f), -0.0216f, 1.2137f);
            }
            //是否改变策略
            if (this.MethordIsChange == true)
            {
                // In the changed method the cart gets a constant pull of GoMaMass * 9.8 along
                // -right, and the return skips all spring logic.
                CarRigid.AddForce(-Car.transform.right * GoMaMass * 9.8f);
                return;
            }

            CarRigid.AddForce(-Car.transform.right * TotalSpringForce);
            if (TotalSpringForce > 0)
            {
                var velocity = CarRigid.velocity;
                // The spring force is reduced only while the speed is below the table speed for
                // SpringNum, and it drops to zero once that speed is reached. Example: SpringForce
                // 2 with SpringNum 3 gives 6 with a step of 0.12, so the force goes 6, 5.88, 5.76
                // on each slow tick.
                if (velocity.magnitude < ListTheCarLastSpeed[SpringNum - 1])
                {
                    TotalSpringForce -= DeletForcePerframe;
                    // Rounding to two decimals keeps repeated subtraction from leaving a tiny
                    // float residue, so the comparison with 0 below can succeed.
                    TotalSpringForce = float.Parse(TotalSpringForce.ToString("f2"));
                }
                else
                {
                    TotalSpringForce = 0;
                }
            }
            if (TotalSpringForce == 0)
            {
                // With the force gone, the velocity is set every tick to the table speed, so the
                // cart moves at a constant speed.
                CarRigid.velocity = -Car.transform.right.normalized * ListTheCarLastSpeed[SpringNum - 1];
            }
        }
    }
    //手移动动画
    public void HandPushCarAnim()
    {
        // Lerp with a fraction of deltaTime * 4 eases the hand toward its target, so this must be
        // called every frame until the x gap is under 0.001. The hand is then hidden and put back
        // at its start.
        hand.transform.position = Vector3.Lerp(hand.transform.position, handDestPostion, Time.deltaTime * 4);

        if (Mathf.Abs(handDestPostion.x - hand.transform.position.x) < 0.001f)
        {
            isClickHand = false;
            CanShowTiShi = true;
            hand.gameObject.SetActive(false);
            hand.transform.position = handMoveStartPostion;
        }
    }
    //打开关闭电机旋扭
    public void OpenOnOff()
    {
        // isChanging is held true only around the slider writes below, so a call that arrives
        // while they are being written returns here.
        if (isChanging)
        {
            return;
        }
        // The switch cannot be turned on before balancing, and both sliders are forced back to
        // off.
        if (!isBalance)
        {
            OpenSlider.value = 0;
            OpenSliderVR.value = 0;
            return;
        }
        if (OnOffIsOpen)
        {
            OnOffIsOpen = false;
            OnOff_Object015InTieJiaTai.transform.localEulerAngles += new Vector3(0, 180, 0);
            Light_Sphere001InTieJiaTai.transform.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0, 0, 0));
            isChanging = true;
            OpenSlider.value = 0;
            OpenSliderVR.value = 0;
            isChanging = false;
            // The hint runs once per run, only when the tape is detached, and RefreshDaDian clears
            // isFirst again.
            if (isFirst)
            {
                return;
            }
            if (PaperTape.transform.parent != null)
            {
                return;
            }
            isFirst = true;
            TiShiDianJiZhiDai();
        }
        else
        {
            OnOffIsOpen = true;
            OnOff_Object015InTieJiaTai.transform.localEulerAngles += new Vector3(0, 180, 0);
            Light_Sphere001InTieJiaTai.transform.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 0, 0));
            isChanging = true;
            OpenSlider.value = 1;
            OpenSliderVR.value = 1;
            isChanging = false;
        }
    }
    //松手后，小车开始运动
    public void ReleaseCar()
    {
        if (!isBalance)
        {
            TiShiXianPingHengMoCa();
            return;
        }
        if (TheCarMove)//非第一次松手
        {
            // A cart that has already run must be put back, which makes GuiDao inactive, before it
            // can be released again.
            if (GuiDao.activeSelf == true)
            {
                TiShiXiaoCheHuiWei();
                return;
            }
        }
        // Spring mode needs at least one spring; this also keeps the SpringNum - 1 index used
        // below from going negative.
        if (this.MethordIsChange == false && SpringNum == 0)
        {
            TiShiTuoYiGengXiangPiJin();
            return;
        }

        for (int i = 0; i < Instance021.instance.ListGouMa.Count; i++)
        {
            // Masses marked as in the car are parented to it so they travel with it, and
            // RefreshDaDian detaches them all.
            if (Instance021.instance.ListGouMa[i].GetComponent<GouMaMoveCtrl021>().GouMaInTheCar == true)
            {
                Instance021.instance.ListGouMa[i].transform.SetParent(Car.transform);
            }
        }

        // A different total mass from the last release wipes both tables and the panel settings,
        // so the recorded data always belongs to one mass.
        if (!Mathf.Approximately(Instance021.instance.RecordCarMass, TheCarMass + AddCarMass))
        {
            Instance021.instance._DataCtrl021.TableOneClear();
            Instance021.instance._DataCtrl021.TableTwoClear();
            Instance021.instance._DataCtrl021.panelSetting.OnButtonClearClick();
            Instance021.instance._DataCtrl021.IsNiHeBtnDown = false;
        }
        Instance021.instance.RecordCarMass = TheCarMass + AddCarMass;

        if (MethordIsChange)
        {
            TheCarMove = true;//小车正在运动
            TheCarKnock = true;
            PointIndex = 0;
            Instance021.instance.CiTieParent.transform.SetParent(GoMa_20.transform);
            Instance021.instance.text2g.gameObject.SetActive(false);
            gouma21.gameObject.SetActive(false);
            gouma22.gameObject.SetActive(false);
            gouma23.gameObject.SetActive(false);
            gouma24.gameObject.SetActive(false);
            gouma25.gameObject.SetActive(false);
        }
        else
        {
            TheCarMove = true;//小车正在运动
            TheCarKnock = true;
            PointIndex = 0;
            TotalSpringForce = SpringForce * SpringNum;
            // The step is a fiftieth of the force when the target speed is positive and a
            // hundredth otherwise.
            if (ListTheCarLastSpeed[SpringNum - 1] > 0)
            {
                DeletForcePerframe = TotalSpringForce / 50;
            }
            else
            {
                DeletForcePerframe = TotalSpringForce / 100;
            }
        }
    }
    /// <summary>
    /// 生成点
    /// </summary>
    public void KnockAtPaper()
    {
        // Each dot is cloned from the Point template at its world position and parented to the
        // tape so it moves with it. PointIndex numbers the dots in order, and the first dot is
        // raised in the tape's local y.
        GameObject dot = Instantiate(Point);
        dot.transform.localScale = new Vector3(0.001f, 0.00002f, 0.001f);
        dot.transform.SetParent(PaperTape.transform);
        dot.transform.position = Point.transform.position;
        dot.transform.localEulerAngles = new Vector3(0, 270, 0);
        dot.GetComponent<PointIndexCtrl021>().PointIndex = PointIndex;
        if (MethordIsChange == false)
        {
            dot.GetComponent<PointIndexCtrl021>().PointText.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-6.5f, -1f);
        }
        if (PointIndex == 0)
        {
            dot.transform.localPosition = new Vector3(dot.transform.localPosition.x, 0.00035f, dot.transform.localPosition.z);
        }
        PointList.Add(dot);
        dot.SetActive(true);
        PointIndex++;
    }

    public void RefreshDaDian()
    {
        // A tape that is still attached to a parent blocks the reset.
        if (PaperTape.transform.parent != null)
        {
            return;
        }
        RuleObj.SetActive(false);
        IsSelectedPointZero = false;
        SelectPointEnd = false;
        isFirst = false;
        TiShiCtrl.instance._Message.gameObject.SetActive(false);
        PaperTape.transform.localScale = Vector3.one;
        PaperTape.GetComponent<BoxCollider>().enabled = false;
        RuleObj.transform.localScale = new Vector3(1.689f, 0.81f, 1.689f);
        RuleObj.transform.localEulerAngles = new Vector3(0, 180, 0);
        CarEndMove(true);
        if (MethordIsChange)
        {
            RandomCarMass();
            Instance021.instance.CiTieParent.transform.SetParent(null);
        }
        MainCamera.transform.position = new Vector3(0.7f, 0.4f, -1);
        Lab3D.labScene.lookAtPositionNow1 = new Vector3(0.7f, 0.35f, 0f);
        for (int i = 0; i < Instance021.instance.ListGouMa.Count; i++)
        {
            Instance021.instance.ListGouMa[i].transform.SetParent(null);
        }
        // These objects are shown again here because ReleaseCar hid them in the changed method.
        if (MethordIsChange)
        {
            Instance021.instance.text2g.gameObject.SetActive(true);
            gouma21.gameObject.SetActive(true);
            gouma22.gameObject.SetActive(true);
            gouma23.gameObject.SetActive(true);
            gouma24.gameObject.SetActive(true);
            gouma25.gameObject.SetActive(true);
        }
        Lab3D.UpdatePlayerAndPlayerControl();
    }

}
