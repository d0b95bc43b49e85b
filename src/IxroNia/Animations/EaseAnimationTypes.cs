/*
 * Names the easing curves an animation can use, with Nothing as the zero default value.
 */
using IxroNia;
using IxroNia.Helpers;


namespace IxroNia.Animations
	
{public enum EaseAnimationTypes{ // enum
	Nothing = 0,
	EaseNo = 1,
	EaseOutQuad = 2,
	EaseOutBounce = 3,
	EaseOutElastic = 4,
	EaseOut = 5,
	EaseOutBack = 6	
	}
}
