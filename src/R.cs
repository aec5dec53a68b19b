// Names of the statistics step panels (namespace TcFramework, used only by _FenBu_S). Instance021.Awake
// finds its _FenBu_S pair by the same shape of lookup with the first three names; the step names, seen
// nowhere else, hold their own names.
namespace TcFramework
{
	public static class R
	{
		public const string TongJi_Pos_Main = "AR2GsS3eKPDyRwJ1Q4dU";
		public const string TongJi_Vive_Main = "b2Q5EnmfQMpl2SWfWO";
		public const string TongJi_FenBu = "ivC8ECu7GHe";
		public const string TongJi_FenBu_One = "TongJi_FenBu_One";
		public const string TongJi_FenBu_Two = "TongJi_FenBu_Two";
		public const string TongJi_FenBu_Three = "TongJi_FenBu_Three";
		public const string TongJi_Pos_One = "TongJi_Pos_One";
		public const string TongJi_Pos_Sec = "TongJi_Pos_Sec";
		public const string TongJi_Pos_Three = "TongJi_Pos_Three";
	}
}
