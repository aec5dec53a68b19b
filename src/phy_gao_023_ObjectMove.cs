/*
 * Keeps four objects in order along the x axis at minimum gaps while one of them is dragged. Each
 * Update measures the gaps from daotiRight's x and records which object is selected (on layer 8
 * while Lab3D.mouseState is 1) in a flag that stays set across frames. The flagged object then
 * pushes the others so that no gap falls below its limit. When no object is selected, the
 * IsSelectFalse coroutine clears every flag after that frame ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class phy_gao_023_ObjectMove : MonoBehaviour
{
    public GameObject daotiLeft; //导体左侧
    public GameObject daotiRight;//导体右侧
    public GameObject qidianji;//起点计
    public GameObject qudianqi;//取电器
    /// <summary>
    /// These three gaps are recomputed at the top of every Update, all measured from daotiRight's
    /// x, so any value set in the Inspector is overwritten.
    /// </summary>
    public float daotiDistance;//导体距离
    public float distanceDQ;//导体与起点计距离
    public float distanceDQudianqi;//导体和取电器距离
    /// <summary>
    /// These flags stay true until IsSelectFalse clears them, so more than one can be true; the
    /// branches below then favour right, then left, then qudianqi, then qidianji.
    /// </summary>
    bool isQudianqi, isQidianji;//判断是否是取电器或起点计
    bool isRight, isLeft;

    private void Start()
    {
        isQudianqi = false;
        isQidianji = false;
        isRight = false;
        isLeft = false;
    }

    private void Update()
    {
        daotiDistance = daotiRight.transform.position.x - daotiLeft.transform.position.x;
        distanceDQ = qidianji.transform.position.x - daotiRight.transform.position.x;
        distanceDQudianqi = qudianqi.transform.position.x - daotiRight.transform.position.x;
        //检测导体右侧、起点计、导体左侧或取电器是否被选中
        if (daotiRight.layer == 8 && Lab3D.mouseState == 1)
        {
            //导体右侧被选择
            isRight = true;
        }
        //是起点计
        else if (qidianji.layer == 8 && Lab3D.mouseState == 1)
        {
            isQidianji = true;
        }
        //是左侧导体
        else if (daotiLeft.layer == 8 && Lab3D.mouseState == 1)
        {
            isLeft = true;
        }
        //是取电器
        else if (qudianqi.layer == 8 && Lab3D.mouseState == 1)
        {
            isQudianqi = true;
        }
        //导体都不被选中
        else
        {
            //开始协程
            StartCoroutine(IsSelectFalse());
        }
        // The selected object stays put and the others are pushed. For example, with daotiRight at
        // x = 1.0 and qidianji at 1.2, distanceDQ is 0.2, which is <= 0.2613, so qidianji moves to
        // 1.2613.
        if (isRight)
        {
            if (distanceDQ <= 0.2613f)
            {
                qidianji.transform.position = new Vector3(daotiRight.transform.position.x + 0.2613f, qidianji.transform.position.y, qidianji.transform.position.z);
            }
            if (daotiDistance <= 0.0343f)
            {
                daotiLeft.transform.position = new Vector3(daotiRight.transform.position.x - 0.0343f, daotiLeft.transform.position.y, daotiLeft.transform.position.z);
            }
            if (distanceDQudianqi <= 0.06608f)
            {
                qudianqi.transform.position = new Vector3(daotiRight.transform.position.x + 0.06608f, qudianqi.transform.position.y, qudianqi.transform.position.z);
            }
        }
        else if (isLeft)
        {
            if (daotiDistance <= 0.0343f)
            {
                // daotiRight is pushed first, and qidianji and qudianqi are then placed from
                // daotiRight's new x.
                daotiRight.transform.position = new Vector3(daotiLeft.transform.position.x + 0.0343f, daotiRight.transform.position.y, daotiRight.transform.position.z);
            }
            if (distanceDQ <= 0.2613f)
            {
                qidianji.transform.position = new Vector3(daotiRight.transform.position.x + 0.2613f, qidianji.transform.position.y, qidianji.transform.position.z);
            }
            if (distanceDQudianqi <= 0.06608f)
            {
                qudianqi.transform.position = new Vector3(daotiRight.transform.position.x + 0.06608f, qudianqi.transform.position.y, qudianqi.transform.position.z);
            }
        }
        else if (isQudianqi)
        {
            if (distanceDQudianqi <= 0.06608f)
            {
                // This pulls daotiRight back to exactly 0.06608 left of qudianqi, and the left
                // conductor is then placed from daotiRight's new x.
                daotiRight.transform.position = new Vector3(qudianqi.transform.position.x - 0.06608f, daotiRight.transform.position.y, daotiRight.transform.position.z);
            }
            if (daotiDistance <= 0.0343f)
            {
                daotiLeft.transform.position = new Vector3(daotiRight.transform.position.x - 0.0343f, daotiLeft.transform.position.y, daotiLeft.transform.position.z);
            }
        }
        else if (isQidianji)
        {
            if (distanceDQ <= 0.2613f)
            {
                daotiRight.transform.position = new Vector3(qidianji.transform.position.x - 0.2613f, daotiRight.transform.position.y, daotiRight.transform.position.z);
            }
            if (daotiDistance <= 0.0343f)
            {
                daotiLeft.transform.position = new Vector3(daotiRight.transform.position.x - 0.0343f, daotiLeft.transform.position.y, daotiLeft.transform.position.z);
            }
        }
    }
    /// <summary>
    /// 协程
    /// </summary>
    /// <returns></returns>
    IEnumerator IsSelectFalse()
    {
        // The body ends in yield break, so each coroutine clears the flags once, after the frame
        // ends. Update starts one on every frame with no selection, so several may be waiting at
        // the same time.
        while (true)
        {
            yield return new WaitForEndOfFrame();
            //取电器，起点计，导体右侧均设为未选择
            isQidianji = false;
            isRight = false;
            isQudianqi = false;
            //设置导体左侧为未选择
            isLeft = false;
            yield break;
        }
    }
}
