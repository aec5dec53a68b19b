/*
 * Runs a scene in which an object (qiQiu) is held by a hand and then released. For two seconds it
 * is pushed by random, fading forces and kept inside fixed bounds, and then it falls under gravity
 * and is settled on the floor. The release and reset handlers set isMove or isChongQi and zero the
 * shared time counter, and Update reads these each frame to run the matching phase. Update also
 * switches the canvases, raycasters and the hand's TCControler mode by CameraMain_S.IsChange and
 * IsVR. Start must run first, because it caches the rigidbody, the starting pose and the restart
 * buttons.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public partial class phy_gao_102 : MonoBehaviour {
    /// <summary>
    /// Set in Start, so it holds whichever instance ran Start last.
    /// </summary>
    public static phy_gao_102 instance;

    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    Transform canvasTB;
    public Transform qiQiu;
    /// <summary>
    /// Captured from qiQiu in Start and restored by OnClickResetButton, together with resetQuater.
    /// </summary>
    Vector3 resetPos;
    public Transform hand;
    Rigidbody rigid;
    public Animator anim;
    /// <summary>
    /// Seconds since the last release or reset; both phases share it, so each handler sets it back
    /// to zero.
    /// </summary>
    public float time;
    public float speedX;
    public float speedY;
    public float speedZ;
    /// <summary>
    /// Bounds for the random accelerations; in VR, Update overwrites them every frame with 60, 6
    /// and 60.
    /// </summary>
    public float maxX;
    public float maxY;
    public float maxZ;
    Quaternion resetQuater;
    public bool isMove;//是否开始
    public bool isChongQi;//是否重新松手
    public bool isSelectLookMove;
    /// <summary>
    /// Lerp factor per second: with moveSpeed 5 and a 0.02 s frame, the hand covers 10% of the
    /// remaining distance that frame.
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// The hand's pose from Start, used as the pose the hand returns to and is snapped to.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;
    public TCControler handTc;
    public Text restartText;
    public Text vrrestartText;
    public Text releaseBtnTx;
    public Text vrreleaseBtnTx;
    public Text resetBtnTx;
    public Text vrresetBtnTx;
    /// <summary>
    /// Writes the same localized strings to both the screen canvas and the world canvas labels.
    /// </summary>
    public void ChangeLanguage() {
        restartText.text = Lab3D.languagesDic["RestartMess"];
        vrrestartText.text = Lab3D.languagesDic["RestartMess"];
        releaseBtnTx.text = Lab3D.languagesDic["StartBtn"];
        vrreleaseBtnTx.text = Lab3D.languagesDic["StartBtn"];
        resetBtnTx.text = Lab3D.languagesDic["ChongZhi"];
        vrresetBtnTx.text = Lab3D.languagesDic["ChongZhi"];
    }
    void Start() {
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        canvasTB = GameObject.Find("CanvasTB").transform;
        vrcanvas = GameObject.Find("WorldCanvas").transform;
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.7f, -2.5f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.7f, 0f);
        Lab3D.currentSceneName = "phy_gao_102";
        Lab3D.currentSceneTitleName = "scene082";
        Lab3D.titleNamePY = "wuliXYZ002";
        Lab3D.currentSceneNotesName = "scene082SOP";
        // Shows the first step message before the rest of the scene state is cached.
        BuZhouYi();
        againButton = canvas.Find("BtnRestart").GetComponent<Button>();
        vragainButton = vrcanvas.Find("BtnRestart").GetComponent<Button>();
        // Cached once and reused by Update and both button handlers.
        rigid = qiQiu.GetComponent<Rigidbody>();
        resetPos = qiQiu.position;
        time = 0;
        ChangeLanguage();
        resetQuater = qiQiu.rotation;
        againButton.onClick.AddListener(RestartScene);
        targetRot = hand.rotation;
        isMove = false;
        targetPos = hand.position;
        vragainButton.onClick.AddListener(RestartScene);


    }
    IEnumerator ChangeViewPos() {
        yield return new WaitForSeconds(0.1f);
    }
    void Update() {
        if (CameraMain_S.IsChange) {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else if (!CameraMain_S.IsChange) {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        // In VR, CanvasTB is turned into a world-space canvas every frame, placed at a fixed point
        // and scaled down to 0.0035.
        if (CameraMain_S.IsVR) {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("Camera (eye)") != null) {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("Camera (eye)").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            maxX = 60;
            maxY = 6;
            maxZ = 60;
            if (CameraMain_S.IsChange) {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else if (!CameraMain_S.IsChange) {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }
        // During the first two seconds, each random value is scaled by (2 - time), so the push
        // fades linearly to zero; at time 0.5, a drawn speedX of 40 gives an x acceleration of 60.
        // speedY is at least 0.1, so the push always has an upward part.
        if (isMove) {
            time += Time.deltaTime;
            if (time < 2) {
                speedX = UnityEngine.Random.Range(-maxX, maxX);
                speedY = UnityEngine.Random.Range(0.1f, maxY);
                speedZ = UnityEngine.Random.Range(-maxZ, maxZ);
                rigid.AddForce(speedX * (2 - time), speedY * (2 - time), speedZ * (2 - time), ForceMode.Acceleration);
                // Past x ±1.3, the x velocity is turned back inward. Above y 1.9, the object is
                // sent down at a fifth of its vertical speed. Past z 2.3, it is sent back at half
                // its z speed.
                if (qiQiu.position.x < -1.3f) {
                    rigid.velocity = new Vector3(Mathf.Abs(rigid.velocity.x), rigid.velocity.y, rigid.velocity.z);
                }
                else if (qiQiu.position.x > 1.3f) {
                    rigid.velocity = new Vector3(-Mathf.Abs(rigid.velocity.x), rigid.velocity.y, rigid.velocity.z);
                }
                if (qiQiu.position.y > 1.9f) {
                    rigid.velocity = new Vector3(rigid.velocity.x, -Mathf.Abs(rigid.velocity.y) / 5, rigid.velocity.z);
                }
                if (qiQiu.position.z > 2.3f) {
                    rigid.velocity = new Vector3(rigid.velocity.x, rigid.velocity.y, -Mathf.Abs(rigid.velocity.z) / 2);
                }
                // Turns the object to face its direction of motion.
                qiQiu.LookAt(qiQiu.position + rigid.velocity);
            }
            else {
                // After two seconds the animation value is set to 0 and gravity takes over.
                anim.SetFloat("Float 0", 0);
                qiQiu.GetComponent<Rigidbody>().useGravity = true;
                // Landing inside x ±1.3 and z ±0.5 below height 0.02 stands the object upright,
                // snaps it to height 0.0116 and stops all motion.
                if (qiQiu.position.y < 0.02f && qiQiu.position.z < 0.5f && qiQiu.position.z > -0.5f && qiQiu.position.x < 1.3f && qiQiu.position.x > -1.3f) {
                    qiQiu.localEulerAngles = new Vector3(0, qiQiu.localEulerAngles.y, 0);
                    qiQiu.position = new Vector3(qiQiu.position.x, 0.0116f, qiQiu.position.z);
                    rigid.velocity = Vector3.zero;
                    rigid.angularVelocity = Vector3.zero;
                    rigid.constraints = RigidbodyConstraints.FreezePositionX;
                    rigid.constraints = RigidbodyConstraints.FreezePositionZ;
                    rigid.constraints = RigidbodyConstraints.FreezeRotation;
                }
                else if (qiQiu.position.y < 0.02f) {
                    rigid.angularVelocity = Vector3.zero;
                    qiQiu.localEulerAngles = new Vector3(0, qiQiu.localEulerAngles.y, 0);
                    rigid.angularVelocity = Vector3.zero;
                    rigid.constraints = RigidbodyConstraints.FreezePositionX;
                    rigid.constraints = RigidbodyConstraints.FreezePositionZ;
                    rigid.constraints = RigidbodyConstraints.FreezeRotation;
                }
                if (rigid.angularVelocity != Vector3.zero) {
                    qiQiu.LookAt(qiQiu.position + rigid.velocity);
                }
            }
        }
        // After a reset, waits two seconds of the shared timer before stopping the animation;
        // while this flag is set, release presses are ignored.
        if (isChongQi) {
            time += Time.deltaTime;
            if (time > 2) {
                isChongQi = false;
                anim.SetFloat("Float 0", 0);
            }
        }
        if (CameraMain_S.IsChange) {
            // In this view mode the hand's TCControler is switched from type 1 to 0 once, with
            // min/max checking off.
            if (handTc.tcType == 1) {
                handTc.tcType = 0;
                handTc.isCheckMinMax = false;
                handTc.Refresh();
            }
            // Eases the hand back to its target pose, and snaps it there once it is within 0.001
            // of targetPos.
            if (isSelectLookMove && Lab3D.mouseState != 1) {
                hand.gameObject.layer = 0;
                hand.position = Vector3.Lerp(hand.position, targetPos, moveSpeed * Time.deltaTime);
                hand.rotation = Quaternion.Lerp(hand.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 offset = hand.position - targetPos;
                if (offset.magnitude < 0.001f) {
                    hand.position = targetPos;
                    hand.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }
            // When the hand is on layer 8 and the mouse state is 1, the flag is set and the rest
            // of the frame is skipped.
            if (hand.gameObject.layer == 8 && Lab3D.mouseState == 1) {
                isSelectLookMove = true;
                return;
            }
        }
        else if (!CameraMain_S.IsChange) {
            // Switching back restores type 1 with checking on, and snaps the hand to its target
            // pose.
            if (handTc.tcType == 0) {
                handTc.tcType = 1;
                handTc.isCheckMinMax = true;
                handTc.Refresh();
                hand.position = targetPos;
                hand.rotation = targetRot;
            }
        }
    }
    void RestartScene() {
        // Reloading the scene resets all state, and Start runs again.
        SceneManager.LoadScene("phy_gao_102");
    }
    /// <summary>
    /// 按下引力球按钮
    /// </summary>
    public void OnClickReleaseButton() {
        // Ignored during the two-second wait after a reset.
        if (isChongQi) {
            return;
        }
        // Acts only while the hand is shown, that is while the object is still held. The object is
        // detached, unconstrained and given a solid collider, the hand is hidden, and the timed
        // phase starts.
        if (hand.gameObject.activeSelf) {
            qiQiu.parent = null;
            rigid.constraints = RigidbodyConstraints.None;
            qiQiu.GetComponent<BoxCollider>().isTrigger = false;
            hand.gameObject.SetActive(false);
            anim.SetFloat("Float 0", 1);
            BuZhouEr();
            time = 0;
            isMove = true;
        }
    }
    /// <summary>
    /// 按下重新松手按钮
    /// </summary>
    public void OnClickResetButton() {
        // Works only once gravity is on, so it cannot interrupt the random phase. It restores the
        // stored pose, plays the animation with -1, and parents the object to the hand again as a
        // trigger.
        if (rigid.useGravity) {
            isMove = false;
            isChongQi = true;
            qiQiu.rotation = resetQuater;
            qiQiu.position = resetPos;
            rigid.useGravity = false;
            rigid.velocity = Vector3.zero;
            rigid.angularVelocity = Vector3.zero;
            time = 0;
            anim.SetFloat("Float 0", -1);
            hand.gameObject.SetActive(true);
            rigid.constraints = RigidbodyConstraints.None;
            // The hand is moved before parenting, so the object stays at resetPos in world space.
            hand.position = targetPos;
            qiQiu.parent = hand;
            qiQiu.GetComponent<BoxCollider>().isTrigger = true;
        }
    }

    /// <summary>
    /// 布置1
    /// </summary>
    public void BuZhouYi() {
        // Shows the first step's title and content through TiShiCtrl.
        TiShiCtrl.instance.BuZhouMess(
            Lab3D.languagesDic["BuZhouYide"],
            Lab3D.languagesDic["BuZhouYide_Content"]
            );
    }

    /// <summary>
    /// 布置2
    /// </summary>
    public void BuZhouEr() {
        // Shown when the object is released.
        TiShiCtrl.instance.BuZhouMess(
            Lab3D.languagesDic["BuZhouErde"],
               Lab3D.languagesDic["BuZhouErde_Content"]
            );
    }
    public void OnApplicationQuit() {
    }
}
