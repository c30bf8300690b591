// Stand-in for Unity's Animator (the engine is not available here).
// A played state lasts stateLength seconds, then the animator is back in its default state.
using System;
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

		public void Play(string stateName, int layer, float normalizedTime) { throw new NotImplementedException(); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { throw new NotImplementedException(); }

		public void SetTrigger(string name) { throw new NotImplementedException(); }
		public void SetBool(string name, bool value) { throw new NotImplementedException(); }
		public bool GetBool(string name) { throw new NotImplementedException(); }

		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { throw new NotImplementedException(); }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { throw new NotImplementedException(); }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { throw new NotImplementedException(); }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { throw new NotImplementedException(); }
	}
}
