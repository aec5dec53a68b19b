/*
 * Reacts to colliders entering this object's trigger by switching display objects on and off,
 * showing step prompts and changing counters on a shared phy_gao_069 component. Each instance
 * picks its effect by its own name, and many effects depend on flags that other instances set, so
 * their results build on one another. A Zhen contact while FlarePS plays starts ShowInfo, which
 * after one second may set AddHot, Index to 2 and HotTime to 15. When Zhen leaves after that,
 * Update counts HotTime down and clears AddHot and Index at zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZhenTriggerCtrl : MonoBehaviour
{
    public phy_gao_069 _phy_gao_069;
    /// <summary>
    /// Found by name in Start; only its height is read here, as a condition for starting ShowInfo.
    /// </summary>
    GameObject Zhen;
    string ThisName;
    /// <summary>
    /// True while Zhen stays inside this trigger and false once it leaves; ShowInfo reads it after
    /// its delay.
    /// </summary>
    bool IsShowInfo = false;
    /// <summary>
    /// Starts the HotTime countdown in Update; set only when Zhen leaves while HotTime is still
    /// exactly 15.
    /// </summary>
    bool IsHotTime = false;

    // Use this for initialization
    void Start()
    {
        Zhen = GameObject.Find("Y0dONlTmtW7BwH4m6y");
        // Cached once; the branches in OnTriggerEnter compare this instance's name, not the other
        // collider's.
        ThisName = name;
        _phy_gao_069 =
            GameObject.Find("phy_gao_069").GetComponent<phy_gao_069>();
    }

    // Update is called once per frame
    void  Update()
    {
        if (IsHotTime)
        {
            // Counts down in seconds; from 15 it reaches zero about 15 seconds after the countdown
            // starts, and then the shared state is reset.
            _phy_gao_069.HotTime -= Time.deltaTime;
            if (_phy_gao_069.HotTime <= 0)
            {
                _phy_gao_069.HotTime = 0;
                IsHotTime = false;
                _phy_gao_069.AddHot = false;
                _phy_gao_069.Index = 0;
            }
        }
    }//Update end

    public void OnTriggerEnter(Collider other)
    {
        // Needs FlarePS playing and the found object at y 0.11 or higher; the coroutine makes the
        // final decision one second later.
        if (other.name == "Zhen" && _phy_gao_069.FlarePS.isPlaying && Zhen.transform.position.y >= 0.11f)
        {
            StartCoroutine("ShowInfo");
        }

        // Water clears AddHot and Index but does not return, so the checks below still run for the
        // same collider.
        if (other.name == "Water")
        {
            _phy_gao_069.AddHot = false;
            _phy_gao_069.Index = 0;
        }

        // Only these two colliders go on to the state changes below.
        if (other.name != "Y0dONlTmtW7BwH4m6y" && other.name != "悬线下环")
        {
            return;
        }

        // A completed ShowInfo is required, plus AddHot still on with a nonzero Index; otherwise a
        // prompt is shown and nothing else changes.
        if (other.name == "Y0dONlTmtW7BwH4m6y")
        {
            if (!_phy_gao_069.IsHaveAddHot)
            {
                phy_gao_069.TiShiJiaRe();
                return;
            }
            if (!_phy_gao_069.AddHot || _phy_gao_069.Index == 0)
            {
                phy_gao_069.TiShiZaiCiJiaRe();
                return;
            }
        }

        if (!_phy_gao_069.IsChangeXianHuan)
        {
            if (ThisName == "复尺线环")
            {
                _phy_gao_069.WanZhengYeMianL.SetActive(false);
                _phy_gao_069.WanZhengYeMianR.SetActive(false);
                _phy_gao_069.SongChiXian.SetActive(false);
                _phy_gao_069.XiaBanHuXian.SetActive(true);
                _phy_gao_069.XiaBanHuYeMian.SetActive(true);
                // The BuZhou flags make each step call happen once; step four waits until both the
                // 复尺线环 and 上层挂线钩 contacts have set their ED flags, in either order.
                if (!_phy_gao_069.BuZhouThree)
                {
                    phy_gao_069.BuZhouSan();
                    _phy_gao_069.BuZhouThree = true;
                }
                _phy_gao_069.WanZhengYeMianShangED = true;
                if (_phy_gao_069.WanZhengYeMianXiaED && !_phy_gao_069.BuZhouFour)
                {
                    phy_gao_069.BuZhouSi();
                    _phy_gao_069.BuZhouFour = true;
                }
                // Each counted contact uses up one of the two uses that ShowInfo grants through
                // Index.
                _phy_gao_069.Index -= 1;
            }

            if (ThisName == "上层挂线钩")
            {
                _phy_gao_069.WanZhengYeMianL.SetActive(false);
                _phy_gao_069.WanZhengYeMianR.SetActive(false);
                _phy_gao_069.SongChiXian.SetActive(false);
                _phy_gao_069.ShangBanHuXian.SetActive(true);
                _phy_gao_069.ShangBanHuYeMian.SetActive(true);
                if (!_phy_gao_069.BuZhouThree)
                {
                    phy_gao_069.BuZhouSan();
                    _phy_gao_069.BuZhouThree = true;
                }
                _phy_gao_069.WanZhengYeMianXiaED = true;
                if (_phy_gao_069.WanZhengYeMianShangED && !_phy_gao_069.BuZhouFour)
                {
                    phy_gao_069.BuZhouSi();
                    _phy_gao_069.BuZhouFour = true;
                }
                _phy_gao_069.Index -= 1;
            }

            if (ThisName == "松尺线环3" || ThisName == "尾线环")
            {
                _phy_gao_069.ShangBanHuXian.SetActive(false);
                _phy_gao_069.ShangBanHuYeMian.SetActive(false);
                _phy_gao_069.XiaBanHuXian.SetActive(false);
                _phy_gao_069.XiaBanHuYeMian.SetActive(false);
                _phy_gao_069.XiaChuiXian.SetActive(true);
                _phy_gao_069.AddHot = false;
            }
        }

        // Runs separately from the IsChangeXianHuan block, so one contact can pass through both.
        if (_phy_gao_069.SongChiXianHuan.activeSelf || _phy_gao_069.ZhangJinXianHuan.activeSelf)
        {
            if (ThisName == "反射扳")
            {
                _phy_gao_069.SongChiXianHuanYeMian.SetActive(false);
                _phy_gao_069.TuoYuanKongYeMian.SetActive(false);
                _phy_gao_069.SongChiXianHuan.SetActive(false);
                _phy_gao_069.DaiKongYeMian.SetActive(true);
                _phy_gao_069.ZhangJinXianHuan.SetActive(true);
                _phy_gao_069.Index -= 1;
                // Sets ZhenTC's max x to 0.004 past ZhangJinXianHuan's x, keeps max y, sets z to
                // 0, then refreshes it.
                _phy_gao_069.ZhenTC.max = new Vector3(_phy_gao_069.ZhangJinXianHuan.transform.position.x + 0.004f, _phy_gao_069.ZhenTC.max.y, 0);
                _phy_gao_069.ZhenTC.Refresh();
            }

            if (ThisName == "松尺线环" || ThisName == "送尺线环")
            {
                _phy_gao_069.DaiKongYeMian.SetActive(false);
                _phy_gao_069.ZhangJinXianHuan.SetActive(false);
                _phy_gao_069.SongChiXian.SetActive(false);
                _phy_gao_069.SongChiXianHuanYeMian.SetActive(false);
                _phy_gao_069.TuoYuanKongYeMian.SetActive(false);
                _phy_gao_069.SongChiXianHuan.SetActive(true);
                _phy_gao_069.SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 270, 345);
                _phy_gao_069.Index -= 1;
                // Index starts at 2, so two counted contacts bring it to 0 and turn AddHot off.
                if (_phy_gao_069.Index == 0)
                {
                    _phy_gao_069.AddHot = false;
                }
            }
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.name == "Zhen")
        {
            IsShowInfo = true; 
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.name == "Zhen")
        {
            IsShowInfo = false;
            // Exact match: true only if ShowInfo set 15 and no countdown has begun, so counting
            // starts on the first exit after a successful ShowInfo.
            if (_phy_gao_069.HotTime == 15)
            {
                IsHotTime = true;
            }
        }
    }

    IEnumerator ShowInfo()
    {
        // Zhen must stay in the trigger for this whole delay; if it leaves, IsShowInfo is false
        // and the state changes below are skipped.
        yield return new WaitForSeconds(1f);
        if (IsShowInfo)
        {
            phy_gao_069.TiShiJiaReWanCheng();
            _phy_gao_069.AddHot = true;
            _phy_gao_069.IsHaveAddHot = true;
            _phy_gao_069.Index = 2;
            _phy_gao_069.HotTime = 15f;
        }
    }
}
