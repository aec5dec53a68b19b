/*
 * Runs every frame to drive an interactive cart-on-incline scene. It switches blockers, camera and
 * canvas raycasting between the IsChange/VR modes and desktop mode. It turns clicks, meaning an
 * object on layer 8 while Lab3D.mouseState is 1, into actions on the start button, tape, hook
 * weights, hand push and incline angle. While isBalance is false it sets the cart Rigidbody
 * velocity from the height of left. Red dots then position and snap the ruler, and buZhouNum
 * advances through the step methods. Shared state lives in fields of the partial class and in
 * statics on Lab3D, ShowLine, CameraMain_S and phy_gao_012_GouMa2g.
 */
using System;
using System.Runtime.CompilerServices;
using System.Timers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Random = UnityEngine.Random;

public partial class phy_gao_012 : MonoBehaviour
{
    /// <summary>
    /// Unity calls Update once per frame. Block order matters: many blocks clear a layer or set
    /// mouseState to 0, and later blocks in the same frame test those values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // In IsChange mode the VR blockers are shown and cameraMain follows the VR head; otherwise
        // the blockers are hidden and cameraMain is found by name every frame.
        if (CameraMain_S.IsChange)
        {
            UnityEngine.Time.fixedDeltaTime = 0.02f;
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            // Hides children 6 through 13 (eight children) under the parent of tuVRNoClickTop.
            for (int childIndex = 6; childIndex < 14; childIndex++)
                tuVRNoClickTop.parent.GetChild(childIndex).gameObject.SetActive(false);
            biao1VRNoClickButtom.gameObject.SetActive(true);
            biao1VRNoClickTop.gameObject.SetActive(true);
            biao2VRNoClickButtom.gameObject.SetActive(true);
            biao2VRNoClickTop.gameObject.SetActive(true);
            biao3VRNoClickButtom.gameObject.SetActive(true);
            biao3VRNoClickTop.gameObject.SetActive(true);
            cameraMain = ShowLine.VR_Head.transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            UnityEngine.Time.fixedDeltaTime = 0.02f;
            biao1VRNoClickButtom.gameObject.SetActive(false);
            biao1VRNoClickTop.gameObject.SetActive(false);
            biao2VRNoClickButtom.gameObject.SetActive(false);
            biao2VRNoClickTop.gameObject.SetActive(false);
            biao3VRNoClickButtom.gameObject.SetActive(false);
            biao3VRNoClickTop.gameObject.SetActive(false);
            // The object name comes from the string table under key 474, and the lookup is
            // repeated each frame.
            cameraMain = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(474)).transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // In VR the table canvas becomes world-space at a fixed spot, scaled by 0.0035, so 1000
        // canvas units span 3.5 world units.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            // worldCamera is only assigned when the named object exists; otherwise the previous
            // camera stays.
            if (GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(20070)) != null)
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject
                    .Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(20070)).GetComponent<Camera>();
            canvasTB.position = new Vector3(0.0f, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            // Only one raycaster on the canvas is left on: WorldCanvasRaycast in IsChange mode,
            // GraphicRaycaster otherwise.
            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        // Only cp002 is compared, so cp003 is re-snapped to its follow target only in frames where
        // cp002 has moved.
        if (cp002.position != cp002Follow.position)
        {
            cp002.position = cp002Follow.position;
            cp003.position = cp003Follow.position;
        }

        // Keeps startButtonDir on startButton, so the later layer test on startButtonDir refers to
        // its current spot.
        startButtonDir.position = startButton.position;

        if (CameraMain_S.IsChange)
        {
            // yanShiQi can be moved only while not balanced, with the cart at rest and no hand
            // push running. Entering this state swaps its tag from the key-36152 tag to the
            // key-150 tag, enables its collider and refreshes Lab3D.
            if (!isBalance && carRigid.velocity == Vector3.zero && !isClickHand)
            {
                if (yanShiQi.gameObject.tag == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36152))
                {
                    yanShiQi.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
                    yanShiQi.GetComponent<BoxCollider>().enabled = true;
                    Lab3D.UpdatePlayerAndPlayerControl();
                }

                if (isSelectLookMove && Lab3D.mouseState != 1)
                {
                    yanShiQi.gameObject.layer = 0;
                    // Each frame covers a fraction moveSpeed*deltaTime of the remaining gap. For
                    // example, moveSpeed 5 at 60 fps closes about 8% per frame, so the gap shrinks
                    // until it falls under 0.0001 and snaps.
                    yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * UnityEngine.Time.deltaTime);
                    yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, resetRotation, moveSpeed * UnityEngine.Time.deltaTime);
                    Vector3 toTarget = yanShiQi.position - targetPos;
                    if (toTarget.magnitude < 0.0001f)
                    {
                        yanShiQi.position = targetPos;
                        isSelectLookMove = false;
                    }
                }

                // A new click on yanShiQi re-arms the glide, which starts on the next frame.
                if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
                    isSelectLookMove = true;
            }
            else
            {
                // Leaving the movable state reverses the tag swap, puts yanShiQi back at targetPos
                // and resetRotation, and disables its collider.
                if (yanShiQi.gameObject.tag == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150))
                {
                    yanShiQi.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36152);
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = resetRotation;
                    yanShiQi.GetComponent<BoxCollider>().enabled = false;
                }

                isSelectLookMove = false;
            }
        }
        else
        {
            // Same restore as above when not in IsChange mode, though the steps run in a different
            // order.
            if (yanShiQi.gameObject.tag == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150))
            {
                yanShiQi.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36152);
                yanShiQi.GetComponent<BoxCollider>().enabled = false;
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.rotation = resetRotation;
                yanShiQi.position = targetPos;
            }

            isSelectLookMove = false;
        }

        // While yanShiQi is gliding, all remaining handling is skipped for this frame, including
        // buttons, cart motion and steps.
        if (isSelectLookMove)
            return;

        // A click on startButtonDir calls OnClickReleaseButton and shows the button pressed in at
        // x -0.014. When startButtonCanUp is set, the button returns to -0.018 and its layer is
        // cleared.
        if (startButtonDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            OnClickReleaseButton();
            startButton.localPosition = new Vector3(-0.014f, startButton.localPosition.y,
                startButton.localPosition.z);
        }
        else if (startButtonCanUp)
        {
            startButton.localPosition = new Vector3(-0.018f, startButton.localPosition.y,
                startButton.localPosition.z);
            startButtonDir.gameObject.layer = 0;
        }

        // The tape only reacts while it has no parent; while parented, its collider stays off.
        if (zhiDai.parent == null)
        {
            // With the slider full and the tape not enlarged, a click moves the tape to
            // (-0.3,0,0), calls CloseDaDianJiShiQi and consumes the click.
            if (startSlider.value == 1.0f && zhiDai.localScale != Vector3.one * 5f)
            {
                if (zhiDai.gameObject.layer == 8 && Lab3D.mouseState == 1)
                {
                    zhiDai.position = new Vector3(-0.3f, 0f, 0f);
                    CloseDaDianJiShiQi();
                    Lab3D.mouseState = 0;
                    zhiDai.gameObject.layer = 0;
                    ShowLine.IsResUse = true;
                }
            }
            else
            {
                zhiDai.GetComponent<BoxCollider>().enabled = true;
                // A localScale of exactly 5 marks the tape as already enlarged. The click scales
                // tape and ruler by 5 and lays both flat for reading.
                if (zhiDai.gameObject.layer == 8 && Lab3D.mouseState == 1 && zhiDai.localScale != Vector3.one * 5f)
                {
                    zhiDai.localScale = Vector3.one * 5f;
                    zhiDai.position = new Vector3(-1f, 0.2f, 0f);
                    zhiDai.rotation = Quaternion.Euler(90f, 180f, 0f);
                    gangChi.rotation = Quaternion.Euler(90f, 180f, 0f);
                    gangChi.localScale = gangchiResetLocalScale * 5f;
                    gangChi.position = new Vector3(0.1f, 0.1124708f, gangChiOffsetZ);
                    zhiDai.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }

                // The tape hint repeats every frame until the tape is enlarged.
                if (zhiDai.localScale != Vector3.one * 5f)
                    ClickZhiDaiTiShi();
            }
        }
        else
        {
            zhiDai.GetComponent<BoxCollider>().enabled = false;
        }

        // lineH aims at a point offsetCarToHuan behind the cart along car.right, and its z scale
        // becomes the distance to that point.
        lineH.LookAt(car.position - car.right.normalized * offsetCarToHuan);
        lineH.localScale = new Vector3(1f, 1f,
            (lineH.position - (car.position - car.right.normalized * offsetCarToHuan)).magnitude);
        // lineV gets half of what remains of lineTotalLength. For example, total 1.0 with lineH
        // 0.4 gives a y scale of 0.3, so the torus sits at y -0.312.
        lineV.localScale = new Vector3(1f, (lineTotalLength - lineH.localScale.z) / 2f, 1f);
        torus.localPosition = new Vector3(0f, -0.012f - lineV.localScale.y, 0f);

        // Once set at balance, this keeps gouMa20 hanging a fixed offset above the torus every
        // frame.
        if (isChangeGouMa20Pos)
        {
            gouMa20.localEulerAngles = new Vector3(0f, -90f, 0f);
            gouMa20.position = torus.position + new Vector3(0f, gouMa20OffsetY, 0f);
        }

        // With the cart at rest, a click on gouMa20 removes the last added weight. The count is
        // decremented first so it indexes the last list element (count 3 gives index 2). That
        // weight is unparented, sent to its resetPos and removed, and the rest are laid out again.
        if (carRigid.velocity == Vector3.zero && gouMa20.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            Lab3D.mouseState = 0;
            gouMa20.gameObject.layer = 0;
            ShowLine.IsResUse = true;
            if (phy_gao_012_GouMa2g.gouMaNum > 0)
            {
                phy_gao_012_GouMa2g.gouMaNum--;
                phy_gao_012_GouMa2g.gouMaInTuoPan[phy_gao_012_GouMa2g.gouMaNum].parent = null;
                phy_gao_012_GouMa2g.gouMaInTuoPan[phy_gao_012_GouMa2g.gouMaNum].position =
                    phy_gao_012_GouMa2g.gouMaInTuoPan[phy_gao_012_GouMa2g.gouMaNum]
                        .GetComponent<phy_gao_012_GouMa2g>().resetPos;
                phy_gao_012_GouMa2g.gouMaInTuoPan.RemoveAt(phy_gao_012_GouMa2g.gouMaNum);
                phy_gao_012_GouMa2g.ChangeGouMaPos();
            }
        }

        // Any remaining click on gouMa20 is consumed here, even while the cart moves or no weights
        // are left.
        if (gouMa20.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            gouMa20.gameObject.layer = 0;
            Lab3D.mouseState = 0;
            ShowLine.IsResUse = true;
        }

        // Clicking left while unbalanced, with the hand at its reset spot, shows the hand;
        // reaching balance hides it.
        if (!isBalance && hand.position == handResetPostion && left.gameObject.layer == 8 &&
            Lab3D.mouseState == 1)
        {
            hand.gameObject.SetActive(true);
        }
        else if (isBalance && hand.gameObject.activeSelf)
        {
            hand.gameObject.SetActive(false);
        }

        // Clicking the hand starts the push animation from time 0. HandPushCarAnim then runs every
        // frame while isClickHand stays true.
        if (hand.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            hand.gameObject.layer = 0;
            ShowLine.UseObj = null;
            isClickHand = true;
            carMoveTime = 0f;
        }

        if (isClickHand)
            HandPushCarAnim();

        if (!isBalance)
        {
            // canClickAngel lets a press change the angle only once. It is re-armed only after
            // mouseState returns to 0.
            if (Lab3D.mouseState == 1 && canClickAngel)
            {
                canClickAngel = false;
                // Steps of 0.1 keep roll's x angle within about 358.5 to 359.5. jiaAngel lowers it
                // only above 358.5, and jianAngel raises it only below 359.5.
                if (jiaAngel.gameObject.layer == 8 && roll.localEulerAngles.x > 358.5f)
                {
                    roll.localEulerAngles -= new Vector3(0.1f, 0f, 0f);
                    StartCoroutine(SetJianTouSZero());
                    ShowLine.UseObj = null;
                    Lab3D.mouseState = 0;
                    // Each angle change puts the hand back at its start, with its push target at x
                    // 0.068. If left is at or below 0.027, the cart is reset as well.
                    hand.localPosition = new Vector3(-0.0654f, -0.0257f, 1.3934f);
                    handResetPostion = hand.transform.position;
                    handDestPostion = new Vector3(0.068f, handResetPostion.y, handResetPostion.z);
                    hand.gameObject.SetActive(true);
                    isClickHand = false;
                    if (left.position.y <= 0.027f)
                    {
                        car.localPosition = carResetLocalPos;
                        carRigid.velocity = Vector3.zero;
                        carMoveTime = 0f;
                    }
                }

                if (jianAngel.gameObject.layer == 8 && roll.localEulerAngles.x < 359.5f)
                {
                    roll.localEulerAngles += new Vector3(0.1f, 0f, 0f);
                    StartCoroutine(SetJianTouSZero());
                    ShowLine.UseObj = null;
                    Lab3D.mouseState = 0;
                    isClickHand = false;
                    hand.localPosition = new Vector3(-0.0654f, -0.0257f, 1.3934f);
                    handResetPostion = hand.transform.position;
                    handDestPostion = new Vector3(0.068f, handResetPostion.y, handResetPostion.z);
                    hand.gameObject.SetActive(true);
                    if (left.position.y <= 0.027f)
                    {
                        car.localPosition = carResetLocalPos;
                        carRigid.velocity = Vector3.zero;
                        carMoveTime = 0f;
                    }
                }
            }

            // Pins both angle buttons to their parent's origin every frame.
            jiaAngel.localPosition = Vector3.zero;
            jianAngel.localPosition = Vector3.zero;
            if (Lab3D.mouseState == 0)
                canClickAngel = true;
        }

        if (!isBalance)
        {
            // Above 0.027 the cart runs down with speed carSpeed + carMoveTime*0.05*left.y/0.042.
            // For example, with y 0.042 after 2 s the speed is carSpeed+0.1. Once z is no longer
            // above 0.08, it stops with the angle-too-big hint.
            if (left.position.y > 0.027f)
            {
                hand.gameObject.SetActive(false);
                if (car.localPosition.z > 0.08f)
                {
                    carRigid.velocity = -car.right.normalized *
                                        (carSpeed + carMoveTime * 0.05f * left.position.y / 0.042f);
                }
                else
                {
                    carRigid.velocity = Vector3.zero;
                    carMoveTime = 0f;
                    AngelTooBigTiShi();
                }

                carMoveTime += UnityEngine.Time.deltaTime;
            }
            else if (!hand.gameObject.activeSelf)
            {
                // Heights strictly between 0.025 and 0.027 count as balance, and the cart gets a
                // steady 0.1 speed. A height of exactly 0.025 matches neither branch.
                if (left.position.y < 0.027f && left.position.y > 0.025f)
                {
                    isBalance = true;
                    carRigid.velocity = -car.right.normalized * 0.1f;
                }
                else if (left.position.y < 0.025f)
                {
                    // Below 0.025 the speed falls by carMoveTime*0.05*(0.3+(0.025-y)/0.014). For
                    // example, with y 0.011 after 1 s it drops by 0.065. A negative x velocity
                    // stops the cart and shows the angle-too-small hint.
                    carRigid.velocity = -car.right.normalized *
                                        (carSpeed - carMoveTime * 0.05f *
                                            (0.3f + (0.025f - left.position.y) / 0.014f));
                    if (carRigid.velocity.x < 0f)
                    {
                        carRigid.velocity = Vector3.zero;
                        AngelTooSmallTiShi();
                    }
                }

                carMoveTime += UnityEngine.Time.deltaTime;
            }
        }
        else if (car.localPosition.z < 0.08f && carASpeed == 0.0f)
        {
            // After balance, once the cart is back below z 0.08 and carASpeed is 0, the cart is
            // reset and the measuring items are revealed. This repeats in every frame the
            // condition holds.
            BalanceTiShi();
            carRigid.velocity = Vector3.zero;
            car.localPosition = carResetLocalPos;
            deskLine.gameObject.SetActive(false);
            lineTra.gameObject.SetActive(true);
            zhiDai.gameObject.SetActive(true);
            biao1.gameObject.SetActive(true);
            isChangeGouMa20Pos = true;
            gouMa20.GetChild(1).gameObject.SetActive(true);
            guiDaoQingJiaoTra.gameObject.SetActive(false);
        }

        // The timer button toggles only after balance, but the click is consumed in every case.
        if (jiShiQiButton.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isBalance)
            {
                isJiShiQiStart = !isJiShiQiStart;
                JiShiQiButtonChangePos();
            }

            jiShiQiButton.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }

        // After balance, once gouMa20 has left its reset spot, all twelve weights get the key-150
        // tag. gouMa501's tag keeps this from running again.
        if (isBalance && gouMa20.position != gouma20ResetPos &&
            gouMa501.gameObject.tag != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150))
        {
            gouMa20.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            gouMa21.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            gouMa22.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            gouMa23.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            gouMa24.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            gouMa25.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            gouMa501.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            gouMa502.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            gouMa503.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            gouMa504.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            gouMa505.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            gouMa506.gameObject.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        // The error hint is shown once, on the first red dot.
        if (redDotNum == 1 && !isShowWuCha)
        {
            WuChaTiShi();
            isShowWuCha = true;
        }

        // On the third dot, done only once, the ruler is placed at the first dot and x12t marks
        // the three dots and the two midpoints. redDotLocalPos stores the x values in reverse, so
        // index 0 holds the third dot.
        if (redDotNum == 3 && !isChangeGangChiPos)
        {
            isChangeGangChiPos = true;
            gangChi.position = dotTra.GetChild(GetDotTraChild(1)).position +
                               new Vector3(gangChiOffsetX, gangChiOffsetY, gangChiOffsetZ);
            x12t.gameObject.SetActive(true);
            x12t.GetChild(0).position = dotTra.GetChild(GetDotTraChild(1)).position + Vector3.up * 0.0003f;
            x12t.GetChild(1).position = dotTra.GetChild(GetDotTraChild(2)).position + Vector3.up * 0.0003f;
            x12t.GetChild(2).position = dotTra.GetChild(GetDotTraChild(3)).position + Vector3.up * 0.0003f;
            x12t.GetChild(3).position = (x12t.GetChild(0).position + x12t.GetChild(1).position) / 2f;
            x12t.GetChild(4).position = (x12t.GetChild(1).position + x12t.GetChild(2).position) / 2f;
            redDotLocalPos[0] = dotTra.GetChild(GetDotTraChild(3)).position.x;
            redDotLocalPos[1] = dotTra.GetChild(GetDotTraChild(2)).position.x;
            redDotLocalPos[2] = dotTra.GetChild(GetDotTraChild(1)).position.x;
        }
        else if (redDotNum < 3)
        {
            x12t.gameObject.SetActive(false);
        }

        // While shown, the markers follow the dots every frame.
        if (x12t.gameObject.activeSelf)
        {
            x12t.GetChild(0).position = dotTra.GetChild(GetDotTraChild(1)).position + Vector3.up * 0.0003f;
            x12t.GetChild(1).position = dotTra.GetChild(GetDotTraChild(2)).position + Vector3.up * 0.0003f;
            x12t.GetChild(2).position = dotTra.GetChild(GetDotTraChild(3)).position + Vector3.up * 0.0003f;
            x12t.GetChild(3).position = (x12t.GetChild(0).position + x12t.GetChild(1).position) / 2f;
            x12t.GetChild(4).position = (x12t.GetChild(1).position + x12t.GetChild(2).position) / 2f;
        }

        if (redDotNum > 0)
        {
            // Distances start at 100, so dots that do not exist yet never win.
            float distance1 = 100f;
            float distance2 = 100f;
            float distance3 = 100f;
            distance1 = Mathf.Abs(dotTra.GetChild(GetDotTraChild(1)).position.x - (gangChi.position.x - gangChiOffsetX));
            if (redDotNum > 1)
            {
                distance2 = Mathf.Abs(dotTra.GetChild(GetDotTraChild(2)).position.x - (gangChi.position.x - gangChiOffsetX));
                if (redDotNum > 2)
                    distance3 = Mathf.Abs(dotTra.GetChild(GetDotTraChild(3)).position.x - (gangChi.position.x - gangChiOffsetX));
            }

            // When the mouse state is 0 or 3, the ruler snaps to the strictly nearest dot within
            // 0.01. For example, 0.004 versus 0.02 picks the first dot. Ties snap nowhere.
            if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
            {
                if (distance1 < distance2 && distance1 < distance3 && distance1 < 0.01f)
                    gangChi.position = dotTra.GetChild(GetDotTraChild(1)).position +
                                       new Vector3(gangChiOffsetX, gangChiOffsetY, gangChiOffsetZ);
                else if (distance2 < distance1 && distance2 < distance3 && distance2 < 0.01f)
                    gangChi.position = dotTra.GetChild(GetDotTraChild(2)).position +
                                       new Vector3(gangChiOffsetX, gangChiOffsetY, gangChiOffsetZ);
                else if (distance3 < distance1 && distance3 < distance2 && distance3 < 0.01f)
                    gangChi.position = dotTra.GetChild(GetDotTraChild(3)).position +
                                       new Vector3(gangChiOffsetX, gangChiOffsetY, gangChiOffsetZ);
            }
        }

        // At most one step method runs per frame, chosen by buZhouNum and that step's condition.
        if (buZhouNum == 1 && isBalance)
        {
            BuZhouEr();
        }
        else if (buZhouNum == 2 && zhiDai.parent == null && isJiShiQiStart)
        {
            BuZhouSan();
        }
        else if (buZhouNum == 3 &&
                 (biao2.GetChild(1).GetChild(3).GetChild(1).GetChild(0).GetChild(1).GetComponent<Text>().text != "" ||
                  biao3.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<InputField>().text != ""))
        {
            BuZhouSi();
        }

        // Shows (carM + 0.05*carGoumaNum)*1000 through the format string under key 44188. For
        // example, carM 0.2 with 2 weights gives 300.
        carText.text = string.Format(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(44188),
            (carM + 0.05f * carGoumaNum) * 1000f);
        // Records the weight count as of the end of this frame.
        ciShiGoumaNum = phy_gao_012_GouMa2g.gouMaNum;
    }
}
