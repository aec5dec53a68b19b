/*
 * Hands a set of seven weight objects over to a box object in the lab scene, then removes itself.
 * On Start, each weight's lab object gets the box's name as its parent name. The weights are then
 * detached so they survive, and this object destroys itself before a final Lab3D update call.
 */
using UnityEngine;

public class __FaMaXiang_FaMa_S : MonoBehaviour
{
    public GameObject gmeFaMaXiang;
    public GameObject gmeFaMa5g;
    public GameObject gmeFaMa5g2;
    public GameObject gmeFaMa10g;
    public GameObject gmeFaMa10g2;
    public GameObject gmeFaMa20g;
    public GameObject gmeFaMa50g;
    public GameObject gmeFaMa100g;
    private void Awake()
    {
    }
    void Start()
    {
        // Every one of the seven fields must be assigned in the Inspector, because each is looked
        // up and its result dereferenced directly.
        Lab3D.FindLabObjectByGameObject(gmeFaMa5g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa5g2).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa10g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa10g2).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa20g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa50g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa100g).parentName = gmeFaMaXiang.name;
        // Detaching first matters. Destroying a GameObject also destroys its children, so without
        // this step the weights would be removed along with this object.
        transform.DetachChildren();
        DestroyImmediate(gameObject);
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    void Update()
    {
    }
    public void UpdateLinkByPropertys()
    {
    }
    public void UpdateLinkToPropertys()
    {
    }
}
