using UnityEngine;

/// <summary>The popup that lists a pack's rewards.</summary>
public class PopupReward : MonoBehaviour {
}
