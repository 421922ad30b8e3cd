using UnityEngine;


public class Particles : MonoBehaviour
{

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Sets the global Physics.gravity every frame, so it overrides any other gravity setting
		// for all rigidbodies.
		Physics.gravity = new Vector3(x, y, 0);
	}


	public float x = 0;
	public float y = -1;
}
