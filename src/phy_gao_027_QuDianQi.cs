/*
 * Each frame, this keeps the parent Rigidbody still and reads distances from this object to two
 * balls held on the shared phy_gao_027.instance. From those distances it either splits quDianQiQ
 * with yanDianQiQ on contact, or tilts the matching pair of boxes and shows and sizes the sign
 * markers for the yanDianQi and faLaDi groups. Trigger callbacks change quDianQiQ and faLaDiQ when
 * this object meets colliders with particular names. All state lives on the singleton, which must
 * exist before Update or any trigger runs.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class phy_gao_027_QuDianQi:MonoBehaviour{

    /// <summary>
    /// Whatever is assigned here in the Inspector is replaced in Start.
    /// </summary>
    public Rigidbody quDianQiRigid;

    private void Start()
    {

        // Takes the Rigidbody from the parent, so this object needs a parent that has one, or
        // Update throws.
        quDianQiRigid = transform.parent.GetComponent<Rigidbody>();

    }

    private void Update()
    {
        // Clears the velocity every frame so physics never carries the parent away.
        quDianQiRigid.velocity = Vector3.zero;

        float yanDianQiDistance = (transform.position - phy_gao_027.instance.yanDianQiBall.position).magnitude;
        float faLaDiDistance = (transform.position - phy_gao_027.instance.faLaDiSmallBall.position).magnitude;

        // On contact the combined value is split 20/80. For example, 10 and 0 become 2 and 8.
        // Repeating this each frame while in contact gives the same pair, because (2+8)*0.2 is 2
        // again.
        if (yanDianQiDistance <= 0.03f)
        {
            phy_gao_027.instance.quDianQiQ = (phy_gao_027.instance.quDianQiQ + phy_gao_027.instance.yanDianQiQ) * 0.2f;
            phy_gao_027.instance.yanDianQiQ = phy_gao_027.instance.quDianQiQ / 0.2f * 0.8f;
        }
        else if (faLaDiDistance > 0.03f && yanDianQiDistance < 0.13f
            && phy_gao_027.instance.yanDianQiQ == 0 && phy_gao_027.instance.quDianQiQ != 0)
        {
            // The tilt grows from -90 at a distance of 0.13 as the object comes closer. With
            // quDianQiQ = 10 at a distance of 0.03, the factor is 1, so the angle is -90 + 2*11*1
            // = -68.
            float yanDianQiAngle = -90 + 2 * (Mathf.Abs(phy_gao_027.instance.quDianQiQ) + 1) * (0.13f - yanDianQiDistance) / 0.1f;
            // This scales linearly from 0 at a distance of 0.13 up to yanDianQiQMax at 0.03.
            float yanDianQiAmount = (0.13f - yanDianQiDistance) / 0.1f * phy_gao_027.instance.yanDianQiQMax;

            phy_gao_027.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(yanDianQiAngle, 90, -90);
            phy_gao_027.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(yanDianQiAngle, -90, 90);

            // A positive value shows the Fu marker in the middle and the Zheng markers at both
            // sides. A negative value shows the reverse. Only the three active markers are
            // resized.
            if (phy_gao_027.instance.quDianQiQ > 0)
            {
                phy_gao_027.instance.yanDianQiZheng.gameObject.SetActive(false);
                phy_gao_027.instance.yanDianQiLeftZheng.gameObject.SetActive(true);
                phy_gao_027.instance.yanDianQiRightZheng.gameObject.SetActive(true);
                phy_gao_027.instance.yanDianQiFu.gameObject.SetActive(true);
                phy_gao_027.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                phy_gao_027.instance.yanDianQiRightFu.gameObject.SetActive(false);

                phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.yanDianQiFu, yanDianQiAmount, phy_gao_027.instance.yanDianQiQMax);
                phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.yanDianQiLeftZheng, yanDianQiAmount, phy_gao_027.instance.yanDianQiQMax);
                phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.yanDianQiRightZheng, yanDianQiAmount, phy_gao_027.instance.yanDianQiQMax);
            }
            else
            {
                phy_gao_027.instance.yanDianQiFu.gameObject.SetActive(false);
                phy_gao_027.instance.yanDianQiLeftFu.gameObject.SetActive(true);
                phy_gao_027.instance.yanDianQiRightFu.gameObject.SetActive(true);
                phy_gao_027.instance.yanDianQiZheng.gameObject.SetActive(true);
                phy_gao_027.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                phy_gao_027.instance.yanDianQiRightZheng.gameObject.SetActive(false);

                phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.yanDianQiZheng, yanDianQiAmount, phy_gao_027.instance.yanDianQiQMax);
                phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.yanDianQiLeftFu, yanDianQiAmount, phy_gao_027.instance.yanDianQiQMax);
                phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.yanDianQiRightFu, yanDianQiAmount, phy_gao_027.instance.yanDianQiQMax);
            }
        }

        // The negated comparisons also stop here when the distance is NaN. Past this point the
        // distance lies strictly between 0.01 and 0.16.
        if (!(faLaDiDistance > 0.01f) || !(faLaDiDistance < 0.16f))
            return;

        if (phy_gao_027.instance.quDianQiQ == 0)
            return;

        // This continues only when the quDianQi x lies more than offsetX to either side of
        // faLaDiBall. Note that the distance above is measured to faLaDiSmallBall instead.
        if (!(phy_gao_027.instance.quDianQi.position.x < phy_gao_027.instance.faLaDiBall.position.x - phy_gao_027.instance.offsetX)
            && !(phy_gao_027.instance.quDianQi.position.x > phy_gao_027.instance.faLaDiBall.position.x + phy_gao_027.instance.offsetX))
            return;

        if (phy_gao_027.instance.faLaDiQ != 0)
            return;

        // This is the same formula as the yanDianQi one, using a band from 0.16 to 0.06. With
        // quDianQiQ = -10 at 0.11 it gives -90 + 22*0.5 = -79.
        float faLaDiAngle = -90 + 2 * (Mathf.Abs(phy_gao_027.instance.quDianQiQ) + 1) * (0.16f - faLaDiDistance) / 0.1f;
        float faLaDiAmount = (0.16f - faLaDiDistance) / 0.1f * phy_gao_027.instance.quDianQiQMax;

        phy_gao_027.instance.faLaDiBoxLeft.localEulerAngles = new Vector3(faLaDiAngle, 90, -90);
        phy_gao_027.instance.faLaDiBoxRight.localEulerAngles = new Vector3(faLaDiAngle, -90, 90);

        if (phy_gao_027.instance.quDianQiQ > 0)
        {
            phy_gao_027.instance.faLaDiZheng.gameObject.SetActive(false);
            phy_gao_027.instance.faLaDiLeftZheng.gameObject.SetActive(true);
            phy_gao_027.instance.faLaDiRightZheng.gameObject.SetActive(true);
            phy_gao_027.instance.faLaDiFu.gameObject.SetActive(true);
            phy_gao_027.instance.faLaDiLeftFu.gameObject.SetActive(false);
            phy_gao_027.instance.faLaDiRightFu.gameObject.SetActive(false);

            phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.faLaDiFu, faLaDiAmount, phy_gao_027.instance.quDianQiQMax);
            phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.faLaDiLeftZheng, faLaDiAmount, phy_gao_027.instance.quDianQiQMax);
            phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.faLaDiRightZheng, faLaDiAmount, phy_gao_027.instance.quDianQiQMax);
        }
        else
        {
            phy_gao_027.instance.faLaDiFu.gameObject.SetActive(false);
            phy_gao_027.instance.faLaDiLeftFu.gameObject.SetActive(true);
            phy_gao_027.instance.faLaDiRightFu.gameObject.SetActive(true);
            phy_gao_027.instance.faLaDiZheng.gameObject.SetActive(true);
            phy_gao_027.instance.faLaDiLeftZheng.gameObject.SetActive(false);
            phy_gao_027.instance.faLaDiRightZheng.gameObject.SetActive(false);

            phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.faLaDiZheng, faLaDiAmount, phy_gao_027.instance.quDianQiQMax);
            phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.faLaDiLeftFu, faLaDiAmount, phy_gao_027.instance.quDianQiQMax);
            phy_gao_027.instance.SetZhengFu(phy_gao_027.instance.faLaDiRightFu, faLaDiAmount, phy_gao_027.instance.quDianQiQMax);
        }
    }
  
    public void OnTriggerEnter(Collider other)
    {
        // Only a collider whose name is exactly this literal triggers the exchange.
        if (other.gameObject.name != "前帅傻逼")
        {
            return;

        }
        if(phy_gao_027.instance.buZhouNum==1)
        {
            // This is an exact float comparison, so faLaDiQ gains or loses 30 (held within ±90)
            // only when quDianQiQ is exactly at its maximum magnitude.
            if(Mathf.Abs(phy_gao_027.instance.quDianQiQ)==phy_gao_027.instance.quDianQiQMax)
            {
                if (phy_gao_027.instance.quDianQiQ > 0)
                {
                    phy_gao_027.instance.faLaDiQ += 30;
                    if (phy_gao_027.instance.faLaDiQ > 90f) phy_gao_027.instance.faLaDiQ = 90;
                }
                else
                {
                    phy_gao_027.instance.faLaDiQ -= 30;
                    if (phy_gao_027.instance.faLaDiQ < -90) phy_gao_027.instance.faLaDiQ = -90;
                }
            }

            // In step 1, faLaDiQ is not reduced. For example, Q = 10 and F = 30 leave Q = 4 while
            // F stays 30.
            phy_gao_027.instance.quDianQiQ = (phy_gao_027.instance.quDianQiQ + phy_gao_027.instance.faLaDiQ) * 0.1f;

        }
        else
        {
            // This splits the combined value 10/90. For example, Q = 10 and F = 0 become Q = 1 and
            // F = 1/0.1*0.9 = 9.
            phy_gao_027.instance.quDianQiQ = (phy_gao_027.instance.quDianQiQ + phy_gao_027.instance.faLaDiQ) * 0.1f;

            phy_gao_027.instance.faLaDiQ = phy_gao_027.instance.quDianQiQ / 0.1f * 0.9f;

        }
    }

    public void OnTriggerStay(Collider collision)
    {
        // This runs on every physics step while the overlap lasts, and only while the speed slider
        // is above zero. It keeps resetting quDianQiQ to +10 or -10.
        if (collision.gameObject.name == "Up mygugae" && phy_gao_027.instance.speedSlider.value > 0)
        {
            phy_gao_027.instance.quDianQiQ = 10;

        }
        else if (collision.gameObject.name == "Up richtgugae" && phy_gao_027.instance.speedSlider.value > 0)
        {
            phy_gao_027.instance.quDianQiQ = -10;
        }

        // This moves all of quDianQiQ into faLaDiQ. Later steps in the same overlap add zero
        // unless quDianQiQ has been set again.
        if (collision.gameObject.name == "左冯帅")
        {
            phy_gao_027.instance.faLaDiQ += phy_gao_027.instance.quDianQiQ;
            phy_gao_027.instance.quDianQiQ = 0;

        }
    }
}
