using UnityEngine;

/// <summary>The lucky box tab; its BoxLuckyScript does the work.</summary>
public class EventLuckySpin : MonoBehaviour {
}
