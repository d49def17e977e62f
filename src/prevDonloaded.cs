using UnityEngine;

/// <summary>
/// A row of a downloaded level code: the same row as a created one.
/// </summary>
public class prevDonloaded : prevCreated {
}
