// Values for LabObject.type (used by _DianJianDDDZ_S, _ZhiChi1m_S); each holds its own name.
public static class Lab3DType
{
	public const string ButtonDianJianDDDZ = "ButtonDianJianDDDZ";
	public const string NormalObject = "NormalObject";
}
