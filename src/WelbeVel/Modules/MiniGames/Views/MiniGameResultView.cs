/*
 * Drives the result screen for a finished mini-game. Init binds the close button and looks up the
 * optional canvas, audio and animation handlers. onResult then clears the previous numbers, scales
 * the mini-game's maximum XP and gold and the global star count through the Result, shows the
 * screen and starts the animations. CleanUp removes the button and animation subscriptions that
 * Init added.
 */
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.Common;
using UnityEngine.UI;
using WelbeVel.Modules.Settings.Config;
using WelbeVel.Rateme;
using WelbeVel.Modules.PersistantData.Config;


namespace WelbeVel.Modules.MiniGames.Views {
	/// <summary>
	/// Shows one mini-game's result, credits gold and experience once the bar animation finishes (at
	/// once without a bar), and asks for a rating every _maxPlays results.
	/// </summary>
	public class MiniGameResultView : strange.extensions.mediation.impl.View {


		//
		// Private members
		//
		protected Result _result;

		/// <summary>
		/// Set through SetCurrency and SetExperience. Either one may stay null, and the matching
		/// reward is then not credited.
		/// </summary>
		private ICurrency _currency;
		private IExperience _expierence;

		private ICollectionAnimations _starAnimations;
		private ICollectionAnimations _barAnimations;

		/// <summary>
		/// Values for the current screen, zeroed by ResetState at the start of each onResult.
		/// </summary>
		private int _resultXP;
		private int _resultGold;
		private int _resultStars;

		private IAudioHandler _audioHandler;
		private ICanvasHandler _canvasHandler;

		[SerializeField]
		[Header("Collection Animations - Star")]
		private GameObject _targetStarAnimations;

		[Header("Collection Animations - Bar")]
		[SerializeField]
		private GameObject _targerBarAnimations;

		[SerializeField]
		[Header("The amount of time an star animation takes")]
		private float _starAnimationTime;

		[Header("The amount of time an text animation takes")]
		[SerializeField]
		private float _textAnimationTime;

		[SerializeField]
		[Header("Result Screen")]
		private GameObject _screen;

		[Header("Xp Text")]
		[SerializeField]
		private Text _xpText;
		[Header("Gold Text")]
		[SerializeField]
		private Text _goldText;
		[Header("Close Button")]
		[SerializeField]
		private Button _closeButton;

		[Header("The target who plays audio effect")]
		[SerializeField]
		private GameObject _audioHandlerTarget;		
		
		[Header("The target who handles the canvas")]
		[SerializeField]
		private GameObject _canvasHandlerTarget;

		[Header("Show rateme popup after this many plays")]
		[SerializeField]
		private int _maxPlays;

		/// <summary>
		/// Counts results since the last rating prompt. It returns to 0 only when the prompt is
		/// shown, so while RatemeHandler is disabled it keeps growing and each later result checks
		/// again.
		/// </summary>
		private int _plays;

		/// <summary>
		/// Must run before onResult, which needs the audio and animation handlers looked up here.
		/// </summary>
		internal void Init () {
			_closeButton.onClick.AddListener (onCloseScreen);

			if (_canvasHandlerTarget != null) {
				_canvasHandler = _canvasHandlerTarget.GetComponent<ICanvasHandler> ();
			}

			if (_targetStarAnimations != null) {
				_starAnimations = _targetStarAnimations.GetComponent<ICollectionAnimations>();
			}


			if (_targerBarAnimations != null) {
				_barAnimations = _targerBarAnimations.GetComponent<ICollectionAnimations>();
			}

			// Subscriptions happen only when the lookups found components, and CleanUp mirrors
			// these checks.
			if (_starAnimations != null) {
				_starAnimations.OnTotalAnimationCompleted += onTotalCompleted;
			}

			if (_barAnimations != null) {
				_barAnimations.OnTotalAnimationCompleted += onTotalBarAnimationCompleted;
			}

			if (_audioHandlerTarget != null) {
				_audioHandler = _audioHandlerTarget.GetComponent<IAudioHandler>();
			}

		}

		internal void CleanUp () {
			_closeButton.onClick.RemoveListener (onCloseScreen);

			if (_starAnimations != null) {
				_starAnimations.OnTotalAnimationCompleted -= onTotalCompleted;
			}

			if (_barAnimations != null) {
				_barAnimations.OnTotalAnimationCompleted -= onTotalBarAnimationCompleted;

			}

		}

		

		internal void SetCurrency(ICurrency currency)
		{
			_currency = currency;
		}

		internal void SetExperience(IExperience experience)
		{
			_expierence = experience;
		}


		/// <summary>
		/// Relies on Init having run and expects Global to return data for the result's name, since
		/// the data's fields are read directly.
		/// </summary>
		internal virtual void onResult(Result result) {

			if (_canvasHandler != null) {
				_canvasHandler.Enable();
			}

			ResetState();
			if (_audioHandler != null) {
				_audioHandler.Play ();
			}

			_result = result;

			MiniGameData data = Global.ReturnDataWithName(result.Name);

			// The casts truncate toward zero, so a calculated 49.8 becomes 49, which is both shown
			// and credited.
			_resultXP = CalculateResult(data.MaximumXP);
			_resultGold = CalculateResult(data.MaximumGold);
			_resultStars = CalculateStars(Global.MaxStars);

			SwitchScreenState(true);
			UpdateResult();

			_plays++;

			// With _maxPlays at 3, the prompt is tried on the third result; at 0 or less it is
			// tried after every result.
			if (_maxPlays <= _plays) {

				if (!RatemeHandler.Instance.IsDisabled ()) {

					RatemeHandler.Instance.ShowNow ();
					_plays = 0;
				}
			}
		}

		private void UpdateResult () {
			if (_xpText != null) {
				UpdateText(_xpText, "Xp : " + _resultXP.ToString ());
			}

			if (_goldText != null) {
				UpdateText(_goldText, "Gold : " + _resultGold.ToString ());
			}

			if (_starAnimations != null) {
				_starAnimations.Init (_resultStars, _starAnimationTime);
			}

			if (_barAnimations != null) {
				// The bar runs with a count of 2 and the text animation time, and its total
				// completion credits the rewards. Without a bar object, the credit happens
				// immediately.
				_barAnimations.Init (2, _textAnimationTime);
			} else {
				onTotalBarAnimationCompleted ();
			}

		}

		protected int CalculateResult (float amount) {
			return (int)_result.CalculateResult (amount);
		}

		protected int CalculateStars (float maxStars) {
			return (int)_result.CalculateStars (maxStars);
		}

		private void SwitchScreenState (bool state) {
			_screen.SetActive (state);
		}

		private void UpdateText(Text text, string mssg) {
			text.text = mssg;
		}

		protected virtual void onStarted() {
		}

		protected virtual void onCompleted() {
		}

		/// <summary>
		/// Subscribed in Init to the star animations' total completion; empty here so subclasses
		/// can override it.
		/// </summary>
		protected virtual void onTotalCompleted() {
		}

		protected virtual void onTotalBarAnimationCompleted() {

			// A result with neither XP nor gold credits nothing. If only one is positive, both
			// amounts are still passed on, so the other is credited even when it is zero.
			if (_resultXP <= 0 && _resultGold <= 0) {
				return;
			}

			// Rewards are credited here, after the bar animation ends (at once without a bar), not
			// when the result arrives.
			if (_currency != null) {
				_currency.AddAmount(_resultGold);
			}

			if (_expierence != null) {
				_expierence.Add (_resultXP);
			}
		}

		/// <summary>
		/// Clears the previous result, so a screen reused for several results starts from zero and
		/// restarts its animations.
		/// </summary>
		private void ResetState () {
			_resultXP = 0;
			_resultGold = 0;
			_resultStars = 0;

			if (_starAnimations != null) {
				_starAnimations.ResetAnimations ();
			}

			if (_barAnimations != null) {
				_barAnimations.ResetAnimations ();
			}

		}


		/// <summary>
		/// Only hides the result screen; the canvas enabled in onResult is left as it is.
		/// </summary>
		public void onCloseScreen () {
			SwitchScreenState (false);
		}
	}
}
