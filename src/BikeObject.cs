/*
 * Describes one bike's build and state: part numbers, colours kept as strings, health and its
 * decrease rate, speed values, and service timing with an end time and an onService flag. It has
 * no behaviour of its own.
 */
using System;


/// <summary>
/// Serializable lets Unity's and .NET's serializers include these public fields.
/// </summary>
[Serializable]
public class BikeObject
{
	public int bikeNo;

	public int bikeTypeNo;

	public string swingArmColor;

	public int frameNo;

	public string frameClr;

	public int tankNo;

	public int visorGlassNo;

	public string visorGlassClr;

	public int tailNo;

	public int handleNo;

	public string handleClr;

	public int cageNo;

	public string cageClr;

	public int diskRoterNo;

	public int subcageNo;

	public string subcageClr;

	public int twelsBarNo;

	public string twelsBarClr;

	public int handBrakeNo;

	public int sprocketNo;

	public int bodyWrapsTexNo;

	public string bodyWrapClr;

	public int rimWrapsTexNo;

	public int sprocketsDiameterNo;

	public int radiatorNo;

	public int exhaustNo;

	public int ecuNo;

	public int tireNo;

	public int airIntakeNo;

	public string springClr;

	public string midFairingClr;

	public string radiatorClr;

	public float bikeHealth;

	public float healthDecRate;

	public int bikeAstetic;

	public int bikeSpeed;

	public int speedCap;

	public double bikeServiceTime;

	public DateTime expectedTimeToEndService;

	public int onService;
}
