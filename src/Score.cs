using UnityEngine;

[System.Serializable]
public class Score : MonoBehaviour
{
	public int TOTAL_CLEAN_BASKETS;
	private CleanBasketScript cleanBasketScript;

	public virtual void Awake () {
		cleanBasketScript = (CleanBasketScript)GameObject.Find("Ball").GetComponent("CleanBasketScript");
	}

	// Called by Trigger for each basket: one point, and a clean basket while the ball has not hit the rim, board or support.
	public virtual void AddScore () {
		GameMaster.score++;
		if (cleanBasketScript.CleanBasket)
			TOTAL_CLEAN_BASKETS++;
	}
}
