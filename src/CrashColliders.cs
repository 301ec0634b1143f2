/*
 * Trigger handler for bike parts in game modes 2 and 13. It counts hits into the static
 * crashPoints, flags Motorcycle_Controller.crash, and at the Finish trigger freezes the rear wheel
 * and sets chalengeOver, which CrashChallengerScript polls.
 */
using UnityEngine;

public class CrashColliders : MonoBehaviour {

    public static int crashPoints;
    public static bool isCrahChallenge = true;

    public bool nonCrashedParts = false;
    public bool forCrashOnly;
    public static bool chalengeOver;
    
    void OnTriggerEnter(Collider obj)
    {
		if (MainmenuManager.gameMode == 2 || MainmenuManager.gameMode == 13) {
						// Such parts ignore contacts until a crash has happened; the next trigger
						// after that only clears the flag, so later triggers score normally.
						if (nonCrashedParts) {
								if (Motorcycle_Controller.crash) {
										nonCrashedParts = false;
								}
						} else if (obj.gameObject.tag != "Finish" && obj.tag != "Checkpoint" 
                                            && obj.gameObject.layer != 8 && obj.gameObject.layer != 9) 
                        {
								// Any trigger other than Finish, Checkpoint or layers 8 and 9
								// counts as a hit; each one adds 5 points unless forCrashOnly is
								// set, so 4 hits give 20.
								if (!Motorcycle_Controller.crash)
										Motorcycle_Controller.crash = true;
								if (!forCrashOnly)
										crashPoints += 5;
						} else if (isCrahChallenge && obj.tag == "Finish") {
								// Reached only for the Finish tag while isCrahChallenge is true.
								GameObject playObj = GameObject.Find ("MCParent");
								Transform playerTransform = playObj.transform;
								Motorcycle_Controller playObjScript = (Motorcycle_Controller)playerTransform.GetComponentInChildren (typeof(Motorcycle_Controller));
								
                                playObjScript.rearWheel.freezeRotation = true;
								chalengeOver = true;
						}
				}
	}
}
