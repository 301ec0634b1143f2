/*
 * Keeps the motorbike model currently being customised, plus public part and colour settings, and
 * switches fairing pieces on that model by finding its children by name. changeBike must be called
 * first, because the model is unset until then and changeFairing looks up its children. SaveBike
 * hands a separate BikeObject to SaveLoad for saving.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestSaveBike : MonoBehaviour {

	/// <summary>
	/// Candidate bike models; changeBike picks one by index.
	/// </summary>
	public List<GameObject> bikeList;

	/// <summary>
	/// Model that changeFairing edits, chosen by changeBike.
	/// </summary>
	GameObject bike;

	public int bikeTypeNo;

	public int playerBodyTexNo;

	public int helmatNo;

	public int helmatTexNo;

	public int helmatAttachmentNo;

	public string helmatVisorClr;

	public int frameNo;

	public string frameClr;

	public int tankNo;

	public int tankTexNo;

	public int visorGlassNo;

	public string visorGlassClr;

	public int tailNo;

	public int tailTexNo;

	public int handleNo;

	public string handleClr;

	public int cageNo;

	public string cageClr;

	public int diskRoterNo;

	public int diskRoterTexNo;

	public int subcageNo;

	public string subcageClr;

	public int twelsBarNo;

	public string twelsBarClr;

	public int twelsBarTexNo;

	public int handBrakeNo;

	public int sprocketNo;

	public int sprocketTexNo;

	public int bodyWrapsNo;

	public int bodyWrapsTexNo;

	public int rimWrapsNo;

	public int rimWrapsTexNo;

	public int sprocketsDiameterNo;

	public int radiatorNo;

	public string radiatorClr;

	public int exhaustNo;

	public int exhaustTexNo;

	public int ecuNo;

	public int tireNo;

	public int tireTexNo;

	public int airIntakeNo;

	public string springClr;

	/// <summary>
	/// SaveBike passes this instance to SaveLoad.Save; nothing shown here fills it from the public
	/// fields.
	/// </summary>
	BikeObject bike1 = new BikeObject();

	void Start()
	{

    
    
	}
	
	public void changeBike(int bikeNo){
		// bikeNo must lie between 0 and bikeList.Count - 1, or the list indexer throws.
		bike = bikeList[bikeNo];
	}
	
	public void changeFrame(int frameNo){
    
	}

	public void changeFrameClr(int frameClr){
	
	}

	public void changeFairing(int fairNo)
	{
		// Each level switches on the lower levels' pieces plus one more, and off the pieces of the
		// higher levels; other values change nothing.
		switch(fairNo)
		{
			case 0:
			getChildGameObject(bike, "Fairing Bottom").SetActive(false);
			getChildGameObject(bike, "Fairing MID").SetActive(false);
			getChildGameObject(bike, "Faring TOP").SetActive(false);
			getChildGameObject(bike, "Visor").SetActive(false);
			break;
			case 1:
			getChildGameObject(bike, "Fairing Bottom").SetActive(true);
			getChildGameObject(bike, "Fairing MID").SetActive(false);
			getChildGameObject(bike, "Faring TOP").SetActive(false);
			getChildGameObject(bike, "Visor").SetActive(false);
			break;
			// For example, fairNo 2 shows the bottom and middle fairings and hides the top fairing
			// and the visor.
			case 2:
			getChildGameObject(bike, "Fairing Bottom").SetActive(true);
			getChildGameObject(bike, "Fairing MID").SetActive(true);
			getChildGameObject(bike, "Faring TOP").SetActive(false);
			getChildGameObject(bike, "Visor").SetActive(false);
			break;
			case 3:
			getChildGameObject(bike, "Fairing Bottom").SetActive(true);
			getChildGameObject(bike, "Fairing MID").SetActive(true);
			getChildGameObject(bike, "Faring TOP").SetActive(true);
			getChildGameObject(bike, "Visor").SetActive(false);
			break;
			case 4:
			getChildGameObject(bike, "Fairing Bottom").SetActive(true);
			getChildGameObject(bike, "Fairing MID").SetActive(true);
			getChildGameObject(bike, "Faring TOP").SetActive(true);
			getChildGameObject(bike, "Visor").SetActive(true);
			break;
		}
	}

	public void changeFaringColor()
	{

	}

	public void SaveBike(){
		SaveLoad.Save(bike1);
	}

	public void LoadBike(){
		int x = 0;
	}

	public GameObject getChildGameObject(GameObject fromGameObject, string withName)
	{
		// Passing true includes inactive children, so pieces that were switched off can be found
		// again and switched back on. The result also contains the root's own transform.
		Transform[] ts = fromGameObject.transform.GetComponentsInChildren<Transform>(true);
		// Returns the first match in the order GetComponentsInChildren gives, and null if no
		// object in the hierarchy has that exact, case-sensitive name.
		foreach (Transform t in ts) if (t.gameObject.name == withName) return t.gameObject;
		return null;
	}

}
