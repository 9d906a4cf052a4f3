// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with coroutines and Invoke, and the
// yield instructions. The frame loop that drives them is in Engine.cs.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool live;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		/// <summary>
		/// Starts the named parameterless method, private ones of base classes included; only
		/// coroutines started this way can be stopped by name.
		/// </summary>
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null);
			return Engine.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.coroutines.ForEach(c => { if (c.owner == this && c.name == methodName) c.done = true; });
		}

		public void StopAllCoroutines()
		{
			Engine.coroutines.ForEach(c => { if (ReferenceEquals(c.owner, this)) c.done = true; });
		}

		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.ForEach(i => { if (i.owner == this && i.method.Name == methodName) i.cancelled = true; });
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// A running coroutine; yielding it waits until it has finished.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal bool done;
		internal bool endOfFrame;
		internal int resumeFrame;
		internal double resumeTime;
		internal Coroutine waitingOn;
	}
}
