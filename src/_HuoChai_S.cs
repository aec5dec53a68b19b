/*
 * Simulates a match in a lab scene. Start registers it as a LabObject with position and rotation
 * limits, greys the head, and hides the ember, flame and smoke. Update sets per-scene position
 * limits, lights the match once it leaves a region around its parent, then shrinks the stick as
 * fuel burns. It puts the match out when it moves too fast, when oxygen is low, when fuel runs
 * out, or when it touches Water; once the smoke passes 15 particles the object deletes itself. The
 * iDianRanState field carries this across frames: 0 until lit, 2 while burning, -1 once put out.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class _HuoChai_S : MonoBehaviour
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
	public int iDianRanState;
	private float distance;
	private float OldTime;
	private Vector3 OldPos;
	private float fCmol;
	private GameObject gmeWhichRongQiIn;
	private GameObject gmeController;

	private void Awake()
	{
		gmeController = GameObject.Find("Assets/Scripts/EmitDigits.cs");
	}

	private void Start()
	{
		gmeObjMain = GameObject.Find(base.name);
		// Appends the current Lab3D.ObjNameNO and then increments it, so each match gets a
		// distinct name; with a counter of 4 the name ends in 4 and the counter becomes 5.
		gmeObjMain.name = "C7_ThermometerObj" + Lab3D.ObjNameNO++;
		fCmol = 0.02f;
		TheLabobj = new LabObject();
		TheLabobj.gmeObj = gmeObjMain;
		TheLabobj.name = gmeObjMain.name;
		TheLabobj.parentName = "";
		TheLabobj.prefabName = "C7_ThermometerObj";
		TheLabobj.type = "HuoChai";
		TheLabobj.position0 = base.transform.position;
		TheLabobj.eulerAngles0 = base.transform.eulerAngles;
		TheLabobj.scale0 = base.transform.localScale;
		TheLabobj.isCastShadows = true;
		TheLabobj.isRigidbody = false;
		TheLabobj.isUseGravity = false;
		TheLabobj.isKinematic = false;
		TheLabobj.limitPXType = 2;
		TheLabobj.limitPYType = 2;
		TheLabobj.limitPZType = 2;
		// Lets the match go 1 unit past the desktop on each side in x and up to 3 units above it.
		TheLabobj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x - 1f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z);
		TheLabobj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x + 1f, Lab3D.labScene.desktopMax.y + 3f, Lab3D.labScene.desktopMax.z);
		TheLabobj.limitEXType = 1;
		TheLabobj.limitEYType = 1;
		TheLabobj.limitEZType = 1;
		TheLabobj.limitMinEulerAngles = new Vector3(-48.7264f, 0f, -136.6489f);
		Lab3D.AddTCBoxA(TheLabobj, "HuoChai");
		Lab3D.labObjs.Add(TheLabobj);
		// Sets the ember's orange-red colour; every way of putting the match out later turns this
		// material black.
		gmeHuoXin.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetColor("_BaseColor", new Color(1f, 39f / 255f, 24f / 255f, 1f));
		gmeIn = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "InEnd");
		// Takes the parent as the box; the lighting test in Update measures against it, so the
		// match must start parented.
		gmeHuoChaiHe = base.transform.parent.gameObject;
		// Rebuilds the transform from the stored values; rotation starts from identity and then
		// applies the stored Euler angles.
		TheLabobj.gmeObj.transform.position = TheLabobj.position0;
		TheLabobj.gmeObj.transform.rotation = Quaternion.identity;
		TheLabobj.gmeObj.transform.Rotate(TheLabobj.eulerAngles0);
		TheLabobj.gmeObj.transform.localScale = TheLabobj.scale0;
		if (TheLabobj.isRigidbody)
		{
			TheLabobj.gmeObj.GetComponent<Rigidbody>().useGravity = TheLabobj.isUseGravity;
			TheLabobj.gmeObj.GetComponent<Rigidbody>().isKinematic = TheLabobj.isKinematic;
		}
		Lab3D.FixPosition(TheLabobj);
		Lab3D.FixVelocity(TheLabobj);
		gmeHuoXin.SetActive(value: false);
		gmeSmoke = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "FireDigits");
		// The head is optional; if no child starts with that name, gmeHuoChaiTou stays null and
		// Update skips the head changes.
		if (Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Temperature") != null)
		{
			gmeHuoChaiTou = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Temperature");
			gmeHuoChaiTou.SetActive(value: true);
			Material material = gmeHuoChaiTou.GetComponent<MeshRenderer>().material;
			material.color = new Color(150f / 255f, 150f / 255f, 150f / 255f, 1f);
			material.SetFloat("_WorkflowMode", 0.5f);
			material.SetFloat("_Roughness", 0.15f);
			gmeHuoChaiTou.transform.localScale = new Vector3(0.7269323f, 0.7269323f, 0.7269323f);
			gmeHuoChaiTou.transform.localPosition = new Vector3(-0.07018001f, 0f, 0f);
		}
		gmeSmoke.SetActive(value: false);
		gmeSmoke.GetComponent<ParticleSystem>().Stop();
		gmeFire.GetComponent<ParticleSystem>().Stop();
	}

	private void Update()
	{
		// These per-scene limits are written again every frame. Each branch uses the same z for
		// min and max, which pins the match to one z plane while x stays within the given range.
		if (Lab3D.currentSceneName == "S_C78")
		{
			TheLabobj.limitMinPosition = new Vector3(0.165f, Lab3D.labScene.desktopMin.y, -0.25f);
			TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, -0.25f);
		}
		else if (Lab3D.currentSceneName == "S_C76")
		{
			TheLabobj.limitMinPosition = new Vector3(0.165f, Lab3D.labScene.desktopMin.y, 0.0317f);
			TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, 0.0317f);
		}
		else if (Lab3D.currentSceneName == "S_C34")
		{
			TheLabobj.limitMinPosition = new Vector3(-0.8f, Lab3D.labScene.desktopMin.y, 0.0002f);
			TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, 0.0002f);
		}
		else if (Lab3D.currentSceneName == "S_C53")
		{
			// Under S_C53 the limits also depend on the active Unity scene; any other active scene
			// keeps the previous limits.
			string activeSceneName = SceneManager.GetActiveScene().name;
			if (activeSceneName == "S_C53")
			{
				TheLabobj.limitMinPosition = new Vector3(-0.8f, Lab3D.labScene.desktopMin.y, 0.2358f);
				TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, 0.2358f);
			}
			else if (activeSceneName == "S_E5")
			{
				TheLabobj.limitMinPosition = new Vector3(-0.8f, Lab3D.labScene.desktopMin.y, 0f);
				TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, 0f);
			}
		}
		else if (Lab3D.currentSceneName == "S_C33")
		{
			if (SceneManager.GetActiveScene().name == "S_C7")
			{
				TheLabobj.limitMinPosition = new Vector3(-0.8f, Lab3D.labScene.desktopMin.y, -0.2f);
				TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, -0.2f);
			}
		}
		else if (Lab3D.currentSceneName == "S_C46")
		{
			TheLabobj.limitMinPosition = new Vector3(-0.8f, Lab3D.labScene.desktopMin.y, 0.2387f);
			TheLabobj.limitMaxPosition = new Vector3(1.044f, Lab3D.labScene.desktopMax.y + 3f, 0.2387f);
		}
		// Starts the smoke if it is active but not playing. Once more than 15 particles exist, the
		// match deletes itself and returns, so nothing else in this frame touches the destroyed
		// object.
		if (gmeSmoke.activeSelf)
		{
			if (!gmeSmoke.GetComponent<ParticleSystem>().isPlaying)
			{
				gmeSmoke.GetComponent<ParticleSystem>().Play();
			}
			else if (gmeSmoke.GetComponent<ParticleSystem>().particleCount > 15)
			{
				DeleteLabObject(base.name);
				return;
			}
		}
		// Lights the match when it leaves the box region: more than 0.041 from the box in x, more
		// than 0.0222 above it, or below it. With the box at x = 0, a match at x = 0.05 lights.
		if (iDianRanState == 0 && (base.gameObject.transform.position.x > gmeHuoChaiHe.transform.position.x + 0.041f || base.gameObject.transform.position.x < gmeHuoChaiHe.transform.position.x - 0.041f || base.gameObject.transform.position.y > gmeHuoChaiHe.transform.position.y + 0.0222f || base.gameObject.transform.position.y < gmeHuoChaiHe.transform.position.y))
		{
			iDianRanState = 2;
			if (!base.gameObject.GetComponent<AudioSource>().isPlaying)
			{
				base.gameObject.GetComponent<AudioSource>().Play();
			}
		}
		if (iDianRanState == 2)
		{
			// Detaching from the box lets the match move freely. It also enables the parentless
			// block below, which handles fuel and oxygen.
			base.gameObject.transform.parent = null;
			gmeHuoXin.SetActive(value: true);
			if (!gmeFire.GetComponent<ParticleSystem>().isPlaying)
			{
				gmeFire.GetComponent<ParticleSystem>().Play();
			}
			if (gmeHuoChaiTou != null)
			{
				Material material = gmeHuoChaiTou.GetComponent<MeshRenderer>().material;
				material.color = new Color(0f, 0f, 0f, 1f);
				material.SetFloat("_AlphaClip", 0f);
				material.SetFloat("_Roughness", 5f);
				gmeHuoChaiTou.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				gmeHuoChaiTou.transform.localPosition = new Vector3(-0.07166f, 0f, 0f);
			}
			// While the match is on the Water layer and Lab3D.mouseState is 1, the minimum pitch
			// limit is relaxed and the flame is turned.
			if (base.gameObject.layer == LayerMask.NameToLayer("Water") && Lab3D.mouseState == 1)
			{
				TheLabobj.limitMinEulerAngles = new Vector3(0f, 0f, -136.6489f);
				gmeFire.transform.localEulerAngles = new Vector3(312f, 90f, 270f);
			}
			// Casts a ray straight down from the flame. If it hits an object named Thermometer...,
			// that object's HuoXin child is switched on when the flame is within 0.01 of it and no
			// collider named L_... lies within 0.02 of it.
			if (Physics.Raycast(new Ray(gmeFire.transform.position, Vector3.down), out var hitInfo))
			{
				GameObject hitObject = hitInfo.collider.gameObject;
				if (hitObject.name.StartsWith("Thermometer"))
				{
					GameObject gmeTarget = Lab3D.GetChildGameObjectStartsWith(hitObject, "HuoXin");
					bool isBlocked = false;
					Collider[] array = Physics.OverlapSphere(gmeTarget.transform.position, 0.02f);
					for (int i = 0; i < array.Length; i++)
					{
						if (array[i].gameObject.name.StartsWith("L_"))
						{
							isBlocked = true;
							break;
						}
					}
					if (!isBlocked && Vector3.Distance(gmeFire.transform.position, gmeTarget.transform.position) < 0.01f)
					{
						gmeTarget.SetActive(value: true);
					}
				}
			}
			Vector3 position = base.transform.position;
			// Vector3.zero and 0 act as first-frame markers, so distance and elapsed stay unset
			// until a previous sample exists.
			if (OldPos != Vector3.zero)
			{
				distance = Vector3.Distance(position, OldPos);
			}
			OldPos = position;
			float time = Time.time;
			float elapsed = 0f;
			if (OldTime != 0f)
			{
				elapsed = time - OldTime;
			}
			OldTime = time;
			// Speed in units per second since the last frame. On the first burning frame elapsed is 0,
			// so a nonzero distance gives infinity and puts the match out; 0/0 gives NaN, which
			// fails the test.
			if (distance / elapsed > 5f)
			{
				// Moving too fast stops the flame and shows the smoke. The state and ember colour
				// change only if the smoke is not already playing.
				gmeFire.GetComponent<ParticleSystem>().Stop();
				gmeSmoke.SetActive(value: true);
				if (!gmeSmoke.GetComponent<ParticleSystem>().isPlaying)
				{
					iDianRanState = -1;
					gmeHuoXin.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetColor("_BaseColor", new Color(0f, 0f, 0f, 1f));
					gmeSmoke.GetComponent<ParticleSystem>().Play();
				}
			}
		}
		if (base.gameObject.transform.parent == null)
		{
			// Stick length follows fCmol relative to its starting 0.02. At fCmol 0.01 the body's x
			// scale is 0.5, the ember sits at x = -0.03441, and the flame sits 0.002 further
			// along.
			gmeBodyCube.transform.localScale = new Vector3(1f * fCmol / 0.02f, 1f, 1f);
			gmeHuoXin.transform.localPosition = new Vector3(-0.06882f * (fCmol / 0.02f), 0f, 0f);
			gmeFire.transform.localPosition = gmeHuoXin.transform.localPosition - new Vector3(0.002f, 0f, 0f);
			float fOxygen;
			// Inside a container oxygen is 0.5 and no fuel is used. In open air it is 0.21.
			if (gmeWhichRongQiIn != null)
			{
				fOxygen = 0.5f;
			}
			else
			{
				fOxygen = 0.21f;
				if (iDianRanState == 2 && fCmol > 0.0002f)
				{
					// Burns 0.001 per second, so going from 0.02 down to the 0.0002 floor takes
					// 19.8 seconds.
					fCmol -= 0.001f * Time.deltaTime;
				}
			}
			if (fOxygen > 0.22f)
			{
				// Rich oxygen sets the state to 2 and enlarges the flame. At 0.5 the start size is
				// 0.05 × 0.29 + 0.03 = 0.0445.
				iDianRanState = 2;
				gmeFire.GetComponent<ParticleSystem>().startSize = 0.05f * (fOxygen - 0.21f) + 0.03f;
			}
			else if (fOxygen > 0.15f)
			{
				// Ordinary air, such as 0.21, gives the base size of 0.03.
				gmeFire.GetComponent<ParticleSystem>().startSize = 0.03f;
			}
			else if (iDianRanState == 2)
			{
				gmeSmoke.SetActive(value: true);
				iDianRanState = -1;
				gmeHuoXin.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetColor("_BaseColor", new Color(0f, 0f, 0f, 1f));
				gmeFire.GetComponent<ParticleSystem>().Stop();
				if (!gmeSmoke.GetComponent<ParticleSystem>().isPlaying)
				{
					gmeSmoke.GetComponent<ParticleSystem>().Play();
				}
				return;
			}
			// Clamps fuel at 0.0002. A burning match is put out by shrinking its flame to size 0
			// rather than stopping it, and the ember is blackened even if the match was not
			// burning.
			if (!(fCmol > 0.0002f))
			{
				fCmol = 0.0002f;
				if (iDianRanState == 2)
				{
					iDianRanState = -1;
					gmeSmoke.SetActive(value: true);
					if (gmeFire.GetComponent<ParticleSystem>().isPlaying)
					{
						gmeFire.GetComponent<ParticleSystem>().startSize = 0f;
					}
					if (!gmeSmoke.GetComponent<ParticleSystem>().isPlaying)
					{
						gmeSmoke.GetComponent<ParticleSystem>().Play();
					}
				}
				gmeHuoXin.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetColor("_BaseColor", new Color(0f, 0f, 0f, 1f));
			}
		}
		// Runs after the limits above are set, so FixPosition clamps against this frame's limits.
		Lab3D.UpdateLinkTos(TheLabobj);
		Lab3D.FixPosition(TheLabobj);
		Lab3D.FixVelocity(TheLabobj);
	}

	/// <summary>
	/// Deletes the named object after first deleting, recursively, every LabObject whose parentName
	/// matches it. The i-- re-checks the index whose entry the recursive call just removed.
	/// CenterCenter is detached before destruction so it survives. The transform controller and the
	/// list entry are removed, and the links of the remaining objects are recomputed.
	/// </summary>
	public void DeleteLabObject(string labObjName)
	{
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i].parentName == labObjName)
			{
				DeleteLabObject(Lab3D.labObjs[i].name);
				i--;
			}
		}
		LabObject labObject = Lab3D.FindLabObjectByName(labObjName);
		Lab3D.RemoveLinkTos(labObject, true);
		GameObject childGameObjectByName = Lab3D.GetChildGameObjectByName(labObject.gmeObj, "CenterCenter");
		if (childGameObjectByName != null)
		{
			childGameObjectByName.transform.SetParent(null);
		}
		Lab3D.tranCtrls.Remove(Lab3D.FindTCByGameObject(labObject.gmeObj));
		UnityEngine.Object.DestroyImmediate(labObject.gmeObj);
		Lab3D.labObjs.Remove(labObject);
		Lab3D.UpdatePlayerAndPlayerControl();
		foreach (LabObject labObj in Lab3D.labObjs)
		{
			Lab3D.UpdateLinkTos(labObj);
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// Matches the collider by its name, not its layer. Putting the match out works as in the
		// speed check: the state changes only if the smoke is not already playing.
		if (other.name == "Water")
		{
			gmeFire.GetComponent<ParticleSystem>().Stop();
			gmeSmoke.SetActive(value: true);
			if (!gmeSmoke.GetComponent<ParticleSystem>().isPlaying)
			{
				iDianRanState = -1;
				gmeHuoXin.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetColor("_BaseColor", new Color(0f, 0f, 0f, 1f));
				gmeSmoke.GetComponent<ParticleSystem>().Play();
			}
		}
	}
}
