using System.IO;
using UnityEngine;
public partial class LabScene
{
    /// <summary>
    /// 三维场景类
    /// </summary>
    public string name;                  // 场景名称
    public string instruction;           // 说明
    public string sType;                 // 场景类别，说明该场景用于显示模型为主，还是材料图为主
    public int index;                    // 场景序号
    public float initFieldOfView1Value = 60;

    public string cameraType1, cameraType2;
    public float cameraDistance31, cameraDistance32;
    public Vector3 initCameraPosition1, initCameraPosition2, initLookAtPosition1, initLookAtPosition2, lookAtPositionNow1, maxCameraPosition1;

    public float initfieldOfView1 = 60, initfieldOfView2;
    public float minfieldOfView1, maxfieldOfView1;
    public float minfieldOfView2, maxfieldOfView2;

    public float size1, size2;          // 正交摄像机
    public float near1 = 0.3f, far1 = 1000, near2, far2;

    public Color backGroundColor1, backGroundColor2;

    public bool isCanTranslate1, isCanTranslate2;
    public bool isCanFocus1, isCanFocus2;
    public bool isCanRound1, isCanRound2;
    public bool isCanFY1, isCanFY2;
    public float fMaxFY1, fMinFY1, fMaxFY2, fMinFY2;

    public float cameraCount;
    public string desktopName;
    public Vector3 desktopPosition, desktopScale, desktopMin, desktopMax;

    public bool isTCBoxA;
    public bool isMouseRotate;
    public Transform cameraMain;

    public PanelProperty panelTopProperty;
    public PanelProperty panelBottomProperty;
    public class PanelProperty
    {
        // 面板
        public bool isEnable;               // 有无面板
        public bool isAuto;                 // 是否自动隐藏
        public bool isInitShow;             // 自动隐藏的情况下，自动打开还是自动开启
        public bool isInitLock;             // 自动隐藏的情况下，自动隐藏是否正常无法取消
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void iniTCamrea(Camera camera, int n)
    {
        // Only camera 1 is set up. Any other n leaves the camera untouched, and the values for
        // camera 2 are never applied here.
        if (n != 1)
            return;
        camera.transform.position = initCameraPosition1;
        camera.backgroundColor = backGroundColor1;
        camera.fieldOfView = initfieldOfView1;
        camera.nearClipPlane = near1;
        camera.farClipPlane = far1;
        // LookAt must run after the position is set, because it orients the camera from wherever
        // it currently stands.
        camera.transform.LookAt(initLookAtPosition1);
        lookAtPositionNow1 = initLookAtPosition1;
        // The orbit distance is derived from the start points, so any saved value is overwritten.
        // For example, a camera at (0,0,10) looking at the origin gets 10.
        cameraDistance31 = Vector3.Distance(initCameraPosition1, initLookAtPosition1);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Save(BinaryWriter bw)
    {
        // Load reads back in this exact sequence of types: three strings, an int, then a float for
        // cameraCount. Changing any type or order here breaks every existing save file.
        bw.Write(name); bw.Write(instruction); bw.Write(sType); bw.Write(index);    // 基本属性参数，务必保留
        bw.Write(cameraCount);
        bw.Write(initCameraPosition1.x); bw.Write(initCameraPosition1.y); bw.Write(initCameraPosition1.z);
        bw.Write(initCameraPosition2.x); bw.Write(initCameraPosition2.y); bw.Write(initCameraPosition2.z);
        bw.Write(initLookAtPosition1.x); bw.Write(initLookAtPosition1.y); bw.Write(initLookAtPosition1.z);
        bw.Write(initLookAtPosition2.x); bw.Write(initLookAtPosition2.y); bw.Write(initLookAtPosition2.z);
        bw.Write(initfieldOfView1);bw.Write(initfieldOfView2);
        // Both near planes are written before both far planes, unlike the per-camera grouping
        // elsewhere, and Load mirrors that same interleaving.
        bw.Write(near1); bw.Write(near2); bw.Write(far1); bw.Write(far2);
        // Colours are stored as four raw floats in r, g, b, a order.
        bw.Write(backGroundColor1.r); bw.Write(backGroundColor1.g); bw.Write(backGroundColor1.b); bw.Write(backGroundColor1.a);
        bw.Write(backGroundColor2.r); bw.Write(backGroundColor2.g); bw.Write(backGroundColor2.b); bw.Write(backGroundColor2.a);
        // cameraType, cameraDistance, size, the min/max field of view, the FY limits,
        // initFieldOfView1Value and isTCBoxA are not saved, so they must be set up elsewhere after
        // loading.
        bw.Write(isCanTranslate1); bw.Write(isCanTranslate2);
        bw.Write(isCanFocus1); bw.Write(isCanFocus2);
        bw.Write(isCanRound1); bw.Write(isCanRound2);
        bw.Write(isCanFY1); bw.Write(isCanFY2);
        // BinaryWriter.Write(string) throws on null, so desktopName, name, instruction and sType
        // need non-null values before saving.
        bw.Write(desktopName);
        bw.Write(desktopPosition.x); bw.Write(desktopPosition.y); bw.Write(desktopPosition.z);
        bw.Write(desktopScale.x); bw.Write(desktopScale.y); bw.Write(desktopScale.z);
        bw.Write(desktopMin.x); bw.Write(desktopMin.y); bw.Write(desktopMin.z);
        bw.Write(desktopMax.x); bw.Write(desktopMax.y); bw.Write(desktopMax.z);
        // Both panel properties are dereferenced without a check, so they must be assigned before
        // Save and before Load. Load fills in the existing objects and does not create new ones.
        bw.Write(panelTopProperty.isEnable);
        bw.Write(panelTopProperty.isAuto);
        bw.Write(panelTopProperty.isInitShow);
        bw.Write(panelTopProperty.isInitLock);
        bw.Write(panelBottomProperty.isEnable);
        bw.Write(panelBottomProperty.isAuto);
        bw.Write(panelBottomProperty.isInitShow);
        bw.Write(panelBottomProperty.isInitLock);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Load(BinaryReader br)
    {
        name = br.ReadString(); instruction = br.ReadString(); sType = br.ReadString(); index = br.ReadInt32();
        // cameraCount is stored as a float, so it is read back with ReadSingle, not as an int.
        cameraCount = br.ReadSingle();
        initCameraPosition1.x = br.ReadSingle(); initCameraPosition1.y = br.ReadSingle(); initCameraPosition1.z = br.ReadSingle();
        initCameraPosition2.x = br.ReadSingle(); initCameraPosition2.y = br.ReadSingle(); initCameraPosition2.z = br.ReadSingle();
        initLookAtPosition1.x = br.ReadSingle(); initLookAtPosition1.y = br.ReadSingle(); initLookAtPosition1.z = br.ReadSingle();
        initLookAtPosition2.x = br.ReadSingle(); initLookAtPosition2.y = br.ReadSingle(); initLookAtPosition2.z = br.ReadSingle();
        initfieldOfView1 = br.ReadSingle();initfieldOfView2 = br.ReadSingle();
        near1 = br.ReadSingle(); near2 = br.ReadSingle(); far1 = br.ReadSingle(); far2 = br.ReadSingle();
        backGroundColor1.r = br.ReadSingle(); backGroundColor1.g = br.ReadSingle(); backGroundColor1.b = br.ReadSingle(); backGroundColor1.a = br.ReadSingle();
        backGroundColor2.r = br.ReadSingle(); backGroundColor2.g = br.ReadSingle(); backGroundColor2.b = br.ReadSingle(); backGroundColor2.a = br.ReadSingle();
        isCanTranslate1 = br.ReadBoolean(); isCanTranslate2 = br.ReadBoolean();
        isCanFocus1 = br.ReadBoolean(); isCanFocus2 = br.ReadBoolean();
        isCanRound1 = br.ReadBoolean(); isCanRound2 = br.ReadBoolean();
        isCanFY1 = br.ReadBoolean(); isCanFY2 = br.ReadBoolean();
        desktopName = br.ReadString();
        desktopPosition.x = br.ReadSingle(); desktopPosition.y = br.ReadSingle(); desktopPosition.z = br.ReadSingle();
        desktopScale.x = br.ReadSingle(); desktopScale.y = br.ReadSingle(); desktopScale.z = br.ReadSingle();
        desktopMin.x = br.ReadSingle(); desktopMin.y = br.ReadSingle(); desktopMin.z = br.ReadSingle();
        desktopMax.x = br.ReadSingle(); desktopMax.y = br.ReadSingle(); desktopMax.z = br.ReadSingle();
        panelTopProperty.isEnable = br.ReadBoolean();
        panelTopProperty.isAuto = br.ReadBoolean();
        panelTopProperty.isInitShow = br.ReadBoolean();
        panelTopProperty.isInitLock = br.ReadBoolean();
        panelBottomProperty.isEnable = br.ReadBoolean();
        panelBottomProperty.isAuto = br.ReadBoolean();
        panelBottomProperty.isInitShow = br.ReadBoolean();
        panelBottomProperty.isInitLock = br.ReadBoolean();
    }
}
