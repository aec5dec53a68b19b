// Tag names used by _JDHighLightObjSingleLabs_S; the players carry Unity's built-in
// "Player" tag (Lab3D.UpdatePlayerAndPlayerControl finds them by it).
public static class _JDTagUtil_S
{
	public const string player = "Player";
}
