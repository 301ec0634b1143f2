using System;

/// <summary>
/// Element type of the recorder's transform list.
/// </summary>
[Serializable]
public class tranformBikes
{
}
