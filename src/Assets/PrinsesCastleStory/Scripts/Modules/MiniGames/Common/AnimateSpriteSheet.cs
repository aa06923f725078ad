using UnityEngine;
using WelbeVel.Modules.Common.BaseAnimation;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    /// <summary>
    /// Steps through a sprite array over the animation time, forward on Ping and backward on Pong.
    /// </summary>
    public class AnimateSpriteSheet : BaseImageAnimation
    {
        private PingPongState _pingPongState;
        public enum PingPongState
        {
            Ping, Pong
        }

        #region Values
        [UnityEngine.SerializeField, HeaderAttribute("Ping Pong")]
        private bool _pingPong;

        private SpriteSheet _spriteSheet;

        [UnityEngine.SerializeField, HeaderAttribute("The Sprites")]
        private Sprite[] _sheet;

        private float _fracSheet;
        private float _frac;
        private float _counter;
        private float _animationTime;
        #endregion

        #region Methods
        protected override void Awake()
        {
            base.Awake();

            _spriteSheet = new SpriteSheet();
            // An empty _sheet gives an infinite share, so no step is ever taken.
            if (_spriteSheet != null) _spriteSheet.SetSheet(_sheet);

            // Share of progress per sprite; with 3 sprites, 100 / 3 = 33.3, so _frac is 0.333.
            _fracSheet = 100f / _sheet.Length;
            _frac = _fracSheet / 100;

        }

        public override void StartAnimation(float animationTime, float customUpdateTime = 0)
        {
            // A run started from outside, even during another, steps from its own start.
            _counter = 0;
            base.StartAnimation(animationTime, customUpdateTime);

            _animationTime = animationTime;
        }
        #endregion

        #region Base Overrides
        protected override void onCompleted()
        {
            base.onCompleted();

			// After a forward pass play backward, and after a backward pass forward again.
			if (_pingPong)
				_pingPongState = _pingPongState == PingPongState.Ping ? PingPongState.Pong : PingPongState.Ping;

            // _counter is reset so frames step from the start again. The base has already restarted
            // a looping sheet; one that is not looping restarts only for its backward pass.
            _counter = 0;
            if (!_loop && _pingPong && _pingPongState == PingPongState.Pong)
            {
                StartAnimation(_animationTime);
            }
        }

        protected override void UpdateValues()
        {
            StepSprite();
        }

        protected override void onStarted()
        {
            base.onStarted();
        }
        #endregion

        #region Calculations
        private void StepSprite()
        {
            // One step per crossed threshold; with _frac 0.25, steps come at progress 0, 0.25, 0.5
            // and 0.75.
            if (Progress > (_counter * _frac))
            {
                _counter++;

                // The first threshold only arms the counter, so the starting sprite stays shown
                // for one share. A ping-pong pass stops on its last sprite: a step past it would
                // show the sprite from the other end at the turn.
                if (_counter > 1 && !(_pingPong && _counter > _sheet.Length))
                {
                    if (_pingPongState == PingPongState.Ping)
                        ShowNextSprite();

                    if (_pingPongState == PingPongState.Pong)
                        ShowPrevSprite();
                }
            }
        }
        #endregion

        #region Executes
        private void ShowNextSprite()
        {
            ChangeSprite(_spriteSheet.GetNextSprite());
        }

        private void ShowPrevSprite()
        {
            ChangeSprite(_spriteSheet.GetPrevSprite());
        }
        #endregion
    }
}
