/*
 * Wraps one uTweener so callers can play it forward or in reverse, stop or rewind it, and get
 * start and finish callbacks. Awake allows play and stop calls only when a tweener is assigned.
 * Without one, those calls return quietly.
 */
using UnityEngine;
using uTools;
using UnityEngine.Events;


public class UIAnimationController : MonoBehaviour {
		public bool DisableParentControll = false;
		public uTweener TweenerComponent;
		public UnityAction OnAnimationEnd;
		public UnityAction OnAnimationStart;
		/// <summary>
		/// Set by Play(Action) and never cleared, so it runs again at each later finish until it is
		/// replaced.
		/// </summary>
		System.Action _onEndPlayAction;
		bool _isInit;
		
		public void ResetToStart(){
				TweenerComponent.ResetToFrom();
		}

		protected void Awake(){
				if (TweenerComponent == null) {
						Debug.LogWarning ("Object \"" + gameObject.name + "\" doesn`t contain animation!!");
						return;	
				}
				_isInit = true;
		}

		public void Play () {
				PlayTo (PlayDirection.Forward);
		}

		public void Play (System.Action actionOnEnd) {
				_onEndPlayAction = actionOnEnd;
				Play ();
		}

		public void Reverse() {
				PlayTo (PlayDirection.Reverse);
		}

		void PlayTo(PlayDirection dir){
				if (!_isInit) {
						return;
				}
				// Removing the listener before adding it keeps a single OnFinished subscription,
				// however often PlayTo runs.
				TweenerComponent.onFinished.RemoveListener(OnFinished);
				TweenerComponent.onFinished.AddListener(OnFinished);
				TweenerComponent.Play(dir);
				if ( OnAnimationStart != null ) {
						OnAnimationStart();
				}
		}


		public void Stop () {
				if (!_isInit) {
						return;
				}
				TweenerComponent.Reset ();
		}

		void OnFinished () {
				// The stored action runs before the OnAnimationEnd delegate.
				if ( _onEndPlayAction != null ) {
						_onEndPlayAction ();
				}
				if (OnAnimationEnd == null) {
						return;
				}
				OnAnimationEnd ();
		
		}


}
