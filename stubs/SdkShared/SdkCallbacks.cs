// Stands in for the native side of the store, social and game-service plugins: the device answers
// a plugin call later, through a message that reaches the script side on a following frame. Here
// the stand-ins queue their answers and a hidden component delivers them on the next Update.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SdkStandIns
{
	public static class SdkCallbacks
	{
		const string RunnerName = "SdkCallbacks";
		static readonly Queue<Action> pending = new Queue<Action>();
		static SdkCallbackRunner runner;
		static readonly List<Action> resets = new List<Action>();

		/// <summary>Queues an answer for the next frame.</summary>
		internal static void Post(Action answer)
		{
			pending.Enqueue(answer);
			// a fresh engine (a test's reset) no longer holds the old runner: make a new one
			if (runner == null || GameObject.Find(RunnerName) != runner.gameObject)
			{
				GameObject go = new GameObject(RunnerName);
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<SdkCallbackRunner>();
			}
		}

		/// <summary>Delivers the answers queued so far; answers queued while delivering wait for the next call.</summary>
		public static void RunPending()
		{
			int count = pending.Count;
			for (int i = 0; i < count && pending.Count > 0; i++)
			{
				pending.Dequeue()();
			}
		}

		internal static void OnReset(Action reset)
		{
			resets.Add(reset);
		}

		internal static void RunnerGone(SdkCallbackRunner gone)
		{
			if (ReferenceEquals(runner, gone))
			{
				runner = null;
			}
		}

		/// <summary>For tests: drops queued answers and puts every stand-in back to its first state.</summary>
		public static void Reset()
		{
			pending.Clear();
			runner = null;
			foreach (Action reset in resets.ToArray())
			{
				reset();
			}
		}
	}

	/// <summary>The hidden component whose Update delivers the queued answers.</summary>
	public class SdkCallbackRunner : MonoBehaviour
	{
		void Update()
		{
			SdkCallbacks.RunPending();
		}

		void OnDestroy()
		{
			SdkCallbacks.RunnerGone(this);
		}
	}
}
