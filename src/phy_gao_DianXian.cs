/*
 * Pressing A toggles a line-drawing mode. Each time the mode turns on, a new copy of baseLine is
 * made with its first end pinned at startPos, and every frame its second end moves to where the
 * mouse ray hits the terrain layer. Turning the mode off leaves that line where it is.
 */
using UnityEngine;

public partial class phy_gao_DianXian : MonoBehaviour {
    public bool isLianXian;//是否开启线条连接
    public GameObject baseLine;
    private GameObject curLine;
    private Ray ray;
    private RaycastHit hit;
    private bool canAddPoint;
    public Vector3 startPos;

	void Start () {
        isLianXian = false;
        canAddPoint = false;
    }

	void Update () {
        if (Input.GetKeyDown(KeyCode.A))
        {
            isLianXian = !isLianXian;
            if (isLianXian)
            {
                canAddPoint = true;
                curLine = Instantiate(baseLine);
                curLine.gameObject.SetActive(true);
                curLine.transform.GetChild(0).GetChild(0).position = startPos;
            }
        }

        if (isLianXian)
        {
            // While CameraMain_S.IsChange is true the ray is not rebuilt, so the last ray is cast
            // again.
            if (CameraMain_S.IsChange == false)
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }
            // On a miss, the moving end keeps its previous position.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("phy_gao_DianXian_Update_Terrain")))
                curLine.transform.GetChild(0).GetChild(1).position = hit.point;
        }
    }
}
