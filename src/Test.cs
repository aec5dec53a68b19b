/*
 * Empty networked behaviour that declares no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class Test : NetworkBehaviour {}
