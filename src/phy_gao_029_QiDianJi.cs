/*
 * Animates a crank-driven machine each frame. The crank and two discs turn by rotateSpeed *
 * rotateValue * deltaTime, and two belt textures scroll in opposite directions. Two draggable
 * handles aim the left and right parts, which otherwise stay at fixed world offsets from this
 * body. Either slider method sets rotateValue and keeps both sliders in step. A positive value
 * shows zhengDianHe and fuDianHe. While the two contact points touch, the fangDian children cycle
 * and a sound plays. The TCControler min.x is kept in step with the go_DianRongQi positions.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_029_QiDianJi : MonoBehaviour
{
    public float rotateSpeed;
    public float rotateValue;

    public Transform shouBing, yuanPan1, yuanPan2;

    public Slider slider;
    public Slider VRslider;

    public Transform zhengDianHe, fuDianHe;

    public Transform left, right;
    Vector3 leftPos, rightPos;
    public Transform moveLeft, moveRight;

    public Transform followPosLeft, followPosRight;
    bool isMovingLeft, isMovingRight;

    Rigidbody rb_Left, rb_Right;

    public bool dianHe;
    public Transform fangDian;
    public Transform leftChuDian;
    public Transform rightChuDian;

    AudioSource sound;

    bool doesFangDian;

    float sec;

    public Transform go_PiDai1, go_PiDai2;

    Material mat1, mat2;
    Vector2 curOffset;

    public Transform go_DianRongQiLeft;
    public Transform go_DianRongQiRight;

    TCControler tc;

    bool isMoving;

    Rigidbody rb;

    float min;

    private void Start()
    {
        sound = GetComponent<AudioSource>();

        fangDian.gameObject.SetActive(false);

        rb_Left = left.GetComponent<Rigidbody>();
        rb_Right = right.GetComponent<Rigidbody>();

        rb = GetComponent<Rigidbody>();

        tc = GetComponent<TCControler>();

        // These offsets are in world space. They are reapplied every frame, so left and right
        // follow this body's movement but not its rotation.
        leftPos = left.position - transform.position;

        rightPos = right.position - transform.position;

        // Reading .material gives each renderer its own material instance, so the offset changes
        // below affect only these two renderers.
        mat1 = go_PiDai1.GetComponent<MeshRenderer>().material;
        mat2 = go_PiDai2.GetComponent<MeshRenderer>().material;

        dianHe = false;

        doesFangDian = false;

        isMoving = false;

        min = 0;
    }
    void Update()
    {
        // f is this frame's crank angle in degrees. For example, speed 100, value 1 and deltaTime
        // 0.02 give 2 degrees on the crank and 3 degrees on each disc, with the discs turning
        // opposite ways.
        float f = rotateSpeed * rotateValue * Time.deltaTime;

        shouBing.localEulerAngles = new Vector3(shouBing.localEulerAngles.x, shouBing.localEulerAngles.y + f, shouBing.localEulerAngles.z);

        yuanPan1.localEulerAngles = new Vector3(yuanPan1.localEulerAngles.x, yuanPan1.localEulerAngles.y - f * 1.5f, yuanPan1.localEulerAngles.z);

        yuanPan2.localEulerAngles = new Vector3(yuanPan2.localEulerAngles.x, yuanPan2.localEulerAngles.y + f * 1.5f, yuanPan2.localEulerAngles.z);

        //左轮
        if (Lab3D.mouseState == 1 && moveLeft.gameObject.layer == 8)
        {
            // The first frame with mouseState 1 and the handle on layer 8 only starts the drag and
            // makes the part kinematic. Aiming begins the next frame.
            if (isMovingLeft)
            {
                // Vector3.Angle gives only 0 to 180, so a handle below the pivot is mirrored. A
                // handle straight below gives 90, which becomes 270.
                float a = Vector3.Angle(moveLeft.position - left.position, Vector3.right);

                if (moveLeft.position.y < left.position.y)
                {
                    a = 360 - a;
                }
                left.localEulerAngles = new Vector3(0, 180, a);
            }
            else
            {
                isMovingLeft = true;

                rb_Left.isKinematic = true;
            }
        }
        else if (isMovingLeft)
        {
            // On release, the handle's layer is reset to 0, so it must be put back on layer 8
            // before another drag. Physics is restored.
            isMovingLeft = false;
            moveLeft.gameObject.layer = 0;

            ShowLine.UseObj = null;

            rb_Left.isKinematic = false;
        }
        //右轮
        if (Lab3D.mouseState == 1 && moveRight.gameObject.layer == 8)
        {
            if (isMovingRight)
            {
                float a = Vector3.Angle(moveRight.position - right.position, Vector3.right);

                if (moveRight.position.y < right.position.y)
                {
                    a = 360 - a;
                }
                right.localEulerAngles = new Vector3(0, 180, a);
            }
            else
            {
                isMovingRight = true;

                rb_Right.isKinematic = true;
            }
        }
        else if (isMovingRight)
        {
            isMovingRight = false;
            moveRight.gameObject.layer = 0;

            ShowLine.UseObj = null;

            rb_Right.isKinematic = false;
        }

        // Handles that are not being dragged snap back to their follow points every frame.
        if (!isMovingLeft)
        {
            moveLeft.position = followPosLeft.position;
            moveLeft.rotation = followPosLeft.rotation;
        }

        if (!isMovingRight)
        {
            moveRight.position = followPosRight.position;
            moveRight.rotation = followPosRight.rotation;
        }

        left.position = leftPos + transform.position;

        right.position = rightPos + transform.position;

        if (dianHe)
        {
            Vector3 c = leftChuDian.position - rightChuDian.position;

            // The 0.0006 limit is a squared distance, so the points must be within about 0.0245
            // units.
            if (c.sqrMagnitude <= 0.0006f)
            {
                if (doesFangDian)
                {
                    sec += Time.deltaTime;

                    // d steps through 0 to 3 every 0.2 s, so sec 0.5 gives 2. The previous index,
                    // wrapping from -1 to 3, is switched off. fangDian therefore needs at least
                    // four children.
                    int d = (int)(sec / 0.2f) % 4;

                    fangDian.GetChild(d).gameObject.SetActive(true);

                    d--;
                    if (d == -1)
                    {
                        d = 3;
                    }
                    fangDian.GetChild(d).gameObject.SetActive(false);

                    fangDian.position = (leftChuDian.position + rightChuDian.position) * 0.5f;

                    fangDian.LookAt(leftChuDian);
                }
                else
                {
                    // The first touching frame only resets the timer, starts the sound and hides
                    // all children. Cycling starts the next frame.
                    doesFangDian = true;

                    sec = 0;

                    sound.Play();

                    fangDian.gameObject.SetActive(true);

                    for (int i = 0; i < fangDian.childCount; i++)
                    {
                        fangDian.GetChild(i).gameObject.SetActive(false);
                    }
                }
            }
            else if (doesFangDian)
            {
                // The points have separated, so the effect and sound stop.
                doesFangDian = false;

                sound.Stop();

                fangDian.gameObject.SetActive(false);
            }
        }
        else if (doesFangDian)
        {
            // The speed is no longer positive, so the effect stops even if the points still touch.
            doesFangDian = false;

            fangDian.gameObject.SetActive(false);

            sound.Stop();
        }

        curOffset = mat1.mainTextureOffset;
        // f = 2 adds 0.02 per frame. mat2 gets the negated offset, so the two textures scroll
        // opposite ways.
        curOffset.x += f * 0.01f % 10f;
        mat1.mainTextureOffset = curOffset;
        mat2.mainTextureOffset = -curOffset;

        // Dragging the whole body uses the same layer-8 protocol as the handles.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
        {
            if (!isMoving)
            {
                isMoving = true;
            }
        }
        else if (isMoving)
        {
            isMoving = false;

            gameObject.layer = 0;

            ShowLine.UseObj = null;
        }

        // The lower x bound is the largest of three values. For example, right x 0.1 and left x
        // -0.2 give max(0.15, 0.22, 0.3) = 0.3. Refresh runs only when the bound moves by more
        // than 0.01.
        min = Mathf.Max(0.15f, go_DianRongQiRight.position.x + 0.12f, go_DianRongQiLeft.position.x + 0.5f);
        if (Mathf.Abs(tc.min.x - min) > 0.01f)
        {
            tc.min.x = min;

            tc.Refresh();
        }
    }
    private void FixedUpdate()
    {
        // Every physics step zeroes the parts' spin and the body's velocity, so only this script's
        // position and angle writes move them.
        rb_Left.angularVelocity = Vector3.zero;
        rb_Right.angularVelocity = Vector3.zero;

        rb.velocity = Vector3.zero;
    }
    /// <summary>
    /// Each setter writes the value into the other slider, so the two sliders stay in step.
    /// </summary>
    public void SetRotateSpeed(float value)
    {
        rotateValue = value;

        VRslider.value = value;

        SetDianHe(value);
    }
    public void SetVRRotateSpeed(float value)
    {
        rotateValue = value;

        slider.value = value;

        SetDianHe(value);
    }
    void SetDianHe(float value)
    {
        // Only positive values count as running. Show and hide run only on a change of state.
        if (value > 0)
        {
            if (!dianHe)
            {
                dianHe = true;
                ShowDianHe();
            }
        }
        else
        {
            if (dianHe)
            {
                dianHe = false;
                HideDianHe();
            }
        }
    }
    public void ShowDianHe()
    {
        // The method does nothing unless dianHe is already true.
        if (dianHe)
        {
            zhengDianHe.gameObject.SetActive(true);

            fuDianHe.gameObject.SetActive(true);
        }
    }
    public void HideDianHe()
    {
        zhengDianHe.gameObject.SetActive(false);
        fuDianHe.gameObject.SetActive(false);
    }
}
