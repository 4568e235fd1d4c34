using System;
using UnityEngine;

[System.Serializable]
public class MouseInput : MonoBehaviour
{
	public float distanceToRim;
	private Rigidbody ball;
	private Transform rim;

	public virtual void Awake () {
		ball = GameObject.Find("Ball").GetComponent<Rigidbody>();
		rim = GameObject.Find("Rim").transform;
	}

	// Measured only while the ball rests, so a basket reads the distance that it was thrown from.
	public virtual void Update () {
		if (ball.velocity.magnitude == 0) {
			Vector3 d = rim.position - ball.transform.position;
			distanceToRim = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
		}
	}
}
