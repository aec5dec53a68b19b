// 场景物体名称 (Instance018)：各常量以物体自身的名字命名该物体；LookedFor 为 Instance018 中被 Invoke 的方法名
public static class GameObjectNameClass
{
    public const string TimeCtrl = "TimeCtrl", ResSS1 = "ResSS1", DataCtrl018 = "DataCtrl018", LabAvatarFace = "LabAvatarFace", LookedFor = "LateLookFor";
}
