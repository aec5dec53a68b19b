/*
 * Awake publishes this component as instance, so others read buZhouNum and analyseNum through it.
 */
using UnityEngine;

// 实验020主控：曲线面板读取的步骤与分析状态（本实验的其余逻辑不在工程中）
public class phy_gao_020 : MonoBehaviour
{
    public static phy_gao_020 instance;
    public int buZhouNum;
    public int analyseNum;

    void Awake()
    {
        instance = this;
    }

    public void Analyse()
    {
    }
}
