// The physics engine's part in a ride (Unity's physics is not rebuilt): the rear wheel's spin drives the
// bike forward, a frozen wheel stops, the body takes the angle the rider's lean gives it (set by the
// caller), the lifted wheel leaves the ground, and the rider's trigger touches checkpoints and the finish
// as the bike passes them, and a fallen bike slides to a halt, in the physics step of each frame. The game's
// scripts compute everything else.
using System.Linq;
using UnityEngine;

public class RidePhysics
{
	public const float WheelHeight = 0.1f, WheelRadius = 0.3f;
	public readonly Motorcycle_Controller controller;
	public readonly GameObject bike, trigger;
	/// <summary>The body's z angle: 0 level, about 70 in a wheelie, about 340 in a stoppie.</summary>
	public float angle;

	/// <summary>Takes the bike that ConnectToMotorCycle handed to the controller.</summary>
	public RidePhysics()
	{
		controller = GameObject.Find("MCParent").GetComponentInChildren<Motorcycle_Controller>();
		bike = controller.body.transform.parent.gameObject;
		trigger = bike.GetComponentInChildren<BodyTrigger>(true).gameObject;
		Host.PhysicsStep = Step;
	}

	public float Speed { get { return controller.rearWheel ? controller.rearWheel.velocity.x : 0; } }
	public float X { get { return controller.body.transform.position.x; } }

	/// <summary>The rider leans back at speed, and the lean lifts the front wheel into a wheelie.</summary>
	public void Wheelie()
	{
		Host.Tilt(-1);
		Run(0.1f);
		Host.Tilt(0);
		angle = 70;
		Run(0.2f);
	}

	/// <summary>Front brake and a lean forward at speed: the rear wheel comes up into a stoppie.</summary>
	public void IntoStoppie()
	{
		controller.FrontBreakButtonPressed();
		Host.Tilt(1);
		Run(0.1f);
		angle = 340;
	}

	public void Run(float seconds)
	{
		for (float t = 0; t < seconds - 0.001f; t += 0.02f)
		{
			Drive();
			Host.Frame();
		}
	}

	/// <summary>Before a frame: the rear wheel's spin gives the bike its speed (the scripts may cap it in FixedUpdate).</summary>
	void Drive()
	{
		Rigidbody rear = controller.rearWheel, front = controller.frontWheel;
		if (!Motorcycle_Controller.isControllable) rear.angularVelocity *= 0.9f;
		if (rear.freezeRotation || rear.angularVelocity.sqrMagnitude < 0.01f) rear.angularVelocity = Vector3.zero;
		rear.velocity = new Vector3(-rear.angularVelocity.z * WheelRadius, 0, 0);
		front.velocity = rear.velocity;
	}

	/// <summary>The physics step of each frame (Host.PhysicsStep), after FixedUpdate and before Update.</summary>
	void Step()
	{
		if (!controller.body) return;
		Rigidbody rear = controller.rearWheel, front = controller.frontWheel;
		float before = controller.body.transform.position.x;
		float dx = rear.velocity.x * Time.deltaTime;
		foreach (Rigidbody part in new[] { controller.body, controller.frontFork, controller.rearFork, front, rear })
			part.transform.localPosition += new Vector3(dx, 0, 0);
		controller.body.transform.localEulerAngles = new Vector3(0, 0, angle);
		bool wheelie = angle > 10 && angle < 180, stoppie = angle > 250;
		Lift(rear, stoppie ? 1f : WheelHeight);
		Lift(front, wheelie ? 1.2f : WheelHeight);
		float after = controller.body.transform.position.x;
		foreach (BoxCollider gate in Object.FindObjectsOfType(typeof(BoxCollider)).Cast<BoxCollider>()
			.Where(b => (b.tag == "Checkpoint" || b.tag == "Finish") && b.transform.position.x > before && b.transform.position.x <= after))
		{
			Host.Contact(trigger, gate.gameObject);
			Host.Contact(controller.body.gameObject, gate.gameObject);
		}
	}

	static void Lift(Rigidbody wheel, float height)
	{
		Vector3 p = wheel.transform.localPosition;
		wheel.transform.localPosition = new Vector3(p.x, height, p.z);
	}
}
