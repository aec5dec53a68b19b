// The drag mode held in Lab3D.TranslateControl.type (CameraMain_S.MoveGameObjectByMouse):
// RL along the camera plane at the object's depth, PL in the control plane, SL/L along lineBegin-lineEnd.
public enum LineType
{
    RL, PL, SL, L
}
