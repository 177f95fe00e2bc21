/*
 * Spins the object steadily and, each time it is re-enabled, returns it to the position captured
 * in Awake.
 */
using UnityEngine;

public class SelectionVehicle : MonoBehaviour
{
	private Vector3 initPosition;
	private void Awake()
	{
		initPosition = transform.position;
	}

	void Start()
	{
		
	}
	private void OnEnable()
	{
		transform.position = initPosition;
	}
	// Update is called once per frame
	void Update()
	{
		transform.Rotate(transform.up* Time.deltaTime*20);
	}
}
