/*
 * Wires this bike model's rigidbodies, rider, animator and smoke effects into the
 * Motorcycle_Controller found under MCParent, and copies the inspector tuning values into it.
 */
using UnityEngine;

public class ConnectToMotorCycle : MonoBehaviour 
{
	private GameObject mcObj;
	private Motorcycle_Controller mc;

	public float speed;
	public float groundedWeightFactor;
	public float wheelieStrength;

	// Use this for initialization
	void Start () 
	{
		// Without an MCParent object nothing is connected.
		if(GameObject.Find("MCParent") != null)
		{
			// The controller lives on MCParent's first child, which is activated before it is
			// configured.
			mcObj = GameObject.Find("MCParent").transform.GetChild(0).gameObject;
			mcObj.SetActive(true);

			mc = mcObj.GetComponent<Motorcycle_Controller>();
			// These child paths must exist under this object, or Find returns null and the lookup
			// fails.
			mc.body = transform.Find("Body").GetComponent<Rigidbody>();
			mc.frontFork = transform.Find("FrontFork").GetComponent<Rigidbody>();
			mc.rearFork = transform.Find("RearFork").GetComponent<Rigidbody>();
			mc.frontWheel = transform.Find("FrontWheel").GetComponent<Rigidbody>();
			mc.rearWheel = transform.Find("RearWheel").GetComponent<Rigidbody>();

			mc.groundedWeightFactor = groundedWeightFactor;
			mc.wheelieStrength = wheelieStrength;

			mc.Player = transform.Find("Body/Player").gameObject;
			mc.playerAnimator = mc.Player.GetComponent<Animator>();

			mc.engine_smoke = transform.Find("Body/Body_mesh/engine_damage_smoke").gameObject;
			mc.burnout_smoke = transform.Find("RearWheel/tyre_burnout_smoke").gameObject;
			mc.brake_smoke = transform.Find ("RearFork/Tyre_skid_smoke").gameObject;
		}
    }
}
