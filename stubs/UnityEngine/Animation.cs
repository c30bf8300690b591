// Stand-in for Unity's Animator (the engine is not available here).
// A played state lasts stateLength seconds, then the animator is back in its default state.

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

		public void SetTrigger(string name) { }
		public void SetBool(string name, bool value) { }

		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }
	}
}
