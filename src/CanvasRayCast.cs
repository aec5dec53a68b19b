// Which raycaster drives a canvas (CanvasWorldSpace, _WELMETIAWorldCanvasMgr_S).
// Graphic (desktop) is the default: both files clear the world camera for it.
public enum CanvasRayCast
{
	Graphic, World
}
