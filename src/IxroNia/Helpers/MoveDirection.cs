/*
 * Lists the four movement directions plus Idle, which is the zero default value.
 */
using IxroNia.Animations;
using IxroNia;


namespace IxroNia.Helpers
	
{	
	public  enum MoveDirection{
		Idle = 0,
		Right = 1,
		Left = 2,
		Up = 3,
		Down = 4
	}
	
}
