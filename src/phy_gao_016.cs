/*
 * Runs a Unity scene in which a hammer on a pivot swings once the player drags it up and lets go.
 * When the swing passes x = 0, the left ball is pushed sideways, both balls fall under gravity,
 * and a plate swings out and back. Update drives this as a chain of boolean flags, set one frame
 * and read the next, in order: isDropChui/isFirstDrop, then isDropBall and
 * isDianPianMove/isDianPianMoveFirst/isDianPianMoveSecond. While isDropBall is set, FixedUpdate
 * leaves a trail of VirtualBall clones at each ball until the right ball lands. Update also
 * handles dragging the stand, seating the balls and the restart buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LanguageTianJia = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public partial class phy_gao_016 : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the most recently started instance, so other scripts can reach this
    /// controller.
    /// </summary>
    public static phy_gao_016 instance;

    private Button againButton;
    private Button vragainButton;

    private Transform canvas;
    private Transform vrcanvas;

    /// <summary>
    /// Roll rotation captured at release, used as the start of the swing Lerp.
    /// </summary>
    Quaternion chuiOldRotation;
    /// <summary>
    /// Plate rotation captured when the swing ends, used as the start of the first plate Lerp and
    /// the end of the second.
    /// </summary>
    Quaternion dianPianOldRotation;

    private Rigidbody rollRigid;

    public Transform chui;
    public Transform chuiDir;
    public Transform roll;
    public Transform yanShiQi;
    public Vector3 targetPos;
    public Transform leftBall;
    public Transform rightBall;
    public Transform rotationLeft;
    public Transform rotationRight;
    public Transform rotationLeftMiddle;
    public Transform rotationRightMiddle;
    public Transform dianPian;
    public Transform dianPianRotationLeft;

    public Transform leftTra;
    public Transform rightTra;

    public GameObject VirtualBall;

    public TCControler chuiDirTc;

    public float offsetBallYToYanShiQiY = 0.0254f;
    public float offsetLeftBallX = 0.084f;
    public float offsetRightBallX = 0.051f;
    public float offsetRollToChuiY = 0.176f;
    public float playChuiSpeed = 5;
    public float playPianSpeed = 30;
    public float animChuiTime = 0;
    public float animPianTime = 0;
    /// <summary>
    /// Hammer height as a fraction of the 0.1177 range, computed while dragging and reused at
    /// release to scale the left ball's launch speed.
    /// </summary>
    public float offsetPercent = 0;

    public bool isDropChui = false;
    public bool isFirstDrop = false;
    public bool isFirstRollBack = false;
    public bool isSecondDrop = false;
    public bool isSecondRollBack = false;
    public bool isThirdDrop = false;
    public bool isDianPianMove = false;
    public bool isDianPianMoveFirst = false;
    public bool isDianPianMoveSecond = false;

    public bool isDropBall = false;
    public Transform tieJiaTai = null;
    public bool isSelectLookMove = false;
    public float moveSpeed = 0.1f;

    public Text restartText;
    public Text vrrestartText;

    /// <summary>
    /// Both texts use the same languagesDic entry, keyed by the string returned for 35642, so
    /// Lab3D.languagesDic must be filled before Start runs.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[LanguageTianJia.Old_OToCXc8I0Ax1KBwaEsS(35642)];
        vrrestartText.text = Lab3D.languagesDic[LanguageTianJia.Old_OToCXc8I0Ax1KBwaEsS(35642)];
    }

    void Start()
    {
        ChangeLanguage();

        // Resting spot the stand glides to after it is released in Update.
        targetPos = new Vector3(0.14f, 0f, 0.0096f);

        instance = this;

        canvas = GameObject.Find("PageGanrao_Canvas").transform;
        vrcanvas = GameObject.Find(LanguageTianJia.Old_OToCXc8I0Ax1KBwaEsS(4228)).transform;
        againButton = canvas.Find(LanguageTianJia.Old_OToCXc8I0Ax1KBwaEsS(35754)).GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find(LanguageTianJia.Old_OToCXc8I0Ax1KBwaEsS(35754)).GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 1, -1.3f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.6f, 0);
        Lab3D.currentSceneName = "phy_gao_016";
        Lab3D.currentSceneTitleName = "Title_FzManyGravity_phy_gao_016";
        Lab3D.currentSceneNotesName = "Text_phy_016_gao";
        Lab3D.titleNamePY = "PageGanrao_Title_phy_gao_016";

        // Resets the tunables and flags to fixed values, so values set in the Inspector on these
        // public fields do not carry into play.
        offsetBallYToYanShiQiY = 0.0254f;
        offsetLeftBallX = 0.084f;
        offsetRightBallX = 0.051f;
        offsetRollToChuiY = 0.176f;
        isDropChui = false;
        isFirstDrop = false;
        isFirstRollBack = false;
        isSecondDrop = false;
        isSecondRollBack = false;
        isThirdDrop = false;
        isDianPianMove = false;
        isDianPianMoveFirst = false;
        isDianPianMoveSecond = false;
        isDropBall = false;
        chuiOldRotation = Quaternion.identity;
        dianPianOldRotation = Quaternion.identity;
        playChuiSpeed = 5;
        playPianSpeed = 30;
        animChuiTime = 0;
        animPianTime = 0;

        // roll must carry a Rigidbody.
        rollRigid = roll.GetComponent<Rigidbody>();

        BuZhouYi();
    }


    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Update is ordered: stand handling can return early, then the ball seats, the drag handling,
    /// the release check, the swing and the plate animation run in turn, with each stage reading
    /// flags the earlier stages set.
    /// </summary>
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        // Rewritten each frame, so the physics step stays 0.03 s while this object exists. This
        // also sets how often FixedUpdate drops a trail clone.
        Time.fixedDeltaTime = 0.03f;

        if (CameraMain_S.IsChange)
        {
            // The stand's tag is toggled between two values depending on CameraMain_S.IsChange,
            // and Lab3D.UpdatePlayerAndPlayerControl is called only when the tag actually flips.
            if (tieJiaTai.gameObject.tag == LanguageTianJia.Old_OToCXc8I0Ax1KBwaEsS(36152))
            {
                tieJiaTai.gameObject.tag = LanguageTianJia.Old_OToCXc8I0Ax1KBwaEsS(150);
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // Once the mouse is no longer in state 1, the stand eases toward targetPos and
            // upright. The factor moveSpeed*deltaTime, about 0.0017 at 60 fps, closes only a small
            // share of the gap each frame, so the 0.001 snap ends the approach.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                tieJiaTai.gameObject.layer = 0;
                tieJiaTai.position = Vector3.Lerp(tieJiaTai.position, targetPos, moveSpeed * Time.deltaTime);
                tieJiaTai.rotation = Quaternion.Lerp(tieJiaTai.rotation, Quaternion.identity, moveSpeed * Time.deltaTime);
                Vector3 offset = tieJiaTai.position - targetPos;
                if (offset.magnitude < 0.001f)
                {
                    tieJiaTai.position = targetPos;
                    isSelectLookMove = false;
                    // Balls reappear and the timer is detached only after the stand has settled.
                    rightBall.gameObject.SetActive(true);
                    leftBall.gameObject.SetActive(true);
                    yanShiQi.parent = null;
                }
            }

            // While the stand is held, the balls are hidden and yanShiQi is parented to it so it
            // moves along.
            if (tieJiaTai.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                rightBall.gameObject.SetActive(false);
                leftBall.gameObject.SetActive(false);
                yanShiQi.parent = tieJiaTai;
                isSelectLookMove = true;
            }
        }
        else
        {
            if (tieJiaTai.gameObject.tag == LanguageTianJia.Old_OToCXc8I0Ax1KBwaEsS(150))
            {
                tieJiaTai.gameObject.tag = LanguageTianJia.Old_OToCXc8I0Ax1KBwaEsS(36152);
                Lab3D.UpdatePlayerAndPlayerControl();
                rightBall.gameObject.SetActive(true);
                leftBall.gameObject.SetActive(true);
                yanShiQi.parent = null;
            }
        }

        // Skips the rest of the frame while the stand is moving.
        if (isSelectLookMove)
        {
            return;
        }

        // With no button down and no drop running, a ball within 0.03 of its seat snaps to it. The
        // seat is 0.084 (left) or 0.051 (right) left of yanShiQi and 0.0254 above it, keeping the
        // ball's own z.
        if (Lab3D.mouseState == 0 && isDropBall == false)
        {
            Vector3 leftOffset = leftBall.position - new Vector3(yanShiQi.position.x - offsetLeftBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, leftBall.position.z);
            if (leftOffset.magnitude < 0.03f)
            {
                leftBall.position = new Vector3(yanShiQi.position.x - offsetLeftBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, leftBall.position.z);
            }

            Vector3 rightOffset = rightBall.position - new Vector3(yanShiQi.position.x - offsetRightBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, rightBall.position.z);
            if (rightOffset.magnitude < 0.03f)
            {
                rightBall.position = new Vector3(yanShiQi.position.x - offsetRightBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, rightBall.position.z);
            }
        }

        // A held ball is stopped and made a trigger so it passes through other colliders.
        // Releasing it restores solid collisions.
        if (leftBall.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            leftBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            leftBall.GetComponent<SphereCollider>().isTrigger = true;
        }
        else
        {
            leftBall.GetComponent<SphereCollider>().isTrigger = false;
        }

        if (rightBall.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            rightBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            rightBall.GetComponent<SphereCollider>().isTrigger = true;
        }
        else
        {
            rightBall.GetComponent<SphereCollider>().isTrigger = false;
        }

        // While chuiDir is dragged, roll turns to face it and chuiDir is pulled back to 0.18 along
        // roll.forward, keeping the drag on an arc.
        if (Lab3D.mouseState == 1 && chuiDir.gameObject.layer == 8 && isDropBall == false)
        {
            roll.LookAt(chuiDir.position, Vector3.back);
            chuiDir.position = roll.position + roll.forward.normalized * 0.18f;

            // Example: with chui.y equal to roll.y - 0.11 + 0.1177, offsetPercent is 1. The outer
            // pieces then go to x = 45 and 135 and the middle ones to 67.5 and 112.5; at 0 all sit
            // at 90.
            offsetPercent = (chui.position.y - (roll.position.y - 0.11f)) / 0.1177f;

            rotationLeft.rotation = Quaternion.Euler(90 - offsetPercent * 45, -90, 90);
            rotationRight.rotation = Quaternion.Euler(90 + offsetPercent * 45, -90, 90);
            rotationLeftMiddle.rotation = Quaternion.Euler(90 - offsetPercent * 45 / 2, -90, 90);
            rotationRightMiddle.rotation = Quaternion.Euler(90 + offsetPercent * 45 / 2, -90, 90);

            leftBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            rightBall.GetComponent<Rigidbody>().velocity = Vector3.zero;

            // Clears the trails of the previous drop. The loops count down because each destroy
            // removes a child and shifts the higher indices.
            for (int i = leftTra.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(leftTra.GetChild(i).gameObject);
            }

            for (int i = rightTra.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(rightTra.GetChild(i).gameObject);
            }

            leftBall.position = new Vector3(yanShiQi.position.x - offsetLeftBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, leftBall.position.z);
            rightBall.position = new Vector3(yanShiQi.position.x - offsetRightBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, rightBall.position.z);
        }
        else
        {
            // When not dragging, chuiDir follows the hammer so the next grab starts from it.
            chuiDir.position = chui.position;
            chuiDir.rotation = chui.rotation;

            // Releasing with the hammer above roll.y - 0.176 starts the swing, but only if no
            // swing or plate motion is running. Otherwise roll is reset to 90,0,0 each frame.
            if (chui.position.y > (roll.position.y - offsetRollToChuiY) && isDianPianMove == false && isDropChui == false)
            {
                isDropChui = true;
                isFirstDrop = true;
                chuiOldRotation = roll.rotation;
                animChuiTime = 0;
            }
            else
            {
                roll.localEulerAngles = new Vector3(90, 0, 0);
            }
        }

        // Clears ShowLine.UseObj and chuiDir's layer whenever the mouse is not in state 1.
        if (Lab3D.mouseState != 1)
        {
            ShowLine.UseObj = null;
            chuiDir.gameObject.layer = 0;
        }

        if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1 && isDropBall == false)
        {
            // Limits the TCControler's y range to between 0.2 and 0.1 below roll while the timer
            // is moved.
            chuiDirTc.min = new Vector3(chuiDirTc.min.x, roll.position.y - 0.2f, chuiDirTc.min.z);
            chuiDirTc.max = new Vector3(chuiDirTc.max.x, roll.position.y - 0.1f, chuiDirTc.max.z);
            chuiDirTc.Refresh();

            // Holding the timer turns off gravity and re-seats the balls so they move with it.
            leftBall.GetComponent<Rigidbody>().useGravity = false;
            rightBall.GetComponent<Rigidbody>().useGravity = false;
            leftBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            rightBall.GetComponent<Rigidbody>().velocity = Vector3.zero;

            leftBall.position = new Vector3(yanShiQi.position.x - offsetLeftBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, leftBall.position.z);
            rightBall.position = new Vector3(yanShiQi.position.x - offsetRightBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, rightBall.position.z);
        }

        if (isDropChui == true && isFirstDrop == true)
        {
            animChuiTime += Time.deltaTime;
            // Lerp clamps t at 1, so with playChuiSpeed 5 the roll reaches Euler 90,180,0 after
            // 0.2 s, unless chui crosses x = 0 first.
            roll.rotation = Quaternion.Lerp(chuiOldRotation, Quaternion.Euler(90, 180, 0), animChuiTime * playChuiSpeed);

            // Crossing x = 0 ends the swing and starts the drop and the plate motion in the same
            // frame.
            if (chui.position.x < 0)
            {
                roll.rotation = Quaternion.Euler(90, -90, 90);
                isFirstDrop = false;
                isDropChui = false;
                isDianPianMove = true;
                isDianPianMoveFirst = true;
                isDropBall = true;
                dianPianOldRotation = dianPian.rotation;

                if (leftBall.position.y > 0.2f)
                {
                    // Example: offsetPercent 0 gives -0.75 along x and offsetPercent 1 gives -1.5.
                    // The push applies only if the left ball is above 0.2; the right ball just
                    // falls.
                    leftBall.GetComponent<Rigidbody>().velocity = new Vector3(-0.75f - 0.75f * offsetPercent, 0, 0);
                }

                leftBall.GetComponent<Rigidbody>().useGravity = true;
                rightBall.GetComponent<Rigidbody>().useGravity = true;
                animChuiTime = 0;
            }
        }

        if (isDianPianMove == true)
        {
            // With playPianSpeed 30 each plate Lerp reaches its end about 1/30 s after its phase
            // starts.
            animPianTime += Time.deltaTime;
            if (isDianPianMoveFirst == true)
            {
                dianPian.rotation = Quaternion.Lerp(dianPianOldRotation, dianPianRotationLeft.rotation, animPianTime * playPianSpeed);
                // The outward phase ends once local x reaches 284 degrees, then the return phase
                // restarts the timer.
                if (dianPian.localEulerAngles.x >= 284)
                {
                    isDianPianMoveFirst = false;
                    isDianPianMoveSecond = true;
                    animPianTime = 0;
                }
            }
            else if (isDianPianMoveSecond == true)
            {
                dianPian.rotation = Quaternion.Lerp(dianPianRotationLeft.rotation, dianPianOldRotation, animPianTime * playPianSpeed);
                // The return phase ends only when local z reads exactly 0.
                if (dianPian.localEulerAngles.z == 0)
                {
                    isDianPianMoveSecond = false;
                    isDianPianMove = false;
                    animPianTime = 0;
                }
            }
        }
    }

    /// <summary>
    /// Runs on the 0.03 s physics step set in Update, so a drop leaves one pair of clones every
    /// 0.03 s.
    /// </summary>
    private void FixedUpdate()
    {
        if (isDropBall == true)
        {
            // Landing is judged by the right ball alone. Both balls are then set to y = 0.015 and
            // gravity is turned off, which ends the drop.
            if (rightBall.position.y <= 0.02f)
            {
                isDropBall = false;
                rightBall.position = new Vector3(rightBall.position.x, 0.015f, rightBall.position.z);
                leftBall.position = new Vector3(leftBall.position.x, 0.015f, leftBall.position.z);
                leftBall.GetComponent<Rigidbody>().useGravity = false;
                rightBall.GetComponent<Rigidbody>().useGravity = false;
            }
            else
            {
                // Clones stay under leftTra and rightTra until the next hammer drag destroys them.
                GameObject leftVirtualBall = Instantiate(VirtualBall, leftBall.position, Quaternion.identity);
                leftVirtualBall.gameObject.SetActive(true);
                leftVirtualBall.transform.SetParent(leftTra);

                GameObject rightVirtualBall = Instantiate(VirtualBall, rightBall.position, Quaternion.identity);
                rightVirtualBall.gameObject.SetActive(true);
                rightVirtualBall.transform.SetParent(rightTra);
            }
        }
    }

    public void OnDestroy()
    {
        // Puts the physics step back to 0.02 s for whatever scene loads next.
        Time.fixedDeltaTime = 0.02f;
    }

    private void RestartScene()
    {
        // Reloads the scene by name, which runs Start again with every field reset.
        SceneManager.LoadScene("phy_gao_016");
    }


    private void BuZhouYi()
    {
        // Shows the step message through TiShiCtrl.instance, which must exist before this Start
        // runs.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[LanguageTianJia.Old_OToCXc8I0Ax1KBwaEsS(36244)], Lab3D.languagesDic[LanguageTianJia.Old_OToCXc8I0Ax1KBwaEsS(36254)]);
    }



    public void OnApplicationQuit()
    {
    }
}
