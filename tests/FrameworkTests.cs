// The shared lab framework: the step hint panel, and the save/load of LabObject and LabScene.
using System.IO;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	// The program calls Lab3D.Init whenever it enters a lab (CameraMain_S.LoadLabScence); the tests boot straight into one.
	public FrameworkTests() => Lab3D.Init();

	[Fact]
	public void StepPanel_ShowsTheLabsStepText()
	{
		Lab.Boot("phy_gao_092");
		Host.RunFrames(30);
		string dump = Host.Dump();
		Assert.Contains("canvasTB/第一层/MessageBuZhou/err1 [Text]: BuZhouYi_Title", dump);
		Assert.Contains("canvasTB/第一层/MessageBuZhou/Text [Text]: BuZhouYi_Content", dump);
		// The panel is 100 wide plus one font size for each character of the text's longest line.
		Assert.Equal(100f + TiShiCtrl.instance.Text_message.fontSize * "BuZhouYi_Content".Length, TiShiCtrl.instance._MessageBuZhou.GetComponent<RectTransform>().sizeDelta.x);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void LabObject_SaveThenLoad_GivesBackTheFields()
	{
		// Save writes the live pose of gmeObj into position0, eulerAngles0 and scale0, so the object must have one.
		var src = new LabObject { name = "ball", parentName = "desk", prefabName = "Ball", type = "sphere", guid = "g-1", mass = 2.5f, isRigidbody = true, limitPYType = 3 };
		src.gmeObj = new GameObject("ball");
		src.gmeObj.transform.position = new Vector3(1, 2, 3);
		src.gmeObj.transform.localScale = new Vector3(4, 5, 6);
		src.limitMaxVelocity = new Vector3(7, 8, 9);
		src.linkedBys.Add(new Lab3D.LinkedBy { linkType = "hook", linkNameSW = "a", linkByNameSW = "b", linkByGuid = "g-2" });
		src.floatDates.Add(1.5f); src.strDates.Add("note");
		var ms = new MemoryStream();
		src.Save(new BinaryWriter(ms));
		ms.Position = 0;
		var dst = new LabObject();
		dst.Load(new BinaryReader(ms));
		Assert.Equal(("ball", "desk", "Ball", "sphere", "g-1"), (dst.name, dst.parentName, dst.prefabName, dst.type, dst.guid));
		Assert.Equal((2.5f, true, 3), (dst.mass, dst.isRigidbody, dst.limitPYType));
		Assert.Equal((new Vector3(1, 2, 3), new Vector3(4, 5, 6), new Vector3(7, 8, 9)), (dst.position0, dst.scale0, dst.limitMaxVelocity));
		Assert.Equal("g-2", Assert.Single(dst.linkedBys).linkByGuid);
		Assert.Equal((1.5f, "note"), (Assert.Single(dst.floatDates), Assert.Single(dst.strDates)));
		Assert.Equal(ms.Length, ms.Position);
	}

	[Fact]
	public void LabScene_SaveThenLoad_GivesBackTheFields()
	{
		// Save and Load both dereference the two panel properties, so each scene needs them.
		var src = new LabScene { name = "s1", instruction = "how", sType = "model", index = 7, cameraCount = 2, desktopName = "desk", near1 = 0.3f, far2 = 900 };
		src.panelTopProperty = new LabScene.PanelProperty { isEnable = true, isInitLock = true };
		src.panelBottomProperty = new LabScene.PanelProperty { isAuto = true };
		src.initCameraPosition1 = new Vector3(1, 2, 3); src.desktopMax = new Vector3(4, 5, 6);
		src.backGroundColor2 = new Color(0.1f, 0.2f, 0.3f, 0.4f);
		src.isCanFY2 = true;
		var ms = new MemoryStream();
		src.Save(new BinaryWriter(ms));
		ms.Position = 0;
		var dst = new LabScene { panelTopProperty = new LabScene.PanelProperty(), panelBottomProperty = new LabScene.PanelProperty() };
		dst.Load(new BinaryReader(ms));
		Assert.Equal(("s1", "how", "model", 7, 2f, "desk"), (dst.name, dst.instruction, dst.sType, dst.index, dst.cameraCount, dst.desktopName));
		Assert.Equal((0.3f, 900f, true), (dst.near1, dst.far2, dst.isCanFY2));
		Assert.Equal((new Vector3(1, 2, 3), new Vector3(4, 5, 6)), (dst.initCameraPosition1, dst.desktopMax));
		Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 0.4f), dst.backGroundColor2);
		Assert.True(dst.panelTopProperty.isEnable && dst.panelTopProperty.isInitLock && dst.panelBottomProperty.isAuto);
		Assert.Equal(ms.Length, ms.Position);
	}

	[Fact]
	public void SaveButton_WritesTheLab_LoadReadsItBackInOrder()
	{
		Lab.Boot("CameraMain_S");
		Lab.Run("wait 2", "click Canvas/ButtonSave");
		using var br = new BinaryReader(File.OpenRead(Global.strSavedFilePath));
		var scene = new LabScene(); scene.Load(br); new LabQJX().Load(br);
		Assert.Equal((Lab3D.labScene.initCameraPosition1, Lab3D.labObjs.Count), (scene.initCameraPosition1, br.ReadInt32()));
		Assert.Equal(br.BaseStream.Length, br.BaseStream.Position);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void HeldMouse_Lab106_ArrowCompressesWhileHeldAndEasesBackOnRelease()
	{
		Lab.Boot("phy_gao_106");
		Host.RunFrames(30);
		var arrow = Host.Find("Color_Arrow_Forward").GetComponent<phy_gao_106_ArrowFrontBack>();
		// The press frame and 89 more: 1.5 s of the 3 s the spring takes to close.
		Lab.Run("hold Color_Arrow_Forward", "wait 89");
		Assert.True(Input.GetMouseButton(0));
		Assert.Equal(1.5f, arrow.addForceTime, 3);
		Assert.Equal(1.5f, arrow.front.localScale.z, 3);
		Assert.Equal(0.5f, arrow.material.color.g, 3);
		Lab.Run("release", "wait 1");
		Assert.Equal(MouseState.Up, Lab3D.mouseState);
		Assert.Equal(0f, arrow.addForceTime);
		Assert.True(arrow.front.localScale.z > 1.5f);
		Assert.Equal(0, Host.ExceptionCount);
	}
}
