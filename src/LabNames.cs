// Layer and link-type names (used only by _HuoChaiHe_S). _FaMaXiang_S.UpdateTransFormForLink
// has the same shape with "LabObjectDrag" and "LinkByZAxis"; huochaihe095 puts its match on "LabObject".
public class LabNames
{
	private static LabNames instance;

	public static LabNames GetInstance()
	{
		if (instance == null) instance = new LabNames();
		return instance;
	}

	public string NormalLayerName() { return "LabObjectDrag"; }

	public string HuoChaiLayerName() { return "LabObject"; }

	public string UnlinkedType() { return "LinkByZAxis"; }
}
