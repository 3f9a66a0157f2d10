using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs actions handed in from other threads (the network reader) on the main thread: each frame's
/// Update runs what was queued before it. The object is kept across levels.
/// </summary>
public class ThreadControl : MonoBehaviour {
	static readonly Queue<Action> queue = new Queue<Action>();

	public static void QueueOnMainThread(Action action){
		lock(queue){
			queue.Enqueue(action);
		}
	}

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}

	void Update(){
		List<Action> actions;
		lock(queue){
			actions = new List<Action>(queue);
			queue.Clear();
		}
		foreach(Action action in actions){
			try{
				action();
			}catch(Exception e){
				Debug.LogException(e);
			}
		}
	}
}
