/*
 * Pulls the ball toward the magnet once it is within offset distance. While the ball is on layer 8
 * and Lab3D.mouseState is 1, it is held still with no gravity. Touching the table raises its drag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.Security.Cryptography;








public partial class phy_gao_015_Ball : MonoBehaviour {	

	public static phy_gao_015_Ball instance;    //声明一个静态的实例对象去保存场景中的类，方便获取修改 

	//速度
	public float speedNum;

	public float offset;

	public Rigidbody ballRigid;

	public Transform ciTie;

	public bool isSelectLookMove;
	
	public float moveSpeed;
	public Vector3 targetPos;



	// Use this for initialization
	void Start () {
  
  		ballRigid = transform.GetComponent<Rigidbody>(); 


  		instance = this; 



  		offset = 0.22f;
    	speedNum = 0.3f;



    	targetPos = new Vector3(0, 0.02f, 0);
	}
	
	// Update is called once per frame
	void Update () {

    	Vector3 dir = ciTie.position - transform.position;

    	float v = dir.magnitude;

    	if(v <= offset && (transform.gameObject.layer != 8 || Lab3D.mouseState != 1))
    	{
    		Vector3 directionToCi = ciTie.position - transform.position;   

    		// The pull fades linearly with distance and uses the raw offset vector rather than a
    		// unit one. For example, at v = 0.11 the factor is 0.3 × 0.5, applied to a vector of
    		// length 0.11, so each frame the velocity changes by 0.0165.
    		ballRigid.AddForce(directionToCi * speedNum * (offset - v) / offset, ForceMode.VelocityChange);
    	}

		if(transform.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
    		ballRigid.velocity = Vector3.zero;
    		ballRigid.drag = 0.2f;
    		ballRigid.useGravity = false;
		}
		else
		{	
			// Any frame that is not holding the ball clears layer 8. Gravity comes back unless
			// isSelectLookMove is set.
			transform.gameObject.layer = 0;

			if(!isSelectLookMove)
			{
				ballRigid.useGravity = true;
			}
		}

		if(ciTie.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			ballRigid.drag = 0.2f;
		}

    }



    public void OnCollisionStay(Collision collision)
    {
    	if(collision.gameObject.name == "Table")
    	{
    		
    		// This drag stays at 2 until releasing or holding the ball sets it back to 0.2.
    		ballRigid.drag = 2f;
    		

    	}
    	
    }
	




}
