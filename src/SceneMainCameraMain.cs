/*
 * Unlocks on messages from a host form or page, then loads lab scenes and asset bundles stored as
 * encrypted payloads inside downloaded bundles. winFormSaid decodes a numeric message and unlocks
 * when its date prefix equals today's date; winFormLoadScene decodes a path and starts
 * LoadLab3DScene. That coroutine picks a scene name, fills the static Lab3D fields, downloads the
 * bundle, unpacks it through LabData, loads it from memory and records the name in a static list.
 * LoadLab3DAssetbundle unpacks a notes bundle the same way. The WinFormSet methods store settings
 * that the loader reads later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using static vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public class SceneMainCameraMain : MonoBehaviour
{
	private GameObject gmeText;
	private Text text;
	private string[,] str_phy_chu;
	private bool isUnlocked;
	private int extTickCount;
	private string extDate;
	private string strShowType;
	private string strSceneName;
	private bool isFullPath;
	private bool isSetSceneName;
	/// <summary>
	/// Static, so it is shared by all instances and kept when a new level replaces this component;
	/// names in it are loaded by name without a new download.
	/// </summary>
	private static List<string> loadedSceneList;
	
	static SceneMainCameraMain()
	{
		loadedSceneList = new List<string>();
	}

	private void Awake()
	{
		this.isUnlocked = false;
		// Phy_Gao_Labs is initialised here because LoadLab3DScene later asks it for a scene's
		// title.
		Phy_Gao_Labs.init();
	}

	private void Start()
	{
		isUnlocked = false;
		this.gmeText = GameObject.Find(KX0HrYNeb(33260));
		if (this.gmeText == null)
		{
			Debug.Log(KX0HrYNeb(33280));
		}
		this.text = this.gmeText.GetComponent<Text>();
		text.text = KX0HrYNeb(33294);
		Application.ExternalCall(KX0HrYNeb(19892), new object[1] { "" });
		QualitySettings.SetQualityLevel(3);
		QualitySettings.antiAliasing = 4;
	}

	private void Update()
	{
	}

	public void TmpButton()
	{
	}

	/// <summary>
	/// Copied into Lab3D.currentSceneType at the next load.
	/// </summary>
	public void WinFormSetShowType(string parameter)
	{
		this.strShowType = parameter;
	}

	public void WinFormSetPathType(string parameter)
	{
		// When true, the download URL is a fixed prefix plus the path; otherwise the path is taken
		// relative to Application.dataPath.
		if (parameter == KX0HrYNeb(33318))
		{
			this.isFullPath = true;
		}
		else
		{
			this.isFullPath = false;
		}
	}

	public void WinFormSetSceneName(string parameter)
	{
		this.strSceneName = parameter;
		// The next LoadLab3DScene uses strSceneName instead of deriving a name from the path, then
		// clears this flag.
		isSetSceneName = true;
	}

	public void LoadLab3DSceneByButton()
	{
		isUnlocked = true;
		text.text = KX0HrYNeb(33330);
		strSceneName = KX0HrYNeb(33352);
		Lab3D.currentSceneName = KX0HrYNeb(33378);
		Lab3D.currentSceneTitleName = KX0HrYNeb(33406);
		Lab3D.currentSceneType = KX0HrYNeb(7796);
		Application.LoadLevel(1);
	}

	private IEnumerator LoadLab3DScene(string path)
	{
		if (!isUnlocked)
		{
			yield return false;
		}
		string sceneName = "";
		// With a one-character separator at index 3 in "dir/lab01.unity", the substring starts at
		// 4 with length 15-3-7=5, giving "lab01"; both branches drop the last six characters.
		if (isSetSceneName)
		{
			sceneName = strSceneName;
		}
		else if (path.IndexOf(KX0HrYNeb(33536)) != -1)
		{
			sceneName = path.Substring(path.LastIndexOf(KX0HrYNeb(33536)) + 1, path.Length - path.LastIndexOf(KX0HrYNeb(33536)) - 7);
		}
		else
		{
			sceneName = path.Substring(0, path.Length - 6);
		}
		isSetSceneName = false;
		Lab3D.currentSceneName = sceneName;
		Lab3D.currentSceneTitleName = Phy_Gao_Labs.GetLabNameFromUnityNO(sceneName);
		Lab3D.currentSceneType = strShowType;
		foreach (string loadedScene in loadedSceneList)
		{
			if (loadedScene == sceneName)
			{
				Application.LoadLevel(sceneName);
				yield return false;
			}
		}
		string url;
		if (isFullPath)
		{
			url = KX0HrYNeb(33542) + path;
		}
		else
		{
			url = Application.dataPath + KX0HrYNeb(7240) + path;
		}
		text.text = KX0HrYNeb(33562) + Lab3D.currentSceneTitleName;
		yield return false;
		WWW www = new WWW(url);
		yield return www;
		// The embedded asset is the header (LabData.fileHead.Length bytes), then a 36-byte key,
		// then the payload. With an 8-byte header and a 1000-byte file, the key is bytes 8 to 43
		// and the payload is the remaining 956 bytes.
		byte[] fileData = (www.assetBundle.LoadAsset(sceneName + KX0HrYNeb(33576), typeof(TextAsset)) as TextAsset).bytes;
		byte[] key = new byte[36];
		int position = LabData.fileHead.Length;
		for (int i = 0; i < key.Length; i++)
		{
			key[i] = fileData[position];
			position++;
		}
		// The key goes to PasswordUNLock before it is used on the payload.
		LabData.PasswordUNLock(key, key.Length);
		byte[] sceneData = new byte[fileData.Length - LabData.fileHead.Length - 36];
		for (int i = 0; i < sceneData.Length; i++)
		{
			sceneData[i] = fileData[position];
			position++;
		}
		LabData.BytesUNLock(sceneData, sceneData.Length, key, key.Length);
		yield return false;
		// The name is added as soon as the coroutine starts, not after the bundle has finished
		// loading.
		StartCoroutine(LoadSceneFromMemory(sceneData, sceneName));
		loadedSceneList.Add(sceneName);
	}

	private IEnumerator LoadSceneFromMemory(byte[] sData, string level)
	{
		AssetBundleCreateRequest request = AssetBundle.LoadFromMemoryAsync(sData);
		yield return request;
		// An empty level name only loads the bundle and does not change the level.
		if (level != "")
		{
			Application.LoadLevel(level);
		}
	}

	public void LoadLab3DAssetbundle(string path, string astName)
	{
		// Until a valid winFormSaid message arrives, the request is refused and a status text is
		// shown.
		if (!isUnlocked)
		{
			text.text = KX0HrYNeb(33414);
			return;
		}
		StartCoroutine(LoadLab3DAssetbundleRoutine(path, astName));
	}

	private IEnumerator LoadLab3DAssetbundleRoutine(string path, string astName)
	{
		WWW www = new WWW(KX0HrYNeb(33426) + Application.dataPath + KX0HrYNeb(7240) + path);
		yield return www;
		// A download error or an empty response ends the routine before any unpacking.
		if (www.error != null || www.size <= 0)
		{
			Debug.LogError(KX0HrYNeb(33444));
			yield break;
		}
		string assetName;
		if (path.LastIndexOf(KX0HrYNeb(7240)) != -1)
		{
			assetName = path.Substring(path.LastIndexOf(KX0HrYNeb(7240)) + 1, path.Length - path.LastIndexOf(KX0HrYNeb(7240)) - 1);
		}
		else
		{
			assetName = path;
		}
		// The asset name is the file name after the last separator, minus its last five
		// characters, plus a fixed suffix. For example, "x/notes.pack" gives "notes" plus that
		// suffix.
		byte[] bytes = (www.assetBundle.LoadAsset(assetName.Substring(0, assetName.Length - 5) + KX0HrYNeb(33464), typeof(TextAsset)) as TextAsset).bytes;
		byte[] key = new byte[36];
		int position = LabData.fileHead.Length;
		for (int i = 0; i < key.Length; i++)
		{
			key[i] = bytes[position];
			position++;
		}
		LabData.PasswordUNLock(key, key.Length);
		byte[] assetData = new byte[bytes.Length - LabData.fileHead.Length - 36];
		for (int i = 0; i < assetData.Length; i++)
		{
			assetData[i] = bytes[position];
			position++;
		}
		LabData.BytesUNLockAssets(assetData, assetData.Length, key, key.Length);
		StartCoroutine(LoadAssetBundleFromMemory(assetData, astName));
	}

	private IEnumerator LoadAssetBundleFromMemory(byte[] sData, string astName)
	{
		AssetBundleCreateRequest request = AssetBundle.LoadFromMemoryAsync(sData);
		yield return request;
		if (request == null)
		{
			Debug.LogError(KX0HrYNeb(33640));
		}
		else if (astName == KX0HrYNeb(33584))
		{
			Lab3D.astPhy_Chu_Notes = request.assetBundle;
		}
		else
		{
			Debug.LogError(KX0HrYNeb(33620));
		}
		Debug.Log(KX0HrYNeb(33666));
	}

	/// <summary>
	/// The first three characters are the key, and numbers start at index 4. Each delimiter counts
	/// as one byte, and the last number is stored at the final character. With D as the delimiter,
	/// "abcD10D20" gives count 2 and data {10, 20}.
	/// </summary>
	public void winFormSaid(string parameter)
	{
		string keyText = parameter.Substring(0, 3);
		int count = 0;
		for (int i = 0; i < parameter.Length; i++)
		{
			if (parameter.Substring(i, 1) == KX0HrYNeb(3174))
			{
				count++;
			}
		}
		byte[] data = new byte[count];
		int index = 0;
		string number = "";
		for (int i = 4; i < parameter.Length; i++)
		{
			if (parameter.Substring(i, 1) != KX0HrYNeb(3174))
			{
				number += parameter.Substring(i, 1);
			}
			else
			{
				data[index] = (byte)int.Parse(number);
				number = "";
				index++;
			}
			if (i == parameter.Length - 1)
			{
				data[index] = (byte)int.Parse(number);
				index++;
			}
		}
		// Each byte is XORed with the key byte at keyIndex.
		byte[] key = Encoding.Default.GetBytes(keyText);
		int keyIndex = 0;
		for (int i = 0; i < data.Length; i++)
		{
			if (keyIndex >= key.Length)
			{
				keyIndex = 0;
			}
			data[i] ^= key[keyIndex];
		}
		string message = Encoding.Default.GetString(data);
		DateTime now = DateTime.Now;
		string today = now.ToString(KX0HrYNeb(24722));
		// The decoded text is a date in the given format followed by an integer. The device is
		// unlocked only when that prefix equals the local date now, and int.Parse throws if the
		// tail is not a number.
		extDate = message.Substring(0, today.Length);
		extTickCount = int.Parse(message.Substring(today.Length, message.Length - today.Length));
		if (message.Substring(0, today.Length) == today)
		{
			isUnlocked = true;
		}
		if (!isUnlocked)
		{
			text.text = KX0HrYNeb(33482);
			return;
		}
		text.text = KX0HrYNeb(33470);
		isSetSceneName = false;
	}

	/// <summary>
	/// The first character is a digit, skipIndex. Numbers run from index 2 to Length-5, and the
	/// last three characters are the key. The delimiter before the key is not a data byte, so count
	/// is reduced by one: "1D10D20Dxyz" gives data {10, 20}.
	/// </summary>
	public void winFormLoadScene(string sceneName)
	{
		string password = KX0HrYNeb(33494);
		int skipIndex = int.Parse(sceneName.Substring(0, 1));
		string keyText = sceneName.Substring(sceneName.Length - 3, 3);
		byte[] key = Encoding.Default.GetBytes(keyText);
		byte[] passwordBytes = Encoding.Default.GetBytes(password);
		int count = 0;
		for (int i = 0; i < sceneName.Length; i++)
		{
			if (sceneName.Substring(i, 1) == KX0HrYNeb(3174))
			{
				count++;
			}
		}
		count--;
		byte[] data = new byte[count];
		int index = 0;
		string number = "";
		for (int i = 2; i < sceneName.Length - 4; i++)
		{
			if (sceneName.Substring(i, 1) != KX0HrYNeb(3174))
			{
				number += sceneName.Substring(i, 1);
			}
			else
			{
				data[index] = (byte)int.Parse(number);
				number = "";
				index++;
			}
			if (i == sceneName.Length - 5)
			{
				data[index] = (byte)int.Parse(number);
				index++;
			}
		}
		int keyIndex = 0;
		for (int i = 0; i < data.Length; i++)
		{
			if (keyIndex >= key.Length)
			{
				keyIndex = 0;
			}
			data[i] ^= key[keyIndex];
		}
		keyIndex = 0;
		for (int i = 0; i < data.Length; i++)
		{
			if (keyIndex >= passwordBytes.Length)
			{
				keyIndex = 0;
			}
			// In this pass, positions where i%5 equals skipIndex are left out; with skipIndex 1,
			// bytes 1, 6 and 11 keep their first-pass value.
			if (i % 5 == skipIndex)
			{
				continue;
			}
			data[i] ^= passwordBytes[keyIndex];
		}
		StartCoroutine(LoadLab3DScene(Encoding.Default.GetString(data)));
	}
}
