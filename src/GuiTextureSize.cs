/*
 * Component with empty Start and Update; it does nothing at runtime.
 */
using UnityEngine;

[System.Serializable]
public class GuiTextureSize : MonoBehaviour {

	public virtual void Start () {
	}

	public virtual void Update () {
	}
}
