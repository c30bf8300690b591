/*
 * Starts several UITween components together, each with its own start delay taken from the
 * serialized group list. PlayTweenGroupIn and PlayTweenGroupOut pass each entry's executionDelay
 * to that UITween's in or out play.
 */
using UnityEngine;

namespace com.FenteRel.DOTweenExtension{
	[System.Serializable]
	public class UITweenGroupData{
		public UITweenerGroup[] uiTweenerGroup;
	}
	[System.Serializable]
	public class UITweenerGroup{
		public UITween uiTween;
		public float executionDelay;
	}
	public class UITweenGroup:MonoBehaviour{
		public UITweenGroupData group;

		public void PlayTweenGroupIn(){
			for(int i = 0 ; i < group.uiTweenerGroup.Length;i++){
				group.uiTweenerGroup[i].uiTween.PlayTweenIn(group.uiTweenerGroup[i].executionDelay);
			}
		}

		public void PlayTweenGroupOut(){
			for(int i = 0 ; i < group.uiTweenerGroup.Length;i++){
				group.uiTweenerGroup[i].uiTween.PlayTweenOut(group.uiTweenerGroup[i].executionDelay);
			}
		}
	}
}
