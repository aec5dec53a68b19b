/*
 * Manages one hole on a board. Trigger contact with a collider named DaKongBuShiBan drills the
 * hole by showing its mesh, up to ten holes per board. Contact with ClickHere hangs the board from
 * the hole through a HingeJoint. State shared by all holes lives in the static fields and in the
 * phy_gao_007 and phy_gao_007_Board singletons. After a hang from a hole that is not the mouse-up
 * object, Update waits for the board to stop turning, then reveals the hole's first child and
 * increments lineNum.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_007_Kong : MonoBehaviour {


    public HingeJoint hingeJoint;
    public Transform boardTra;
    Rigidbody rigid;
    Vector3 offset;
    /// <summary>
    /// Shared by every hole: set for 0.1 s after any hole is drilled, so a single contact cannot
    /// drill several holes at once.
    /// </summary>
    public static bool isAlreadyDaKong;
    /// <summary>
    /// Shared across holes and checked in Update together with this hole's isGaoLiang; either flag
    /// alone does nothing there.
    /// </summary>
    public static bool isAlreadyGaoliang;
    public bool isSelected;
    public bool isLineNumAdd;

    public bool isGaoLiang;

    public MeshRenderer mesh;

    /// <summary>
    /// Counts frames in which the board is still; the line appears at 60.
    /// </summary>
    public int showLineCount;
    /// <summary>
    /// Number of holes whose line has been shown; Start sets it back to zero.
    /// </summary>
    public static int lineNum;

    private void Start() {
        rigid = GetComponent<Rigidbody>();
        offset = boardTra.position - transform.position;
        mesh = GetComponent<MeshRenderer>();
        // These statics are reset whenever any hole's Start runs.
        isAlreadyGaoliang = false;
        isAlreadyDaKong = false;
        lineNum = 0;

        // boardNum 1 to 5 picks the board; any other value keeps the boardTra assigned in the
        // inspector.
        switch (phy_gao_007.instance.boardNum) {
            case 1:
                boardTra = phy_gao_007.instance.board01;
                break;
            case 2:
                boardTra = phy_gao_007.instance.board02;
                break;
            case 3:
                boardTra = phy_gao_007.instance.board03;
                break;
            case 4:
                boardTra = phy_gao_007.instance.board04;
                break;
            case 5:
                boardTra = phy_gao_007.instance.board05;
                break;
        }
    }

    private void Update() {
        if (isSelected) {
            // If the hinge is no longer attached to the board, the wait is cancelled and the count
            // starts over.
            if (hingeJoint.connectedBody != phy_gao_007_Board.instance.rigid) {
                isSelected = false;
                showLineCount = 0;
            } else {
                Vector3 anglv = phy_gao_007_Board.instance.rigid.angularVelocity;
                // Moving frames do not reset the counter, so the 60 still frames need not be
                // consecutive. For example, 30 still frames, then a swing, then 30 more still
                // frames reaches 60.
                if (anglv.magnitude <= 0.01f) {
                    showLineCount++;
                    // isLineNumAdd makes sure this hole adds to lineNum at most once.
                    if (showLineCount >= 60 && !isLineNumAdd) {
                        transform.GetChild(0).gameObject.SetActive(true);
                        lineNum++;
                        isSelected = false;
                        isLineNumAdd = true;
                    }
                }
            }
        }

        if (isGaoLiang && isAlreadyGaoliang) {
            Vector3 off = phy_gao_007_Board.instance.lineTra.position - transform.position;
            // The highlight is dropped once this hole is outside the 0.1 to 0.16 range from
            // lineTra. For example, a distance of 0.2 clears it, while 0.13 keeps it.
            if (off.magnitude > 0.16f || off.magnitude < 0.1) {
                if (transform.gameObject.name != Lab3D.mouseUpObjectName) {
                    GetComponent<MeshRenderer>().material = phy_gao_007.instance.blackKong;
                } else {
                    GetComponent<MeshRenderer>().material = phy_gao_007.instance.redKong;
                }
                GetComponent<phy_gao_007_Kong>().isGaoLiang = false;
                isAlreadyGaoliang = false;
            }
        }
    }

    public void GuaQi() {
        // Turns on gravity for the board, pins the board to this hole's local position, and
        // records this hole as the hang point. isHang then blocks the trigger handlers from
        // hanging the board again.
        boardTra.GetComponent<Rigidbody>().useGravity = true;
        hingeJoint.connectedBody = phy_gao_007_Board.instance.rigid;
        hingeJoint.connectedAnchor = transform.localPosition;
        phy_gao_007_Board.instance.hangKongTra = transform;
        phy_gao_007_Board.instance.isHang = true;
        phy_gao_007_Board.instance.gameObject.layer = 0;
    }

    public void OnTriggerEnter(Collider other) {
        if (other.name == "DaKongBuShiBan" && phy_gao_007.instance.isDaKong) {
            // Drilling needs room under the ten-hole limit and no drill in the last 0.1 s from any
            // hole.
            if (phy_gao_007_Board.instance.kongNum < 10 && !isAlreadyDaKong) {
                // A hidden mesh marks an undrilled hole, so touching a hole that is already
                // drilled does not count again.
                if (!mesh.enabled) {
                    phy_gao_007_Board.instance.kongNum++;
                    mesh.enabled = true;
                    isAlreadyDaKong = true;
                    StartCoroutine("SetIsAlreadyDaKongFalse");
                    // The tenth hole ends drilling mode and changes the label on both the desktop
                    // and VR buttons.
                    if (phy_gao_007_Board.instance.kongNum == 10) {
                        phy_gao_007.TiShiKongMax();
                        phy_gao_007.instance.isDaKong = false;
                        phy_gao_007.instance.daKongButton.transform.GetChild(0).GetComponent<Text>().text = "确定";
                        phy_gao_007.instance.vrdaKongButton.transform.GetChild(0).GetComponent<Text>().text = "确定";
                    }
                }
            } else if (phy_gao_007_Board.instance.kongNum >= 10) {
                phy_gao_007.TiShiKongMax();
                phy_gao_007.instance.isDaKong = false;
                phy_gao_007.instance.daKongButton.transform.GetChild(0).GetComponent<Text>().text = "确定";
                phy_gao_007.instance.vrdaKongButton.transform.GetChild(0).GetComponent<Text>().text = "确定";
            }
            // Runs after every drilling contact, whether or not a hole was added.
            phy_gao_007_Board.instance.empty.transform.position = Vector3.zero;
        }

        // Hanging needs a drilled hole and drilling mode turned off.
        if (other.name != "ClickHere" || !mesh.enabled || phy_gao_007.instance.isDaKong) {
            return;
        }
        // It also needs an unhung board, this hole's isGaoLiang flag, and a mouseState of 0.
        if (phy_gao_007_Board.instance.isHang || !isGaoLiang || Lab3D.mouseState != 0) {
            return;
        }

        GuaQi();
        // For the mouse-up hole, the board is squared up, turns on a vertical axis with the motor
        // running, and the hole turns red. Any other hole starts the stillness wait in Update
        // instead.
        if (gameObject.name == Lab3D.mouseUpObjectName) {
            boardTra.rotation = Quaternion.identity;
            hingeJoint.axis = new Vector3(0, 1, 0);
            // Each known board name gets its own z; any other name keeps its current z.
            if (boardTra.name == "Right") {
                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -8.191992E-02f);
            } else if (boardTra.name == "Left") {
                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -7.939993E-02f);
            } else if (boardTra.name == "Left2") {
                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -8.079893E-02f);
            } else if (boardTra.name == "Middle") {
                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -7.138022E-02f);
            } else if (boardTra.name == "Right2") {
                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -6.830145E-02f);
            }
            hingeJoint.useMotor = true;
            isGaoLiang = false;
            isAlreadyGaoliang = false;
            mesh.material = phy_gao_007.instance.redKong;
        } else {
            phy_gao_007.ShowHuangDongTiShi();
            hingeJoint.axis = new Vector3(0, 0, -1);
            isSelected = true;
            isGaoLiang = false;
            isAlreadyGaoliang = false;
            mesh.material = phy_gao_007.instance.blackKong;
        }
    }

    /// <summary>
    /// Repeats the hang logic from OnTriggerEnter, so a hang can still happen while the colliders
    /// already overlap, once mouseState or isGaoLiang allows it.
    /// </summary>
    public void OnTriggerStay(Collider other) {
        if (other.name != "ClickHere" || !mesh.enabled || phy_gao_007.instance.isDaKong) {
            return;
        }
        if (phy_gao_007_Board.instance.isHang) {
            return;
        }
        if (!isGaoLiang || Lab3D.mouseState != 0) {
            return;
        }

        GuaQi();
        if (gameObject.name == Lab3D.mouseUpObjectName) {
            boardTra.rotation = Quaternion.identity;
            hingeJoint.axis = new Vector3(0, 1, 0);
            if (boardTra.name == "Right") {
                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -8.191992E-02f);
            } else {
                if (boardTra.name == "Left") {
                    boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -7.939993E-02f);
                } else {
                    if (boardTra.name == "Left2") {
                        boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -8.079893E-02f);
                    } else {
                        if (boardTra.name == "Middle") {
                            boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -7.138022E-02f);
                        } else {
                            if (boardTra.name == "Right2") {
                                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -6.830145E-02f);
                            }
                        }
                    }
                }
            }
            hingeJoint.useMotor = true;
            isGaoLiang = false;
            isAlreadyGaoliang = false;
            mesh.material = phy_gao_007.instance.redKong;
        } else {
            phy_gao_007.ShowHuangDongTiShi();
            hingeJoint.axis = new Vector3(0, 0, -1);
            isSelected = true;
            isGaoLiang = false;
            isAlreadyGaoliang = false;
            mesh.material = phy_gao_007.instance.blackKong;
        }
    }

    public void OnTriggerExit(Collider other) {

    }

    /// <summary>
    /// Started by name from OnTriggerEnter; clears the shared cooldown so another hole can be
    /// drilled.
    /// </summary>
    IEnumerator SetIsAlreadyDaKongFalse() {
        yield return new WaitForSeconds(0.1f);
        isAlreadyDaKong = false;
    }

}
