// Stand-in for Unity's Animator (the engine is not available here).
// A played state lasts stateLength seconds, then the animator is back in its default state.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AvatarIKGoal
	{
		LeftFoot,
		RightFoot,
		LeftHand,
		RightHand
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;

		public bool IsName(string name) { return stateName == name; }
	}

	public class Animator : Behaviour
	{
		public string defaultState = "Default";
		public float stateLength = 0.5f;

		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly HashSet<string> triggers = new HashSet<string>();
		readonly Vector3[] ikPositions = new Vector3[4];
		readonly Quaternion[] ikRotations = new Quaternion[4];
		readonly float[] ikPositionWeights = new float[4], ikRotationWeights = new float[4];
		string state;
		double playedAt;

		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			playedAt = Time.now;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (state == null || Time.now >= playedAt + stateLength - 1e-6) state = defaultState;
			return new AnimatorStateInfo { stateName = state };
		}

		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }

		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { ikPositions[(int)goal] = goalPosition; }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { ikRotations[(int)goal] = goalRotation; }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { ikPositionWeights[(int)goal] = value; }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { ikRotationWeights[(int)goal] = value; }
	}
}
