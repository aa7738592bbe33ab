using UnityEngine;

/// <summary>
/// Raw rigidbody speed in physics units, with no display scaling.
/// </summary>
public class TrainSpeed : MonoBehaviour {
	public float MaxSpeed;
	public float CurSpeed;
	Rigidbody rb;
	// Use this for initialization
	void Start () 
	{
		rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		CurSpeed = rb.velocity.magnitude;
	}
}
