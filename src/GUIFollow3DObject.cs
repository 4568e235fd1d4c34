/*
 * On each GUI pass, places this GUITexture at the screen position of a 3D object and copies that
 * object's material alpha onto the texture, so the icon both tracks the object and fades with it.
 */
using UnityEngine;

[System.Serializable]
public class GUIFollow3DObject : MonoBehaviour {
    public GameObject Object3DtoFollow;
	// Use this for initialization
    
	public virtual void Start () {	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
    public virtual void OnGUI() {

        float alpha = Object3DtoFollow.GetComponent<Renderer>().material.color.a;
        Color oldGuiTextColor = GetComponent<GUITexture>().color;
        oldGuiTextColor.a = alpha;
        GetComponent<GUITexture>().color = oldGuiTextColor;

        // Only x and y of the screen point are used, as the pixel inset origin, so the texture's
        // corner rather than its centre sits on the object.
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(Object3DtoFollow.transform.position);
    	Vector2 pos = new Vector2(screenPoint.x, screenPoint.y);
    	Vector2 guiPoint = GUIUtility.ScreenToGUIPoint(pos);
    	
    	GUITexture textureX = GetComponent<GUITexture>();
    	Rect insetX = textureX.pixelInset;
    	
    	insetX.x = screenPoint.x;
    	textureX.pixelInset = insetX;
    	
    	GUITexture textureY = GetComponent<GUITexture>();
    	Rect insetY = textureY.pixelInset;
    	
    	insetY.y = screenPoint.y;
    	textureY.pixelInset = insetY;
    }
}
