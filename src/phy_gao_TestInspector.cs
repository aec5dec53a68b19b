using UnityEngine;

public class phy_gao_TestInspector : MonoBehaviour
{
    /// <summary>
    /// Marked Serializable so each canvas entry and its owner can be set in the Inspector.
    /// </summary>
    [System.Serializable]
    public class CanvasList
    {
        [Tooltip("这个Canvas的拥有者对象")]
        public GameObject owner;//这个Canvas的拥有者对象
        public ClassTest[] classTest;
    }
    [System.Serializable]
    public class ClassTest
    {
        public Event function;
    }
    public CanvasList[] canvasList;//canvas列表
    private System.Action<CanvasList, float> aq;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
