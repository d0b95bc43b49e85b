/*
 * Splits a sprite-sheet texture into equal cells and plays named frame ranges by swapping the
 * source rectangle of the inherited renderable. The constructor cuts the cells row by row from the
 * top-left, registers a "full" animation covering all of them and makes it current. AddAnimation
 * and SetCurrentAnimation add and select other ranges. Update advances the current animation by
 * elapsed time before the base recomputes the screen rectangle. Each animation holds a
 * back-reference to the control and pushes every new frame through its SetTextureRect. Draw skips
 * the control once a stopped animation has hidden itself.
 */
using System;
using System.Collections.Generic;

using IxroNia.Helpers;
using UnityEngine;

namespace IxroNia.Controls
{
	public class UIAnimated : UIRenderable
	{
		private UIAnimatedAnimation _currentAnimation;
		private Vector2 _frameSize;
		private List<Rect> _frames;
		private Rect _currentFrame;

		private Dictionary<string, UIAnimatedAnimation> _animations;
		
		public UIAnimated(Texture2D texture, Vector2 frameSize, float timeNextFrame = 0.033f, bool loop = true, bool hideIfStopped = false, int totalFrames = -1)
		{
			_animations = new Dictionary<string, UIAnimatedAnimation>();
			_frames = new List<Rect> ();

			_frameSize = frameSize;

			SetTexture (texture, new Rect(0f,0f,_frameSize.x,_frameSize.y), Vector2.zero);

			InitFrames(timeNextFrame, loop, hideIfStopped, totalFrames);
		}

		private void InitFrames(float timeNextFrame, bool loop, bool hideIfStopped, int totalFrames)
		{
			// Integer division drops partial cells. For example, a 256x128 texture with 64x64
			// frames gives 2 rows and 4 columns, so 8 frames. With totalFrames 5 the frames are
			// the four cells of the top row and then the first cell of the second row.
			int rows = (int)(GuiTexture.height / _frameSize.y);
			int columns = (int)(GuiTexture.width / _frameSize.x);
			int count = 0;
			// A totalFrames of zero or less takes every cell. limitReached carries the stop into
			// later rows, because break only leaves the inner loop.
			bool limited = totalFrames > 0;
			bool limitReached = false;

			for(int i=0; i<rows; i++)
			{
				for(int j=0; j<columns; j++)
				{
					if(limitReached || (limited && count >= totalFrames))
					{
						limitReached = true;
						break;
					}

					// Cell rectangles are in pixels measured from the top-left.
					// GenerateTextureRect flips them into texture coordinates when a frame is
					// shown.
					_frames.Add(new Rect(j*_frameSize.x,i*_frameSize.y, _frameSize.x, _frameSize.y));
					count++;
				}
			}

			AddAnimation ("full", 0, _frames.Count, timeNextFrame, loop, hideIfStopped);

			SetCurrentAnimation ("full");
		}

		/// <summary>
		/// lastFrameIndex is exclusive, so (0, 4) takes frames 0 to 3. An index outside the frame
		/// list throws. A name that is already registered throws from Dictionary.Add.
		/// </summary>
		public void AddAnimation(string animationName, int firstFrameIndex, int lastFrameIndex, float timeNextFrame, bool loop, bool hideIfStopped)
		{
			List<Rect> framesAnim = new List<Rect> ();
			
			for(int i = firstFrameIndex; i < lastFrameIndex; i++) {
				framesAnim.Add(_frames[i]);
			}
			
			UIAnimatedAnimation anim = new UIAnimatedAnimation (animationName, this, framesAnim, timeNextFrame, loop, hideIfStopped);
			_animations.Add (animationName, anim);
		}

		/// <summary>
		/// An unknown name throws KeyNotFoundException. The newly selected animation keeps its own
		/// frame index, and the texture rect does not change until that animation advances or
		/// stops.
		/// </summary>
		public void SetCurrentAnimation(string animationName)
		{
			_currentAnimation = _animations [animationName];
		}
		
		public void Play()
		{
			_currentAnimation.Play ();
		}

		public void Pause()
		{
			_currentAnimation.Pause ();
		}

		public void Stop()
		{
			_currentAnimation.Stop ();
		}

		public override void Update (float deltaTime)
		{
			_currentAnimation.Update (deltaTime);

			base.Update (deltaTime);
		}

		public override void Draw ()
		{
			// Only the animation's Visible flag is checked here. The base Draw still checks the
			// control's own Visible flag.
			if (!_currentAnimation.Visible) {
				return;
			}

			base.Draw ();
		}

		/// <summary>
		/// Holds one frame range with its own timer, index and pause state. It starts unpaused at
		/// index 0. The parent's texture rect is only changed when a frame advances or the
		/// animation stops.
		/// </summary>
		private class UIAnimatedAnimation
		{
			private UIRenderable _parent;
			private List<Rect> _frames;
			private int _currentIndex;
			private int _maxIndex;
			private float _lastTimeFrame;
			private float _timeNextFrame;

			public bool HideIfStopped { get; set; }
			public bool Visible { get; set; }
			public string AnimationName { get; private set; }
			public bool IsPause { get; private set; }
			public Rect CurrentFrame { get; private set; }
			public bool Loop { get; set; }

			public UIAnimatedAnimation(string animationName, UIRenderable parent, List<Rect> frames, float timeNextFrame, bool loop, bool hideIfStopped)
			{
				AnimationName = animationName;
				IsPause = false;
				Visible = true;
				Loop = loop;
				HideIfStopped = hideIfStopped;

				_parent = parent;
				_frames = frames;
				_timeNextFrame = timeNextFrame;
				_maxIndex = _frames.Count;
			}

			private void SetFrame(int frameIndex)
			{
				_currentIndex = frameIndex;
				CurrentFrame = _frames [_currentIndex];
				_parent.SetTextureRect (CurrentFrame, Vector2.zero);
			}

			/// <summary>
			/// On passing the last frame, a looping animation wraps to frame 0. A non-looping one
			/// calls Stop, which rewinds to frame 0 and pauses it, so it does not stay on its last
			/// frame.
			/// </summary>
			private void SetNextFrame()
			{
				int nextIndex = _currentIndex + 1;

				if (nextIndex >= _maxIndex) {
					if(Loop) {
						nextIndex = 0;
						SetFrame(nextIndex);
					}
					else {
						Stop ();
					}

					return;
				}

				SetFrame(nextIndex);
			}

			public void Play()
			{
				IsPause = false;
				Visible = true;
			}

			public void Pause()
			{
				IsPause = true;
			}

			/// <summary>
			/// Rewinds and pauses. When HideIfStopped is set, the control also disappears until
			/// Play is called, because Play restores Visible. With an empty frame list, SetFrame(0)
			/// throws.
			/// </summary>
			public void Stop()
			{
				_lastTimeFrame = 0f;
				SetFrame (0);
				IsPause = true;

				if(HideIfStopped) {
					Visible = false;
				}
			}

			public void Update(float deltaTime)
			{
				if (IsPause) {
					return;
				}

				_lastTimeFrame += deltaTime;

				if (_lastTimeFrame >= _timeNextFrame) {
					// Subtracting the interval instead of zeroing it keeps leftover time, but at
					// most one frame advances per call. For example, with an interval of 0.033 and
					// deltaTime 0.05, the animation advances once and carries 0.017 into the next
					// call.
					_lastTimeFrame -= _timeNextFrame;
					SetNextFrame ();
				}
			}
		}
	}
}
