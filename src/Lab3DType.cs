// Missing project class (used by _DianJianDDDZ_S, _ZhiChi1m_S): values for LabObject.type; each holds its own name.
public static class Lab3DType
{
	public const string ButtonDianJianDDDZ = "ButtonDianJianDDDZ";
	public const string NormalObject = "NormalObject";
}
