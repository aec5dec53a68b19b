using UnityEngine;

/// <summary>
/// Moves the hand up and down while the particles show, and sets the surface picture to
/// photoFeis[num]; stops after six upward turns.
/// </summary>
public class phy_gao_060_ShouMove : MonoBehaviour
{
    public GameObject shou;
    public GameObject lizi;

    private float speed = 0.4f;
    int num = 0;
    // Start is called before the first frame update
    void Start()
    {

        lizi.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        if (phy_gao_060.instance.isShouMove == true)
        {
            // num counts upward turns and is read after the sixth one too, so photoFeis needs seven
            // entries, indexes 0 to 6.
            if (num < 6)
            {
                lizi.SetActive(true);
                shou.SetActive(true);

                shou.transform.Translate(new Vector3(0, speed * Time.deltaTime));
                if (shou.transform.position.y > 0.28f && speed > 0)
                {

                    // The first upward pass runs at 0.4, later passes at 0.2, bouncing between
                    // heights 0.22 and 0.28.
                    speed = -0.2f;
                    num++;
                }
                if (shou.transform.position.y < 0.22f)
                {
                    speed = 0.2f;
                }

                phy_gao_060.instance.feizifen.GetComponent<MeshRenderer>().material.mainTexture = phy_gao_060.instance.photoFeis[num];
            }
            else
            {
                phy_gao_060.instance.isShouMove = false;
                lizi.SetActive(false);
                shou.SetActive(false);

            }
        }
    }


}
