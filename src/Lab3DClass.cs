using UnityEngine;
using System.IO;
using System.Runtime.CompilerServices;

public static partial class Lab3D
{

    public partial class LinkByProperty
    {
        public string linkType;
        public string linkNameSW;
        public int maxLinkCount;
        public bool isEnable;
        public Vector3 position, eulerAngles, scale, rangeMin, rangeMax;
        /// <summary>
        /// Format: two length-prefixed strings, an Int32, then 15 singles (60 bytes). isEnable is
        /// not stored, so a freshly loaded property stays disabled for AddLinkTos until set. Write
        /// throws on a null string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(BinaryWriter bw)
        {
            bw.Write(linkType);
            bw.Write(linkNameSW);
            bw.Write(maxLinkCount);

            bw.Write(position.x);
            bw.Write(position.y);
            bw.Write(position.z);
            bw.Write(eulerAngles.x);
            bw.Write(eulerAngles.y);
            bw.Write(eulerAngles.z);
            bw.Write(scale.x);
            bw.Write(scale.y);
            bw.Write(scale.z);
            bw.Write(rangeMin.x);
            bw.Write(rangeMin.y);
            bw.Write(rangeMin.z);
            bw.Write(rangeMax.x);
            bw.Write(rangeMax.y);
            bw.Write(rangeMax.z);
        }
        /// <summary>
        /// Reads in Save's order; any change there must be mirrored here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(BinaryReader br)
        {
            linkType = br.ReadString();
            linkNameSW = br.ReadString();
            maxLinkCount = br.ReadInt32();

            position.x = br.ReadSingle();
            position.y = br.ReadSingle();
            position.z = br.ReadSingle();
            eulerAngles.x = br.ReadSingle();
            eulerAngles.y = br.ReadSingle();
            eulerAngles.z = br.ReadSingle();
            scale.x = br.ReadSingle();
            scale.y = br.ReadSingle();
            scale.z = br.ReadSingle();
            rangeMin.x = br.ReadSingle();
            rangeMin.y = br.ReadSingle();
            rangeMin.z = br.ReadSingle();
            rangeMax.x = br.ReadSingle();
            rangeMax.y = br.ReadSingle();
            rangeMax.z = br.ReadSingle();
        }
    }

    public partial class LinkToProperty
    {
        public string linkType;
        public string linkNameSW;
        public int xRevType;
        public int yRevType;
        public int zRevType;
        public int rRevType;
        public int rxRevType;
        public int ryRevType;
        public int rzRevType;
        public float r;
        public float rx;
        public float ry;
        public float rz;
        public bool isFixedWithRoot;
        public bool isEnable;
        public bool isStrong;
        public bool isCheckByColliderTrigger;
        public Vector3 position, rangeMin, rangeMax, _rangeMin, _rangeMax;

        /// <summary>
        /// Order differs from the field declarations: names, position, seven Int32 rev types, four
        /// range vectors, r, rx, ry, rz, then isFixedWithRoot. isEnable, isStrong and
        /// isCheckByColliderTrigger are not stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(BinaryWriter bw)
        {
            bw.Write(linkType);
            bw.Write(linkNameSW);
            bw.Write(position.x);
            bw.Write(position.y);
            bw.Write(position.z);
            bw.Write(xRevType);
            bw.Write(yRevType);
            bw.Write(zRevType);
            bw.Write(rRevType);
            bw.Write(rxRevType);
            bw.Write(ryRevType);
            bw.Write(rzRevType);
            bw.Write(rangeMin.x);
            bw.Write(rangeMin.y);
            bw.Write(rangeMin.z);
            bw.Write(rangeMax.x);
            bw.Write(rangeMax.y);
            bw.Write(rangeMax.z);
            bw.Write(_rangeMin.x);
            bw.Write(_rangeMin.y);
            bw.Write(_rangeMin.z);
            bw.Write(_rangeMax.x);
            bw.Write(_rangeMax.y);
            bw.Write(_rangeMax.z);
            bw.Write(r);
            bw.Write(rx);
            bw.Write(ry);
            bw.Write(rz);
            bw.Write(isFixedWithRoot);
        }
        /// <summary>
        /// Must match Save field for field; the flags not written keep their defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(BinaryReader br)
        {
            linkType = br.ReadString();
            linkNameSW = br.ReadString();
            position.x = br.ReadSingle();
            position.y = br.ReadSingle();
            position.z = br.ReadSingle();
            xRevType = br.ReadInt32();
            yRevType = br.ReadInt32();
            zRevType = br.ReadInt32();
            rRevType = br.ReadInt32();
            rxRevType = br.ReadInt32();
            ryRevType = br.ReadInt32();
            rzRevType = br.ReadInt32();
            rangeMin.x = br.ReadSingle();
            rangeMin.y = br.ReadSingle();
            rangeMin.z = br.ReadSingle();
            rangeMax.x = br.ReadSingle();
            rangeMax.y = br.ReadSingle();
            rangeMax.z = br.ReadSingle();
            _rangeMin.x = br.ReadSingle();
            _rangeMin.y = br.ReadSingle();
            _rangeMin.z = br.ReadSingle();
            _rangeMax.x = br.ReadSingle();
            _rangeMax.y = br.ReadSingle();
            _rangeMax.z = br.ReadSingle();
            r = br.ReadSingle();
            rx = br.ReadSingle();
            ry = br.ReadSingle();
            rz = br.ReadSingle();
            isFixedWithRoot = br.ReadBoolean();
        }
    }

    public class LinkedBy
    {
        public string linkType;
        public string linkNameSW;
        public string linkByNameSW;
        public string linkByGuid;

        /// <summary>
        /// Four length-prefixed strings; none may be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(BinaryWriter bw)
        {
            bw.Write(linkType);
            bw.Write(linkNameSW);
            bw.Write(linkByNameSW);
            bw.Write(linkByGuid);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(BinaryReader br)
        {
            linkType = br.ReadString();
            linkNameSW = br.ReadString();
            linkByNameSW = br.ReadString();
            linkByGuid = br.ReadString();
        }
    }

    public partial class LinkedTo
    {
        public string linkType;
        public string guid;
        public string linkNameSW;
        public LinkByProperty linkByProperty;
        public LinkToProperty linkToProperty;
        public bool isNew;
        public Vector3 relativePosition, relativeRotation, relativeScale;

        /// <summary>
        /// The property references and isNew are not stored. After Load they stay null until
        /// UpdateLinkedProperty runs, and isNew is false, so FixLinkTosPosition keeps the loaded
        /// relativePosition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(BinaryWriter bw)
        {
            bw.Write(linkType);
            bw.Write(guid);
            bw.Write(linkNameSW);
            bw.Write(relativePosition.x);
            bw.Write(relativePosition.y);
            bw.Write(relativePosition.z);
            bw.Write(relativeRotation.x);
            bw.Write(relativeRotation.y);
            bw.Write(relativeRotation.z);
            bw.Write(relativeScale.x);
            bw.Write(relativeScale.y);
            bw.Write(relativeScale.z);
        }
        /// <summary>
        /// Reads in Save's order: three strings, then position, rotation and scale as x, y, z
        /// singles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(BinaryReader br)
        {
            linkType = br.ReadString();
            guid = br.ReadString();
            linkNameSW = br.ReadString();
            relativePosition.x = br.ReadSingle();
            relativePosition.y = br.ReadSingle();
            relativePosition.z = br.ReadSingle();
            relativeRotation.x = br.ReadSingle();
            relativeRotation.y = br.ReadSingle();
            relativeRotation.z = br.ReadSingle();
            relativeScale.x = br.ReadSingle();
            relativeScale.y = br.ReadSingle();
            relativeScale.z = br.ReadSingle();
        }
    }

}
