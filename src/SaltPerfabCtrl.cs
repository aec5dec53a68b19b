using UnityEngine;

public class SaltPerfabCtrl : MonoBehaviour
{
    float MoveSpeed;
    float LiveTime;
    private void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        LiveTime -= Time.deltaTime;
        // Translate uses local space by default, so down follows the object's rotation.
        transform.Translate(Vector3.down * MoveSpeed * Time.deltaTime);
        // The object still moves on the frame its lifetime runs out.
        if (LiveTime <= 0)
        {
            Destroy(gameObject);
        }
    }

}
