// Which outside VR interface the build serves (namespace API, used only by _CanvasBlackboard_S).
// This build is the simulation software itself.
namespace API
{
	public enum OtherVrInterface
	{
		ForSoft
	}

	public static class OtherVrState
	{
		public static OtherVrInterface currentOtherVrInterface = OtherVrInterface.ForSoft;
	}
}
