// Stand-in for Unity 4's MonoBehaviour: Invoke, InvokeRepeating, CancelInvoke and coroutines on scaled time.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool Awoken, Enabled_Called, Started;

		public void Invoke(string method, float time) { Engine.Invokes.Add(new Engine.Invoke_Call(this, method, Time.time + time, -1)); }
		public void InvokeRepeating(string method, float time, float rate) { Engine.Invokes.Add(new Engine.Invoke_Call(this, method, Time.time + time, rate)); }
		public void CancelInvoke(string method) { Engine.Invokes.RemoveAll(i => i.Owner == this && i.Method == method); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start_Coroutine(this, routine, null); }
		public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
		public Coroutine StartCoroutine(string method, object value)
		{
			object r = Engine.Call(this, method, value == null ? null : new object[] { value });
			return r is IEnumerator ? Engine.Start_Coroutine(this, (IEnumerator)r, method) : null;
		}
		public void StopCoroutine(string method) { Engine.Coroutines.ForEach(c => { if (c.Owner == this && c.Name == method) c.Done = true; }); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine
	{
		internal MonoBehaviour Owner;
		internal IEnumerator Routine;
		internal string Name;
		internal object Waiting;
		internal bool Done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float Seconds;
		public WaitForSeconds(float seconds) { Seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool Done;
		public bool isDone { get { return Done; } }
		/// <summary>
		/// Progress here is only ever 0 or 1, whereas Unity reports intermediate progress while the
		/// level is still loading.
		/// </summary>
		public float progress { get { return Done ? 1 : 0; } }
		public int priority;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
