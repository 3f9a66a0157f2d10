using UnityEngine;

/// <summary>The events window's sound effects.</summary>
public class EventSoundEffect : MonoBehaviour {
}
