/*
 * Checks the ride recorder from start to end. A ride recorded under the RidePhysics helper lands
 * on the signed-in test server as a JSON array of two arrays: trick events, then position samples
 * in groups of ten. The second test posts such an array to the server by hand, loads the Ride
 * scene in quickMulti mode and steps frames to see the rig follow the samples and the animator
 * play the tricks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class RecordingTests : GameTest
{
	/// <summary>
	/// Turns a sample object with x, y and z fields into a Vector3 so that it compares directly
	/// with transform positions.
	/// </summary>
	static Vector3 At(JToken v) { return new Vector3((float)v["x"], (float)v["y"], (float)v["z"]); }

	[Fact]
	public void RecordingUploadsTheRidesSamplesAndTricks()
	{
		RidePhysics ride = StartRide(10);
		JsonRecorder recorder = ride.controller.body.GetComponent<JsonRecorder>();
		Vector3 start = ride.controller.body.transform.position, wheel = recorder.FrontWheel.position;
		recorder.recordButtonPressed();
		ride.controller.ThrottleButtonPressed();
		ride.Run(3);
		ride.Wheelie();
		ride.controller.ActionTwoPressed();
		ride.Run(0.5f);
		ride.controller.ActionOnePressed();
		ride.Run(0.5f);
		ride.angle = 0;
		ride.Run(0.5f);
		ride.controller.BreakFunction(true);
		ride.controller.ThrottleButtonReleased();
		ride.Run(1);
		Vector3 end = ride.controller.body.transform.position;
		ride.Run(59 - 5.8f);
		// After about 59 seconds of recording the server still holds the empty pair, so nothing is
		// uploaded early; the upload only appears after the next 1.2 seconds.
		Assert.Equal("[[],[]]", SignedIn().LastRide);
		ride.Run(1.2f);

		JArray upload = JArray.Parse(SignedIn().LastRide);
		Assert.Equal(2, upload.Count);
		JArray events = (JArray)upload[0], samples = (JArray)upload[1];
		// About 1500 groups of ten over the 60 second recording, that is 25 groups a second;
		// within a group the first five entries are part positions and the next five their angles,
		// as the replay test also shows.
		Assert.InRange(samples.Count, 1499 * 10, 1501 * 10);
		Assert.Equal(0, samples.Count % 10);
		Assert.Equal(start, At(samples[0]));
		Assert.Equal(wheel, At(samples[1]));
		// Group 90 falls 3.6 seconds in (90 / 25), during the wheelie, so its sixth entry, the
		// body's angle, reads 70 degrees about z.
		Assert.Equal(new Vector3(0, 0, 70), At(samples[5 + 10 * 90]));
		Assert.Equal(end, At(samples[samples.Count - 10]));
		List<int> tricks = events.Select(e => (int)e["recordFun"]).ToList();
		// Consecutive repeats are dropped before comparing, so the events must pass through no
		// trick (-1), wheelie (0), tricks 2 and 12, then no trick again after landing.
		Assert.Equal(new[] { -1, 0, 2, 12, -1 }, tricks.Where((t, i) => i == 0 || t != tricks[i - 1]));
		// The event times add up to between 3 and 5 seconds, and there is never more than one
		// event per sample group.
		Assert.InRange(events.Sum(e => (float)e["time"]), 3, 5);
		Assert.True(events.Count <= samples.Count / 10);

		// A second recording starts over, with its own clock and samples.
		string first = SignedIn().LastRide;
		Vector3 again = ride.controller.body.transform.position;
		// Pressing record again starts a fresh recording: one second later the stored upload is
		// still the first one, and 61 seconds in all bring a new upload whose first sample is the
		// body position at the second press.
		recorder.recordButtonPressed();
		ride.Run(1);
		Assert.Equal(first, SignedIn().LastRide);
		ride.Run(60.2f);
		samples = (JArray)JArray.Parse(SignedIn().LastRide)[1];
		Assert.InRange(samples.Count, 1499 * 10, 1501 * 10);
		Assert.Equal(again, At(samples[0]));
	}

	[Fact]
	public void ReplayMovesTheRigAsRecordedAndShowsTheTricks()
	{
		SignedIn();
		// Two trick events and three sample groups; in group i the five positions are (10i + p, 1,
		// 0) for part p and the five angles are (0, 0, i), so group 2's body sits at (20, 1, 0).
		string ride = "[[{\"time\":0.1,\"recordFun\":2},{\"time\":0.2,\"recordFun\":12}],["
			+ string.Join(",", Enumerable.Range(1, 3).SelectMany(i => Enumerable.Range(0, 10).Select(p => p < 5 ? "{\"x\":" + (i * 10 + p) + ",\"y\":1,\"z\":0}" : "{\"x\":0,\"y\":0,\"z\":" + i + "}"))) + "]]";
		// A null error means the post reached the test server, which then holds this ride for the
		// quickMulti scene to play back.
		Assert.Null(new WWW("http://192.168.1.10:8081/test/", Encoding.ASCII.GetBytes(ride), new Dictionary<string, string>()).error);

		MainmenuManager.gameMode = GameMode.quickMulti;
		Load("Ride");
		JsonRecorder recorder = GameObject.Find("Body").GetComponent<JsonRecorder>();
		Animator rider = recorder.playerAnimator;
		// In replay the rig has no Rigidbody, no hinge on the back fork and no
		// MotorcycleController object, so only the recorded samples move it.
		Assert.Null(recorder.GetComponent<Rigidbody>());
		Assert.Null(recorder.Backfork.GetComponent<HingeJoint>());
		Assert.Null(GameObject.Find("MotorcycleController"));
		Transform[] parts = { recorder.transform, recorder.FrontWheel, recorder.BackWheel, recorder.Backfork, recorder.Frontfork };
		string trickTimes = "";
		for (int frame = 1, trick = -1; frame <= 20; frame++)
		{
			Host.Frame();
			// Each sample group lasts two frames: frames 1 and 2 show group 0, frames 3 and 4
			// group 1, so odd frames 1, 3 and 5 check the five parts against groups 0 to 2.
			int sample = (frame - 1) / 2;
			if (frame % 2 == 1 && sample < 3)
				Assert.Equal(Enumerable.Range(0, 5).Select(p => new Vector3(10 * (sample + 1) + p, 1, 0)), parts.Select(t => t.position));
			if (rider.GetInteger("TrickNo") != trick)
				trickTimes += (trick = rider.GetInteger("TrickNo")) + "@" + frame + " ";
		}
		Assert.Equal("2@6 12@16 ", trickTimes);
		// After the last group the rig stays on it: body at (30, 1, 0) and turned 3 degrees about
		// z, the last group's angle.
		Assert.Equal(new Vector3(30, 1, 0), recorder.transform.position);
		Assert.Equal(new Vector3(0, 0, 3), recorder.transform.eulerAngles);
	}
}
