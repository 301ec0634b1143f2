using System;

/// <summary>
/// Rider gear as the challenger presets store it: outfit and helmet numbers, and the helmet
/// attachments.
/// </summary>
[Serializable]
public class PlayerGears
{
	public int OutFit;

	public int Helmet;

	public int ffAttachNum;

	public int motoAttachNum;
}
