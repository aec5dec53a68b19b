/*
 * Runs a timed flip of two pivot transforms. Inversion parents the two feather bodies under the
 * pivots and freezes them, then Update spins both pivots for two seconds. After the spin, Update
 * snaps the pivots to 0 or 180 degrees and moves the feathers back under exp. It also clears the
 * ground flags and speeds on eight controller singletons. Two coroutines then set the static
 * collision flags back to true after short delays.
 */
using UnityEngine;
using System.Collections;

public class InversionButton : MonoBehaviour {

	public int plusORMinus;
	public Transform n1;
    public Transform n2;
    public Transform feather1;
    public Transform feather2;
    public Transform exp;               //镜像区域
	public static InversionButton instance;

    public static bool canCollision;					//镜像后防止顶球子向上触碰
    public static bool canFeatherCollision;					//镜像后防止顶球子向上触碰

    public float canCollisionTime;
    public float inversionTime;

    public bool isInversion;					//镜像标识

	/// <summary>
	/// Counts calls to Inversion; its parity picks the feathers' z offset after each flip, so the
	/// first flip gives +0.01 and the second gives -0.01.
	/// </summary>
	public int InversionCount=0;         //按镜像按钮就转圈

	void Start () {
        instance = this;
        canCollision = true;
		plusORMinus = -1;
		InversionCount = 0;
	}

	/// <summary>
	/// Starts a flip: reparenting the feathers under n1 and n2 makes them turn with the pivots. A
	/// call during a spin raises InversionCount without restarting the timer.
	/// </summary>
	public void Inversion()
	{
        isInversion = true;
		InversionCount += 1;

        feather1.SetParent(n1);
        feather2.SetParent(n2);

        feather1.GetComponent<Rigidbody>().velocity = Vector3.zero;
        feather2.GetComponent<Rigidbody>().velocity = Vector3.zero;

        feather1.GetComponent<Rigidbody>().useGravity = false;
        feather2.GetComponent<Rigidbody>().useGravity = false;
    }

    void Update()
    {
        if (!isInversion)
        {
            return;
        }

        // Rotates about local x using unscaled time, so the spin ignores timeScale; 2 seconds at
        // 90 degrees per second is about 180 degrees.
        n1.rotation *= Quaternion.Euler(new Vector3(90f * Time.unscaledDeltaTime, 0, 0));                    //保持旋转
        n2.rotation *= Quaternion.Euler(new Vector3(90f * Time.unscaledDeltaTime, 0, 0));

        // inversionTime is 0 only on the first frame of a spin, so pivot children from index 10
        // onward are frozen once here; n2 needs at least as many children as n1.
        if (inversionTime == 0)
        {
            for (int i = 10; i < n1.childCount; i++)
            {
                n1.GetChild(i).GetComponent<Rigidbody>().velocity = Vector3.zero;
                n1.GetChild(i).GetComponent<Rigidbody>().useGravity = false;
                n2.GetChild(i).GetComponent<Rigidbody>().velocity = Vector3.zero;
                n2.GetChild(i).GetComponent<Rigidbody>().useGravity = false;
            }
        }

        inversionTime += Time.unscaledDeltaTime;
        // Keeps spinning until 2 unscaled seconds have built up.
        if (inversionTime - 2 < 0)
        {
            return;
        }

        inversionTime = 0;
        // Frame timing makes the final angle inexact, so n1's local x angle decides whether both
        // pivots snap to 0 or 180 degrees.
        isInversion = false;

        //旋转角度可能已经超过180度
        if (n1.localEulerAngles.x < 10)
        {
            n1.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            n2.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else
        {
            n1.rotation = Quaternion.Euler(new Vector3(180, 0, 0));
            n2.rotation = Quaternion.Euler(new Vector3(180, 0, 0));
        }

        for (int i = 10; i < n1.childCount; i++)
        {
            n1.GetChild(i).GetComponent<Rigidbody>().velocity = Vector3.zero;
            n1.GetChild(i).GetComponent<Rigidbody>().useGravity = false;
            n2.GetChild(i).GetComponent<Rigidbody>().velocity = Vector3.zero;
            n2.GetChild(i).GetComponent<Rigidbody>().useGravity = false;
        }

        // Leaving the pivots ends the feathers' rotation with them; they are then placed at a
        // fixed x and a parity-chosen z and given a slow spin about y.
        feather1.SetParent(exp);
        feather2.SetParent(exp);

        feather1.GetComponent<Rigidbody>().velocity = Vector3.zero;
        feather1.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 1, 0);
        if (InversionCount % 2 == 1)
        {
            feather1.position = new Vector3(-0.29f, feather1.position.y, 0.01f);
        }
        else if (InversionCount % 2 == 0)
        {
            feather1.position = new Vector3(-0.29f, feather1.position.y, -0.01f);
        }
        feather1.rotation = Quaternion.Euler(new Vector3(-90f, 0, 90f));
        feather1.GetComponent<Rigidbody>().useGravity = false;

        feather2.GetComponent<Rigidbody>().velocity = Vector3.zero;
        feather2.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 1, 0);
        if (InversionCount % 2 == 1)
        {
            feather2.position = new Vector3(0.31f, feather2.position.y, 0.01f);
        }
        else if (InversionCount % 2 == 0)
        {
            feather2.position = new Vector3(0.31f, feather2.position.y, -0.01f);
        }
        feather2.rotation = Quaternion.Euler(new Vector3(-90f, 0, 90f));
        feather2.GetComponent<Rigidbody>().useGravity = false;

        // Resets the grounded state and speed on all eight controllers; each needs a live instance
        // or these lines throw.
        IronCtrl.isOnGround = false;
        GlassCtrl.isOnGround = false;
        WoodCtrl.isOnGround = false;
        FeatherCtrl.isOnGround = false;
        IronCtrl2.isOnGround = false;
        GlassCtrl2.isOnGround = false;
        WoodCtrl2.isOnGround = false;
        FeatherCtrl2.isOnGround = false;

        IronCtrl.instance.ironSpeed = 0;
        GlassCtrl.instance.glassSpeed = 0;
        WoodCtrl.instance.woodSpeed = 0;
        FeatherCtrl.instance.featherSpeed = 0;
        IronCtrl2.instance.ironSpeed = 0;
        GlassCtrl2.instance.glassSpeed = 0;
        WoodCtrl2.instance.woodSpeed = 0;
        FeatherCtrl2.instance.featherSpeed = 0;

        // Both flags stay false until their coroutines finish, so collisions are ignored just
        // after the flip.
        canCollision = false;
        canFeatherCollision = false;
        StartCoroutine("WaitCollisionTime");
        StartCoroutine("WaitFeatherCollisionTime");
    }

	IEnumerator WaitCollisionTime()
	{
		// Dividing by timeScale keeps the wait near 0.1 real seconds; a timeScale of 0.5 gives a
		// scaled wait of 0.2.
		yield return new WaitForSeconds(0.1f/Time.timeScale);

        canCollision = true;
	}

    IEnumerator WaitFeatherCollisionTime()
    {
        // Same scaling, about 0.3 real seconds, so feathers regain collisions after the other
        // bodies.
        yield return new WaitForSeconds(0.3f / Time.timeScale);

        canFeatherCollision = true;
    }

}
