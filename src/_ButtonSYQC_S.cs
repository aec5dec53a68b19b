/*
 * Fills a UI button from one string: the text after the first dot labels the Name child, and the
 * text before it picks the button image from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ButtonSYQC_S : MonoBehaviour
{

    string strSYQC;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetSYQC(string path)
    {
        strSYQC = path;
        {
            {
                Text _src = Lab3D.GetChildGameObjectStartsWith(gameObject, "Name").GetComponent<Text>();
                Image image = gameObject.GetComponent<Image>();
                // For "a.b" the label is "b" and the loaded resource is "Images/ButtonImage/a";
                // with no dot the Substring below gets length -1 and throws.
                _src.text = path.Substring(path.IndexOf(".") + 1, path.Length - path.IndexOf(".") - 1);
                Texture2D texture2D = (Texture2D)Resources.Load("Images/ButtonImage/" + path.Substring(0, path.IndexOf(".")));
                image.sprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f), 500);
            }
        }
    }
}
