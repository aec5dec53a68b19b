/*
 * Simulates a match that waits in its parent box, lights when moved out of a small region around
 * that box, burns down, and then goes out. Start registers a LabObject with Lab3D that carries the
 * movement limits, and Update reads iDianRanState each frame: 0 means unlit, 2 burning, -1 out.
 * While burning, the match shortens as fCmol is used up, and the flame goes out on fast movement,
 * on water contact (OnTriggerEnter) or when fCmol reaches its floor. Once the match is out, smoke
 * plays, and when more than 15 smoke particles exist the object deletes itself through
 * DeleteLabObject.
 */
using System;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class huochai095 : MonoBehaviour
{
	public GameObject gmeHuoXin;

	public GameObject gmeBodyCube;

	public GameObject gmeFire;

	public GameObject gmeHuoChaiHe;

	private GameObject gmeSmoke;

	private GameObject gmeHuoChaiTou;

	private GameObject gmeObjMain;

	private GameObject gmeIn;

	private LabObject TheLabobj;

	/// <summary>
	/// Burn state: 0 unlit and still inside the box region, 2 burning, -1 out. Once it leaves 0,
	/// nothing shown sets it back to 0.
	/// </summary>
	public int iDianRanState;

	/// <summary>
	/// Distance moved between the last two burning frames. It is used with the time between those
	/// frames to find speed.
	/// </summary>
	private float distance;

	private float OldTime;
	private Vector3 OldPos;

	/// <summary>
	/// Remaining fuel, starting at 0.02 and never below the 0.0002 floor. Its ratio to 0.02 sets
	/// the body length and wick offset.
	/// </summary>
	private float fCmol;

	/// <summary>
	/// When non-null, Update uses 0.5 oxygen and stops using up fCmol.
	/// </summary>
	private GameObject gmeWhichRongQiIn;

	private GameObject gmeController;

	/// <summary>
	/// Set to true when the match first leaves the box region.
	/// </summary>
	public bool isCopy;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		this.gmeController = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(474));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// GameObject.Find returns the first active object with this name, so it is not certain to
		// be this object if names repeat.
		this.gmeObjMain = GameObject.Find(base.name);
		// Appends the shared counter so each match gets its own name. LabObject records and
		// DeleteLabObject look objects up by this name.
		this.gmeObjMain.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(75206) + Lab3D.ObjNameNO++;
		this.fCmol = 0.02f;
		this.TheLabobj = new LabObject();
		this.TheLabobj.gmeObj = this.gmeObjMain;
		this.TheLabobj.name = this.gmeObjMain.name;
		this.TheLabobj.parentName = "";
		this.TheLabobj.prefabName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89590);
		this.TheLabobj.type = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89648);
		this.TheLabobj.position0 = base.transform.position;
		this.TheLabobj.eulerAngles0 = base.transform.eulerAngles;
		this.TheLabobj.scale0 = base.transform.localScale;
		this.TheLabobj.isCastShadows = true;
		this.TheLabobj.isRigidbody = false;
		this.TheLabobj.isUseGravity = false;
		this.TheLabobj.isKinematic = false;
		this.TheLabobj.limitPXType = 2;
		this.TheLabobj.limitPYType = 2;
		this.TheLabobj.limitPZType = 2;
		this.TheLabobj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x - 1f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z);
		// Widens the desk bounds by 1 on each side in x and adds 3 above the desk in y. Update
		// replaces both limits in the scenes it checks.
		this.TheLabobj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x + 1f, Lab3D.labScene.desktopMax.y + 3f, Lab3D.labScene.desktopMax.z);
		this.TheLabobj.limitEXType = 1;
		this.TheLabobj.limitEYType = 1;
		this.TheLabobj.limitEZType = 1;
		// Only a minimum rotation is set here. Update relaxes its x from -48.7264 to 0 while the
		// match is burning and held.
		this.TheLabobj.limitMinEulerAngles = new Vector3(-48.7264f, 0f, -136.6489f);
		Lab3D.AddTCBoxA(this.TheLabobj, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89648));
		Lab3D.labObjs.Add(this.TheLabobj);
		this.gmeHuoXin.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4084), new Color(1f, 0.15294118f, 0.09411765f, 1f));
		this.gmeIn = Lab3D.GetChildGameObjectStartsWith(base.gameObject, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89666));
		// Replaces any value set in the inspector with the parent object. The lighting check in
		// Update measures position against this box.
		this.gmeHuoChaiHe = base.transform.parent.gameObject;
		this.TheLabobj.gmeObj.transform.position = this.TheLabobj.position0;
		// Rebuilds rotation from identity plus the stored Euler angles, so the object starts from
		// its recorded pose.
		this.TheLabobj.gmeObj.transform.rotation = Quaternion.identity;
		this.TheLabobj.gmeObj.transform.Rotate(this.TheLabobj.eulerAngles0);
		this.TheLabobj.gmeObj.transform.localScale = this.TheLabobj.scale0;
		Lab3D.FixPosition(this.TheLabobj);
		Lab3D.FixVelocity(this.TheLabobj);
		this.gmeHuoXin.SetActive(false);
		this.gmeSmoke = Lab3D.GetChildGameObjectStartsWith(base.gameObject, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89694));
		// The head child is optional. When it is found, it starts grey at 0.727 scale, and Update
		// later darkens and shrinks it.
		if (Lab3D.GetChildGameObjectStartsWith(base.gameObject, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89708)) != null)
		{
			this.gmeHuoChaiTou = Lab3D.GetChildGameObjectStartsWith(base.gameObject, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89708));
			this.gmeHuoChaiTou.SetActive(true);
			UnityEngine.Material material = this.gmeHuoChaiTou.GetComponent<MeshRenderer>().material;
			material.color = new Color(0.5882353f, 0.5882353f, 0.5882353f, 1f);
			material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89732), 0.5f);
			material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89758), 0.15f);
			this.gmeHuoChaiTou.transform.localScale = new Vector3(0.7269323f, 0.7269323f, 0.7269323f);
			this.gmeHuoChaiTou.transform.localPosition = new Vector3(-0.07018001f, 0f, 0f);
		}
		// Smoke starts inactive. Update only plays it when something has set it active.
		this.gmeSmoke.SetActive(false);
		this.gmeSmoke.GetComponent<ParticleSystem>().Stop();
		this.gmeFire.GetComponent<ParticleSystem>().Stop();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Each listed scene pins z by giving min and max the same z value, so the match slides
		// only in x and y there. Scenes not listed keep the limits from Start.
		if (Lab3D.currentSceneName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89782))
		{
			this.TheLabobj.limitMinPosition = new Vector3(0.165f, Lab3D.labScene.desktopMin.y, -0.25f);
			this.TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, -0.25f);
		}
		else if (Lab3D.currentSceneName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89808))
		{
			this.TheLabobj.limitMinPosition = new Vector3(0.165f, Lab3D.labScene.desktopMin.y, 0.0317f);
			this.TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, 0.0317f);
		}
		else if (Lab3D.currentSceneName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89834))
		{
			this.TheLabobj.limitMinPosition = new Vector3(-0.8f, Lab3D.labScene.desktopMin.y, 0.0002f);
			this.TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, 0.0002f);
		}
		else if (Lab3D.currentSceneName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89860))
		{
			string activeSceneName = SceneManager.GetActiveScene().name;
			if (activeSceneName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89860))
			{
				this.TheLabobj.limitMinPosition = new Vector3(-0.8f, Lab3D.labScene.desktopMin.y, 0.2358f);
				this.TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, 0.2358f);
			}
			else if (activeSceneName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89886))
			{
				this.TheLabobj.limitMinPosition = new Vector3(-0.8f, Lab3D.labScene.desktopMin.y, 0f);
				this.TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, 0f);
			}
		}
		else if (Lab3D.currentSceneName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89916))
		{
			if (SceneManager.GetActiveScene().name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89942))
			{
				this.TheLabobj.limitMinPosition = new Vector3(-0.8f, Lab3D.labScene.desktopMin.y, -0.2f);
				this.TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, -0.2f);
			}
		}
		else if (Lab3D.currentSceneName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89972))
		{
			this.TheLabobj.limitMinPosition = new Vector3(-0.8f, Lab3D.labScene.desktopMin.y, 0.2387f);
			this.TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, 0.2387f);
		}
		// Smoke only runs after the match has gone out, so more than 15 live particles ends the
		// match's life. The early return keeps the rest of Update from touching the destroyed
		// object.
		if (this.gmeSmoke.activeSelf)
		{
			if (!this.gmeSmoke.GetComponent<ParticleSystem>().isPlaying)
			{
				this.gmeSmoke.GetComponent<ParticleSystem>().Play();
			}
			else if (this.gmeSmoke.GetComponent<ParticleSystem>().particleCount > 15)
			{
				this.DeleteLabObject(base.name);
				return;
			}
		}
		// The box region is ±0.041 in x and from the box's y up to 0.0222 above it. For example,
		// with the box at x = 1.0, moving to x = 1.05 lights the match.
		if (this.iDianRanState == 0 && (base.gameObject.transform.position.x > this.gmeHuoChaiHe.transform.position.x + 0.041f || base.gameObject.transform.position.x < this.gmeHuoChaiHe.transform.position.x - 0.041f || base.gameObject.transform.position.y > this.gmeHuoChaiHe.transform.position.y + 0.0222f || base.gameObject.transform.position.y < this.gmeHuoChaiHe.transform.position.y))
		{
			this.iDianRanState = 2;
			this.isCopy = true;
			if (!base.gameObject.GetComponent<AudioSource>().isPlaying)
			{
				base.gameObject.GetComponent<AudioSource>().Play();
			}
		}
		// This block can set the state to -1 when the match is shaken out, which then skips the
		// burning block below in the same frame.
		if (this.iDianRanState == 2)
		{
			this.gmeHuoXin.SetActive(true);
			if (!this.gmeFire.GetComponent<ParticleSystem>().isPlaying)
			{
				this.gmeFire.GetComponent<ParticleSystem>().Play();
			}
			if (this.gmeHuoChaiTou != null)
			{
				UnityEngine.Material material = this.gmeHuoChaiTou.GetComponent<MeshRenderer>().material;
				material.color = new Color(0f, 0f, 0f, 1f);
				material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89998), 0f);
				material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89758), 5f);
				this.gmeHuoChaiTou.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				this.gmeHuoChaiTou.transform.localPosition = new Vector3(-0.07166f, 0f, 0f);
			}
			// Only while the object is on the named layer and mouseState is 1. It allows a lower
			// tilt and turns the flame to a fixed angle.
			if (base.gameObject.layer == LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)) && Lab3D.mouseState == 1)
			{
				this.TheLabobj.limitMinEulerAngles = new Vector3(0f, 0f, -136.6489f);
				this.gmeFire.transform.localEulerAngles = new Vector3(312f, 90f, 270f);
			}
			RaycastHit hit;
			// Casts straight down from the flame. If the object hit has a name with the given
			// prefix, its named child is turned on only when the flame is within 0.01 of it and no
			// object with the second prefix lies within 0.02 of it.
			if (Physics.Raycast(new Ray(this.gmeFire.transform.position, Vector3.down), out hit))
			{
				GameObject hitObject = hit.collider.gameObject;
				bool isMixing = false;
				if (hitObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(75416)))
				{
					GameObject child = Lab3D.GetChildGameObjectStartsWith(hitObject, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(90024));
					Collider[] array = Physics.OverlapSphere(child.transform.position, 0.02f);
					for (int j = 0; j < array.Length; j++)
					{
						if (array[j].gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(90056)))
						{
							isMixing = true;
							break;
						}
					}
					if (!isMixing && Vector3.Distance(this.gmeFire.transform.position, child.transform.position) < 0.01f)
					{
						child.SetActive(true);
					}
				}
			}
			Vector3 position = base.transform.position;
			// OldPos is zero before the first burning frame, so no distance is taken on that
			// frame.
			if (this.OldPos != Vector3.zero)
			{
				this.distance = Vector3.Distance(position, this.OldPos);
			}
			this.OldPos = position;
			float time = Time.time;
			float elapsed = 0f;
			// OldTime is 0 only before the first lit frame, so elapsed stays 0 on that frame.
			if (this.OldTime != 0f)
			{
				elapsed = time - this.OldTime;
			}
			this.OldTime = time;
			// Shaking out compares speed in units per second against 5. On the first lit frame
			// elapsed is 0, so a nonzero distance makes this infinite and puts the match out at once,
			// while a zero distance gives NaN, which compares false.
			if (this.distance / elapsed > 5f)
			{
				this.gmeFire.GetComponent<ParticleSystem>().Stop();
				this.gmeSmoke.SetActive(true);
				// The state change and blackened wick happen only while smoke is not yet playing,
				// so they run once even though this check repeats every frame.
				if (!this.gmeSmoke.GetComponent<ParticleSystem>().isPlaying)
				{
					this.iDianRanState = -1;
					this.gmeHuoXin.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4084), new Color(0f, 0f, 0f, 1f));
					this.gmeSmoke.GetComponent<ParticleSystem>().Play();
				}
			}
		}
		if (this.iDianRanState == 2)
		{
			// Length scales with fCmol: at 0.01 the body is half length (0.5) and the wick sits at
			// -0.03441. At the floor of 0.0002 the ratio is 0.01.
			this.gmeBodyCube.transform.localScale = new Vector3(1f * (this.fCmol / 0.02f), 1f, 1f);
			this.gmeHuoXin.transform.localPosition = new Vector3(-0.06882f * (this.fCmol / 0.02f), 0f, 0f);
			this.gmeFire.transform.localPosition = this.gmeHuoXin.transform.localPosition - new Vector3(0.002f, 0f, 0f);
			float fOxygen;
			if (this.gmeWhichRongQiIn != null)
			{
				fOxygen = 0.5f;
			}
			else
			{
				fOxygen = 0.21f;
				// Outside a container, fuel falls by 0.001 per second. Going from 0.02 to 0.0002
				// takes 0.0198 / 0.001 = 19.8 seconds of burning.
				if (this.fCmol > 0.0002f)
				{
					this.fCmol -= 0.001f * Time.deltaTime;
				}
			}
			// With fOxygen at 0.5 the start size is 0.05*(0.5-0.21)+0.03 = 0.0445. The 0.21 value
			// falls to the 0.03 branch, and nothing below 0.15 is handled.
			if (fOxygen > 0.22f)
			{
				this.iDianRanState = 2;
				this.gmeFire.GetComponent<ParticleSystem>().startSize = 0.05f * (fOxygen - 0.21f) + 0.03f;
			}
			else if (fOxygen > 0.15f)
			{
				this.gmeFire.GetComponent<ParticleSystem>().startSize = 0.03f;
			}
			// Clamps fuel to the floor and puts the match out. Setting the fire start size to 0
			// hides new flame particles even if the system keeps playing.
			if (this.fCmol <= 0.0002f)
			{
				this.fCmol = 0.0002f;
				this.iDianRanState = -1;
				this.gmeSmoke.SetActive(true);
				if (this.gmeFire.GetComponent<ParticleSystem>().isPlaying)
				{
					this.gmeFire.GetComponent<ParticleSystem>().startSize = 0f;
				}
				if (!this.gmeSmoke.GetComponent<ParticleSystem>().isPlaying)
				{
					this.gmeSmoke.GetComponent<ParticleSystem>().Play();
				}
				this.gmeHuoXin.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4084), new Color(0f, 0f, 0f, 1f));
			}
		}
		// Runs every frame in every state, so links and the position and velocity limits apply to
		// the match whether it is lit or not.
		Lab3D.UpdateLinkTos(this.TheLabobj);
		Lab3D.FixPosition(this.TheLabobj);
		Lab3D.FixVelocity(this.TheLabobj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DeleteLabObject(string labObjName)
	{
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i].parentName == labObjName)
			{
				// The recursive call removes entries from labObjs, so i steps back and the entry
				// that slides into slot i is checked as well.
				this.DeleteLabObject(Lab3D.labObjs[i].name);
				i--;
			}
		}
		LabObject labObject = Lab3D.FindLabObjectByName(labObjName);
		Lab3D.RemoveLinkTos(labObject, true);
		// The named child is detached before the destroy so that it is not destroyed along with
		// the parent.
		GameObject child = Lab3D.GetChildGameObjectByName(labObject.gmeObj, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1100));
		if (child != null)
		{
			child.transform.SetParent(null);
		}
		Lab3D.tranCtrls.Remove(Lab3D.FindTCByGameObject(labObject.gmeObj));
		// DestroyImmediate removes the object at once instead of at the end of the frame, before
		// the list and links are updated.
		UnityEngine.Object.DestroyImmediate(labObject.gmeObj);
		Lab3D.labObjs.Remove(labObject);
		Lab3D.UpdatePlayerAndPlayerControl();
		foreach (LabObject labObject2 in Lab3D.labObjs)
		{
			Lab3D.UpdateLinkTos(labObject2);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnTriggerEnter(Collider other)
	{
		// Matches the collider's exact name. If the match is still unlit, it also moves to -1
		// here, and the state-0 check in Update can then never light it.
		if (other.name == "Water")
		{
			this.gmeFire.GetComponent<ParticleSystem>().Stop();
			this.gmeSmoke.SetActive(true);
			if (!this.gmeSmoke.GetComponent<ParticleSystem>().isPlaying)
			{
				this.iDianRanState = -1;
				this.gmeHuoXin.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4084), new Color(0f, 0f, 0f, 1f));
				this.gmeSmoke.GetComponent<ParticleSystem>().Play();
			}
		}
	}
}
