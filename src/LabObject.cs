/*
 * Stores the editable state of one scene object (identity strings, stored pose, physics flags,
 * per-axis limit settings, link lists and generic value lists) and moves it between instances and
 * a binary stream. Save and Load walk the same fields in the same order, so the byte layout is
 * defined only by the sequence of calls in these two methods. Copy takes most of the same fields
 * from another instance. Save, Load and Copy each end by calling a virtual hook (SubSave, SubLoad,
 * SubCopy), so subclass data always sits after the base data and subclass copying runs after the
 * base fields are set.
 */
using static Lab3D;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using static LabObject;

public partial class LabObject
{
    public string strClassName;

    /// <summary>
    /// Save reads this object's transform, so it must be assigned before Save is called. Load never
    /// touches it.
    /// </summary>
    public GameObject gmeObj;
    public string name;
    public string showName;
    public string parentName;
    public string prefabName;
    public string settingDialogName;
    public string type;
    public string guid;
    public string linkType;
    /// <summary>
    /// The stored pose and centre of mass. Load fills these from the stream without applying them
    /// to gmeObj. Save refreshes the first three from gmeObj's transform before writing.
    /// </summary>
    public Vector3 position0, eulerAngles0, scale0, centerOfMass;

    public bool isCastShadows;
    public bool isCollider;
    public bool isTrigger;
    public bool isSeparateXZ;//TriggerCollider独有
    public bool isRigidbody;
    public bool isUseGravity;
    public bool isKinematic;
    public float mass;
    public bool isDetectCollisions;
    public int collisionDetectionMode;
    public int interpolationMode;

    /// <summary>
    /// Each axis of position, Euler angle, velocity and angular velocity has an int type code. Each
    /// group of three pairs with a min/max Vector3 declared below, and every code and bound is
    /// saved, loaded and copied.
    /// </summary>
    public int limitPXType = 0;
    public int limitPYType = 0;
    public int limitPZType = 0;
    public int limitEXType = 0;
    public int limitEYType = 0;
    public int limitEZType = 0;
    public int limitVXType = 0;
    public int limitVYType = 0;
    public int limitVZType = 0;
    public int limitAVXType = 0;
    public int limitAVYType = 0;
    public int limitAVZType = 0;
    public Vector3 limitMinPosition, limitMaxPosition, limitMinEulerAngles, limitMaxEulerAngles, limitMinVelocity, limitMaxVelocity, limitMinAngleVelocity, limitMaxAngleVelocity;
    /// <summary>
    /// Save writes each of these four lists as an int count followed by each element's own Save
    /// output. Load rebuilds them by constructing new elements and calling their Load.
    /// </summary>
    public List<LinkByProperty> linkByPropertys= new List<LinkByProperty>();
    public List<LinkToProperty> linkToPropertys= new List<LinkToProperty>();
    public List<LinkedTo> linkedTos= new List<LinkedTo>();
    public List<LinkedBy> linkedBys = new List<LinkedBy>();
    public List<GameObject> gmeLinkByColliders= new List<GameObject>();

    /// <summary>
    /// Only intDates, floatDates and strDates go into the binary record. boolDates, vector3Dates
    /// and colorDates are not written by Save or read by Load.
    /// </summary>
    public List<int> intDates= new List<int>();
    public List<float> floatDates= new List<float>();
    public List<string> strDates= new List<string>();
    public List<bool> boolDates= new List<bool>();
    public List<Vector3> vector3Dates= new List<Vector3>();
    public List<Color> colorDates= new List<Color>();

    public bool isMouseOperateEnable;//能否响应鼠标点击事件
    public bool isMenuEnable;//点击左键时是否开启摇轮菜单

    public LabMenu labMenu;//记录LabObject的mode

    public bool isUpdatedLinkTosPosition;

    public bool isPlayerControlSelected;//用于播放统计报告

    /// <summary>
    /// 子类保存方法
    /// </summary>
    /// <param name="bw">写入实例</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void SubSave(BinaryWriter bw)
    {
    }

    /// <summary>
    /// 子类加载方法
    /// </summary>
    /// <param name="br">读取实例</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void SubLoad(BinaryReader br)
    {
    }

    /// <summary>
    /// 子类复制方法
    /// </summary>
    /// <param name="from">复制源实例</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void SubCopy(LabObject from)
    {
    }

    /// <summary>
    /// 从from复制
    /// </summary>
    /// <param name="from">复制源实例</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Copy(LabObject from)
    {
        //先复制linktos列表的元素，然后再复制to对象的position和rotatioin
        foreach (LinkedTo linkedTo1 in from.linkedTos)
        {
            // linkedTos is not cleared before this loop. Any entries the target already holds stay
            // ahead of the source's entries.
            linkedTos.Add(linkedTo1);
        }

        // intDates is cleared but nothing is added back. After Copy it is empty whatever the
        // source held.
        intDates.Clear();//在链接声音对象的时候会用到
        floatDates.Clear();
        foreach (float date1 in from.floatDates)
        {
            floatDates.Add(date1);
        }
        strDates.Clear();
        foreach (string date1 in from.strDates)
        {
            strDates.Add(date1);
        }

        // These are the source's stored pose fields, not its live transform. They hold whatever
        // Save, Load or an earlier Copy last put there.
        position0 = from.position0;
        eulerAngles0 = from.eulerAngles0;
        scale0 = from.scale0;

        isCastShadows = from.isCastShadows;
        isCollider = from.isCollider;
        isTrigger = from.isTrigger;
        isRigidbody = from.isRigidbody;
        mass = from.mass;
        isUseGravity = from.isUseGravity;
        isKinematic = from.isKinematic;
        centerOfMass = from.centerOfMass;
        isDetectCollisions = from.isDetectCollisions;
        collisionDetectionMode = from.collisionDetectionMode;
        interpolationMode = from.interpolationMode;

        limitPXType = from.limitPXType;
        limitPYType = from.limitPYType;
        limitPZType = from.limitPZType;
        limitMinPosition = from.limitMinPosition;
        limitMaxPosition = from.limitMaxPosition;
        limitEXType = from.limitEXType;
        limitEYType = from.limitEYType;
        limitEZType = from.limitEZType;
        limitMinEulerAngles = from.limitMinEulerAngles;
        limitMaxEulerAngles = from.limitMaxEulerAngles;
        limitVXType = from.limitVXType;
        limitVYType = from.limitVYType;
        limitVZType = from.limitVZType;
        limitMinVelocity = from.limitMinVelocity;
        limitMaxVelocity = from.limitMaxVelocity;
        limitAVXType = from.limitAVXType;
        limitAVYType = from.limitAVYType;
        limitAVZType = from.limitAVZType;
        limitMinAngleVelocity = from.limitMinAngleVelocity;
        limitMaxAngleVelocity = from.limitMaxAngleVelocity;
        // The list is cleared first, so the target ends with exactly the source's entries in the
        // source's order.
        linkByPropertys.Clear();
        foreach (LinkByProperty linkByProperty1 in from.linkByPropertys)
        {
            linkByPropertys.Add(linkByProperty1);
        }
        linkToPropertys.Clear();
        foreach (LinkToProperty linkToProperty1 in from.linkToPropertys)
        {
            linkToPropertys.Add(linkToProperty1);
        }
        linkedBys.Clear();
        foreach (LinkedBy linkedBy1 in from.linkedBys)
        {
            linkedBys.Add(linkedBy1);
        }

        // guid is copied as is, so the copy carries the same guid as its source unless a caller
        // changes it afterwards.
        name = from.name;
        parentName = from.parentName;
        prefabName = from.prefabName;
        type = from.type;
        guid = from.guid;
        // SubCopy runs after every base field is assigned. A subclass override can read those
        // values and may overwrite them.
        SubCopy(from);
    }

    /// <summary>
    /// 保存对象属性到文件
    /// </summary>
    /// <param name="bw">写入实例</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Save(BinaryWriter bw)
    {
        //需要保存变量声明为public，不需缩进以便和源代码格式一致
        bw.Write(this.name);//复制对象不用保存名称
        // BinaryWriter.Write(string) throws on null. name, parentName, prefabName, type and guid
        // must all be non-null before Save.
        bw.Write(this.parentName);
        bw.Write(this.prefabName);
        bw.Write(this.type);
        bw.Write(this.guid);

        // Refreshing position0 from the transform before writing means the file records the pose
        // at save time. It also updates the in-memory field as a side effect. The same applies to
        // eulerAngles0 and scale0.
        position0 = gmeObj.transform.position;
        bw.Write(this.position0.x);
        bw.Write(this.position0.y);
        bw.Write(this.position0.z);

        eulerAngles0 = gmeObj.transform.eulerAngles;
        bw.Write(this.eulerAngles0.x);
        bw.Write(this.eulerAngles0.y);
        bw.Write(this.eulerAngles0.z);

        scale0 = gmeObj.transform.localScale;
        bw.Write(this.scale0.x);
        bw.Write(this.scale0.y);
        bw.Write(this.scale0.z);

        // From here to the first list count the block is fixed-size. There are 9 pose floats (36
        // bytes), 7 bools (7), mass (4), centre of mass (12) and two ints (8), totalling 67 bytes.
        // Four limit groups follow, each 3 ints plus 6 floats (36 bytes), totalling 144 bytes. The
        // whole block is 211 bytes.
        bw.Write(this.isCastShadows);
        bw.Write(this.isCollider);
        bw.Write(this.isTrigger);
        bw.Write(this.isRigidbody);
        bw.Write(this.mass);
        bw.Write(this.isUseGravity);
        bw.Write(this.isKinematic);
        bw.Write(this.centerOfMass.x);
        bw.Write(this.centerOfMass.y);
        bw.Write(this.centerOfMass.z);
        bw.Write(this.isDetectCollisions);
        bw.Write(this.collisionDetectionMode);
        bw.Write(this.interpolationMode);

        // Each limit group is written as its three axis codes, then the min vector, then the max
        // vector. Load reads them back in that same order.
        bw.Write(this.limitPXType);
        bw.Write(this.limitPYType);
        bw.Write(this.limitPZType);
        bw.Write(this.limitMinPosition.x);
        bw.Write(this.limitMinPosition.y);
        bw.Write(this.limitMinPosition.z);
        bw.Write(this.limitMaxPosition.x);
        bw.Write(this.limitMaxPosition.y);
        bw.Write(this.limitMaxPosition.z);
        bw.Write(this.limitEXType);
        bw.Write(this.limitEYType);
        bw.Write(this.limitEZType);
        bw.Write(this.limitMinEulerAngles.x);
        bw.Write(this.limitMinEulerAngles.y);
        bw.Write(this.limitMinEulerAngles.z);
        bw.Write(this.limitMaxEulerAngles.x);
        bw.Write(this.limitMaxEulerAngles.y);
        bw.Write(this.limitMaxEulerAngles.z);
        bw.Write(this.limitVXType);
        bw.Write(this.limitVYType);
        bw.Write(this.limitVZType);
        bw.Write(this.limitMinVelocity.x);
        bw.Write(this.limitMinVelocity.y);
        bw.Write(this.limitMinVelocity.z);
        bw.Write(this.limitMaxVelocity.x);
        bw.Write(this.limitMaxVelocity.y);
        bw.Write(this.limitMaxVelocity.z);
        bw.Write(this.limitAVXType);
        bw.Write(this.limitAVYType);
        bw.Write(this.limitAVZType);
        bw.Write(this.limitMinAngleVelocity.x);
        bw.Write(this.limitMinAngleVelocity.y);
        bw.Write(this.limitMinAngleVelocity.z);
        bw.Write(this.limitMaxAngleVelocity.x);
        bw.Write(this.limitMaxAngleVelocity.y);
        bw.Write(this.limitMaxAngleVelocity.z);
        // The count is written before the elements so Load knows how many to read. An empty list
        // writes just a 4-byte zero.
        bw.Write(linkByPropertys.Count);
        foreach (LinkByProperty o in linkByPropertys)
        {
            o.Save(bw);
        }
        bw.Write(linkToPropertys.Count);
        foreach (LinkToProperty o in linkToPropertys)
        {
            o.Save(bw);
        }
        bw.Write(linkedTos.Count);
        foreach (LinkedTo o in linkedTos)
        {
            o.Save(bw);
        }
        bw.Write(linkedBys.Count);
        foreach (LinkedBy o in linkedBys)
        {
            o.Save(bw);
        }

        // Each primitive list is written as a count and then its raw values. For example,
        // floatDates holding two values writes the count 2 and then 8 bytes of floats.
        bw.Write(intDates.Count);
        foreach (int i in intDates)
        {
            bw.Write(i);
        }
        bw.Write(floatDates.Count);
        foreach (float i in floatDates)
        {
            bw.Write(i);
        }
        bw.Write(strDates.Count);
        foreach (string i in strDates)
        {
            bw.Write(i);
        }
        // Subclass bytes follow the base record directly with no length prefix. A subclass's
        // SubLoad must therefore consume exactly what its SubSave wrote, or later reads in the
        // stream fall out of step.
        SubSave(bw);//必须放在最后，否则会使Plane、Block保存和加载时出错，可能是静态变量出错（被其他对象覆盖）
    }

    /// <summary>
    /// 从文件中加载对象属性
    /// </summary>
    /// <param name="br">读取实例</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Load(BinaryReader br)
    {
        // A single counter is reused for every list section below, each time overwritten by the
        // next int32 read.
        int count = 0;

        // Reads mirror Save call for call. Adding, removing or reordering a field in one method
        // without the other shifts every later read and corrupts the load.
        this.name = br.ReadString(); ;//对象字符串表示，名字，唯一关键字
        this.parentName = br.ReadString(); ;
        this.prefabName = br.ReadString();
        this.type = br.ReadString();
        this.guid = br.ReadString(); ;

        // Only the data fields are set here. Placing the GameObject at this pose is left to
        // whoever uses position0, eulerAngles0 and scale0 after loading.
        this.position0.x = br.ReadSingle();
        this.position0.y = br.ReadSingle();
        this.position0.z = br.ReadSingle();

        this.eulerAngles0.x = br.ReadSingle();
        this.eulerAngles0.y = br.ReadSingle();
        this.eulerAngles0.z = br.ReadSingle();

        this.scale0.x = br.ReadSingle();
        this.scale0.y = br.ReadSingle();
        this.scale0.z = br.ReadSingle();

        this.isCastShadows = br.ReadBoolean();
        this.isCollider = br.ReadBoolean();
        this.isTrigger = br.ReadBoolean();
        this.isRigidbody = br.ReadBoolean();
        this.mass = br.ReadSingle();
        this.isUseGravity = br.ReadBoolean();
        this.isKinematic = br.ReadBoolean();
        this.centerOfMass.x = br.ReadSingle();
        this.centerOfMass.y = br.ReadSingle();
        this.centerOfMass.z = br.ReadSingle();
        this.isDetectCollisions = br.ReadBoolean();
        this.collisionDetectionMode = br.ReadInt32();
        this.interpolationMode = br.ReadInt32();

        this.limitPXType = br.ReadInt32();
        this.limitPYType = br.ReadInt32();
        this.limitPZType = br.ReadInt32();
        limitMinPosition.x = br.ReadSingle();
        limitMinPosition.y = br.ReadSingle();
        limitMinPosition.z = br.ReadSingle();
        limitMaxPosition.x = br.ReadSingle();
        limitMaxPosition.y = br.ReadSingle();
        limitMaxPosition.z = br.ReadSingle();
        this.limitEXType = br.ReadInt32();
        this.limitEYType = br.ReadInt32();
        this.limitEZType = br.ReadInt32();
        limitMinEulerAngles.x = br.ReadSingle();
        limitMinEulerAngles.y = br.ReadSingle();
        limitMinEulerAngles.z = br.ReadSingle();
        limitMaxEulerAngles.x = br.ReadSingle();
        limitMaxEulerAngles.y = br.ReadSingle();
        limitMaxEulerAngles.z = br.ReadSingle();
        this.limitVXType = br.ReadInt32();
        this.limitVYType = br.ReadInt32();
        this.limitVZType = br.ReadInt32();
        limitMinVelocity.x = br.ReadSingle();
        limitMinVelocity.y = br.ReadSingle();
        limitMinVelocity.z = br.ReadSingle();
        limitMaxVelocity.x = br.ReadSingle();
        limitMaxVelocity.y = br.ReadSingle();
        limitMaxVelocity.z = br.ReadSingle();
        this.limitAVXType = br.ReadInt32();
        this.limitAVYType = br.ReadInt32();
        this.limitAVZType = br.ReadInt32();
        limitMinAngleVelocity.x = br.ReadSingle();
        limitMinAngleVelocity.y = br.ReadSingle();
        limitMinAngleVelocity.z = br.ReadSingle();
        limitMaxAngleVelocity.x = br.ReadSingle();
        limitMaxAngleVelocity.y = br.ReadSingle();
        limitMaxAngleVelocity.z = br.ReadSingle();
        // Loaded elements are appended, not substituted. Calling Load on an instance whose lists
        // already hold entries leaves the old entries in front of the loaded ones. A count of zero
        // or less reads no elements.
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            // A fresh element is created for each entry and fills itself from the stream, so it
            // advances the reader by exactly what its own Save wrote.
            LinkByProperty o = new LinkByProperty();
            o.Load(br);
            linkByPropertys.Add(o);
        }
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            LinkToProperty o = new LinkToProperty();
            o.Load(br);
            linkToPropertys.Add(o);
        }
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            LinkedTo o = new LinkedTo();
            o.Load(br);
            linkedTos.Add(o);
        }
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            LinkedBy o = new LinkedBy();
            o.Load(br);
            linkedBys.Add(o);
        }

        // The three primitive lists come back in the order Save wrote them: ints, then floats,
        // then strings. Each is preceded by its own count.
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            intDates.Add(br.ReadInt32());
        }
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            floatDates.Add(br.ReadSingle());
        }
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            strDates.Add(br.ReadString());
        }
        // SubLoad reads from the position right after the base record. That lines up only because
        // SubSave was likewise the final call in Save.
        SubLoad(br);//必须放在最后，否则会使Plane、Block保存和加载时出错，可能是静态变量出错（被其他对象覆盖）
    }
}
