// Stand-ins for the plug-ins the game's scenes use, each written from the game's calls:
// GUIAnimSystemFREE (GUI panel animation), ColorPicker (HSV colour picker), SmoothFollow (camera follow),
// Grayscale (image effect) and CompleteProject.Purchaser (in-app billing).
using System.Collections.Generic;
using UnityEngine;

/// <summary>Moves GUI panels in and out; here a panel moved in is shown and a panel moved out is hidden, and
/// each move asked of it is kept in moves ("in " or "out " and the panel's name).</summary>
public class GUIAnimSystemFREE : MonoBehaviour
{
	public static GUIAnimSystemFREE Instance;
	public bool m_AutoAnimation = true;
	public readonly List<string> moves = new List<string>();

	void Awake() { Instance = this; }

	public void MoveIn(Transform trans, bool isRecursive) { moves.Add("in " + trans.name); trans.gameObject.SetActive(true); }
	public void MoveOut(Transform trans, bool isRecursive) { moves.Add("out " + trans.name); trans.gameObject.SetActive(false); }
}

/// <summary>The picker's colour; the picker hands each chosen colour to the scene's handler.</summary>
public class ColorPicker : MonoBehaviour
{
	public Color CurrentColor { get; set; }
}

/// <summary>Keeps the camera at a fixed offset behind and above its target.</summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10f;
	public float height = 5f;

	void LateUpdate()
	{
		if (target) transform.position = target.position + new Vector3(0, height, -distance);
	}
}

namespace UnityStandardAssets.ImageEffects
{
	/// <summary>A screen effect switched on and off through enabled.</summary>
	public class Grayscale : MonoBehaviour { }
}

namespace CompleteProject
{
	/// <summary>Billing stand-in: no purchase is ever pending unless a test sets sendToServer.</summary>
	public class Purchaser : MonoBehaviour
	{
		public static bool sendToServer;
	}
}
