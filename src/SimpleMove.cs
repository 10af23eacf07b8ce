/*
 * Moves the object each frame by moveVelocity per second, along its local axes.
 */
using UnityEngine;

public class SimpleMove : MonoBehaviour
{
	public Vector3 moveVelocity;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Translate(moveVelocity * Time.deltaTime);
	}
}
