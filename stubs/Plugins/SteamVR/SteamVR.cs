// Stand-in for the SteamVR plug-in (namespace Valve.VR; no registry serves it): a device with no headset or
// controller present. Actions report nothing pressed, and tracked-device string properties are empty.
using System.Text;
using UnityEngine;

namespace Valve.VR
{
    public enum SteamVR_Input_Sources { }

    public class SteamVR_Action_Boolean
    {
        public SteamVR_Action_Boolean(string path) { }
        public bool GetStateDown(SteamVR_Input_Sources inputSource) => false;
        public bool GetStateUp(SteamVR_Input_Sources inputSource) => false;
    }

    public class SteamVR_Action_Vector2
    {
        public SteamVR_Action_Vector2(string path) { }
        public Vector2 GetAxis(SteamVR_Input_Sources inputSource) => Vector2.zero;
    }

    public enum ETrackedDeviceProperty { Prop_TrackingSystemName_String }

    public enum ETrackedPropertyError { TrackedProp_Success }

    public class CVRSystem
    {
        public uint GetStringTrackedDeviceProperty(uint unDeviceIndex, ETrackedDeviceProperty prop, StringBuilder pchValue, uint unBufferSize, ref ETrackedPropertyError pError)
        {
            pError = ETrackedPropertyError.TrackedProp_Success;
            return 0u;
        }
    }

    public static class OpenVR
    {
        public static CVRSystem System { get; } = new CVRSystem();
    }
}
