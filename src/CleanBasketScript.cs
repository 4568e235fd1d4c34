/*
 * Flags a shot as clean until it touches the rim, board or support; Start sets the flag, and a
 * collision with any of those objects clears it.
 */
using UnityEngine;

[System.Serializable]
public class CleanBasketScript : MonoBehaviour
{
    public bool CleanBasket = false;

	// Use this for initialization
	public virtual void Start () {
	    CleanBasket = true;
	}

    public virtual void OnCollisionEnter(Collision other) {
        // Matching is by exact object name, so renamed objects won't clear the flag.
        string collidedWith = other.collider.gameObject.name;
        if (collidedWith == "Rim")
            CleanBasket = false;
        else if (collidedWith == "Board")
            CleanBasket = false;
        else if (collidedWith == "Support")
            CleanBasket = false;
        
    }
}
